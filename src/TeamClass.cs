using UnityEngine;

public class TeamClass
{
	public int points;
	public int sets;
	public int touchs;

	public bool acting; // Truth, if player is in quadrant 1 or 2, setting or colecting a ball;
	public bool rightSide;

	/// <summary>
	/// One slot for each of the team's two players.
	/// </summary>
	public GameObject[] jogador = new GameObject[2];
	public RENROFENController[] manager = new RENROFENController[2];
	public Transform[] tTransform = new Transform[2];
	public CutActions[] cutActions = new CutActions[2];
	public int charServing;
	/// <summary>
	/// These arrays are not allocated here and stay null until assigned.
	/// </summary>
	public bool[] isIA;
	public bool[] b_cheguei;
	public int[] quadrantes;
}
