/*
 * Forwards a click as a closeGame message to this object and its ancestors.
 */
using UnityEngine;

public class exitClick : MonoBehaviour {
	
	void OnMouseDown() {
		
		SendMessageUpwards("closeGame");
		
	}
	
	void TrackCloseGame() {
		WWWForm form = new WWWForm();
		form.AddField("track_number", 2);
		form.AddField("tempo", ((int)GameClass.gameTime).ToString());
		form.AddField("vitorias", GameClass.victoryCounter.ToString());
		// Secret-player access is sent as "1" or "0".
		form.AddField("secreto", GameClass.canPlayWithSecretPlayer ? "1" : "0");
	}
	
}
