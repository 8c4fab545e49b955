/*
 * Records snapshots of one object's position, rotation and animation as BehaviourState entries and
 * plays them back onto the same object. Record adds one entry per call. With limited set, after
 * three seconds of recording each new entry drops the oldest, keeping a sliding window. Play
 * applies the current entry on each call and clears isPlaying at the last one. StopReplay empties
 * the list and rewinds.
 */
using UnityEngine;
using System.Collections.Generic;

public class Replay
{	
	GameObject entityGameObject;
	Transform entityTransform;
	int replayIndex = 0;
	public float replayDuration;
	public bool limited;
	float timer;
	public bool isPlaying = false;
	List<BehaviourState> statesArray = new List<BehaviourState>();
	float playTimer= 0f;
	
	public Replay(GameObject objectRecorded, float maxTime)
	{
		isPlaying = false;
		entityGameObject = objectRecorded;
		entityTransform = entityGameObject.transform;
		replayDuration = maxTime;
	}
	
	public void StopReplay(){
		isPlaying = false;
		statesArray.Clear();
		statesArray.TrimExcess();
		replayIndex = 0;
	}
	
	public void Record(BehaviourState momentState){

		if(limited){
			if(timer >= 3.0f){
				statesArray.RemoveAt(0);
			}else
				timer += Time.deltaTime;
		}
		
		statesArray.Add(momentState);
	}
			
	/// <summary>
	/// Call once per frame. With nothing recorded (a player created since the last recording) there
	/// is nothing to play.
	/// </summary>
	public void Play()
	{
		// Resetting timer restarts the three-second window for the next recording.
		timer = 0f;
		isPlaying = statesArray.Count > 0;
		if(!isPlaying) return;
		playTimer += Time.deltaTime;
		
		// An anim of "none" leaves the animation alone; any other value cross-fades to that clip
		// and jumps to the recorded time.
		if(statesArray[replayIndex].anim != "none"){
			entityGameObject.animation.CrossFade(statesArray[replayIndex].anim , 0.15f);
			entityGameObject.animation[statesArray[replayIndex].anim].time = statesArray[replayIndex].animTime;
		}

		entityTransform.position = statesArray[replayIndex].pos;
		entityTransform.rotation = statesArray[replayIndex].rot;

		
		// playTimer gains one frame's time per call and must pass 1.2 frames' worth. At a steady
		// frame rate the index therefore moves every second frame, so playback runs at about half
		// speed.
		if(replayIndex < (statesArray.Count-1) && playTimer > (Time.deltaTime * 1.2f)){
			playTimer = 0;
			replayIndex++;
			
		}else if(replayIndex >= (statesArray.Count-1))
			isPlaying = false;
	}
}
