/*
 * Forwards a click as a changeTeam message to this object and its ancestors.
 */
using UnityEngine;

public class changeTeamClick : MonoBehaviour {
	
	void OnMouseDown() {
		
		SendMessageUpwards("changeTeam");
	}
	
	void TrackTrocaTime() {
		WWWForm form = new WWWForm();
		form.AddField("track_number", 4);
		// The int cast truncates, so 12.9 seconds is recorded as "12".
		form.AddField("tempo", ((int)GameClass.gameTime).ToString());
		form.AddField("vitorias", GameClass.victoryCounter.ToString());
		form.AddField("secreto", GameClass.canPlayWithSecretPlayer ? "1" : "0");
	}
	
}
