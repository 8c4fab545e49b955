/*
 * Reads one player's two buttons and two axes from the Unity Input manager each frame into public
 * fields that other scripts poll. Initialize picks the input-axis names by player count and index
 * and turns reading on; until then Update leaves the fields at the zeros set in Start.
 * DisableInputs switches the component off and clears the fields, and EnableInputs turns it back
 * on.
 */
using UnityEngine;

public class InputControl : MonoBehaviour {
	
	bool nInputs;
	bool running;
	float nFactor;
	string str_XAxis, str_YAxis, str_Button1, str_Button2;
	InputControl thisComponent;
	
	public bool button1, button1Down, button1Up, button2, button2Down, button2Up;
	public float xAxis, yAxis;

	// Use this for initialization
	void Start () {
		thisComponent = (InputControl) GetComponent("InputControl");
		button1 = false;
		button1Down = false;
		button1Up = false;
		button2 = false;
		button2Down = false;
		button2Up = false;
		xAxis = 0;
		yAxis = 0;
	}
	
	public void Initialize(int numberOfPlayers, int playerIndex, bool normalizeInputs, float normalizeFactor){
		nInputs = normalizeInputs;
		// Abs makes a negative factor act as its magnitude, the dead-zone threshold used in
		// Update.
		nFactor = Mathf.Abs (normalizeFactor);
		
		// Counts other than 1 or 2, or an index with no branch, leave running false and the name
		// strings unset.
		switch(numberOfPlayers){
		case 1:
			if(playerIndex == 1){
				str_XAxis = "1PHorizontalP1";
				str_YAxis = "1PVerticalP1";
				str_Button1 = "1PButton1P1";
				str_Button2 = "1PButton2P1";
				running = true;
			}
			break;
		case 2:
			if(playerIndex == 1){
				str_XAxis = "1PHorizontalP1";
				str_YAxis = "1PVerticalP1";
				str_Button1 = "1PButton1P1";
				str_Button2 = "1PButton2P1";
				running = true;
			}else if(playerIndex == 2){
				str_XAxis = "HorizontalP2";
				str_YAxis = "VerticalP2";
				str_Button1 = "Button1P2";
				str_Button2 = "Button2P2";
				running = true;
			}
			break;
		}
	}
	
	public void DisableInputs(){
		// Looked up again here so this works even before Start has run; EnableInputs relies on
		// this cached reference.
		thisComponent = (InputControl) GetComponent("InputControl");
		thisComponent.enabled = false;
		// Zeroed after disabling because Update stops running and would otherwise leave the last
		// presses visible to readers.
		button1 = false;
		button1Down = false;
		button1Up = false;
		button2 = false;
		button2Down = false;
		button2Up = false;
		xAxis = 0;
		yAxis = 0;
	}
	
	public void EnableInputs(){
		thisComponent.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(running){
			button1 = Input.GetButton(str_Button1);
			button1Down = Input.GetButtonDown(str_Button1);
			button1Up = Input.GetButtonUp(str_Button1);
			
			button2 = Input.GetButton(str_Button2);
			button2Down = Input.GetButtonDown(str_Button2);
			button2Up = Input.GetButtonUp(str_Button2);
			
			xAxis = Input.GetAxis(str_XAxis);
			yAxis = Input.GetAxis(str_YAxis);
			
			// Snaps each axis to -1, 0 or 1: with a factor of 0.5, 0.7 becomes 1, -0.3 becomes 0,
			// and exactly 0.5 also becomes 0 since the tests are strict.
			if(nInputs){
				if(xAxis>nFactor) xAxis=1;
				else if(xAxis<-nFactor) xAxis=-1;
				else xAxis=0;
				
				if(yAxis>nFactor) yAxis=1;
				else if(yAxis<-nFactor) yAxis=-1;
				else yAxis=0;
			}
		}
	}
}
