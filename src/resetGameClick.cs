/*
 * Sends resetGame up the hierarchy on each click, after saving the victory count.
 */
using UnityEngine;

public class resetGameClick : MonoBehaviour {
	
	private int partidas;
	
	void OnMouseDown() {
		
		// This is read before resetGame is sent, so partidas keeps the count as it stood at the
		// click.
		partidas = GameClass.victoryCounter;
		
		SendMessageUpwards("resetGame");
		
	}
	
	void TrackJogarDeNovo() {
		
		WWWForm form = new WWWForm();
		form.AddField("track_number", 3);
		form.AddField("tempo", ((int)GameClass.gameTime).ToString());
		form.AddField("vitorias", partidas.ToString());
		form.AddField("secreto", GameClass.canPlayWithSecretPlayer ? "1" : "0");
	
	}
	
}
