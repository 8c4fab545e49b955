/*
 * Swaps this object's GUITexture between two textures as the mouse enters and leaves it.
 */
using UnityEngine;

public class rolloverButton : MonoBehaviour {
	
	public Texture normalTexture;
	public Texture rolloverTexture;
	
	private GUITexture myGui;
	
	void Awake () {
		
		myGui = (GUITexture)gameObject.GetComponent("GUITexture");
		// This is set in Awake so the normal texture shows before any hover.
		myGui.texture = normalTexture;
	}
	
	void OnMouseEnter() {
		
		myGui.texture = rolloverTexture;
		
	}
	
	void OnMouseExit() {
		
		myGui.texture = normalTexture;
		
	}
	
}
