using UnityEngine;

public class Seguidor : MonoBehaviour {

	private Transform thisTransform;
	public Transform target;
	void Start()
	{
		thisTransform = transform;
	}
	// Update is called once per frame
	void Update () {
		// Takes the target's x and z but keeps its own height, so it follows along the ground.
		thisTransform.position = new Vector3(target.position.x,thisTransform.position.y,target.position.z);
	}
}
