/*
 * Second stage: the hidden item floats back and forth while the page is enabled, a separate button
 * reveals it, and the bus sound plays as the bus passes x 40 to 41.
 */
using UnityEngine;

public class Stage2Manager : MonoBehaviour {
		public GameObject Such;
		public GameObject EE;
		public GameObject SuchOn;
		public GameObject Bus;

		void OnEnable () {
				if(Such != null){
					iTween.MoveTo(Such, iTween.Hash("x", 16, "y", 3, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
				}

				if(PlayerPrefs.GetInt("Such_2") == 1) {
					Destroy(Such);
				}
				
		}
	
	
	void OnDisable(){
		if(Such != null){
			iTween.Stop(Such);
		}
	}

	void Update(){


		//bus 사운드 한번만
		if( Bus.transform.position.x > 40) {
			// The isPlaying check keeps the sound from restarting on every frame the bus spends in
			// that range.
			if(Bus.transform.position.x < 41 && !Bus.audio.isPlaying ){
				Bus.audio.Play();
			}
		}
	}
	
	void Btn_SuchOn(){
		if(Such != null){
			Such.SetActive(true);
		}
	}
	
	void Btn_Such(){
		Such.GetComponent<tk2dButton>().enabled = false;
		
		// The float tween is stopped first so it does not pull against the move below.
		iTween.Stop(Such);
		Such.transform.parent =transform;
		iTween.ScaleBy(Such, iTween.Hash("x", 2f, "y", 2f, "easetype", iTween.EaseType.linear)); 
		iTween.MoveTo(Such, Vector3.forward * -18f, 0.1f);
		EE.SetActive(true);
		Destroy(Such,2f);
		Destroy(SuchOn);
		Such.transform.rotation = Quaternion.Euler(Vector3.zero);
		
		
		MonoSingleton<EbookInterface>.inst.manager_Result.SuchObjects[1].SetActive(true);
		MonoSingleton<EbookInterface>.inst.manager_Result.PointCount ++;
		PlayerPrefs.SetInt("Such_2",1);
	}
}
