using UnityEngine;

public class TriggerCortada : MonoBehaviour {
	
	///  Construtor que cria uma novo Trigger
	public TriggerCortada () {}
	
	/**
	 * Funcão chamada enquanto a bola permanece dentro do trigger.
	 * */
	void OnTriggerStay (Collider other) {
		// Sends code 3 on each physics step of overlap; the receiver gets duplicates for a single
		// spike contact.
		if (other.tag == "ball"){
			SendMessageUpwards ("PlayerTriggered", 3);
		}
	}

    /**
	 * OnTriggerStay() não envia uma mensagem quando uma bola bateu num player que se moveu depois da bola ter sido lançada.
	 * Para isso, essa função foi criada para identificar quando um player se movimentou para cima de uma bola, sem que a colisão
	 * tenha sido detectada pelo  OnTriggerStay().
	 * */
    void OnTriggerEnter (Collider other){
    	// Must stay equal to the code in OnTriggerStay so both detection paths report the same
    	// move.
    	if (other.tag == "ball"){
			SendMessageUpwards ("PlayerTriggered", 3);
		}
    }

    /**
	 * Método criado para agilizar o processo de remoção do triggerCortada.
	 * Destrói o objeto do triggerCortada.
	 * */
    public void DestroyTrigger(){
    	// Removes the entire GameObject, including any other components on it, not only this
    	// script.
    	Destroy (this.gameObject);
    }
}
