using UnityEngine;

public class CarStop : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(){		
		// Sent to this object and its parents; with default options a missing receiver logs an
		// error.
		SendMessageUpwards("StopAndWait");
	}
	
	void OnTriggerExit(){
		SendMessageUpwards("GoAgain");
	}
}
