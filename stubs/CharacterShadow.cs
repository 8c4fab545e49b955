// Stand-in for the projected-shadow renderer component (a renderer is not rebuilt here): it keeps the
// members the game sets and calls, and draws nothing.
using UnityEngine;

public class CharacterShadow : MonoBehaviour
{
	public GameObject target;
	public int Layer;

	// Called by CharacterShadowHelper on the shadow camera before it culls and after it renders.
	public void OnPreCull()
	{
	}

	public void OnPostRender()
	{
	}
}
