/*
 * Each frame checks whether the front-left and rear-left wheels both lie inside this object's
 * collider bounds, and logs a win message while they do.
 */
using UnityEngine;

public class Testing : MonoBehaviour {
	GameObject Car = null;
	Collider  carCollider;
	GameObject FLTyre,FRTyre,RLTyre,RRTyre;
	
	// Use this for initialization
	void Start () {
		FLTyre = GameObject.Find("WheelFL");
		FRTyre = GameObject.Find("WheelFR");
		RLTyre = GameObject.Find("WheelRL");
		RRTyre = GameObject.Find("WheelRR");
	}
	void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(isPointlieInRect(FLTyre.transform.position)){
			
			if(isPointlieInRect(RLTyre.transform.position))
			{
				Debug.Log("You win !");
			}
			
		}
	}

	bool isPointlieInRect (Vector3 points)
	{
		
		// Uses the collider's axis-aligned bounds box, not its exact shape.
		if(this.gameObject.collider.bounds.Contains(points))
		{
			return true;
		}
		
		return false;

	}
}
