/*
 * Passes this camera's OnPreCull and OnPostRender callbacks on to the CharacterShadow on the
 * parent object, looking it up again on each call.
 */
using UnityEngine;

[AddComponentMenu("")]
public class CharacterShadowHelper : MonoBehaviour
{
	public CharacterShadowHelper()
	{
	}

	private void OnPreCull()
	{
		CharacterShadow shadow = (CharacterShadow)base.transform.parent.GetComponent(typeof(CharacterShadow));
		shadow.OnPreCull();
	}

	private void OnPostRender()
	{
		CharacterShadow shadow = (CharacterShadow)base.transform.parent.GetComponent(typeof(CharacterShadow));
		shadow.OnPostRender();
	}
}
