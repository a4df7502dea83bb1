/*
 * Steers a rigidbody toward its current target each frame, spinning the wheel meshes, and stops
 * while touching a trigger whose object name contains Car or Body. Reaching the active target
 * hides it, advances the index with wraparound and shows the next, so the vehicle loops the list.
 */
using UnityEngine;

public class waypoints : MonoBehaviour {
	
	public float speed = 2;
	[HideInInspector]
	public int waypoint = 0;
	bool stop = true;	
	public Transform[] target;
	public Transform[] Wheelmesh;
	public float brake ;
	public Quaternion rotation;
	public Transform temp;
	RaycastHit hit;
	public Vector3 fwd ;
	public Transform[] wheelCollders;
	private bool isMov;
	// Use this for initialization

	void Start () {
		isMov = true;
	}
	void OnDrawGizmos(){
		iTween.DrawPath(this.target);
	}
	// Update is called once per frame
	void Update () {
		// temp holds this frame's target; OnTriggerEnter hides that object once reached.
		temp = target[waypoint];
		
		if (isMov) {
			move(true);
		} else {
			move(false);
		}
		
	}

	void OnTriggerEnter(Collider c){
		if (c.collider.gameObject == target[waypoint].gameObject)  {//only npc will trigger with tgr
			
			temp.gameObject.SetActive(false);
			
			waypoint++;
			
			
			// With three targets, index 2 advances to 3, which equals Length, so it wraps to 0.
			if(waypoint == target.Length)
			{		
				waypoint = 0;			
			}
			
			target[waypoint].gameObject.SetActive(true);
		} else if (c.collider.gameObject.name.Contains("Car") || c.collider.gameObject.name.Contains("Body")) { // body that is playerm car
			Debug.Log("Car_2 collides");
			isMov = false;
		}
	
	}
	
	void OnTriggerExit(Collider c){
		if (c.collider.gameObject.name.Contains("Car") || c.collider.gameObject.name.Contains("Body")) {
			isMov = true;
		}
	}
	
	void move (bool move)
	{
		if (move)
		{
		rotation = Quaternion.LookRotation(temp.position - transform.position);
		// Slerp by deltaTime*2 turns gradually instead of snapping; velocity is then set along the
		// new facing, overriding physics each frame.
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime*2.0f);
		transform.rigidbody.velocity = transform.TransformDirection(Vector3.forward * speed);
		
		for (int i = 0; i < Wheelmesh.Length; i++) {
			wheelRotate (Wheelmesh[i]);
		}
		} else {
			Debug.Log("Traffic detected..!");
			transform.rigidbody.velocity = transform.TransformDirection(Vector3.forward * 0);
		}
	}
	
	public void wheelRotate(Transform wheel){
		wheel.transform.Rotate(0, -10, 0);
	}
}
