using UnityEngine;

public class TriggerPeixinho : MonoBehaviour {
	
	///  Construtor que cria um novo Trigger
	public TriggerPeixinho () {}
	
	/**
	 *  Funcão chamada enquanto a bola permanece dentro do trigger.
	 * */
	void OnTriggerStay (Collider other) {
		// Sends code 14 on every physics step while overlapping; the parent must handle duplicate
		// calls.
		if (other.tag == "ball"){
			SendMessageUpwards ("PlayerTriggered", 14);
		}
	}

    /**
	 * OnTriggerStay() não envia uma mensagem quando uma bola bateu num player que se moveu depois da bola ter sido lançada.
	 * Para isso, essa função foi criada para identificar quando um player se movimentou para cima de uma bola, sem que a colisão
	 * tenha sido detectada pelo  OnTriggerStay().
	 * */
    void OnTriggerEnter (Collider other){
    	// Has to match the OnTriggerStay code so a dive is reported the same way by either path.
    	if (other.tag == "ball"){
			SendMessageUpwards ("PlayerTriggered", 14);
		}
    }

    /**
	 * Método criado para agilizar o processo de remoção do triggerPeixinho.
	 * Destrói o objeto do triggerPeixinho.
	 * */
    public void DestroyTrigger(){
    	// Removes the entire GameObject, not just this component.
    	Destroy (this.gameObject);
    }
}
