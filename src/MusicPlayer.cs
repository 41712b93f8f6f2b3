/*
 * MusicSet toggles playback: it stops a playing clip, or otherwise loops the next one from Clip,
 * wrapping after the last. Disabling resets to the first clip.
 */
using UnityEngine;


public class MusicPlayer : MonoBehaviour {
	
	public AudioClip[] Clip;
	int ClipNum;
	
	void OnEnable(){
		if(audio== null){
			gameObject.AddComponent("AudioSource");
			audio.playOnAwake = false;
			audio.loop = true;
		}
		
	}
	
	void OnDisable(){
		ClipNum = 0;
		audio.clip = null;
	}
	
	void MusicSet(){
		if(audio.isPlaying){
			audio.Stop();
		}
		else{
			if(ClipNum >=Clip.Length){
				ClipNum = 0;
			}
			audio.clip = Clip[ClipNum++];
			audio.Play();
		}
		
	}
}
