using UnityEngine;

public class RENROFENRefRotation : MonoBehaviour
{
	public Transform referencial;
	public Vector3 referencialRotation;

	private bool ativo;
	// Use this for initialization
	void Start ()
	{
		ativo = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(ativo)
		{
			// While ativo is set, this forces the world rotation every frame, overriding any
			// rotation inherited from a parent.
			referencial.eulerAngles = referencialRotation;
		}
	}

	public void Activate()
	{
		ativo = true;
		camera.enabled = true;
		// Depth 5 draws this camera above cameras with lower depth.
		camera.depth = 5;
	}
	public void Deactivate()
	{
		ativo = false;
		camera.enabled = false;
		camera.depth = -1;
	}
}
