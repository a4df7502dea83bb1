/*
 * Walks this object back and forth between its start position and destPoint: each linear tween's
 * completion turns it 180 degrees about Y and moves destPoint to the previous start.
 */
using UnityEngine;

public class MovePopulation : MonoBehaviour {

	/*  THIS SCRIPT IS ATTACHED TO POPULATION GAMEOBJECT TO moveMENT FORWARD AND BACKWARD  */

	public GameObject destPoint;
	private Vector3 iniPos;
	private float currentAngle;
	public float time ;
	void Start () {
		animatePopulation ();
		currentAngle = this.gameObject.transform.eulerAngles.y;
	}

	void animatePopulation()
	{	
		iniPos = this.gameObject.transform.position;
		// reverseAnim is invoked on this object by name when the tween's duration ends.
		iTween.MoveTo (this.gameObject, iTween.Hash ("position", destPoint.transform.position, "easeType",iTween.EaseType.linear, "time",time, "onComplete", "reverseAnim", "oncompletetarget", this.gameObject));
	}

	void reverseAnim()
	{
		currentAngle = currentAngle + 180 ;
		this.gameObject.transform.rotation = Quaternion.Euler (0, currentAngle, 0);
		destPoint.transform.position = iniPos;
		animatePopulation ();
	}

}
