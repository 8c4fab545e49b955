/*
 * Shows or hides the GUITexture Janelinha with a fade on each click, and its enabled flag picks
 * the direction.
 */
using UnityEngine;
using System.Collections;

public class InstClick : MonoBehaviour {
	
	public GUITexture Janelinha;
	
	void OnMouseDown() {
		
		if(Janelinha.enabled) {
			StartCoroutine(FadeOut());
			
		}
		
		else{
			StartCoroutine(FadeIn());
		}
		
		
		
	}
	
	IEnumerator FadeIn() {
		// Alpha is zeroed before enabling so the texture does not flash for a frame at its old
		// opacity.
		this.Janelinha.color = new Vector4(this.Janelinha.color.r, this.Janelinha.color.g, this.Janelinha.color.b, 0);
		this.Janelinha.enabled = true;	
		float t = 0;
		// Stopping one frame step short keeps t under the bound; alpha follows sin(t), so t = 0.1
		// gives about 0.1.
		while (t < 0.3682679f-Time.deltaTime) {
			
			t += Time.deltaTime;
			
			this.Janelinha.color = new Vector4(this.Janelinha.color.r, this.Janelinha.color.g, this.Janelinha.color.b, Mathf.Sin(t));
			yield return 0;
		}
		// Alpha is set to a fixed 0.36 after the loop, whatever frame step it stopped on.
		this.Janelinha.color = new Vector4(this.Janelinha.color.r, this.Janelinha.color.g, this.Janelinha.color.b,0.36f);
	}
	
	IEnumerator FadeOut() 
	{
		float t = 0.3682679f;
		while (t > 0+Time.deltaTime) {
			
			t -= Time.deltaTime;

	
			this.Janelinha.color = new Vector4(this.Janelinha.color.r, this.Janelinha.color.g, this.Janelinha.color.b, Mathf.Sin(t));
			
			yield return 0;
		}
		
		this.Janelinha.color = new Vector4(this.Janelinha.color.r, this.Janelinha.color.g, this.Janelinha.color.b,0);
		Janelinha.enabled = false;
	}
}
