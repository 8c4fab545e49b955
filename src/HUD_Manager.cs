using UnityEngine;
using System.Collections;

public class HUD_Manager : MonoBehaviour {

	/// <summary>
	/// Assigned to GUI.skin at the start of every OnGUI call, so it styles the ranking text fields
	/// drawn there.
	/// </summary>
	public GUISkin RENROFENSkin;
	
	//REPLAY STUFF
	public GameObject replayObj;
	public GameObject matchObj;
	public GameObject pointObj;
	
	//SWING STUFF
	objectSwing replayScript;
	/// <summary>
	/// Update writes the shared swing value into this script and the other two every frame, so each
	/// banner object must carry an objectSwing component.
	/// </summary>
	objectSwing matchScript;
	/// <summary>
	/// Besides the swing value, its nPoints counts set how high saiHexagonos places the left and
	/// right score labels.
	/// </summary>
	public objectSwing pointScript;
		
	/// <summary>
	/// Receives the typed name and e-mail when sendName runs.
	/// </summary>
	public RENROFENGameManager gameManager;
	/// <summary>
	/// Parent of the hexagon overlay; entraHexagonos activates it and saiHexagonos deactivates it
	/// once the overlay has left.
	/// </summary>
	public GameObject hexagonosPai;
	public Texture[] hexagonoTexture;
	/// <summary>
	/// saiHexagonos moves the first four entries of each hexagon array and each name array
	/// together, so these arrays need at least four entries.
	/// </summary>
	public GUITexture[] hexagonosLeft;
	public GUITexture[] hexagonosRight;
	public GUIText[] nomesLeft;
	public GUIText[] nomesLeftSombra;
	public GUIText[] nomesRight;
	public GUIText[] nomesRightSombra;
	/// <summary>
	/// Score labels whose height follows pointScript.nPoints; see saiHexagonos.
	/// </summary>
	public GUIText placarLeft;
	public GUIText placarRight;
	/// <summary>
	/// True from EntraHexagonos until saiHexagonos finishes; the versus, defeat and victory entry
	/// routines wait while it is set.
	/// </summary>
	public bool hexagonos;
	
	/// <summary>
	/// Window frame shown only in windowed mode; OnGUI and GoFullscreen keep its enabled state
	/// equal to !isFullscreen.
	/// </summary>
	public GUITexture bordaTexture;
	public GUITexture backCloseMaxTexture;
	public GUITexture closeTexture;
	public GUITexture maxTexture;
	public GUITexture placarTexture;
	/// <summary>
	/// Two score rows aligned with the two rows of scoreboard names; hidden for the versus and
	/// defeat screens and restored by SaindoVersus.
	/// </summary>
	public GUIText[] scoreContainer;
	/// <summary>
	/// Phrase label used by the hexagon, defeat and victory overlays; while it is enabled, the
	/// versus routines keep waiting.
	/// </summary>
	public GUIText frase;
	/// <summary>
	/// Camera icons, hidden whenever an overlay opens and turned back on at the end of
	/// SaindoVersus.
	/// </summary>
	public GUITexture cam1;
	public GUITexture cam2;
	public GUITexture botaoInstrucoes;
	public GUITexture janelaInstrucoes;
	
	
	//VERSUS VARIABLES
	public GameObject VersusContainer;
	/// <summary>
	/// One portrait per player index 0 to 6; a slot's texture is always
	/// jogadorTexture[players[slot]].
	/// </summary>
	public Texture[] jogadorTexture;
	/// <summary>
	/// Four portrait slots: slot i shows players[i]. Slots 0 and 1 are placed from the right edge.
	/// Slots 2 and 3 are placed from the left with a negative width, except for player index 6,
	/// which is drawn with positive width.
	/// </summary>
	public GUITexture[] posicoes;
	public GUITexture[] playerNames;
	/// <summary>
	/// Per player: x is the scoreboard label width, y its height and w how far it sits below its
	/// row line.
	/// </summary>
	Vector4[] playerNamesSizes;
	/// <summary>
	/// Scoreboard label texts, one per player index 0 to 6; their lengths set the label widths in
	/// Start.
	/// </summary>
	private string[] playerNamesText = {"A. HELLER",
										"SERGINHO",
										"BRUNO",
										"GIBA",
										"GUSTAVO",
										"MURILO",
										"BERNARDINHO"};
	/// <summary>
	/// Texts for the versus name labels, indexed by player index like the scoreboard labels.
	/// </summary>
	private string[] playerNamesVersus = {"André Heller",
										  "Serginho",
										  "Bruno",
										  "Giba",
										  "Gustavo",
										  "Murilo",
										  "Bernardinho"};
	/// <summary>
	/// Slot-to-player table filled by EntraVersus; every value must be 0 to 6 because it indexes
	/// the seven-entry tables.
	/// </summary>
	int[] players = new int[4];
	public GUITexture versusBarraTexture;
	public GUITexture versusVSTexture;
	public GUITexture versusBackgroundTexture;
	public bool saindoVersus; //Only enter VERSUS if this is FALSE (for fadeOut)
	/// <summary>
	/// Set by GoFullscreen so that running slide loops stop on their next check; only
	/// EnterVersusMode clears it again.
	/// </summary>
	bool stopAnimation;
	public GUIText nVitoriasFrase;
	public GUIText nVitoriasVersus;
	/// <summary>
	/// Versus name labels, where label i names players[i]; labels 0 and 3 sit near the right and
	/// left edges, labels 1 and 2 straddle the center lower down.
	/// </summary>
	public GUIText[] NomeJogadores;
	
	/// <summary>
	/// Full-screen tint whose alpha the overlays move between 0 and 0.5; while it is enabled
	/// EntraHexagonos starts nothing, and saiHexagonos and ShowVersusBackGround switch it off.
	/// </summary>
	public GUITexture filtroTexture;
	
	
	
	//GAME OVER VARIABLES
	public GameObject DerrotaPai;
	public GUITexture barraGameOverTexture;
	public GUITexture entreRankingTexture;
	public GUITexture okTexture;
	public GUITexture trocarDuplaTexture;
	public GUITexture jogarNovamenteTexture;
	/// <summary>
	/// Edited in place by the OnGUI text fields (up to 10 and 100 characters) and handed to the
	/// game manager by sendName.
	/// </summary>
	public string nameText;
	public string emailText;
	public GUITexture splashTexture;
	public GUIText nomeFinalBlack;
	public GUIText nomeFinal;
	public GUIText nVitoriasDerrota;
	public GUIText rankingDerrota;
	/// <summary>
	/// showUnblockedItems reveals up to the first eight of these, one per victory; SaiDerrotaScreen
	/// hides them all.
	/// </summary>
	public GUITexture[] itensDesbloqueados;

	
	//BOLEANOS
	public bool replay;
	public bool matchPoint;
	public bool versus;
	public bool defeatScreen;
	/// <summary>
	/// The HUD's own fullscreen flag; OnGUI flips it whenever Screen.fullScreen disagrees, and
	/// GoFullscreen, entraDerrotaScreen and closeGame set it directly.
	/// </summary>
	public bool isFullscreen;
	/// <summary>
	/// True while the versus bar rests on screen, from the end of its drop until SaindoVersus
	/// finishes, so GoFullscreen can re-lay it.
	/// </summary>
	public bool versusBar;
	/// <summary>
	/// players1 marks the first portrait pair as landed and players2 the second; GoFullscreen
	/// re-lays only landed portraits.
	/// </summary>
	public bool players1;
	public bool players2;
	/// <summary>
	/// Last screen size read; several coroutines use these values between refreshes instead of
	/// re-reading the screen.
	/// </summary>
	float width;
	float height;
	float auxWidth;
	float auxHeight;
	
	/// <summary>
	/// Per player: x is the rest distance from the screen edge for slots 0 and 3, y the distance
	/// for slots 1 and 2.
	/// </summary>
	Vector2[] xPos;
	/// <summary>
	/// Portrait width and height per player, in pixels of the 906-wide layout.
	/// </summary>
	Vector2[] textureSizes;
	

	public Camera CameraHUD;
	/// <summary>
	/// Gets the current screen width and height from OnGUI.
	/// </summary>
	cameraHUD scriptCameraHUD;
	/// <summary>
	/// Phrases shown by the frase label; set in Start.
	/// </summary>
	string[] frases;
	
	/// <summary>
	/// Radians per second added to the banner swing angle.
	/// </summary>
	public float speed;
	float currentAngle;
	
	/// <summary>
	/// Picks up the banner and HUD camera scripts and fills the layout tables (906-pixel-wide layout)
	/// and the phrases.
	/// </summary>
	void Start() {
		// GetComponent by type name returns null when the component is missing, and the cast keeps
		// that null, which Update would then dereference.
		replayScript = (objectSwing)replayObj.GetComponent("objectSwing");
		matchScript = (objectSwing)matchObj.GetComponent("objectSwing");
		pointScript = (objectSwing)pointObj.GetComponent("objectSwing");
		scriptCameraHUD = (cameraHUD)CameraHUD.GetComponent("cameraHUD");
		
		// Thirteen entries: every random pick uses Random.Range(0, 13), whose int form excludes
		// 13. Changing the count means changing those calls too.
		frases = new string[] {"QUE JOGADA!", "SHOW DE BOLA!", "MANDOU BEM!", "É PONTO!", "QUE CORTADA!",
							   "DEFESA INCRÍVEL!", "BLOQUEIO PERFEITO!", "A TORCIDA VAI À LOUCURA!", "QUE SAQUE!",
							   "NA RAÇA!", "FOI POR POUCO!", "JOGO DURO!", "ISSO É VÔLEI!"};
		
		// Retratos de 256x420 descansando a 250 (primeira dupla) e 420 pixels (segunda) da borda; os
		// nomes do placar têm 7 pixels por letra, 12 de altura e descem 2 da linha.
		xPos = new Vector2[7];
		textureSizes = new Vector2[7];
		playerNamesSizes = new Vector4[7];
		// Every player gets the same rest distances and portrait size; only the label width
		// differs. For example, a five-letter label is 5*7 = 35 pixels wide.
		for(int i = 0; i<7; i++) {
			xPos[i] = new Vector2(250, 420);
			textureSizes[i] = new Vector2(256, 420);
			playerNamesSizes[i] = new Vector4(playerNamesText[i].Length*7, 12, 0, 2);
		}
	}
	/// <summary>
	/// Advances one angle by speed*deltaTime and feeds its sine to all three banners, so they swing
	/// in step regardless of frame rate.
	/// </summary>
	void Update() {
		currentAngle += speed * Time.deltaTime;
		float H = Mathf.Sin (currentAngle);
		matchScript.seno = H;
		pointScript.seno = H;
		replayScript.seno = H;
	}
	
	
	/// <summary>
	/// Hides the camera icons and the filter tint.
	/// </summary>
	public void ExitGame() {
		cam1.enabled = false;
		cam2.enabled = false;
		filtroTexture.enabled = false;
	}
	
