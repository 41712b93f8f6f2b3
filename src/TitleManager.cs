/*
 * Sets up the title screen. It picks Chinese, Korean or English from the system language, plays
 * the matching narration, swaps the title, story and sticker sprites to that language and dims the
 * other two language buttons. It also resets saved progress keys, starts the ad session and shows
 * an icon widget. The Btn_ handlers repeat the language choice when tapped, or load the Story and
 * Sticker scenes through a loading popup. Update spawns touch effects and keeps a blocking overlay
 * in step with MoreApps.
 */
using UnityEngine;

public class TitleManager : MonoBehaviour {
	
	public tk2dSprite CHI;
	public tk2dSprite ENG;
	public tk2dSprite KOR;
	public GameObject touch;
	public GameObject Sky;
	public AudioClip BtnSound;
	public AudioClip[] Ment;
	AudioSource BtnSource;
	public tk2dSprite Title1;
	public tk2dSprite Title2;
	public tk2dSprite Sticker;
	public tk2dSprite Story;
	public GameObject MoreApps;
	public GameObject Notouch;
	
	void Awake() {
		// Only one touch is tracked, which keeps the held-button checks in Update to a single
		// point.
		Input.multiTouchEnabled =false;
		Application.targetFrameRate = 60;
	}
	
	// Use this for initialization
	void Start () {
		
		//--------------------------------------광고
		AdFrescaManager.AdFrescaStartSession();
		//--------------------------------------광고

		
		BtnSource = gameObject.AddComponent("AudioSource")as AudioSource;
		// A separate source plays the click so it does not cut off the narration on CHI's own
		// AudioSource.
		BtnSource.playOnAwake = false;

		// Ment and the saved "language" value share one order: 0 Chinese, 1 English, 2 Korean. Any
		// language other than Simplified Chinese or Korean falls through to English, with sprite
		// suffixes _c, _e and _k.
		if(Application.systemLanguage ==SystemLanguage.ChineseSimplified){
			CHI.audio.clip = Ment[0];
			CHI.audio.Play();
			Sticker.spriteId = Sticker.GetSpriteIdByName("_0_sticker_c");
			Story.spriteId = Story.GetSpriteIdByName("_0_story_c");
			Title1.spriteId = Title1.GetSpriteIdByName("_0_title1_c");
			Title2.spriteId = Title1.GetSpriteIdByName("_0_title2_c");
			// Half alpha marks the unselected language buttons; the chosen one stays opaque.
			ENG.color = new Color(1f,1f,1f,0.5f);
			KOR.color = new Color(1f,1f,1f,0.5f);
			CHI.color = new Color(1f,1f,1f,1f);
			PlayerPrefs.SetInt("language", 0);
		}
		else if(Application.systemLanguage ==SystemLanguage.Korean){
			CHI.audio.clip = Ment[2];
			CHI.audio.Play();
			Sticker.spriteId = Sticker.GetSpriteIdByName("_0_sticker_k");
			Story.spriteId = Story.GetSpriteIdByName("_0_story_k");
			Title1.spriteId = Title1.GetSpriteIdByName("_0_title1_k");
			Title2.spriteId = Title1.GetSpriteIdByName("_0_title2_k");
			ENG.color = new Color(1f,1f,1f,0.5f);
			KOR.color = new Color(1f,1f,1f,1f);
			CHI.color = new Color(1f,1f,1f,0.5f);
			PlayerPrefs.SetInt("language", 2);
		}
		else{
			CHI.audio.clip = Ment[1];
			CHI.audio.Play();
			Sticker.spriteId = Sticker.GetSpriteIdByName("_0_sticker_e");
			Story.spriteId = Story.GetSpriteIdByName("_0_story_e");
			Title1.spriteId = Title1.GetSpriteIdByName("_0_title1_e");
			Title2.spriteId = Title1.GetSpriteIdByName("_0_title2_e");
			ENG.color = new Color(1f,1f,1f,1f);
			KOR.color = new Color(1f,1f,1f,0.5f);
			CHI.color = new Color(1f,1f,1f,0.5f);
			PlayerPrefs.SetInt("language", 1);
		}
		Sky.SetActive(true);
		// These keys are reset each time this screen starts: page 0, score 0, the default puzzle
		// frame, and Such_1 through Such_10 cleared to 0.
		PlayerPrefs.SetInt("pageNum" ,0);
		PlayerPrefs.SetInt("SuchScore" ,0);
		PlayerPrefs.SetString("PuzzleImage", "_1_frame2");
		for(int i =1; i<11; i++){
			PlayerPrefs.SetInt("Such_" + i , 0);
		}
		// Starts the icon widget with five icons of size 40 and test mode off, then shows it at
		// the bottom left.
		new DirectTapPluginAndroid.Starter("YOUR_DIRECTTAP_APP_KEY").SetIconNumber(5).SetIconSize(40).SetTestMode(false).Start();
		new DirectTapPluginAndroid.Icon().SetIconPosition("'bottom-left'").Show();
	}
	
