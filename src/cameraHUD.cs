/*
 * Keeps the replay, match and point HUD items at fixed fractions of screenWidth and screenHeight
 * every frame. Entra runs a logo intro: the logo slides in while spinning, grows, and plays its
 * sound with the music ducked, then slides back out and is hidden.
 */
using UnityEngine;
using System.Collections;

public class cameraHUD : MonoBehaviour {
	
	public Transform replayTransform;
	public Transform matchTransform;
	public Transform pointTransform;
	public Transform logotipoTransform;
	
	public float screenWidth;
	public float screenHeight;
	
	public GameObject tocadorDaTrilha;
	
	void Start() {
		
		// Puts the logo at x = 1.3 × screenWidth, which is where the intro begins.
		logotipoTransform.position = camera.ScreenToWorldPoint(new Vector3(screenWidth*1.3f, screenHeight*0.8f, camera.nearClipPlane + 1));
		logotipoTransform.gameObject.active = false;
		
	}
	
	/// <summary>
	/// A depth of nearClipPlane + 1 places each item one unit in front of the near plane, so it is
	/// not clipped.
	/// </summary>
	void Update() {
		
		// posicao do "replay"
		replayTransform.position = camera.ScreenToWorldPoint(new Vector3(screenWidth*0.9f, screenHeight*0.06f, camera.nearClipPlane + 1));
		
		// posicao do contador de juizes
		matchTransform.position = camera.ScreenToWorldPoint(new Vector3(screenWidth*0.9f, screenHeight*0.145f, camera.nearClipPlane + 1));
		
		// posicao do contador de pontos
		pointTransform.position = camera.ScreenToWorldPoint(new Vector3(screenWidth*0.9f, screenHeight*0.06f, camera.nearClipPlane + 1));
		
	}
	
	public void Entra() {
		StartCoroutine(EntraLogo());
	}
	
	IEnumerator EntraLogo()
	{
	    
		// aqui a camera entra no jogo
		camera.enabled = true;
		logotipoTransform.gameObject.active = true;
		
		float x = 1.3f;
		
		float y = 0;
		
		tocadorDaTrilha.audio.volume = 0.1f;
		audio.Play();
		
		// Runs until both moves finish: x falls 0.2 per second from 1.3 to 0.85 (about 2.25 s),
		// and y turns 500 degrees per second up to 1080 (about 2.16 s).
		while(x>0.85f || y<1080) {
			
			y += 500 * Time.deltaTime;
			
			if(x>0.85f) x -= Time.deltaTime* 0.2f;
			
			logotipoTransform.position = camera.ScreenToWorldPoint(new Vector3(screenWidth*x, screenHeight*0.9f, camera.nearClipPlane + 1));
			logotipoTransform.eulerAngles = new Vector3(0, y, 0);
			
			yield return 0;
		}
		
		
		// Snaps to the exact end values because the last frame overshoots them.
		logotipoTransform.eulerAngles = new Vector3(0, 1080, 0);
		x = 0.85f;
		logotipoTransform.position = camera.ScreenToWorldPoint(new Vector3(screenWidth*x, screenHeight*0.9f, camera.nearClipPlane + 1));
	
		yield return new WaitForSeconds(0.3f);
	
		float myScale = 0.2f;
	
		// Scale grows by 0.5 per second, so going from 0.2 to 0.3 takes about 0.2 s.
		while(myScale < 0.3f) {
			
			myScale += Time.deltaTime * 0.5f;
			logotipoTransform.localScale = new Vector3(myScale, myScale, myScale);
			
			yield return 0;
		}
	
		myScale = 0.3f;
		logotipoTransform.localScale = new Vector3(myScale, myScale, myScale);
		yield return new WaitForSeconds(0.5f);
	
		tocadorDaTrilha.audio.volume = 0.3f;
		logotipoTransform.gameObject.audio.Play();
		yield return new WaitForSeconds(2.5f);
		
		// e sai...
		while(x<=1.3f) {
			
			x += Time.deltaTime* 0.2f;
			logotipoTransform.position = camera.ScreenToWorldPoint(new Vector3(screenWidth*x, screenHeight*0.9f, camera.nearClipPlane + 1));
			
			yield return 0;
		}
		
		x = 1.3f;
		// Restores the starting x and scale so a later Entra begins from the same state.
		myScale = 0.2f;
		
		logotipoTransform.position = camera.ScreenToWorldPoint(new Vector3(screenWidth*x, screenHeight*0.9f, camera.nearClipPlane + 1));
		logotipoTransform.localScale = new Vector3(myScale, myScale, myScale);
		
		yield return new WaitForSeconds(2f);
		
		logotipoTransform.gameObject.active = false;
	}
	

}