	/// <summary>
	/// Runs for each GUI event, so the layout below is rebuilt several times per frame from the
	/// current screen size.
	/// </summary>
	void OnGUI () {
		GUI.skin = RENROFENSkin;
		
		// Windowed mode measures the window, while fullscreen measures the monitor resolution;
		// both go to the HUD camera script.
		if(isFullscreen == false) {
			width = Screen.width;
			height = Screen.height;
			scriptCameraHUD.screenWidth = width;
			scriptCameraHUD.screenHeight = height;
			bordaTexture.enabled = true;
		}
		else {
			width = Screen.currentResolution.width;
			height = Screen.currentResolution.height;
			scriptCameraHUD.screenWidth = width;
			scriptCameraHUD.screenHeight = height;
			bordaTexture.enabled = false;
		}
		
		// If the real fullscreen state has changed, for example through Screen.fullScreen in
		// another method, the flag follows it and the frame visibility with it. The positions
		// above already used the old mode's sizes for this call.
		if(isFullscreen != Screen.fullScreen) {
			isFullscreen = !isFullscreen;
			bordaTexture.enabled = !isFullscreen;
		}
		
		// Windowed layout: everything is measured down from the top edge (height minus an offset),
		// because pixelInset counts from the bottom-left corner, and it is inset for the window
		// frame.
		if(isFullscreen == false) {
			bordaTexture.pixelInset = new Rect(0,0,width,height);
			backCloseMaxTexture.pixelInset = new Rect(width-73, height-32,70,30);
			closeTexture.pixelInset = new Rect(width-25, height-26,13,17);
			maxTexture.pixelInset = new Rect(width-46, height-26,17,17);
			
			if(placarTexture.enabled) {
				placarTexture.pixelInset = new Rect(5,height-47,213,43);
		
				Vector4 aux;
				
				// Slots 3 and 0 are right-aligned so they end at x = 76; slots 2 and 1 start at x
				// = 96. The top row sits at height-16 and the lower row at height-37, both lowered
				// by w. For example, a 35-pixel label in slot 3 gets Rect(41, height-18, 35, 12).
				aux = playerNamesSizes[players[3]];
				playerNames[players[3]].pixelInset = new Rect(76-aux.x,height-16-aux.w, aux.x,aux.y);
				aux = playerNamesSizes[players[2]];
				playerNames[players[2]].pixelInset = new Rect(96,height-16-aux.w, aux.x,aux.y);
				aux = playerNamesSizes[players[0]];
				playerNames[players[0]].pixelInset = new Rect(76-aux.x,height-37-aux.w, aux.x,aux.y);
				aux = playerNamesSizes[players[1]];
				playerNames[players[1]].pixelInset = new Rect(96,height-37-aux.w, aux.x,aux.y);
				
		
				// Score texts sit at x = 165 on the same two rows as the names, 2 pixels above
				// each name row line.
				scoreContainer[0].pixelOffset = new Vector2(165,height-14);
				scoreContainer[1].pixelOffset = new Vector2(165,height-35);
			}
			
			botaoInstrucoes.pixelInset = new Rect(5,3,108,24);
			cam1.pixelInset = new Rect(width-45, height-30-35,37,30);
			cam2.pixelInset = new Rect(width-45, height-30-70,37,30);
		}
		else {
			// Fullscreen has no frame, so the scoreboard block moves 5 pixels left and 4 up toward
			// the corner and the window buttons move closer to the top-right corner.
			backCloseMaxTexture.pixelInset = new Rect(width-66, height-27,70,30);
			closeTexture.pixelInset = new Rect(width-19, height-21,13,17);
			maxTexture.pixelInset = new Rect(width-40, height-21,17,17);
			
			if(placarTexture.enabled) {
				placarTexture.pixelInset = new Rect(0,height-43,213,43);
		
				Vector4 aux;
				
				aux = playerNamesSizes[players[3]];
				playerNames[players[3]].pixelInset = new Rect(71-aux.x,height-12-aux.w, aux.x,aux.y);
				aux = playerNamesSizes[players[2]];
				playerNames[players[2]].pixelInset = new Rect(91,height-12-aux.w, aux.x,aux.y);
				aux = playerNamesSizes[players[0]];
				playerNames[players[0]].pixelInset = new Rect(71-aux.x,height-33-aux.w, aux.x,aux.y);
				aux = playerNamesSizes[players[1]];
				playerNames[players[1]].pixelInset = new Rect(91,height-33-aux.w, aux.x,aux.y);
				
		
				scoreContainer[0].pixelOffset = new Vector2(160,height-10);
				scoreContainer[1].pixelOffset = new Vector2(160,height-31);
			}
			
			botaoInstrucoes.pixelInset = new Rect(0,0,108,24);
			// In fullscreen the camera icons are placed by screen fraction: at 1920x1080, x = 1824
			// and y = 961 or 907.
			cam1.pixelInset = new Rect(0.95f*width, 0.89F*height,37,30);
			cam2.pixelInset = new Rect(0.95f*width, 0.84f*height,37,30);
		}
			
		//GAME OVER STUFF
		if(DerrotaPai.active) {
			// Drawn only while the defeat parent is active and the ranking entry texture is
			// enabled. GUI.TextField returns the edited text on each call, so storing it back
			// keeps what the player types. GUI rectangles count from the top-left corner, unlike
			// the pixelInsets.
			if(entreRankingTexture.enabled){
				nameText = GUI.TextField(new Rect(320,height-267,110,25), nameText, 10);
				emailText = GUI.TextField(new Rect(320,height-223,188,25), emailText, 100);
			}
		}
	}
	
	/// <summary>
	/// Takes four player indices (each 0 to 6), hides the in-game HUD, places names and the bar off
	/// screen, and starts the background fade and the slide-in together.
	/// </summary>
	public void EntraVersus(int player1, int player2, int player3, int player4, bool fadeBackground) {
		cam1.enabled = false;
		cam2.enabled = false;
		
		// The first two arguments go to the left slots (3 and 2) and the last two to the right
		// slots (0 and 1).
		players[3] = player1;
		players[2] = player2;
		players[0] = player3;
		players[1] = player4;
		
		// Labels take the player texts in slot order, so label i always names the portrait in slot
		// i.
		for(int i = 0;i<4;i++) {
			NomeJogadores[i].text = playerNamesVersus[players[i]];
		}
		
		placarTexture.enabled = false;
		botaoInstrucoes.enabled = false;
		janelaInstrucoes.enabled = false;
		
		// Hides all seven scoreboard labels; SaindoVersus later re-enables only the four chosen
		// ones.
		for (int i = 0; i<7; i++) {
			playerNames[i].enabled = false;
		}
		
		for(int i = 0;i<2;i++) {
			scoreContainer[i].enabled = false;
		}
		
		// Reads the screen size directly because OnGUI may not have run since the last mode
		// change.
		if(isFullscreen) {
			width = Screen.currentResolution.width;
			height = Screen.currentResolution.height;
		}
		else {
			width = Screen.width;
			height = Screen.height;
		}
		// Labels start outside the screen edges (350 pixels out for the top pair, at the edges for
		// the lower pair) so the slides can bring them in.
		NomeJogadores[0].pixelOffset = new Vector2(width + 350, 90);
		NomeJogadores[1].pixelOffset = new Vector2(width, 30);
		NomeJogadores[2].pixelOffset = new Vector2(0, 30);
		NomeJogadores[3].pixelOffset = new Vector2(-350, 90);
		
		
		versusBackgroundTexture.pixelInset = new Rect(0,0,width,height);
		// Keeps the background's colour and sets its alpha to 0 so ShowVersusBackGround can fade
		// it in.
		versusBackgroundTexture.color = new Vector4(versusBackgroundTexture.color.r, versusBackgroundTexture.color.g, versusBackgroundTexture.color.b, 0);
		// The bar starts with its bottom at the top edge, fully off screen, and the VS sign starts
		// one screen height plus 63 pixels above its rest position.
		versusBarraTexture.pixelInset = new Rect(width*0.5F-58,height,117,height);
		versusVSTexture.pixelInset = new Rect(width*0.5F-107, height + height*0.47f,214,126);
		
		// Both coroutines first wait for the hexagon overlay and phrase to clear, then run in
		// parallel: one fades the background, the other animates the bar, VS and portraits.
		VersusContainer.SetActiveRecursively(true);
		StartCoroutine(ShowVersusBackGround(fadeBackground));
		StartCoroutine(EnterVersusMode());
		
	}
	
