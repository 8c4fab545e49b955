/*
 * Forwards a click as a sendName message up the hierarchy.
 */
using UnityEngine;

public class okClick : MonoBehaviour {
	
	void OnMouseDown() {
		
		SendMessageUpwards("sendName");
		
	}
	
}
