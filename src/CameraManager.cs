/*
 * Switches which camera in the cameras array renders: Start turns them all off, and
 * SelectActiveCamera turns the previous one off and the chosen one on at depth 5, recording its
 * index.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour {
	public Camera[] cameras;
	private int currentActiveCamera;
	
	// Use this for initialization
	void Start () {
		currentActiveCamera = -1;
		for (int i=0; i<cameras.Length; i++)
		{
			cameras[i].depth = -1;
			cameras[i].camera.enabled=false;
		}
	}
	
	/// <summary>
	/// Changes only enabled; depth and currentActiveCamera stay as they were.
	/// </summary>
	public void DisableCams()
	{
		for (int i=0; i<cameras.Length; i++)
		{
			cameras[i].enabled=false;
		}
	}
	
	public void EnableCams()
	{
		for (int i=0; i<cameras.Length; i++)
		{
			cameras[i].enabled=true;
		}
	}
	
	public void SelectActiveCamera(int cameraIndex)
	{
		DeactivateCurrentActive();
		cameras[cameraIndex].camera.enabled=true;
		cameras[cameraIndex].depth = 5;
		currentActiveCamera = cameraIndex;
	}
	
	public void DeactivateCurrentActive()
	{	
		// Index -1, set in Start, means no camera has been selected yet.
		if (currentActiveCamera>-1)
		{
			cameras[currentActiveCamera].camera.enabled = false;
			cameras[currentActiveCamera].depth=-1;
		}
	}
}
