/*
 * Lazily created singleton holding helpers; setStringTK2D replaces the text of the tk2dTextMesh on
 * the given object.
 */
using UnityEngine;
using System;

public class Utility {

	private static Utility instance;
		
	private Utility() {}
    
    public static Utility Instance
	{  
		 get 
		 {     
	          if (instance == null)
			  {            
			  	instance = new Utility(); 
			  }
	         
	         return instance;   
	     }
	}
	
	//set string value in TK2D sprite
	public void setStringTK2D(GameObject gameObj,String toPrintTxt)
	{
		// Fails with an exception if the object has no tk2dTextMesh.
		gameObj.GetComponent<tk2dTextMesh>().text = toPrintTxt;
	}
	
}
