/*
 * A manager that survives level loads and runs a screen state machine. Each GameState value is
 * also the level index that ChangeGameState loads before running that state's Initialize method.
 * Start fills the default keys and player slots and starts a coroutine that waits until levels 0–4
 * have streamed, then moves to MainMenu. OnGUI draws the screen for the current state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RENROFENMasterManager : MonoBehaviour {

	/// <summary>
	/// These values are passed to Application.LoadLevel, so their order has to match the level
	/// order in the build.
	/// </summary>
	public enum GameState{
		Loading = 0,
		MainMenu = 1,
		SelectionScreen = 2,
		Game = 3,
		EndScreen = 4
	};
	public enum EndState{
		Victory = 0,
		Loose = 1
	};
	public enum GameQuality{
		Low = 0,
		Medium = 1,
		High = 2
	};
	
	public Vector3 maxPosQuadra;
	/// <summary>
	/// Four players with six key names each, filled in Start.
	/// </summary>
	string[][] keys = new string[4][];
	GameState gameState;
	EndState endState;
	int endSetPoints;
	int Sets;
	public Texture2D loadingBarTexture;
	public Texture2D loadingBackgroundTexture;
	float overallProgressGUI;
	/// <summary>
	/// A value of -1 marks a slot with no player chosen. Start also marks every slot in cpu as
	/// computer-controlled.
	/// </summary>
	int[] playersIndex = new int[4];
	bool[] cpu = new bool[4];
	GameQuality gameQuality;
	bool isPaused;
	
	void Start () {
		// Keeps this object alive through the level loads that ChangeGameState triggers.
		DontDestroyOnLoad(gameObject);
		DontDestroyOnLoad(this);
		// gameState already starts at its default, Loading, so this call changes nothing and no
		// level is loaded here.
		ChangeGameState(GameState.Loading);
		// Seta as teclas padroes de cada jogador	
		for(int i = 0; i < 4; i++){
			keys[i] = new string[6];
			keys[i][0] = "up";
			keys[i][1] = "down";
			keys[i][2] = "left";
			keys[i][3] = "right";
			keys[i][4] = "a";
			keys[i][5] = "s";
		}

		for(int i = 0; i < playersIndex.Length; i++){
			playersIndex[i] = -1;
			cpu[i] = true;
		}
			
		SetGameQuality(GameQuality.Medium);
		isPaused = false;
		StartCoroutine(LoadControl());
	}

	/// <summary>
	/// Once per frame it adds up the stream progress of levels 0–4, each from 0 to 1. When the
	/// total reaches 5, all are loaded and it switches to MainMenu. For example, 1, 1, 0.5, 0, 0
	/// gives a bar at 0.5.
	/// </summary>
	IEnumerator LoadControl(){
		float progress = 0;
		while(true){			
			progress = 0;			
			for(var i=0;i<5;i++){				
				progress += Application.GetStreamProgressForLevel(i);
			}			
			overallProgressGUI = progress/5;
			
			if(progress >= 5){
				ChangeGameState(GameState.MainMenu);
				break;			
			}
			yield return null;			
		}
	}
	
	void ChangeGameState(GameState nextState){
		// Asking for the current state again does nothing, so a level is not reloaded. Otherwise
		// the new level is requested first, then the matching Initialize method runs.
		if(nextState != gameState){
			gameState = nextState;
			Application.LoadLevel((int)gameState);
			
			switch(gameState){
				case GameState.Loading:
					InitializeLoading();
					break;
				case GameState.MainMenu:
					InitializeMainMenu();
					break;
				case GameState.SelectionScreen:
					InitializeSelectionScreen();
					break;
				case GameState.Game:
					InitializeGame();
					break;
				case GameState.EndScreen:
					InitializeEndScreen();
					break;
			}
		}
	}
	
	void InitializeLoading(){}
	
	void InitializeMainMenu(){}
	
	void InitializeSelectionScreen(){}
	
	void InitializeGame(){}
	
	void InitializeEndScreen(){}
	
	void ShowLoadingMenu(){
		// The bar's left edge is fixed at 20% of the width. It grows right with progress up to 60%
		// of the width and is 8% of the height, centred vertically.
		Rect r = new Rect(Screen.width / 2 - (0.3f * Screen.width), Screen.height / 2 - (0.04f * Screen.height), 0.6f * Screen.width * overallProgressGUI, 0.08f * Screen.height);
		GUI.Box(r, loadingBarTexture);
	}
	
	void ShowMainMenu(){}
	
	void ShowSelectionScreen(){}
	
	void ShowGameScreen(){
		if(isPaused){}

			
		// Escape toggles the pause flag, once a frame: OnGUI runs several times per frame, and
		// only once for the repaint.
		if (Event.current.type == EventType.Repaint && Input.GetKeyDown(KeyCode.Escape)){
			if(!isPaused){
				isPaused = true;
			}else{
				isPaused = false;
			}
		}
	}
	
	void ShowEndScreen(){}
	
	void SetGameQuality (GameQuality newLevel){
		gameQuality = newLevel;
		switch(gameQuality){
			case GameQuality.Low:
				break;
			case GameQuality.Medium:
				break;
			case GameQuality.High:
				break;
				
		}
	}
	
	void Update () {
	
	}
	
	void OnGUI () {
		// Only the screen for the current state is drawn in each GUI pass.
		switch(gameState){
			case GameState.Loading:
				ShowLoadingMenu();
				break;
			case GameState.MainMenu:
				ShowMainMenu();
				break;
			case GameState.SelectionScreen:
				ShowSelectionScreen();
				break;
			case GameState.Game:
				ShowGameScreen();
				break;
			case GameState.EndScreen:
				ShowEndScreen();
				break;
		}

	}
}
