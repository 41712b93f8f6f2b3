/*
 * Pulses this object between its scale and 0.9 in a ping-pong loop while MusicBox's audio plays.
 * When the audio stops, it ends the pulse and restores unit scale.
 */
using UnityEngine;

public class Scale : MonoBehaviour {
	public GameObject MusicBox;
	public float ScaleTime = 0.6f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Checking for an existing iTween keeps a new loop from stacking up each frame.
		if(MusicBox.audio.isPlaying && GetComponent<iTween>()==null){
			
			iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one*0.9f
											, "looptype", "pingpong"
											, "time", ScaleTime
                             				));
		}
		if(!MusicBox.audio.isPlaying && GetComponent<iTween>()!=null){
			iTween.Stop(gameObject);
			transform.localScale = Vector3.one;
		}
	}
}
