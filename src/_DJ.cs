/*
 * Drives a DJ booth animation. DJStart plays the next of four spin colours, starts DJ_Pingle and
 * bobs four buttons in ping-pong loops. Once this object's audio has finished, Update stops
 * everything and tweens the buttons back to their saved positions; disabling snaps them back at
 * once.
 */
using UnityEngine;

public class _DJ : MonoSingleton<_DJ> {
	
	int ColorNum = 1;
	public tk2dSpriteAnimator Spin;
	public GameObject[] DJ_BtnObject;
	public tk2dSpriteAnimator DJ_Pingle;
	Vector3[] Pos_DJBtn;
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Button home positions are captured on enable, before DJStart offsets them, and both Update
	/// and OnDisable return the buttons to them.
	/// </summary>
	void OnEnable(){
		Pos_DJBtn = new Vector3[DJ_BtnObject.Length];
		for(int i = 0; i<Pos_DJBtn.Length;i++){
			Pos_DJBtn[i] = DJ_BtnObject[i].transform.position;
		}
	}
	// Update is called once per frame
	void Update () {
		// Spin.Playing gates the reset, so it runs once per stop rather than on every silent
		// frame.
		if( !audio.isPlaying && Spin.Playing){
			Spin.Stop();
			DJ_Pingle.Stop();
			for(int i = 0; i<DJ_BtnObject.Length;i++){
			iTween.Stop(DJ_BtnObject[i]);
			iTween.MoveTo(DJ_BtnObject[i],Pos_DJBtn[i],0.4f);
			}
		}
	}
	
	public void DJStart(){
		// ColorNum cycles from 1 to 4, so DJ01 through DJ04 play in turn, wrapping back to DJ01
		// after DJ04.
		if(ColorNum >=5){
			ColorNum = 1;
		}
		Spin.Play("DJ0"+ ColorNum++);
		DJ_Pingle.Play();
		// DJStart needs at least four buttons. Each gets its own relative offset and period, so
		// the buttons move out of step with each other.
		iTween.MoveAdd(DJ_BtnObject[0], iTween.Hash("x", 1f
										 , "y", 0.8f
					                     , "time", 0.6f
				                         , "looptype", "pingpong"
				                         , "easetype", "linear"
				                         ));
		
		iTween.MoveAdd(DJ_BtnObject[1], iTween.Hash("x", -1f
				                     , "y", -1f
				                     , "time", 0.8f
				                     , "looptype", "pingpong"
				                     , "easetype", "linear"
				                     ));
		
		iTween.MoveAdd(DJ_BtnObject[2], iTween.Hash("x", 1f
				                     , "y", -0.2f
				                     , "time", 0.4f
				                     , "looptype", "pingpong"
				                     , "easetype", "linear"
				                     ));	
		iTween.MoveAdd(DJ_BtnObject[3], iTween.Hash("x", -1f
				                     , "y", 0.2f
				                     , "time", 0.5f
				                     , "looptype", "pingpong"
				                     , "easetype", "linear"
				                     ));
	}
		
	void OnDisable(){
		Spin.Stop();
		for(int i = 0; i<DJ_BtnObject.Length;i++){
			iTween.Stop(DJ_BtnObject[i]);
			DJ_BtnObject[i].transform.position = Pos_DJBtn[i];
		}
	}
}