	// Update is called once per frame
	void Update () {
		
		// A touch effect is spawned on every frame the button is held, not only on the press.
		if(Input.GetMouseButton(0)){
			Instantiate(touch , Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition),  Quaternion.identity);
		}
		
		// Notouch follows MoreApps's active state and is toggled only when the two differ.
		if(MoreApps.activeSelf&& !Notouch.activeSelf){
			Notouch.SetActive(true);
		}
		else if(!MoreApps.activeSelf && Notouch.activeSelf){
			Notouch.SetActive(false);
		}
	}
	
	/// <summary>
	/// Repeats the matching branch of Start and adds the click sound; stopping first restarts the
	/// narration from its beginning.
	/// </summary>
	void Btn_Chi(){
		CHI.audio.Stop();
		CHI.audio.clip = Ment[0];
		CHI.audio.Play();
		BtnSource.clip = BtnSound;
		BtnSource.Play();
		Sticker.spriteId = Sticker.GetSpriteIdByName("_0_sticker_c");
		Story.spriteId = Story.GetSpriteIdByName("_0_story_c");
		Title1.spriteId = Title1.GetSpriteIdByName("_0_title1_c");
		Title2.spriteId = Title1.GetSpriteIdByName("_0_title2_c");
		ENG.color = new Color(1f,1f,1f,0.5f);
		KOR.color = new Color(1f,1f,1f,0.5f);
		CHI.color = new Color(1f,1f,1f,1f);
		PlayerPrefs.SetInt("language", 0);
	}
	void Btn_Eng(){
		CHI.audio.Stop();
		CHI.audio.clip = Ment[1];
		CHI.audio.Play();
		BtnSource.clip = BtnSound;
		BtnSource.Play();
		Sticker.spriteId = Sticker.GetSpriteIdByName("_0_sticker_e");
		Story.spriteId = Story.GetSpriteIdByName("_0_story_e");
		Title1.spriteId = Title1.GetSpriteIdByName("_0_title1_e");
		Title2.spriteId = Title1.GetSpriteIdByName("_0_title2_e");
		ENG.color = new Color(1f,1f,1f,1f);
		KOR.color = new Color(1f,1f,1f,0.5f);
		CHI.color = new Color(1f,1f,1f,0.5f);
		PlayerPrefs.SetInt("language", 1);
	}
	void Btn_Kor(){
		CHI.audio.Stop();
		CHI.audio.clip = Ment[2];
		CHI.audio.Play();
		BtnSource.clip = BtnSound;
		BtnSource.Play();
		Sticker.spriteId = Sticker.GetSpriteIdByName("_0_sticker_k");
		Story.spriteId = Story.GetSpriteIdByName("_0_story_k");
		Title1.spriteId = Title1.GetSpriteIdByName("_0_title1_k");
		Title2.spriteId = Title1.GetSpriteIdByName("_0_title2_k");
		ENG.color = new Color(1f,1f,1f,0.5f);
		KOR.color = new Color(1f,1f,1f,1f);
		CHI.color = new Color(1f,1f,1f,0.5f);
		PlayerPrefs.SetInt("language", 2);
	}
	void Btn_Story(){
		// The icon widget is dismissed only when a network is reachable, and the scene load is
		// passed as a callback to the loading popup.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			DirectTapPluginAndroid.Icon.Dismiss ();
		}
		Loading.inst.OnPopup(()=>{
			Application.LoadLevel("Story");
		});
	}
	void Btn_Sticker(){
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			DirectTapPluginAndroid.Icon.Dismiss ();
		}
		Loading.inst.OnPopup(()=>{
			Application.LoadLevel("Sticker");
		});
	}
}
