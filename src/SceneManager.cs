/*
 * Page controller: it keeps one page of go_Scene active, moves forward with NextScene, restarts
 * the current page with Replay and loads the title scene with GoHome. The page index is read from
 * PlayerPrefs in OnEnable and saved in OnDisable, so a reload resumes on the same page. Start
 * shows the text set for the saved language, sets Num for the result screen and starts the plugin
 * icon.
 */
using UnityEngine;
using DirectTapPluginAndroid;

public class SceneManager : MonoBehaviour {

	public  GameObject[]	go_Scene;
	public   GameObject      ui;

	public GameObject touch;
	public GameObject[] Text_KOR;
	public GameObject[] Text_ENG;
	public GameObject[] Text_CHI;

	public AudioClip[] BGM;
	
	// Current Scene
	private int 			iCurrentSceneNumber;   	// 현재 화면 번호

	public int Num;

	public AudioClip BirdSournd;
	AudioSource BirdSource;
	AudioSource BGMSource;

	void Start () {

		BirdSource 		= (AudioSource) gameObject.AddComponent("AudioSource"); 
		BirdSource.playOnAwake 	= false;
		BirdSource.loop 	= true;
		BirdSource.clip 	= BirdSournd;

		int GetLan = PlayerPrefs.GetInt ("language");

		// Any other stored value shows no text set and leaves Num at 0.
		if (GetLan == 0) {   // 0=c; 1=e, 2=k;
				for(int i = 0 ; i < Text_CHI.Length; i++){
						Text_CHI[i].SetActive(true);
				}
				Num = 0;
		}

		if (GetLan == 1) {   // 0=c; 1=e, 2=k;
				for(int i = 0 ; i < Text_ENG.Length; i++){
					Text_ENG[i].SetActive(true);
				}
				Num = 1;
		}

		if (GetLan == 2) {   // 0=c; 1=e, 2=k;
				for(int i = 0 ; i < Text_KOR.Length; i++){
					Text_KOR[i].SetActive(true);
				}
				Num = 2;
		}
	
		go_Scene[iCurrentSceneNumber].SetActive(true);  
		// A resumed page gets the music and bird loop that NextScene starts on the way to it.
		if(iCurrentSceneNumber > 0){
			// Example: pages 1 and 2 use clips 1 and 2, pages 3 to 8 keep clip 2, page 9 uses 9 -
			// 6 = 3 and page 10 uses 4. These match the clips NextScene picks.
			audio.clip = BGM[iCurrentSceneNumber < 3 ? iCurrentSceneNumber : iCurrentSceneNumber < 9 ? 2 : iCurrentSceneNumber - 6];
			audio.Play();
			BirdSource.Play();
		}


		DirectTapPluginAndroid.Starter start = new DirectTapPluginAndroid.Starter("YOUR_DIRECTTAP_APP_KEY"); //어플키를 통한 유저매칭
		start.SetIconNumber(5);
		start.SetIconSize(30);
		start.SetTestMode(false);
		start.Start();
		
		// 아이콘표시 메서드.
		DirectTapPluginAndroid.Icon icon = new DirectTapPluginAndroid.Icon();
		icon.SetIconPosition("'top'"); //아이콘표시 상단에
		icon.Show();



	}



	void Update(){
		if (Input.GetMouseButton (0)) {

						// While the button is held, this spawns one touch object every frame.
						Instantiate (touch, Camera.mainCamera.ScreenToWorldPoint (Input.mousePosition), Quaternion.identity);
		}

	}


	public void NextScene(){


			// The last page is never passed.
			if( iCurrentSceneNumber < go_Scene.Length-1 )
			{
				go_Scene[iCurrentSceneNumber].SetActive( false ); 

				iCurrentSceneNumber ++;
				go_Scene[iCurrentSceneNumber].SetActive( true );  

			if(iCurrentSceneNumber == 1 ){
				audio.clip = BGM[1];
				audio.Play();
				BirdSource.Play();
			}

			if(iCurrentSceneNumber == 2 ){
					audio.clip = BGM[2];
					audio.Play();
				}

				if(iCurrentSceneNumber ==9){
					audio.clip = BGM[3];
					audio.Play();
				}

			// Entering page 10 hides the shared UI. Only when a network is reachable does the
			// full-screen ad replace the icon.
			if( iCurrentSceneNumber == 10){

				audio.clip = BGM[4];
				audio.Play();
				audio.volume = 0.8f;
				ui.SetActive(false);

				//loading fullad
				if (Application.internetReachability != NetworkReachability.NotReachable) {
					DirectTapPluginAndroid.Icon.Dismiss(); //아이콘 숨김.
					DirectTapPluginAndroid.FullScreen full = new DirectTapPluginAndroid.FullScreen();
					full.Show();
				}
			 }
			}



		

	}

	public void GoHome(){
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			DirectTapPluginAndroid.Icon.Dismiss(); //아이콘 숨김.
		}
		Application.LoadLevel("_title");

	}

	
	public void Replay(){


			// Turning the page off and on again re-runs the OnDisable and OnEnable of its scripts,
			// which resets the stage.
			go_Scene[iCurrentSceneNumber].SetActive( false ); 
			go_Scene[iCurrentSceneNumber].SetActive( true );  

	
	}


	void OnEnable () {
		
		
		iCurrentSceneNumber = PlayerPrefs.GetInt ("pageNum");

	}
	
	void OnDisable(){

		PlayerPrefs.SetInt ("pageNum" , iCurrentSceneNumber);
		
	}

}
