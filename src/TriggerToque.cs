using UnityEngine;

public class TriggerToque : MonoBehaviour {
	
	///  Construtor que cria um novo Trigger
	public TriggerToque () {}
	
	/**
	 * Funcão chamada enquanto a bola permanece dentro do trigger.
	 * */
	void OnTriggerStay (Collider other) {
		// The tag must be exactly "ball"; any other object in the trigger is ignored.
		if (other.tag == "ball"){
			// Code 0 marks this move; it repeats every physics step while the ball stays inside.
			int toque = 0;
			SendMessageUpwards ("PlayerTriggered", toque);
		}
	}

    /**
	 * OnTriggerStay() não envia uma mensagem quando uma bola bateu num player que se moveu depois da bola ter sido lançada.
	 * Para isso, essa função foi criada para identificar quando um player se movimentou para cima de uma bola, sem que a colisão
	 * tenha sido detectada pelo  OnTriggerStay().
	 * */
    void OnTriggerEnter (Collider other){
    	if (other.tag == "ball"){
			// Must equal the value in OnTriggerStay so both paths report the same move.
			int toque = 0;
			SendMessageUpwards ("PlayerTriggered", toque);
		}
    }

    /**
	 * Método criado para agilizar o processo de remoção do triggerToque.
	 * Destrói o objeto do triggerToque.
	 * */
    public void DestroyTrigger(){
    	// Destroys the whole GameObject along with any other components on it.
    	Destroy (this.gameObject);
    }
}
