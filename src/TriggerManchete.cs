using UnityEngine;

public class TriggerManchete : MonoBehaviour {
	
	///  Construtor que cria um novo Trigger
	public TriggerManchete () {}
	
	/**
	 *  Funcão chamada enquanto a bola permanece dentro do trigger.
	 * */
	void OnTriggerStay (Collider other) {
		// Sends code 1 on every physics step of overlap, so the parent receives repeats for one
		// contact.
		if (other.tag == "ball"){
			SendMessageUpwards ("PlayerTriggered", 1);
		}
	}

    /**
	 * OnTriggerStay() não envia uma mensagem quando uma bola bateu num player que se moveu depois da bola ter sido lançada.
	 * Para isso, essa função foi criada para identificar quando um player se movimentou para cima de uma bola, sem que a colisão
	 * tenha sido detectada pelo  OnTriggerStay().
	 * */
    void OnTriggerEnter (Collider other){
    	// Keep this code equal to the one in OnTriggerStay; the parent tells moves apart only by
    	// this integer.
    	if (other.tag == "ball"){
			SendMessageUpwards ("PlayerTriggered", 1);
		}
    }

    /**
	 * Método criado para agilizar o processo de remoção do triggerManchete.
	 * Destrói o objeto do triggerManchete.
	 * */
    public void DestroyTrigger(){
    	// Destroys the whole GameObject, taking any other components on it along.
    	Destroy (this.gameObject);
    }
}
