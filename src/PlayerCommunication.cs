using UnityEngine;

/// <summary>
/// Plain data holder for one player action; being a class, it is passed by reference, so a receiver
/// that changes a field changes it for the sender too.
/// </summary>
public class PlayerCommunication {
	public int id;
	public int team; // time do player
	public int action;
	public int quadrante; // para onde bola foi mandada
	public int animation;
	public Vector3 destino;
	public float power;
	public float precision;
	public float velocidade;
	public int jogador;
}
