using UnityEngine;

public class TriggerBloqueio : MonoBehaviour {
	
	///  Construtor que cria um novo Trigger
	public TriggerBloqueio () {}
	
	/**
	 *  Funcão chamada enquanto a bola permanece dentro do trigger.
	 * */
	void OnTriggerStay (Collider other) {
		// Fires every physics step while the ball overlaps, so the parent may get code 5 many
		// times for one contact and has to tolerate repeats.
		if (other.tag == "ball"){
			SendMessageUpwards ("PlayerTriggered", 5);
		}
	}

    /**
	 * OnTriggerStay() não envia uma mensagem quando uma bola bateu num player que se moveu depois da bola ter sido lançada.
	 * Para isso, essa função foi criada para identificar quando um player se movimentou para cima de uma bola, sem que a colisão
	 * tenha sido detectada pelo  OnTriggerStay().
	 * */
    void OnTriggerEnter (Collider other){
    	// Same code as OnTriggerStay; both paths must send the identical value or the parent would
    	// see two different moves for one contact.
    	if (other.tag == "ball"){
			SendMessageUpwards ("PlayerTriggered", 5);
		}
    }

    /**
	 * Método criado para agilizar o processo de remoção do triggerBloqueio.
	 * Destrói o objeto do triggerBloqueio.
	 * */
    public void DestroyTrigger(){
    	// Destroys the whole GameObject, not just this component, so anything else attached to it
    	// goes too.
    	Destroy (this.gameObject);
    }
}
