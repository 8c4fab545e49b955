/*
 * Fades out and then hides this object's GUITexture when it is clicked.
 */
using UnityEngine;
using System.Collections;

public class InstClick2 : MonoBehaviour {
	
	private GUITexture thisGui;
	
	void Start() {
		thisGui = (GUITexture)GetComponent("GUITexture");	
	}
	
	void OnMouseDown() {
		
		StartCoroutine(FadeOut());
	}
	
	
	IEnumerator FadeOut() 
	{
		float t = 0.3682679f;
		while (t > 0+Time.deltaTime) {
			
			t -= Time.deltaTime;
			
	
			thisGui.color = new Vector4(thisGui.color.r, thisGui.color.g, thisGui.color.b, Mathf.Sin(t));
			
			yield return 0;
		}
		
		// The loop stops just above zero, so alpha is forced to 0 before the texture is disabled.
		thisGui.color = new Vector4(thisGui.color.r, thisGui.color.g, thisGui.color.b,0);
		thisGui.enabled = false;
	}
}