	/// <summary>
	/// Drops the bar and VS sign, then slides the right/left portrait pairs in one after the other,
	/// and finally re-lays every slot for whatever screen mode is current.
	/// </summary>
	IEnumerator EnterVersusMode() {
		
		// Waits while the hexagon overlay is running or the phrase label is still up.
		while(hexagonos || frase.enabled) {
			yield return null;
		}
		
		nVitoriasVersus.text = GameClass.victoryCounter.ToString();
		// Singular text for exactly one victory, plural otherwise, including zero.
		if(GameClass.victoryCounter == 1) {
			nVitoriasFrase.text = "VITÓRIA";
		}
		else {
			nVitoriasFrase.text = "VITÓRIAS";
		}
		
		float auxXBar = width*0.5F - 58;
		float auxXVS = width*0.5F - 107;
		float auxYVS = height*0.47f - 63;
		float auxXFrase = width*0.5F;
		float auxYFrase = height*0.04f;
		float auxYNumber = height*0.07f;
		float auxYBar = height;
		float auxX2VS = height + height*0.47f;
		// The step covers four screen heights per second, so the drop takes about a quarter
		// second. At height 600 and 60 fps each step is 40 pixels and the bar lands after 15
		// frames.
		float counter = Time.deltaTime*height*4;
			
		// Stops once less than one step remains; the step is recomputed from each frame's
		// deltaTime.
		while(auxYBar >= counter) {
			auxYBar -= counter;
			auxX2VS -= counter;
			counter = Time.deltaTime*height*4;
				
			versusBarraTexture.pixelInset = new Rect(auxXBar, auxYBar,117,height);
			versusVSTexture.pixelInset = new Rect(auxXVS, auxX2VS,214,126);
			nVitoriasFrase.pixelOffset = new Vector2(auxXFrase, auxYFrase+auxYBar);
			nVitoriasVersus.pixelOffset = new Vector2(auxXFrase, auxYNumber+auxYBar);
			yield return null;
		}
		// Snaps everything to the exact rest positions, because the loop can stop with up to one
		// step left.
		versusBarraTexture.pixelInset = new Rect(auxXBar,0,117,height);
		versusVSTexture.pixelInset = new Rect(auxXVS, auxYVS,214,126);
		nVitoriasFrase.pixelOffset = new Vector2(auxXFrase, auxYFrase);
		nVitoriasVersus.pixelOffset = new Vector2(auxXFrase, auxYNumber);
		
		// Tells GoFullscreen the bar is at rest, and resets the name labels to the slide start
		// points.
		versusBar = true;
		NomeJogadores[0].pixelOffset = new Vector2(width, 90);
		NomeJogadores[3].pixelOffset = new Vector2(-150, 90);
		NomeJogadores[1].pixelOffset = new Vector2(width, 30);
		NomeJogadores[2].pixelOffset = new Vector2(0, 30);
		
	
		float auxWidth;
		// Cleared here so that a GoFullscreen during an earlier animation does not cut this one
		// short.
		stopAnimation = false;
			
		if(isFullscreen) {
			width = Screen.currentResolution.width;
			height = Screen.currentResolution.height;
			
			// Fullscreen scales the 906-pixel-wide layout: a 1812-wide screen gives 2, so
			// portraits become 512x840.
			auxWidth = (float)width/906;

			// Right slots start with their left edge on the right screen edge, fully off screen.
			posicoes[0].pixelInset = new Rect(width, 0, textureSizes[players[0]].x*auxWidth, textureSizes[players[0]].y*auxWidth);
			posicoes[1].pixelInset = new Rect(width, 0, textureSizes[players[1]].x*auxWidth, textureSizes[players[1]].y*auxWidth);
			
			// Left slots use a negative width so the rect runs leftward from x = 0, off screen.
			// Player 6 keeps a positive width and is shifted left by its own width instead.
			if(players[2] != 6)
				posicoes[2].pixelInset = new Rect(0, 0, -textureSizes[players[2]].x*auxWidth, textureSizes[players[2]].y*auxWidth);
			else
				posicoes[2].pixelInset = new Rect(-textureSizes[players[2]].x*auxWidth, 0, textureSizes[players[2]].x*auxWidth, textureSizes[players[2]].y*auxWidth);
			
			
			if(players[3] != 6)
				posicoes[3].pixelInset = new Rect(0, 0, -textureSizes[players[3]].x*auxWidth, textureSizes[players[3]].y*auxWidth);
			else
				posicoes[3].pixelInset = new Rect(-textureSizes[players[3]].x*auxWidth, 0, textureSizes[players[3]].x*auxWidth, textureSizes[players[3]].y*auxWidth);
			
		}
		else {
			width = Screen.width;
			height = Screen.height;
			
			posicoes[0].pixelInset = new Rect(width, 0, textureSizes[players[0]].x, textureSizes[players[0]].y);
			posicoes[1].pixelInset = new Rect(width, 0, textureSizes[players[1]].x, textureSizes[players[1]].y);
			
			if(players[2] != 6)
				posicoes[2].pixelInset = new Rect(0, 0, -textureSizes[players[2]].x, textureSizes[players[2]].y);
			else
				posicoes[2].pixelInset = new Rect(-textureSizes[players[2]].x, 0, textureSizes[players[2]].x, textureSizes[players[2]].y);
			
			
			if(players[3] != 6)
				posicoes[3].pixelInset = new Rect(0, 0, -textureSizes[players[3]].x, textureSizes[players[3]].y);
			else
				posicoes[3].pixelInset = new Rect(-textureSizes[players[3]].x, 0, textureSizes[players[3]].x, textureSizes[players[3]].y);
			
		}
				
		// Textures are set only after the slots are off screen, so nothing flashes at an old
		// position.
		for(int i = 0; i<4; i++) {
			posicoes[i].texture = jogadorTexture[players[i]];
			posicoes[i].enabled = true;
		}
		
		// The angle runs 0 to pi/2, so sin eases out: fast at first and slowing to rest.
		float angle = 0;
		float max = 0.5f*Mathf.PI;
		if(isFullscreen) {
			width = Screen.currentResolution.width;
			height = Screen.currentResolution.height;
		}
		else {
			width = Screen.width;
			height = Screen.height;
		}	
		auxWidth = (float)width/906;
		
		// primeiros dois 
		while(angle < max && !stopAnimation) {
			// At 9 radians per second the first pair lands in about 0.17 s, unless stopAnimation
			// is set.
			angle += 9 * Time.deltaTime;
			float sine = Mathf.Sin(angle);
					
			if(isFullscreen) {
				// With a 906-wide window, slot 0 ends at x = 906-250 = 656. Slot 3 ends spanning
				// -6 to 250 with its mirrored rect, or 25 to 281 for player 6 because of the extra
				// 31 pixels.
				posicoes[0].pixelInset = new Rect(width - sine*xPos[players[0]].x*auxWidth, 0, textureSizes[players[0]].x*auxWidth, textureSizes[players[0]].y*auxWidth);
				// Name 0 moves from width+135 to width-15 and name 3 from -135 to 15 (both scaled
				// by auxWidth); in fullscreen they sit at 15% of the height.
				NomeJogadores[0].pixelOffset = new Vector2(width - 15*auxWidth + 150*auxWidth - 150*sine*auxWidth, 0.15f*height);
					NomeJogadores[3].pixelOffset = new Vector2(-150*auxWidth + sine*150*auxWidth + 15*auxWidth, 0.15f*height);
						
					if(players[3] != 6)
						posicoes[3].pixelInset = new Rect(sine*xPos[players[3]].x*auxWidth, 0, -textureSizes[players[3]].x*auxWidth, textureSizes[players[3]].y*auxWidth);
					else
						posicoes[3].pixelInset = new Rect(sine*xPos[players[3]].x*auxWidth - textureSizes[players[3]].x*auxWidth + 31*auxWidth, 0, textureSizes[players[3]].x*auxWidth, textureSizes[players[3]].y*auxWidth);
					}
				else {
					posicoes[0].pixelInset = new Rect(width - sine*xPos[players[0]].x, 0, textureSizes[players[0]].x, textureSizes[players[0]].y);
					NomeJogadores[0].pixelOffset = new Vector2(width - 15 + 150 - 150*sine, 90);
					NomeJogadores[3].pixelOffset = new Vector2(-150 + sine*150 + 15, 90);
						
					if(players[3] != 6)
						posicoes[3].pixelInset = new Rect(sine*xPos[players[3]].x, 0, -textureSizes[players[3]].x, textureSizes[players[3]].y);
					else
						posicoes[3].pixelInset = new Rect(sine*xPos[players[3]].x - textureSizes[players[3]].x + 31, 0, textureSizes[players[3]].x, textureSizes[players[3]].y);
					}
			yield return null;
		}
		// From here GoFullscreen re-lays slots 0 and 3.
		players1 = true;
		
		//volta valores padroes
		if(!isFullscreen) {
			// Puts the top names exactly at rest, because the loop ends with sin just short of 1
			// or beyond it.
			NomeJogadores[0].pixelOffset = new Vector2(width - 15, 90);
			NomeJogadores[3].pixelOffset = new Vector2(15, 90);
		}else {
			NomeJogadores[0].pixelOffset = new Vector2(width - 15*auxWidth, 0.15f*height);
			NomeJogadores[3].pixelOffset = new Vector2(15*auxWidth, 0.15f*height);
		}
				
		angle = 0;
		
		
		if(isFullscreen) {
			width = Screen.currentResolution.width;
			height = Screen.currentResolution.height;
		}
		else {
			width = Screen.width;
			height = Screen.height;
		}
		auxWidth = (float)width/906;
		// Holds half the screen width, the center line for names 1 and 2.
		float auxHeight = width/2;
		//Dois ultimos jogadores
		while(angle < max && !stopAnimation) {
			// The second pair slides at 5 radians per second, about 0.31 s, and uses the y rest
			// distance (420 pixels).
			angle += 5 * Time.deltaTime;
			float sine = Mathf.Sin(angle);
					
			if(isFullscreen) {
				posicoes[1].pixelInset = new Rect(width - sine*xPos[players[1]].y*auxWidth, 0, textureSizes[players[1]].x*auxWidth, textureSizes[players[1]].y*auxWidth);
				// In a 906 window, name 1 moves from 906+453+75 = 1434 to 528 and name 2 from 0 to
				// 378, so they end 75 pixels either side of the center.
				NomeJogadores[1].pixelOffset = new Vector2(width - sine*width + auxHeight + 75*auxWidth, 0.06f*height);
					NomeJogadores[2].pixelOffset = new Vector2(sine*(auxHeight - 75*auxWidth), 0.06f*height);
					
						if(players[2] != 6)
							posicoes[2].pixelInset = new Rect(sine*xPos[players[2]].y*auxWidth, 0, -textureSizes[players[2]].x*auxWidth, textureSizes[players[2]].y*auxWidth);
						else
							posicoes[2].pixelInset = new Rect(sine*xPos[players[2]].y*auxWidth - textureSizes[players[2]].x*auxWidth + 31*auxWidth, 0, textureSizes[players[2]].x*auxWidth, textureSizes[players[2]].y*auxWidth);
					}
				else {
					posicoes[1].pixelInset = new Rect(width - sine*xPos[players[1]].y, 0, textureSizes[players[1]].x, textureSizes[players[1]].y);
					NomeJogadores[1].pixelOffset = new Vector2(width - sine*width + auxHeight + 75, 30);
					NomeJogadores[2].pixelOffset = new Vector2(sine*(auxHeight - 75), 30);
					
						if(players[2] != 6)
							posicoes[2].pixelInset = new Rect(sine*xPos[players[2]].y, 0, -textureSizes[players[2]].x, textureSizes[players[2]].y);
						else
							posicoes[2].pixelInset = new Rect(sine*xPos[players[2]].y - textureSizes[players[2]].x + 31, 0, textureSizes[players[2]].x, textureSizes[players[2]].y);
					}
			yield return null;
		}
		// From here GoFullscreen re-lays slots 1 and 2.
		players2 = true;
		
		//volta valores padroes
		if(isFullscreen) {
			NomeJogadores[1].pixelOffset = new Vector2(auxHeight + 75*auxWidth, 0.06f*height);
			NomeJogadores[2].pixelOffset = new Vector2(auxHeight - 75*auxWidth, 0.06f*height);
		}else {
			NomeJogadores[1].pixelOffset = new Vector2(auxHeight + 75, 30);
			NomeJogadores[2].pixelOffset = new Vector2(auxHeight - 75, 30);
		}
		
		//Percorre os jogadores de novo para se ajustar
		
		if(isFullscreen) {
			// Re-reads the screen and places all four slots at rest, so portraits also land
			// correctly when GoFullscreen stopped the slides early or switched mode mid-way.
			width = Screen.currentResolution.width;
			height = Screen.currentResolution.height;
			
			auxWidth = (float)width/906;

			posicoes[0].pixelInset = new Rect(width - xPos[players[0]].x*auxWidth, 0, textureSizes[players[0]].x*auxWidth, textureSizes[players[0]].y*auxWidth);
			posicoes[1].pixelInset = new Rect(width - xPos[players[1]].y*auxWidth, 0, textureSizes[players[1]].x*auxWidth, textureSizes[players[1]].y*auxWidth);
			
			if(players[2] != 6)
				posicoes[2].pixelInset = new Rect(xPos[players[2]].y*auxWidth, 0, -textureSizes[players[2]].x*auxWidth, textureSizes[players[2]].y*auxWidth);
			else
				posicoes[2].pixelInset = new Rect(xPos[players[2]].y*auxWidth - textureSizes[players[2]].x*auxWidth + 31*auxWidth, 0, textureSizes[players[2]].x*auxWidth, textureSizes[players[2]].y*auxWidth);
			
			
			if(players[3] != 6)
				posicoes[3].pixelInset = new Rect(xPos[players[3]].x*auxWidth, 0, -textureSizes[players[3]].x*auxWidth, textureSizes[players[3]].y*auxWidth);
			else
				posicoes[3].pixelInset = new Rect(xPos[players[3]].x*auxWidth - textureSizes[players[3]].x*auxWidth + 31*auxWidth, 0, textureSizes[players[3]].x*auxWidth, textureSizes[players[3]].y*auxWidth);
			
		}
		else {
			width = Screen.width;
			height = Screen.height;
			
			posicoes[0].pixelInset = new Rect(width - xPos[players[0]].x, 0, textureSizes[players[0]].x, textureSizes[players[0]].y);
			posicoes[1].pixelInset = new Rect(width - xPos[players[1]].y, 0, textureSizes[players[1]].x, textureSizes[players[1]].y);
			
			if(players[2] != 6)
				posicoes[2].pixelInset = new Rect(xPos[players[2]].y, 0, -textureSizes[players[2]].x, textureSizes[players[2]].y);
			else
				posicoes[2].pixelInset = new Rect(xPos[players[2]].y - textureSizes[players[2]].x + 31, 0, textureSizes[players[2]].x, textureSizes[players[2]].y);
			
			
			if(players[3] != 6)
				posicoes[3].pixelInset = new Rect(xPos[players[3]].x, 0, -textureSizes[players[3]].x, textureSizes[players[3]].y);
			else
				posicoes[3].pixelInset = new Rect(xPos[players[3]].x - textureSizes[players[3]].x + 31, 0, textureSizes[players[3]].x, textureSizes[players[3]].y);
			
		}
		
	}
	
