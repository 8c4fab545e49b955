using UnityEngine;

public class Follower : MonoBehaviour {
	
	public Transform target;
	public Vector3 addVector;
	public bool running;
	Transform thisTransform;
	
	// Use this for initialization
	void Start () {
		thisTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(running){
			// Snaps to target plus offset each frame with no smoothing; target must be set while
			// running.
			thisTransform.position = target.position + addVector;
		}
	}
}
