/*
 * Takes a snapshot of every other component on this object at Start. Pressing Return then switches
 * off each Behaviour, Renderer and Collider among them and logs the object's name for each one,
 * while a Transform is only reported.
 */
using UnityEngine;
using System.Collections.Generic;

public class HelliEffect : MonoBehaviour
{
	public List<Component> components;
	
	void Start ()
	{
		components = new List<Component>();
		
		foreach (Component a in GetComponents<Component>())
		{
			if (a != this)
				components.Add(a);
		}
	}
	
	void Update ()
	{
		if (Input.GetKeyDown("return"))
		{
			foreach (Component a in components)
			{
				if (a.GetType() == typeof(Transform))
					Debug.Log ("Transform is here");
				else
				{
					// Switches off a itself: scripts, renderers and colliders each have their own
					// enabled.
					if (a is Behaviour) ((Behaviour)a).enabled = false;
					else if (a is Renderer) ((Renderer)a).enabled = false;
					else if (a is Collider) ((Collider)a).enabled = false;
					Debug.Log (a.name);
				}
			}
		}
	}
}