	/// <summary>
	/// Waits for the same conditions as EnterVersusMode, then fades the background in, or shows it
	/// at once, and fades the filter out.
	/// </summary>
	IEnumerator ShowVersusBackGround(bool fadeBackground) {
		while(hexagonos || frase.enabled) {
			yield return null;
		}
		if(fadeBackground) {
			//FADE IN
			float count = 0;
			while(count < 1f) {
				// Alpha rises at 2 per second, so the fade takes half a second; the filter falls
				// from 0.5 to 0 alongside it, for example 0.25 when the background is at 0.5.
				count += Time.deltaTime * 2;
				versusBackgroundTexture.color = new Vector4(versusBackgroundTexture.color.r, versusBackgroundTexture.color.g, versusBackgroundTexture.color.b, count);
				if(filtroTexture.enabled){
					filtroTexture.color = new Vector4(filtroTexture.color.r, filtroTexture.color.g, filtroTexture.color.b, 0.5f - count*0.5f);
				}
				yield return null;
			}
			
			//GARANTIR OPACIDADE CERTA
			versusBackgroundTexture.color = new Vector4(versusBackgroundTexture.color.r, versusBackgroundTexture.color.g, versusBackgroundTexture.color.b, 1);
			if(filtroTexture.enabled){
					filtroTexture.color = new Vector4(filtroTexture.color.r, filtroTexture.color.g, filtroTexture.color.b, 0);
			}
			
		}
		else {
			// Without a fade the background goes opaque and the filter clear at once; the yield
			// leaves one frame before the filter is switched off.
			versusBackgroundTexture.color = new Vector4(versusBackgroundTexture.color.r, versusBackgroundTexture.color.g, versusBackgroundTexture.color.b, 1);
			if(filtroTexture.enabled){
					filtroTexture.color = new Vector4(filtroTexture.color.r, filtroTexture.color.g, filtroTexture.color.b, 0);
			}
			yield return null;
		}
		// The filter is off after the versus background is up, which also lets EntraHexagonos
		// start again.
		if(filtroTexture.enabled) {
			filtroTexture.enabled = false;	
		}
	}
	
	
	/// <summary>
	/// Sets saindoVersus at once so callers see the exit under way; SaindoVersus clears it when
	/// done.
	/// </summary>
	public void SaiVersus() {
		saindoVersus = true;
		StartCoroutine(SaindoVersus());
	}
	
	/// <summary>
	/// Raises the bar and VS sign from their rest height to one screen height up in about 0.2 s (8
	/// radians per second), using the stored width and height.
	/// </summary>
	IEnumerator SaiBarraVersus() {
		float auxXBar = width*0.5F - 58;
		float auxXVS = width*0.5F - 107;
		float auxXFrase = width*0.5F;
		float auxYFrase = height*0.04f;
		float auxYNumber = height*0.07f;
		float angle = 0;
		float max = 0.5f*Mathf.PI;
		float auxYVSBase = height*0.47f;
		
		while(angle <= max && !stopAnimation) {
			angle += 8 * Time.deltaTime;
			float sine = Mathf.Sin(angle)*height;
			float auxYBar = sine;
			float auxYVS = sine + auxYVSBase;
			
			versusBarraTexture.pixelInset = new Rect(auxXBar, auxYBar,117,height);
			versusVSTexture.pixelInset = new Rect(auxXVS, auxYVS,214,126);
			nVitoriasFrase.pixelOffset = new Vector2(auxXFrase, auxYFrase+auxYBar);
			nVitoriasVersus.pixelOffset = new Vector2(auxXFrase, auxYNumber+auxYBar);
			yield return null;
		}
		// Leaves the bar and the victory labels exactly one screen height up, off the top.
		versusBarraTexture.pixelInset = new Rect(auxXBar, height,117,height);
		versusVSTexture.pixelInset = new Rect(auxXBar, height + height*0.47f,214,216);
		nVitoriasFrase.pixelOffset = new Vector2(auxXFrase, auxYFrase+height);
		nVitoriasVersus.pixelOffset = new Vector2(auxXFrase, auxYNumber+height);
	}
	
	/// <summary>
	/// Fades the background out over half a second, then deactivates the versus container and sets
	/// alpha to exactly 0.
	/// </summary>
	IEnumerator FadeOutFundoVersus() {
		float count = 1f;
		while(count > 0f) {
			count -= Time.deltaTime * 2;
			versusBackgroundTexture.color = new Vector4(versusBackgroundTexture.color.r, versusBackgroundTexture.color.g, versusBackgroundTexture.color.b, count);
			yield return null;
		}
		VersusContainer.SetActiveRecursively(false);
		//GARANTIR OPACIDADE CERTA
		versusBackgroundTexture.color = new Vector4(versusBackgroundTexture.color.r, versusBackgroundTexture.color.g, versusBackgroundTexture.color.b, 0);
	}
	
