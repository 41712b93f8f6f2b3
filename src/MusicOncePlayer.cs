/*
 * Each MusicSet call plays the next clip from Clip once, wrapping to the first after the last, and
 * starts the DJ animation. Disabling resets the index.
 */
using UnityEngine;

public class MusicOncePlayer : MonoBehaviour {

	public AudioClip[] Clip;
	int ClipNum;
	
	void OnEnable(){
		if(audio== null){
			gameObject.AddComponent("AudioSource");
			audio.playOnAwake = false;
		}
		
	}
	
	void OnDisable(){
		ClipNum = 0;
		audio.clip = null;
	}

	void MusicSet(){
		if(ClipNum >=Clip.Length){
			ClipNum = 0;
		}
		audio.clip = Clip[ClipNum++];
		audio.Play();
		MonoSingleton<_DJ>.inst.DJStart();
		
	}
}
