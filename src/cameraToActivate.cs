/*
 * Camera selector: a click asks ancestors to ChangeCamera to cameraToActive, and the button is
 * drawn brighter while that camera is active.
 */
using UnityEngine;

public class cameraToActivate : MonoBehaviour {
	
	public int cameraToActive;
	
	void OnMouseDown() {
		
		if(GameClass.activeCamera != cameraToActive) SendMessageUpwards("ChangeCamera", cameraToActive);
		
	}
	
	void OnGUI() {
		
		if(GameClass.activeCamera == cameraToActive) {
			// OnGUI runs on every GUI event, so alpha is rewritten each time: 0.5 when this camera
			// is active and 0.25 when it is not.
			guiTexture.color = new Vector4(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 0.5f);
		}	
		else {
			guiTexture.color = new Vector4(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 0.25f);
		}	
	}
	
	void TrackChangeCam() {
		WWWForm form = new WWWForm();
		form.AddField("track_number", 6);
		form.AddField("tempo", ((int)GameClass.gameTime).ToString());
		form.AddField("cam", (cameraToActive + 1));
	}
	
}
