/*
 * A plain class that holds an ArrayList seeded with the name passed in. AddInlist appends five
 * numbered strings.
 */
using System.Collections;
 

public class NewBehaviourScript {
		
		public ArrayList arrayList;
		public NewBehaviourScript(string name){
		
		arrayList = new ArrayList();
		arrayList.Add(name);
		
	}
	public void AddInlist(){
				for(int i=0;i<5;i++){
			arrayList.Add("tarin"+i);      
		}
	}
}
