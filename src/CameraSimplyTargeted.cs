/*
 * Turns this object toward target every frame; SetCameraTarget can change the target at any time.
 */
using UnityEngine;

public class CameraSimplyTargeted : MonoBehaviour {
	public Transform target;
	private Transform thisTransform;
	
	void Start () {
		thisTransform = transform;
	}
	
	void Update () {
		thisTransform.LookAt(target);
	}
	
	public void SetCameraTarget(Transform t){
		target = t;
	}
}
