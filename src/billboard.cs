using UnityEngine;

public class billboard : MonoBehaviour
{
	public Transform cameraToLook;
	public bool inverseZ = false;
	
	void Awake(){
		// Uses the first object tagged MainCamera, and one must exist at Awake.
		GameObject[] go = GameObject.FindGameObjectsWithTag("MainCamera");
		cameraToLook = go[0].transform;
	}
	
	public void ChangeToCam(Transform newCam){
		cameraToLook = newCam;
	}

	void Update()
	{
		// The look point keeps this object's own y, so it only turns about the vertical axis.
		// inverseZ looks at the camera's mirror point instead, so the z axis points away from it.
		if(inverseZ)
			transform.LookAt(new Vector3(2 * transform.position.x - cameraToLook.position.x, transform.position.y, 2 * transform.position.z - cameraToLook.position.z));
		else
			transform.LookAt(new Vector3(cameraToLook.position.x, transform.position.y, cameraToLook.position.z));
	}
}
