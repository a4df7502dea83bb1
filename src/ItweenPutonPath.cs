/*
 * Moves this object around the waypoint path, looping forever, while turning it toward a point a
 * little ahead.
 */
using UnityEngine;

public class ItweenPutonPath : MonoBehaviour 
{
	public Transform[] waypointArray;
	private float currentPathPercent=0.0f;
	/// <summary>
	/// At 0.02 per second a full lap takes 50 seconds.
	/// </summary>
	private float percentsPerSecond=0.02f;
	public Quaternion rotation;
	RaycastHit hit;
	
	// Update is called once per frame
	void Update () 
	{

		currentPathPercent+= percentsPerSecond*Time.deltaTime;
		
		iTween.PutOnPath(this.gameObject,this.waypointArray,currentPathPercent);
		
		transform.LookAt(iTween.PointOnPath(waypointArray,currentPathPercent+0.1f));
			
		
		if(currentPathPercent>=1.0f)
		{
			currentPathPercent=0.0f;
		}
	}

	void OnDrawGizmos(){
		
	}
}