	/// <summary>
	/// Reverses the slide-in: both portrait pairs and all four names leave together while the bar
	/// and background leave on their own coroutines; then the in-game HUD comes back.
	/// </summary>
	public IEnumerator SaindoVersus() {
		float angle = Mathf.PI/2;
		
		//FAZ UM FADEOUT
		StartCoroutine(SaiBarraVersus());
		// Runs in parallel with SaiBarraVersus, started just above, and with the slide loop below.
		StartCoroutine(FadeOutFundoVersus());
		
		if(isFullscreen) {
			width = Screen.currentResolution.width;
			height = Screen.currentResolution.height;
		}
		else {
			width = Screen.width;
			height = Screen.height;
		}
		float auxHeight = width/2;
		// Fullscreen scale factor, for example 2 on a 1812-wide monitor.
		float auxWidth = width/906;
		int auxPlayer;

		// The angle falls from pi/2 to 0 at 7 radians per second, about 0.22 s, so sin goes 1 to 0
		// and every slot returns to its off-screen start.
		while(angle > 0 && !stopAnimation) {
			angle -= 7 * Time.deltaTime;
			float sine = Mathf.Sin(angle);
			if(isFullscreen) {
				// Name 0 moves from width-15 to width+335 and name 3 from 15 to -335 (scaled in
				// fullscreen), so the top names leave farther out than they came in.
				NomeJogadores[0].pixelOffset = new Vector2(width - 15*auxWidth + 350*auxWidth - 350*sine*auxWidth, 90);
				NomeJogadores[1].pixelOffset = new Vector2(width - sine*width + auxHeight + 75*auxWidth, 30);
				NomeJogadores[2].pixelOffset = new Vector2(sine*(auxHeight - 75*auxWidth), 30);
				NomeJogadores[3].pixelOffset = new Vector2(-350*auxWidth + sine*350*auxWidth + 15*auxWidth, 90);
				
				auxPlayer = players[0];
				posicoes[0].pixelInset = new Rect(width - sine*xPos[auxPlayer].x*auxWidth, 0, textureSizes[auxPlayer].x*auxWidth, textureSizes[auxPlayer].y*auxWidth);
				
				auxPlayer = players[3];
				if(auxPlayer != 6)
					posicoes[3].pixelInset = new Rect(sine*xPos[auxPlayer].x*auxWidth, 0, -textureSizes[auxPlayer].x*auxWidth, textureSizes[auxPlayer].y*auxWidth);
				else
					posicoes[3].pixelInset = new Rect(sine*xPos[auxPlayer].x*auxWidth - textureSizes[auxPlayer].x*auxWidth + 31*auxWidth, 0, textureSizes[auxPlayer].x*auxWidth, textureSizes[auxPlayer].y*auxWidth);
				
				auxPlayer = players[1];
				posicoes[1].pixelInset = new Rect(width - sine*xPos[auxPlayer].y*auxWidth, 0, textureSizes[auxPlayer].x*auxWidth, textureSizes[auxPlayer].y*auxWidth);
				
				auxPlayer = players[2];
				if(auxPlayer != 6)
					posicoes[2].pixelInset = new Rect(sine*xPos[auxPlayer].y*auxWidth, 0, -textureSizes[auxPlayer].x*auxWidth, textureSizes[auxPlayer].y*auxWidth);
				else
					posicoes[2].pixelInset = new Rect(sine*xPos[auxPlayer].y*auxWidth - textureSizes[auxPlayer].x*auxWidth + 31*auxWidth, 0, textureSizes[auxPlayer].x*auxWidth, textureSizes[auxPlayer].y*auxWidth);
				
				
			}else {
				auxPlayer = players[0];
				posicoes[0].pixelInset = new Rect(width - sine*xPos[auxPlayer].x, 0, textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
				
				NomeJogadores[0].pixelOffset = new Vector2(width - 15 + 350 - 350*sine, 90);
				NomeJogadores[1].pixelOffset = new Vector2(width - sine*width + auxHeight + 75, 30);
				NomeJogadores[2].pixelOffset = new Vector2(sine*(auxHeight - 75), 30);
				NomeJogadores[3].pixelOffset = new Vector2(-350 + sine*350 + 15, 90);
				
				auxPlayer = players[3];
				if(auxPlayer != 6)
					posicoes[3].pixelInset = new Rect(sine*xPos[auxPlayer].x, 0, -textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
				else
					posicoes[3].pixelInset = new Rect(sine*xPos[auxPlayer].x - textureSizes[auxPlayer].x + 31, 0, textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
				
				auxPlayer = players[1];
				posicoes[1].pixelInset = new Rect(width - sine*xPos[auxPlayer].y, 0, textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
				
				auxPlayer = players[2];
				if(auxPlayer != 6)
					posicoes[2].pixelInset = new Rect(sine*xPos[auxPlayer].y, 0, -textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
				else
					posicoes[2].pixelInset = new Rect(sine*xPos[auxPlayer].y - textureSizes[auxPlayer].x + 31, 0, textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
				
				
			}
			yield return null;
		}

		// Clearing these flags stops GoFullscreen from re-laying the versus bar and portraits.
		versusBar = false;
		players1 = false;
		players2 = false;
		for(int i = 0; i<4;i++) {
			posicoes[i].enabled = false;
		}
		
		placarTexture.enabled = true;
		botaoInstrucoes.enabled = true;
		// Only the four chosen players' scoreboard labels come back; the others stay hidden since
		// EntraVersus.
		playerNames[players[0]].enabled = true;
		playerNames[players[1]].enabled = true;
		playerNames[players[2]].enabled = true;
		playerNames[players[3]].enabled = true;
		cam1.enabled = true;
		cam2.enabled = true;
		
		for(int i = 0;i<2;i++) {
			scoreContainer[i].enabled = true;
		}
		// Versus can be entered again only after this point.
		saindoVersus = false;
		yield return null;
	}
	
	/// <summary>
	/// Toggles between fullscreen at monitor resolution and windowed mode, and re-lays the names,
	/// settled portraits and the resting bar for the new mode right away.
	/// </summary>
	public void GoFullscreen() {
		// Makes every running slide loop that checks stopAnimation finish on its next check; their
		// final placement code then positions the elements.
		stopAnimation = true;
		
		// Entering fullscreen: the layout uses the monitor resolution immediately rather than
		// waiting for the mode switch to take effect.
		if(isFullscreen == false) {
			isFullscreen = true;
			width = Screen.currentResolution.width;
			height = Screen.currentResolution.height;
			float auxWidth = (float)width/2;
			Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
			// Same width/906 scale as the animations, for example 2 on a 1812-wide monitor.
			float aux = width/906;
		
			// Only portraits that have landed are re-laid; ones still sliding are left to their
			// own coroutine.
			if(players1) {
				int auxPlayer = players[0];
				posicoes[0].pixelInset = new Rect(width - xPos[auxPlayer].x*aux, 0, textureSizes[auxPlayer].x*aux, textureSizes[auxPlayer].y*aux);
				auxPlayer = players[3];
				if(auxPlayer != 6)
					posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x*aux, 0, -textureSizes[auxPlayer].x*aux, textureSizes[auxPlayer].y*aux);
				else
					posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x*aux - textureSizes[auxPlayer].x*aux + 31*aux, 0, textureSizes[auxPlayer].x*aux, textureSizes[auxPlayer].y*aux);
			}
			// Names are always moved to their rest positions, even if they had not arrived yet.
			NomeJogadores[0].pixelOffset = new Vector2(width-15*aux, 0.15f*height);
			NomeJogadores[1].pixelOffset = new Vector2(auxWidth+75*aux, 0.06f*height);
			NomeJogadores[2].pixelOffset = new Vector2(auxWidth-75*aux, 0.06f*height);
			NomeJogadores[3].pixelOffset = new Vector2(15*aux, 0.15F*height);
			
			if(players2) {
				int auxPlayer = players[1];
				posicoes[1].pixelInset = new Rect(width - xPos[auxPlayer].y*aux, 0, textureSizes[auxPlayer].x*aux, textureSizes[auxPlayer].y*aux);
				auxPlayer = players[2];
				if(auxPlayer != 6)
					posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y*aux, 0, -textureSizes[auxPlayer].x*aux, textureSizes[auxPlayer].y*aux);
				else
					posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y*aux - textureSizes[auxPlayer].x*aux + 31*aux, 0, textureSizes[auxPlayer].x*aux, textureSizes[auxPlayer].y*aux);
			}
		}
		else {
			// Here isFullscreen is true, so this switches to windowed mode and lays out at raw
			// 906-layout pixels.
			Screen.fullScreen = !isFullscreen;
			isFullscreen = false;
			width = Screen.width;
			height = Screen.height;
			float auxWidth = (float)width/2;
		
			if(players1) {
				int auxPlayer = players[0];
				posicoes[0].pixelInset = new Rect(width - xPos[auxPlayer].x, 0, textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
				auxPlayer = players[3];
				if(auxPlayer != 6)
					posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x, 0, -textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
				else
					posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x - textureSizes[auxPlayer].x + 31, 0, textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
			}
			NomeJogadores[0].pixelOffset = new Vector2(width-15, 90);
			NomeJogadores[1].pixelOffset = new Vector2(auxWidth+75, 30);
			NomeJogadores[2].pixelOffset = new Vector2(auxWidth-75, 30);
			NomeJogadores[3].pixelOffset = new Vector2(15, 90);
			
			if(players2) {
				int auxPlayer = players[1];
				posicoes[1].pixelInset = new Rect(width - xPos[auxPlayer].y, 0, textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
				auxPlayer = players[2];
				if(auxPlayer != 6)
					posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y, 0, -textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
				else
					posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y - textureSizes[auxPlayer].x + 31, 0, textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
			}
		}
		
		// Only a resting bar is re-laid; a bar in motion is still owned by its coroutine.
		if(versusBar) {
			versusBackgroundTexture.pixelInset = new Rect(0,0,width,height);
			versusBarraTexture.pixelInset = new Rect(width*0.5F-58,0,117,height);
			versusVSTexture.pixelInset = new Rect(width*0.5F-107, height*0.47f-63,214,126);
			nVitoriasFrase.pixelOffset = new Vector2(width*0.5F, height*0.04f);
			nVitoriasVersus.pixelOffset = new Vector2(width*0.5F, height*0.07f);
		}
		bordaTexture.enabled = !isFullscreen;
	}
	
	/// <summary>
	/// Hides the camera icons and the fullscreen button, shows the victory count and starts the
	/// defeat panel entry.
	/// </summary>
	public void EntraDerrotaScreen() {
		cam1.enabled = false;
		cam2.enabled = false;
		maxTexture.enabled = false;
		nVitoriasDerrota.text = GameClass.victoryCounter.ToString();
		StartCoroutine(entraDerrotaScreen());
	}
	
	/// <summary>
	/// Posts the victory count as the form field "victories", waits for the reply, and shows the
	/// reply text followed by an ordinal sign.
	/// </summary>
	IEnumerator GetRankingPosition() {
		WWWForm form = new WWWForm();
		form.AddField("victories", GameClass.victoryCounter);
		WWW hs_post = new WWW("http://ranking.example/ranking/getrankingpos.php",form);
		yield return hs_post;
		string nomeAux = hs_post.data;
		// The reply is used as is, so the server must return only the position number.
		nomeAux += "º";
		rankingDerrota.text = nomeAux;
	}
	
	/// <summary>
	/// Waits for the hexagon overlay, hides the in-game HUD, then slides the game-over panel and
	/// the right-hand portraits in from the right while the filter darkens.
	/// </summary>
	IEnumerator entraDerrotaScreen() {
		while(hexagonos) {
			yield return null;
		}
		// If in fullscreen, switches to windowed mode and refreshes width and height; the panel
		// coordinates below are fixed pixels with no width/906 scaling.
		if(isFullscreen) {
			isFullscreen = !isFullscreen;
			Screen.fullScreen = isFullscreen;
			width = Screen.width;
			height = Screen.height;
		}
		
		
		placarTexture.enabled = false;
		botaoInstrucoes.enabled = false;
		
		
		for(int i = 0; i<7; i++) {
			playerNames[i].enabled = false;
		}
		
		
		for(int i = 0;i<2;i++) {
			scoreContainer[i].enabled = false;
		}
		// Waits one frame after hiding the HUD before building the panel.
		yield return null;
			
		// OnGUI draws the name and e-mail fields only while entreRankingTexture is enabled, so
		// disabling it keeps those fields off until it is turned on again.
		entreRankingTexture.enabled = false;
		okTexture.enabled = false;
		
		splashTexture.enabled = false;
		nomeFinalBlack.enabled = false;
		nomeFinal.enabled = false;
		
		
		
			
		// The filter covers the whole window and starts from whatever alpha it has; the loop sets
		// it each frame.
		filtroTexture.pixelInset = new Rect(0,0,width, height);	
		filtroTexture.enabled = true;
		DerrotaPai.SetActiveRecursively(true);
		
		// Picks one of the 13 phrases; the int form of Random.Range excludes 13.
		frase.text = frases[Random.Range(0, 13)];
		frase.enabled = true;
		// The defeat screen shows the right-hand pair, slots 0 and 1.
		posicoes[0].texture = jogadorTexture[players[0]];
		posicoes[1].texture = jogadorTexture[players[1]];
		posicoes[0].enabled = true;
		posicoes[1].enabled = true;
		
		float mod2 = Mathf.PI/2;
		float max = Mathf.PI;
		int player0 = players[0];
		int player1 = players[1];
		float mod;
		float alpha;
		
		// mod2 runs pi/2 to pi at 6 radians per second (about 0.26 s), so sin falls 1 to 0: the
		// shift goes from one screen width to 0 while filter alpha rises 0 to 0.5. Halfway, at 906
		// wide, the shift is about 641 and the alpha about 0.15. The loop stops one step early.
		while(mod2 < (max - 6*Time.deltaTime)) {
				mod2 += 6 * Time.deltaTime;
			mod = Mathf.Sin(mod2);
			alpha = 0.5f*(1 - mod);
			mod *= width;
			
			filtroTexture.color = new Vector4(filtroTexture.color.r, filtroTexture.color.g, filtroTexture.color.b, alpha);
			
			entreRankingTexture.pixelInset = new Rect(320 + mod, 200, 185, 106);	
			okTexture.pixelInset = new Rect(450 + mod, 238, 61, 31);
			trocarDuplaTexture.pixelInset = new Rect(30 + mod, 70, 190, 47);
			jogarNovamenteTexture.pixelInset = new Rect(245 + mod, 70, 190, 47);
			barraGameOverTexture.pixelInset = new Rect(0 + mod, 170, 906, 166);
			
			frase.pixelOffset = new Vector2(width*0.3f + mod, height*0.8f);
			posicoes[0].pixelInset = new Rect(width - xPos[player0].x + mod, 0, textureSizes[player0].x, textureSizes[player0].y);
			posicoes[1].pixelInset = new Rect(width - xPos[player1].y + mod, 0, textureSizes[player1].x, textureSizes[player1].y);
			nVitoriasDerrota.pixelOffset = new Vector2(215 + mod, 263);
			rankingDerrota.pixelOffset = new Vector2(130 + mod, 263);
			yield return null;
		}
		// Snaps the panel to rest with no shift and the filter at exactly 0.5.
		mod = 0;
		entreRankingTexture.pixelInset = new Rect(320 + mod, 200, 185, 106);	
		okTexture.pixelInset = new Rect(450 + mod, 238, 61, 31);
		trocarDuplaTexture.pixelInset = new Rect(30 + mod, 70, 190, 47);
		jogarNovamenteTexture.pixelInset = new Rect(245 + mod, 70, 190, 47);
		barraGameOverTexture.pixelInset = new Rect(0 + mod, 170, 906, 166);
		frase.pixelOffset = new Vector2(width*0.3f + mod, height*0.8f);
		posicoes[0].pixelInset = new Rect(width - xPos[player0].x + mod, 0, textureSizes[player0].x, textureSizes[player0].y);
		posicoes[1].pixelInset = new Rect(width - xPos[player1].y + mod, 0, textureSizes[player1].x, textureSizes[player1].y);
		
		filtroTexture.color = new Vector4(filtroTexture.color.r, filtroTexture.color.g, filtroTexture.color.b, 0.5f);
		
		// Lets GoFullscreen re-lay these portraits.
		players1 = true;
		
		nVitoriasDerrota.pixelOffset = new Vector2(215, 263);
		rankingDerrota.pixelOffset = new Vector2(130, 263);
		
		players2 = true;
		// Started by name so SaiDerrotaScreen can stop it with the string form of StopCoroutine,
		// which only stops coroutines started that way.
		StartCoroutine("showUnblockedItems");
	}
	
	/// <summary>
	/// Reveals one item per victory, in order: each flickers with a random alpha between 0 and 0.51
	/// for about a second, then settles at 0.51.
	/// </summary>
	IEnumerator showUnblockedItems() {
		int victoryCount = GameClass.victoryCounter;
		// At most eight items; for example 3 victories take about three seconds, 12 victories stop
		// at eight.
		if(victoryCount > 8) {
			victoryCount = 8;
		}
		
		for(int i = 0; i<victoryCount; i++) {
		
			float count = 0;
			itensDesbloqueados[i].color = new Vector4(0.5f, 0.5f, 0.5f, 0);
			itensDesbloqueados[i].enabled = true;
			// The flicker length follows real frame time, one second per item.
			while(count < 1f) {
				count += Time.deltaTime;
				itensDesbloqueados[i].color = new Vector4(0.5f, 0.5f, 0.5f, Random.Range(0, 0.51f));
				yield return null;
			}
			itensDesbloqueados[i].color = new Vector4(0.5f, 0.5f, 0.5f, 0.51f);
			yield return null;
		}
	}
	
	/// <summary>
	/// Brings the fullscreen button back, stops the item reveal, hides every item and slides the
	/// panel out.
	/// </summary>
	public void SaiDerrotaScreen() {
		maxTexture.enabled = true;
		// Works only because showUnblockedItems was started by name.
		StopCoroutine("showUnblockedItems");
		for(int i = 0; i<itensDesbloqueados.Length; i++) {
			itensDesbloqueados[i].enabled = false;
		}
		StartCoroutine(saiDerrotaScreen());
	}
	
	/// <summary>
	/// Mirror of the entry slide: the shift goes from 0 to one screen width, moving the panel and
	/// portraits off to the right, then everything is hidden.
	/// </summary>
	IEnumerator saiDerrotaScreen() {
		float angle = 0;
		float angle2 = Mathf.PI/2;
		int player0 = players[0];
		int player1 = players[1];
		float laTeSIne;
		// The angle goes 0 to pi/2 at 6 radians per second (about 0.26 s), stopping one step
		// early.
		while(angle < angle2 - 6*Time.deltaTime)
		{
			angle += 6 * Time.deltaTime;
			laTeSIne = Mathf.Sin(angle);
			laTeSIne *= width;
			entreRankingTexture.pixelInset = new Rect(320 + laTeSIne, 200, 185, 106);	
			okTexture.pixelInset = new Rect(450 + laTeSIne, 238, 61, 31);
			trocarDuplaTexture.pixelInset = new Rect(30 + laTeSIne, 70, 190, 47);
			jogarNovamenteTexture.pixelInset = new Rect(245 + laTeSIne, 70, 190, 47);
			barraGameOverTexture.pixelInset = new Rect(0 + laTeSIne, 170, 906, 166);
			frase.pixelOffset = new Vector2(width*0.3f + laTeSIne, height*0.8f);
			posicoes[0].pixelInset = new Rect(width - xPos[player0].x + laTeSIne, 0, textureSizes[player0].x, textureSizes[player0].y);
			posicoes[1].pixelInset = new Rect(width - xPos[player1].y + laTeSIne, 0, textureSizes[player1].x, textureSizes[player1].y);
			nVitoriasDerrota.pixelOffset = new Vector2(215 + laTeSIne, 263);
			rankingDerrota.pixelOffset = new Vector2(130 + laTeSIne, 263);
			yield return null;
		}
		// Puts everything exactly one width to the right before deactivating the panel.
		laTeSIne = width;
		entreRankingTexture.pixelInset = new Rect(320 + laTeSIne, 200, 185, 106);	
		okTexture.pixelInset = new Rect(450 + laTeSIne, 238, 61, 31);
		trocarDuplaTexture.pixelInset = new Rect(30 + laTeSIne, 70, 190, 47);
		jogarNovamenteTexture.pixelInset = new Rect(245 + laTeSIne, 70, 190, 47);
		barraGameOverTexture.pixelInset = new Rect(0 + laTeSIne, 170, 906, 166);
		frase.pixelOffset = new Vector2(width*0.3f + laTeSIne, height*0.8f);
		posicoes[0].pixelInset = new Rect(width - xPos[player0].x + laTeSIne, 0, textureSizes[player0].x, textureSizes[player0].y);
		posicoes[1].pixelInset = new Rect(width - xPos[player1].y + laTeSIne, 0, textureSizes[player1].x, textureSizes[player1].y);
		// Clears players1 and players2 so GoFullscreen leaves these slots alone, and hides the
		// splash and final name shown by sendName.
		DerrotaPai.SetActiveRecursively(false);
		frase.enabled = false;
		posicoes[0].enabled = false;
		posicoes[1].enabled = false;
		players1 = false;
		players2 = false;
		splashTexture.enabled = false;
		nomeFinalBlack.enabled = false;
		nomeFinal.enabled = false;
	}
	
	/// <summary>
	/// Hides the camera icons and starts the victory overlay.
	/// </summary>
	public void EntraVictoryScreen() {
		cam1.enabled = false;
		cam2.enabled = false;
		StartCoroutine(EntraVictoryScreenRoutine());
	}
	
	/// <summary>
	/// Waits for the hexagon overlay, then slides the left-hand pair and a phrase in from the left
	/// while the filter darkens to 0.5.
	/// </summary>
	IEnumerator EntraVictoryScreenRoutine() {
		while(hexagonos) {
			yield return null;
		}
		filtroTexture.pixelInset = new Rect(0,0,width, height);
		
		frase.text = frases[Random.Range(0, 13)];
		frase.enabled = true;
		// The victory screen uses the left-hand pair, slots 2 and 3.
		posicoes[2].texture = jogadorTexture[players[2]];
		posicoes[3].texture = jogadorTexture[players[3]];
		
		filtroTexture.enabled = true;
		float mod = Mathf.PI/2;
		float max = Mathf.PI;
		posicoes[2].enabled = true;
		posicoes[3].enabled = true;
		
		float auxMoveOut = -width*Mathf.Sin(mod);
		float alpha;
		
		// The shift is -width*sin over pi/2 to pi: it starts one width to the left and reaches 0
		// in about 0.26 s, with filter alpha rising from 0 to 0.5. The loop stops early if
		// stopAnimation is set.
		while(mod < (max - 6*Time.deltaTime) && !stopAnimation) {
				mod += 6 * Time.deltaTime;
			auxMoveOut = Mathf.Sin(mod);
			alpha = 0.5f*(1 - auxMoveOut);
			auxMoveOut *= -width;
			
			filtroTexture.color = new Vector4(filtroTexture.color.r, filtroTexture.color.g, filtroTexture.color.b, alpha);
			
			frase.pixelOffset = new Vector2(width*0.7f + auxMoveOut, height*0.65f);
			// Windowed mode uses raw layout pixels; fullscreen multiplies positions and sizes by
			// width/906, including the 31-pixel offset for player 6.
			if(!isFullscreen) {
				int auxPlayer = players[3];
				if(auxPlayer != 6)
					posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x + auxMoveOut, 0, -textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
				else
					posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x - textureSizes[auxPlayer].x + 31 + auxMoveOut, 0, textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
			
				auxPlayer = players[2];
				if(auxPlayer != 6)
					posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y + auxMoveOut, 0, -textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
				else
					posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y - textureSizes[auxPlayer].x + 31 + auxMoveOut, 0, textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
			}else {
				
				int auxPlayer = players[2];
				float aux2 = width/906;
				if(auxPlayer != 6)
					posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y*aux2 + auxMoveOut, 0, -textureSizes[auxPlayer].x*aux2, textureSizes[auxPlayer].y*aux2);
				else
					posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y*aux2 - textureSizes[auxPlayer].x*aux2 + 31*aux2 + auxMoveOut, 0, textureSizes[auxPlayer].x*aux2, textureSizes[auxPlayer].y*aux2);
			
				auxPlayer = players[3];
				if(auxPlayer != 6)
					posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x*aux2 + auxMoveOut, 0, -textureSizes[auxPlayer].x*aux2, textureSizes[auxPlayer].y*aux2);
				else
					posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x*aux2 - textureSizes[auxPlayer].x*aux2 + 31*aux2 + auxMoveOut, 0, textureSizes[auxPlayer].x*aux2, textureSizes[auxPlayer].y*aux2);  
			}
			yield return null;
		}
		// Snaps to rest and the filter to 0.5, including when stopAnimation ended the slide.
		auxMoveOut = 0;
		filtroTexture.color = new Vector4(filtroTexture.color.r, filtroTexture.color.g, filtroTexture.color.b, 0.5f);
		
		frase.pixelOffset = new Vector2(width*0.7f + auxMoveOut, height*0.65f);
		if(!isFullscreen) {
			int auxPlayer = players[3];
			if(auxPlayer != 6)
				posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x + auxMoveOut, 0, -textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
			else
				posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x - textureSizes[auxPlayer].x + 31 + auxMoveOut, 0, textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
		
			auxPlayer = players[2];
			if(auxPlayer != 6)
				posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y + auxMoveOut, 0, -textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
			else
				posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y - textureSizes[auxPlayer].x + 31 + auxMoveOut, 0, textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
		}else {
			
			int auxPlayer = players[2];
			float aux2 = (float)width/906;
			if(auxPlayer != 6)
				posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y*aux2 + auxMoveOut, 0, -textureSizes[auxPlayer].x*aux2, textureSizes[auxPlayer].y*aux2);
			else
				posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y*aux2 - textureSizes[auxPlayer].x*aux2 + 31*aux2 + auxMoveOut, 0, textureSizes[auxPlayer].x*aux2, textureSizes[auxPlayer].y*aux2);
		
