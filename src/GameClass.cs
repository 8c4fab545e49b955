using UnityEngine;

/// <summary>
/// Static match state shared by every scene; values persist across scene loads until code resets
/// them.
/// </summary>
public static class GameClass {
    public enum InGameStates {
        CallService, Stoped, InPlay, Replay, VersusScreen, Victory, Defeat
    }

	public static float gameTime;
	public static int gameMode;
	public static bool ignorePosition;
	public static int lastTeamServing;
	public static bool running;
	public static int zona;
	public static InGameStates inGameState;
	public static int endSetPoints;
	public static int Sets;
	public static int teamServing;
	public static int lastCharTouch;
	public static bool callService;
	public static bool acting;
	public static Vector3 courtRef;
	public static bool riseBall;
	public static bool sacando;
	public static bool FadeVersus;
	public static float BaseError;
	public static Vector3 ballFinalPoint;
	public static bool playingReplay;
	/// <summary>
	/// Jagged array: each match can hold a byte buffer of a different length.
	/// </summary>
	public static byte [][] matchs;
	
	public static bool isSecretPlayerEnabled; //Indica se o Player Secreto está habilitado para ser usado
	public static int maxRange; //Range de todos os valores que uma Partidas de Replay Pode Assumir, que é o maior de todos
	public static int maxMatchs;// A Partida mais Distate do menor valor
	public static int matchCount;// Int que conta o número de Partidas que estão com o Replay
	
	public static int selectedPlayer1, selectedPlayer2, enemyPlayer1, enemyPlayer2;
	public static int playerUniform;
	public static int selectedBall, enemyUniform;
	/// <summary>
	/// Distinct from BaseError above, since C# names are case sensitive, so these are two separate
	/// values.
	/// </summary>
	public static float  baseError, hLimit, vLimit;
	public static int victoryCounter;
	/// <summary>
	/// Starts null; it has to be allocated before indexing or the first access throws.
	/// </summary>
	public static bool [] cpu;
	public static int currentMark;
	/// <summary>
	/// Starts null and holds scene objects; it points at destroyed objects once their scene
	/// unloads.
	/// </summary>
	public static GameObject [] playerMark;
	public static bool canPlayWithSecretPlayer; // Somente coloca em True se todos os 4 personagens principais foram derrotados pelo menos uma vez
	public static int activeCamera;
	public static int gameQuality;
	public static int gameDifficulty;
}
