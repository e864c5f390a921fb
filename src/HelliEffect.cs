using UnityEngine;
using System.Collections.Generic;

public class HelliEffect : MonoBehaviour
{
	public List<Component> components;
	
	void Start ()
	{
		components = new List<Component>();
		
		// Collects every component but this one, including the Transform.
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
					// Gets the first MonoBehaviour on the object, not a, so every non-Transform
					// entry disables that same script.
					MonoBehaviour typeToSwitchOff = a.GetComponent<MonoBehaviour>();
					typeToSwitchOff.enabled = false;
					Debug.Log (typeToSwitchOff.GetComponent<MonoBehaviour>().name);
				}
			}
		}
	}
}
