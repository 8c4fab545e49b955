/*
 * Parses a colon-separated options string into GameClass selections, redraws players at random
 * when they clash or a locked player is picked, then sets the quality level and loads scene 1.
 * StartGame does the parsing, and the AguardaPraCarregar coroutine finishes the load.
 * GameClass.running stops a second call from starting again.
 */
using UnityEngine;
using System.Collections;

public class loading : MonoBehaviour {

	void Awake()
	{
		if(!GameClass.canPlayWithSecretPlayer)
		{
			GameClass.canPlayWithSecretPlayer = false;
		}
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	IEnumerator LoadGame()
	{
		yield return new WaitForSeconds(0.5f);
	}
	public void StartGame(string options)
	{
		if(!GameClass.running)
		{
			GameClass.gameMode = 1;
			GameClass.running = true;
			string players1 = "";
			string players2 = "";
			string uniform = "";
			string ball = "";
			string gameQuality = "";
			string n = "";
			int i = 0;
			// Expects five colon-terminated fields, then a last field that runs to the end. For
			// example, "2:4:1:0:2:x" gives players 2 and 4, uniform 1, ball 0, quality 2, and n =
			// "x".
			while(options[i] != ':')
			{
				players1 += options[i];
				i++;
			}
			i ++;
			while(options[i] != ':')
			{
				players2 += options[i];
				i ++;
			}
			i ++;
			while(options[i] != ':')
			{
				uniform += options[i];
				i ++;
			}
			i ++;
			while(options[i] != ':')
			{
				ball += options[i];
				i ++;
			}
			i++;
			while(options[i] != ':')
			{
				gameQuality += options[i];
				i ++;
			}
			i++;
			while(i < options.Length)
			{
				n += options[i];
				i++;
			}

			GameClass.selectedPlayer1 = System.Convert.ToInt32(players1);
			GameClass.selectedPlayer2 = System.Convert.ToInt32(players2);
			GameClass.playerUniform = System.Convert.ToInt32(uniform);
			GameClass.selectedBall = System.Convert.ToInt32(ball);
			GameClass.gameQuality = System.Convert.ToInt32(gameQuality);
			if(GameClass.canPlayWithSecretPlayer)
			{
				GameClass.isSecretPlayerEnabled = true;
				GameClass.maxRange = 7;
				GameClass.maxMatchs = 10;
			}
			else
			{
				GameClass.maxRange = 6;
			}
			// Random.Range with ints excludes the maximum, so redraws fall in 0 to maxRange-1.
			while(GameClass.selectedPlayer2 == GameClass.selectedPlayer1)
			{
				GameClass.selectedPlayer2 = Random.Range(0,GameClass.maxRange);
			}
			
			// Index 6 is kept only when canPlayWithSecretPlayer is set; otherwise it is redrawn
			// from 0–5.
			if(GameClass.selectedPlayer1 == 6 && !GameClass.canPlayWithSecretPlayer)
			{
				GameClass.selectedPlayer1 = Random.Range(0,GameClass.maxRange);
			}
			if(GameClass.selectedPlayer2 == 6 && !GameClass.canPlayWithSecretPlayer)
			{
				GameClass.selectedPlayer2 = Random.Range(0,GameClass.maxRange);
			}
			// Repeated because the redraws above can make the two players equal again.
			while(GameClass.selectedPlayer2 == GameClass.selectedPlayer1)
			{
				GameClass.selectedPlayer2 = Random.Range(0,GameClass.maxRange);
			}
			StartCoroutine(AguardaPraCarregar());
		}

	}

	IEnumerator AguardaPraCarregar()
	{
		// Quality values 0 and 1 both give Good; values outside 0–2 leave the level unchanged.
		switch(GameClass.gameQuality)
		{
		case 0:
			{
				QualitySettings.currentLevel = QualityLevel.Good;
			}
			break;
		case 1:
			{
				QualitySettings.currentLevel = QualityLevel.Good;
			}
			break;
		case 2:
			{
				QualitySettings.currentLevel = QualityLevel.Fantastic;
			}
			break;
		}
		// Full screen is on for half a second and then off again; scene 1 loads one second later.
		Screen.fullScreen = true;
		yield return new WaitForSeconds(0.5f);
		Screen.fullScreen = false;
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel(1);
	}
}
