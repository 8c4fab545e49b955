/*
 * Forwards a click as a GoFullscreen message to this object and its ancestors.
 */
using UnityEngine;

public class fullscreenClick : MonoBehaviour {
	
	void OnMouseDown() {
		
		SendMessageUpwards("GoFullscreen");
		
	}
	
	void TrackFullScreen() {
		WWWForm form = new WWWForm();
		form.AddField("track_number", 5);
		form.AddField("tempo", ((int)GameClass.gameTime).ToString());		
	}
	
}
