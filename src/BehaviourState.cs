/*
 * Bundles a position, rotation, animation name and animation time, all four set by the
 * constructor.
 */
using UnityEngine;

public class BehaviourState{
	
	public Vector3 pos;
	public Quaternion rot;
	public string anim;
	public float animTime;
	
	public BehaviourState(Vector3 posic, Quaternion rotat, string anima, float animationTime) {
		pos = posic;
		rot = rotat;
		anim = anima;
		animTime = animationTime;
	}
}
