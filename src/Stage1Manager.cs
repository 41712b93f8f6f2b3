/*
 * First stage. Six cookie buttons reveal the hidden item once all are taken, and the bowl can
 * refill them. Tapping the eye brings a bug out of its hole, and three taps send it back. Tapping
 * the hidden item records it in the result screen and in PlayerPrefs.
 */
using UnityEngine;

public class Stage1Manager : MonoBehaviour {
		public GameObject Such;
		public GameObject EE;
		public GameObject Bug;
		public GameObject BugEye;
		public tk2dButton[] Cookie;
	
		public AudioClip BowlSound;
		public AudioClip CookieSound;
		public AudioClip BugHoleSound;
		AudioSource CookieSource;
		AudioSource BugHoleSource;
		
		private int buglife = 3;
		private int CookieNum = 6;
		private Vector3 BugPosition;
	private	bool eyeOn = false;
	private float flashtime = 0;

	public tk2dSprite PuzzleFrame;
	// Use this for initialization
	void Start () {
		BugHoleSource = (AudioSource)gameObject.AddComponent("AudioSource"); 
		BugHoleSource.playOnAwake = false;

		CookieSource = (AudioSource)gameObject.AddComponent("AudioSource"); 
		CookieSource.playOnAwake = false;

		// Btn_bug uses this start position to put the bug back.
		BugPosition = Bug.transform.position;
	}
	
	void OnEnable(){
		for(int i = 0 ; i < Cookie.Length ; i ++){
			Cookie[i].ButtonPressedEvent += Btn_Cookie;
		}

		if(PlayerPrefs.GetInt("Such_1") == 1) Destroy(Such);

		PuzzleFrame.spriteId = PuzzleFrame.GetSpriteIdByName( PlayerPrefs.GetString("PuzzleImage") );
	}

	
	void OnDisable(){
		
		for(int i = 0 ; i < Cookie.Length ; i ++){
			Cookie[i].ButtonPressedEvent -= Btn_Cookie;
		}
	}

	void Update(){


			//벌레가 화면을 벗어나면 자동 버튼 셧오프
			if (Bug.transform.position.x < -7) { 
					iTween.Stop (Bug); 
				}
			

			// While the bug is hidden, the eye blinks on a 3.6 s cycle. Several SetActive calls
			// can run in one frame, and the last one decides. At 3.1 s the calls are off, on, off,
			// so the eye is off; at 3.3 s they end on; past 3.6 s the eye is turned on and the
			// timer restarts.
			if( !Bug.renderer.enabled ){
				flashtime += Time.deltaTime;
				if(!eyeOn){
					BugEye.SetActive(true);
					eyeOn = true;
				}
				if(flashtime > 2 && eyeOn){
					BugEye.SetActive(false);
					if(flashtime > 2.2f){
						BugEye.SetActive(true);
					}
					if(flashtime > 3){
						BugEye.SetActive(false);
					}
					if(flashtime > 3.2f){
						BugEye.SetActive(true);
						if(flashtime > 3.4f){
							BugEye.SetActive(false);
						}
						if(flashtime > 3.6f){
							BugEye.SetActive(true);
							eyeOn = false;
							flashtime = 0;
						}
					}
				}
			}

	}

		void Btn_eye(){

				// The eye button only acts while the bug is hidden, and the bug button only while
				// the bug is shown.
				if(Bug.renderer.enabled) return;

				BugHoleSource.clip = BugHoleSound;
				BugHoleSource.Play();
			
				BugEye.gameObject.SetActive(false);
			Bug.renderer.enabled = true;
			Bug.GetComponent<tk2dButton>().enabled = true;
			iTween.MoveTo (Bug, iTween.Hash("x", -7,"y" ,-15, "easetype", iTween.EaseType.linear , "time" , 0.5f)); 
			iTween.MoveAdd (Bug, iTween.Hash("y" , 4 , "easetype", iTween.EaseType.linear ,"looptype" , iTween.LoopType.pingPong , "time" , 0.1f)); 
		}

		void Btn_bug(){
			
			if(!Bug.renderer.enabled) return;

		
			buglife --;

			// The third hit hides the bug, puts it back at its start, shows the eye and restores
			// three lives.
			if(buglife == 0 ) {
				Bug.renderer.enabled = false;
				Bug.GetComponent<tk2dButton>().enabled = false;
				BugEye.gameObject.SetActive(true);
				iTween.Stop(Bug);
				Bug.transform.position = BugPosition;
				buglife = 3;
			}
		}
	
		void Btn_Cookie(tk2dButton source){
				CookieSource.clip = CookieSound;
				CookieSource.Play();

				// Each cookie button must be named with its own index in Cookie, "0" to "5".
				Cookie[int.Parse(source.name)].gameObject.SetActive(false);

		
				CookieNum --;

				if(Such != null && CookieNum == 0){
						Such.SetActive(true);	
				}
		}
		
		void Btn_Bowl(){
			// The bowl only refills once every cookie is gone, and then it resets the count to
			// six.
			if(CookieNum == 0){

					CookieSource.clip = BowlSound;
				    CookieSource.Play();

					for(int i = 0 ; i < Cookie.Length; i++){
							Cookie[i].gameObject.SetActive(true);
					}
				CookieNum = 6;
			}
		}

		void Btn_Such(){
			Such.GetComponent<tk2dButton>().enabled = false;
			Such.transform.parent =transform;
			iTween.ScaleBy(Such, iTween.Hash("x", 2f, "y", 2f, "easetype", iTween.EaseType.linear)); 
			iTween.MoveTo(Such, Vector3.forward * -18f, 0.1f);
			EE.SetActive(true);
			Destroy(Such,2f);
			Such.transform.rotation = Quaternion.Euler(Vector3.zero);
			
			
			MonoSingleton<EbookInterface>.inst.manager_Result.SuchObjects[0].SetActive(true);
			MonoSingleton<EbookInterface>.inst.manager_Result.PointCount ++;
			PlayerPrefs.SetInt("Such_1",1);
		}

}