			auxPlayer = players[3];
			if(auxPlayer != 6)
				posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x*aux2 + auxMoveOut, 0, -textureSizes[auxPlayer].x*aux2, textureSizes[auxPlayer].y*aux2);
			else
				posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x*aux2 - textureSizes[auxPlayer].x*aux2 + 31*aux2 + auxMoveOut, 0, textureSizes[auxPlayer].x*aux2, textureSizes[auxPlayer].y*aux2);  
		}
		
		// Lets GoFullscreen re-lay these portraits.
		players1 = true;
		players2 = true;
	}
	
	public void SaiVictoryScreen() {
		StartCoroutine(SaiVictoryScreenRoutine());
	}
	
	/// <summary>
	/// Slides the left pair and the phrase off to the left over about 0.26 s (shift 0 to -width),
	/// then hides them and clears the landed flags.
	/// </summary>
	IEnumerator SaiVictoryScreenRoutine() {
		float angle = 0;
		float angle2 = Mathf.PI/2;
		float mod = -width*Mathf.Sin(angle);
		while(angle < angle2 - 6*Time.deltaTime && !stopAnimation)
		{
			angle += 6 * Time.deltaTime;
			// sin(0) to sin(pi/2) maps the shift from 0 to a full screen width to the left.
			mod = -width*Mathf.Sin(angle);
			frase.pixelOffset = new Vector2(width*0.7f + mod, height*0.65f);
			
			if(!isFullscreen) {
				int auxPlayer = players[3];
				if(auxPlayer != 6)
					posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x + mod, 0, -textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
				else
					posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x - textureSizes[auxPlayer].x + 31 + mod, 0, textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
				
				auxPlayer = players[2];
				if(auxPlayer != 6)
					posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y + mod, 0, -textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
				else
					posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y - textureSizes[auxPlayer].x + 31 + mod, 0, textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
			}else {
				float aux2 = width/906;
				int auxPlayer = players[2];
				if(auxPlayer != 6)
					posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y*aux2 + mod, 0, -textureSizes[auxPlayer].x*aux2, textureSizes[auxPlayer].y*aux2);
				else
					posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y*aux2 - textureSizes[auxPlayer].x*aux2 + 31*aux2 + mod, 0, textureSizes[auxPlayer].x*aux2, textureSizes[auxPlayer].y*aux2);
				
				auxPlayer = players[3];
				if(auxPlayer != 6)
					posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x*aux2 + mod, 0, -textureSizes[auxPlayer].x*aux2, textureSizes[auxPlayer].y*aux2);
				else
					posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x*aux2 - textureSizes[auxPlayer].x*aux2 + 31*aux2 + mod, 0, textureSizes[auxPlayer].x*aux2, textureSizes[auxPlayer].y*aux2);
			
			}
			
			yield return null;
		}
		// Puts everything exactly one width to the left before hiding it.
		mod = -width;
		frase.pixelOffset = new Vector2(width*0.7f + mod, height*0.65f);
		
		if(!isFullscreen) {
			int auxPlayer = players[3];
			if(auxPlayer != 6)
				posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x + mod, 0, -textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
			else
				posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x - textureSizes[auxPlayer].x + 31 + mod, 0, textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
			
			auxPlayer = players[2];
			if(auxPlayer != 6)
				posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y + mod, 0, -textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
			else
				posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y - textureSizes[auxPlayer].x + 31 + mod, 0, textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
		}else {
			float aux2 = width/906;
			int auxPlayer = players[2];
			if(auxPlayer != 6)
				posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y*aux2 + mod, 0, -textureSizes[auxPlayer].x*aux2, textureSizes[auxPlayer].y*aux2);
			else
				posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y*aux2 - textureSizes[auxPlayer].x*aux2 + 31*aux2 + mod, 0, textureSizes[auxPlayer].x*aux2, textureSizes[auxPlayer].y*aux2);
			
			auxPlayer = players[3];
			if(auxPlayer != 6)
				posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x*aux2 + mod, 0, -textureSizes[auxPlayer].x*aux2, textureSizes[auxPlayer].y*aux2);
			else
				posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x*aux2 - textureSizes[auxPlayer].x*aux2 + 31*aux2 + mod, 0, textureSizes[auxPlayer].x*aux2, textureSizes[auxPlayer].y*aux2);
		}
		// Clearing players1 and players2 keeps GoFullscreen from moving these hidden slots.
		posicoes[2].enabled = false;
		posicoes[3].enabled = false;
		players1 = false;
		players2 = false;
		frase.enabled = false;
	}
	
	/// <summary>
	/// Applies the windowed frame and window-button layout that OnGUI uses, from the stored width
	/// and height.
	/// </summary>
	void HUDPlayerTestUnity() {
		bordaTexture.pixelInset = new Rect(0,0,width,height);
		backCloseMaxTexture.pixelInset = new Rect(width-73, height-32,70,30);
		closeTexture.pixelInset = new Rect(width-25, height-26,13,17);
		maxTexture.pixelInset = new Rect(width-46, height-26,17,17);
	}
	
	/// <summary>
	/// Applies the fullscreen window-button layout that OnGUI uses.
	/// </summary>
	void HUDFullscreenTestUnity() {
		backCloseMaxTexture.pixelInset = new Rect(width-66, height-27,70,30);
		closeTexture.pixelInset = new Rect(width-19, height-21,13,17);
		maxTexture.pixelInset = new Rect(width-40, height-21,17,17);
	}
	
	/// <summary>
	/// Puts the versus background, bar and VS sign at their rest layout for the stored size.
	/// </summary>
	void VersusTestUnity() {
		versusBackgroundTexture.pixelInset = new Rect(0,0,width,height);
		versusBarraTexture.pixelInset = new Rect(width*0.5F-58,0,117,height);
		versusVSTexture.pixelInset = new Rect(width*0.5F-107, height*0.47f-63,214,126);
	}
	
	//////////////////////////////DERROTA FUNCTIONS/////////////////////////////////////
	public void sendName() {
		// Replaces the entry panel with a splash showing the typed name, then passes name and
		// e-mail to the game manager.
		entreRankingTexture.enabled = false;
		okTexture.enabled = false;
		
		splashTexture.enabled = true;
		splashTexture.pixelInset = new Rect(265,150,250,193);
		
		nomeFinal.pixelOffset = new Vector2(400,250);
		// The shadow copy sits 2 pixels right and 2 down from the name, giving a drop shadow.
		nomeFinalBlack.pixelOffset = new Vector2(402,248);
		nomeFinalBlack.text = nameText;
		nomeFinal.text = nameText;
		
		
		// Colours the shadow label black through its material.
		nomeFinalBlack.material.color = new Vector4(0,0,0,1);
		
		nomeFinalBlack.enabled = true;
		nomeFinal.enabled = true;
		// Sends the text as last edited by the OnGUI fields.
		gameManager.SendToRanking(nameText, emailText);
	}
	
	/// <summary>
	/// Leaves fullscreen if needed and hides the camera icons.
	/// </summary>
	public void closeGame() {
		if(isFullscreen) {
			Screen.fullScreen = false;
			isFullscreen = false;
		}
		
		cam1.enabled = false;
		cam2.enabled = false;
	}
	
	/// <summary>
	/// Shows the match-point banner for a few seconds.
	/// </summary>
	public void MatchPoint() {
		StartCoroutine(MatchPointStay());
	}
	
	/// <summary>
	/// Enables the HUD camera, fades both banner parts in over about a second, holds 1.5 s, fades
	/// them out, then deactivates them and the camera.
	/// </summary>
	IEnumerator MatchPointStay() {
		matchObj.audio.Play();
		CameraHUD.enabled = true;
		float auxCount = 0;
		Material materialMatch = matchObj.renderer.material;
		Material materialPoint = pointObj.renderer.material;
		// Alpha is set to 0 before activation so the banners never appear for a frame at full
		// opacity.
		materialMatch.color = new Vector4(materialMatch.color.r, materialMatch.color.g, materialMatch.color.b, 0);
		materialPoint.color = new Vector4(materialPoint.color.r, materialPoint.color.g, materialPoint.color.b, 0);
		
		matchObj.active = true;
		pointObj.active = true;
		matchObj.audio.Play();
		
		// Counting up by deltaTime makes the fade last about one second regardless of frame rate;
		// the fade-out counts down from where this stopped.
		while(auxCount < 1f) {
			auxCount += Time.deltaTime;
			materialMatch.color = new Vector4(materialMatch.color.r, materialMatch.color.g, materialMatch.color.b, auxCount);
			materialPoint.color = new Vector4(materialPoint.color.r, materialPoint.color.g, materialPoint.color.b, auxCount);
			yield return null;
		}
		yield return new WaitForSeconds(1.5f);
		while(auxCount > 0f) {
			auxCount -= Time.deltaTime;
			materialMatch.color = new Vector4(materialMatch.color.r, materialMatch.color.g, materialMatch.color.b, auxCount);
			materialPoint.color = new Vector4(materialPoint.color.r, materialPoint.color.g, materialPoint.color.b, auxCount);
			yield return null;
		}
		
		// The HUD camera is turned off only after the banners are gone.
		matchObj.active = false;
		pointObj.active = false;
		
		CameraHUD.enabled = false;
	}
	
	/// <summary>
	/// Starts the replay banner fade-in; it stays until SaiReplay.
	/// </summary>
	public void EntraReplay() {
		StartCoroutine(EntraReplayRotine());
	}
	
	/// <summary>
	/// Enables the HUD camera, sets the banner alpha to 0, activates it and fades it in over about
	/// a second.
	/// </summary>
	public IEnumerator EntraReplayRotine() {
		CameraHUD.enabled = true;
		Material replayMaterial = replayObj.renderer.material;
		replayMaterial.color = new Vector4(replayMaterial.color.r, replayMaterial.color.g, replayMaterial.color.b, 0);
		replayObj.active = true;
		//FADE IN
		float count = 0;
		while(count < 1f) {
			count += Time.deltaTime;
			replayMaterial.color = new Vector4(replayMaterial.color.r, replayMaterial.color.g, replayMaterial.color.b, count);
			yield return null;
		}
	}
	
	/// <summary>
	/// Hides the replay banner and turns off the HUD camera at once.
	/// </summary>
	public void SaiReplay() {
		replayObj.active = false;
		CameraHUD.enabled = false;
	}
	
	/// <summary>
	/// Hides the instructions button and window, then starts the hexagon overlay only when the
	/// filter is off.
	/// </summary>
	public void EntraHexagonos() {
		janelaInstrucoes.enabled = false;
		botaoInstrucoes.enabled = false;
		
		// An enabled filter means an overlay is already up, so no second sequence starts.
		// hexagonos is set before the coroutine so waiting routines see it at once.
		if(!filtroTexture.enabled) {
			hexagonos = true;
			StartCoroutine(entraHexagonos());
		}
	}
	
	
	/// <summary>
	/// Shows the hexagons and slides the left-hand portraits and a phrase in from the right while
	/// the filter darkens, then after a pause starts saiHexagonos.
	/// </summary>
	IEnumerator entraHexagonos() {
		float mod2 = Mathf.PI/2;
		float mod3 = Mathf.PI;
		
		hexagonosPai.SetActiveRecursively(true);
		filtroTexture.pixelInset = new Rect(0,0,width, height);	
		
		frase.text = frases[Random.Range(0, 13)];
		frase.enabled = true;
		posicoes[2].texture = jogadorTexture[players[2]];
		posicoes[3].texture = jogadorTexture[players[3]];
		
		
		filtroTexture.enabled = true;
		
		float val = 0;
		// mod2 runs pi/2 to pi at 6 radians per second (about 0.26 s); the shift sin*width falls
		// from one width to 0 and filter alpha rises from 0 to 0.5. The last step can overshoot pi
		// slightly.
		while(mod2 < mod3) {
			
			mod2 += 6 * Time.deltaTime;
			val = Mathf.Sin(mod2);
			float alpha = 0.5f*(1 - val);
			val *= width;
			filtroTexture.color = new Vector4(filtroTexture.color.r, filtroTexture.color.g, filtroTexture.color.b, alpha);
			frase.pixelOffset = new Vector2(width*0.7f + val, height*0.65f);
			
			if(!isFullscreen) {
				int auxPlayer = players[3];
				posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x + val, 0, -textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
				
				auxPlayer = players[2];
				posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y + val, 0, -textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
			}else {
				int auxPlayer = players[2];
				float aux3 = (float)width/906;
				
				posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y*aux3 + val, 0, -textureSizes[auxPlayer].x*aux3, textureSizes[auxPlayer].y*aux3);

				auxPlayer = players[3];
				posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x*aux3 + val, 0, -textureSizes[auxPlayer].x*aux3, textureSizes[auxPlayer].y*aux3);
			}
			
			yield return null;
		}
		// Snaps to rest with the filter at exactly 0.5.
		val = 0;
		
		filtroTexture.color = new Vector4(filtroTexture.color.r, filtroTexture.color.g, filtroTexture.color.b, 0.5f);
		frase.pixelOffset = new Vector2(width*0.7f + val, height*0.65f);
		
		if(!isFullscreen) {
			int auxPlayer = players[3];
			posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x + val, 0, -textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
			auxPlayer = players[2];
			posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y + val, 0, -textureSizes[auxPlayer].x, textureSizes[auxPlayer].y);
		}else {
			int auxPlayer = players[2];
			float aux3 = (float)width/906;
			posicoes[2].pixelInset = new Rect(xPos[auxPlayer].y*aux3 + val, 0, -textureSizes[auxPlayer].x*aux3, textureSizes[auxPlayer].y*aux3);
			auxPlayer = players[3];
			posicoes[3].pixelInset = new Rect(xPos[auxPlayer].x*aux3 + val, 0, -textureSizes[auxPlayer].x*aux3, textureSizes[auxPlayer].y*aux3);
		}
			
			
		// Lets GoFullscreen re-lay slots 2 and 3.
		players1 = true;
		players2 = true;
		
		// Os hexágonos ficam 3 s na tela e saem.
		yield return new WaitForSeconds(3.0f);
		StartCoroutine(saiHexagonos());
	}
	
	/// <summary>
	/// Moves the hexagons, names and score labels vertically by sin*height, resets them to rest,
	/// then deactivates the overlay, clears hexagonos and turns the filter off.
	/// </summary>
	IEnumerator saiHexagonos() {
		float angle = 0;
		float minAngle = Mathf.PI/2;
		// The angle runs 0 to 3pi/2 at 8 radians per second (about 0.59 s). The elements rise one
		// screen height by pi/2, come back by pi and drop one height below by 3pi/2.
		while(angle < 3*minAngle)
		{
			angle += 8 * Time.deltaTime;
			float lateSeno = Mathf.Sin(angle);
			lateSeno *= height;
			
			for(int i = 0; i<4; i++) {
				hexagonosLeft[i].pixelInset = new Rect(0, lateSeno, 177, 142);
				hexagonosRight[i].pixelInset = new Rect(width-177, lateSeno, 177, 142);
				nomesLeft[i].pixelOffset = new Vector2(15, lateSeno+4);
				nomesLeftSombra[i].pixelOffset = new Vector2(17, lateSeno+2);
				nomesRight[i].pixelOffset = new Vector2(162, lateSeno+4);
				nomesRightSombra[i].pixelOffset = new Vector2(164, lateSeno+2);
			}
			
			// Score height is height*(1 - 0.75^points): 0 points gives 0, 1 gives 0.25*height and
			// 2 gives 0.4375*height (262.5 at height 600).
			placarLeft.pixelOffset = new Vector2(165, height-Mathf.Pow(0.75f, pointScript.nPoints[0])*height +lateSeno);
			placarRight.pixelOffset = new Vector2(width-177+30, height-Mathf.Pow(0.75f, pointScript.nPoints[1])*height +lateSeno);
			
			
			yield return null;
			
		}
		// Releases the versus, defeat and victory routines that wait on this flag.
		hexagonos = false;
		for(int i = 0; i<4; i++) {
			hexagonosLeft[i].pixelInset = new Rect(0, 0, 177, 142);
			hexagonosRight[i].pixelInset = new Rect(width-177, 0, 177, 142);
			nomesLeft[i].pixelOffset = new Vector2(15, 4);
			nomesLeftSombra[i].pixelOffset = new Vector2(17, 2);
			nomesRight[i].pixelOffset = new Vector2(162, 4);
			nomesRightSombra[i].pixelOffset = new Vector2(164, 2);
		}
		placarLeft.pixelOffset = new Vector2(165, height-Mathf.Pow(0.75f, pointScript.nPoints[0])*height);
		placarRight.pixelOffset = new Vector2(width-177+30, height-Mathf.Pow(0.75f, pointScript.nPoints[1])*height);
		// Deactivating the parent and disabling the filter leave the overlay reset for the next
		// EntraHexagonos.
		hexagonosPai.SetActiveRecursively(false);
		filtroTexture.enabled = false;
	}
}
