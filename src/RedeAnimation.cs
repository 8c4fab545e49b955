using UnityEngine;

/**
 * Classe que anima a posição da rede, quando uma bola bate na rede.
 * Animação feita com o sistema de animação legacy do Unity
 * */
public class RedeAnimation : MonoBehaviour {

	public RedeAnimation() {}

	// Usa da função para selecionar e configurar o layer da animação
	void Start() {
		// Both clips sit on layer 1 at 3.5x speed; keep their settings matched so either side of
		// the net looks the same when swapped.
		animation["anim1"].layer = 1;
		animation["anim1"].speed = 3.5f;
		animation["anim1"].wrapMode = WrapMode.Default;
		animation["anim2"].layer = 1;
		animation["anim2"].speed = 3.5f;
		animation["anim2"].wrapMode = WrapMode.Default;
	}

	/**
	 * Função de troca de animação da rede. Toca a primeira animação caso rightSide seja verdadeiro.
	 * Caso contrário, toca a segunda animação.
	 * */
	public void PlayAnim (bool rightSide) {
		// CrossFade blends from whatever clip is playing, so a second hit before the first ends
		// switches smoothly instead of restarting.
		if (rightSide) animation.CrossFade ("anim1");
		else animation.CrossFade ("anim2");
	}
}
