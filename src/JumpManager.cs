/*
 * Runs a timed round tied to a randomly chosen background track. While the track plays and the
 * result panel is hidden, it spawns snakes and berries at intervals scaled to the clip length,
 * shows the home image near the end and walks the character off to the right. When the track
 * stops, it plays the clear sound and drops the result panel in. ScorePoint updates a two-digit
 * sprite score; OnEnable starts a round and OnDisable resets positions and digits.
 */
using UnityEngine;

public class JumpManager : MonoSingleton<JumpManager> {
	//Snake
	public GameObject[] Snake_prefab;
	
	public int Point;
	float CreateTime;
	
	//BGM
	public AudioClip[] BGM;
	public AudioClip ClearSound;
	
	//Play Time
	float PlayTime;
	
	//Success
	public bool success;
	public GameObject resultObj;
	
	//Effect
	public GameObject CharacterObject;
	public GameObject HomeImage;
	
	public GameObject Berry_prefab;
	float BerryTime;
	
	public tk2dSprite[] ScoreView;
	
	public GameObject Twinkle_Prefab;
	
	public GameObject MoveObj;
	Vector3 MoveStartPos;
	Vector3 CharacterStartPos;

	void Start(){
		Application.targetFrameRate = 60;
	}

	void Update(){
		// The ClearSound check keeps the result jingle from counting as play time, so this block
		// runs only during the round's track.
		if(!resultObj.activeSelf && audio.isPlaying && audio.clip!=ClearSound){
			
			PlayTime +=Time.deltaTime;
			CreateTime +=Time.deltaTime;
			BerryTime +=Time.deltaTime;
			// Spawning stops 5.5 s before the clip ends; after that the home image is set active
			// every frame.
			if(PlayTime < audio.clip.length -5.5f){
				// The interval is the spawning window divided by 15. For example, a 65.5 s clip
				// gives 60 / 15 = 4 s between snakes.
				if(CreateTime > (audio.clip.length-5.5f) /15f){ 
					CreateTime = 0;
					int A = Random.Range(0,2);
					GameObject Create = Instantiate(Snake_prefab[A]) as GameObject;
					Create.transform.parent = transform;
				}
				
				
				// Berries use the window divided by 20.5 (60 / 20.5 ≈ 2.9 s). Each appears at a
				// random integer height from -1 to 14 with a scale between 0.5 and 1.
				if(BerryTime > (audio.clip.length-5.5f) /20.5f){ 
					BerryTime = 0;
					GameObject Create = Instantiate(Berry_prefab
					                          ,new Vector3(Berry_prefab.transform.position.x, Random.Range(-1,15),Berry_prefab.transform.position.z)
					                          ,Quaternion.identity) as GameObject;
					Create.transform.localScale = Vector3.one * Random.Range(0.5f,1f);
					Create.transform.parent = transform;
				}
				
			}
			else{
				HomeImage.SetActive(true);
			}
			
			// In the last 1.5 s, the character moves 0.5 units per frame until its local x reaches
			// 17.
			if(PlayTime >= audio.clip.length-1.5f){			
				if(CharacterObject.transform.localPosition.x <17){
					CharacterObject.transform.Translate(Vector3.right* 0.5f);
				}
			}
			
			// The move is started only when MoveObj carries no iTween, giving one linear move to x
			// 20 that lasts the whole clip.
			if(MoveObj.GetComponent<iTween>()==null){
			iTween.MoveTo(MoveObj, iTween.Hash("x", 20
                             , "time", audio.clip.length
			                 ,"easetype", "linear"
			                 ));}
			
		}
		// Once the track finishes with the panel still hidden, success fires once; it is cleared
		// right away, and the now-active panel keeps it from firing again.
		if(!audio.isPlaying && !resultObj.activeSelf){
			success = true;
		}
		if(success){
			success= false;
			audio.clip = ClearSound;
			audio.Play();
			resultObj.SetActive(true);
			iTween.MoveTo(resultObj,iTween.Hash("y",0,"Time",2f
			                                    ,"easetype", "easeOutBounce"));
			
		}
	}
	
	
	/// <summary>
	/// Callers set Point before calling. The ones digit comes from Point % 10, and the tens sprite
	/// changes only when Point is exactly 10 or 20. For example, at 13 only the ones digit updates,
	/// to 3.
	/// </summary>
	public void ScorePoint(){
		GameObject Effect = Instantiate(Twinkle_Prefab, ScoreView[0].transform.position +Vector3.back
			                         ,Twinkle_Prefab.transform.localRotation ) as GameObject;
		Effect.transform.parent = transform;
		Destroy(Effect, 0.5f);
		iTween.PunchScale(ScoreView[0].gameObject,iTween.Hash("x",0.9f,"y",0.9f,"time",0.5f));
		ScoreView[0].spriteId = ScoreView[0].GetSpriteIdByName("" + Point %10 );
		if(Point == 10){
			ScoreView[1].spriteId = ScoreView[1].GetSpriteIdByName("1");
			iTween.PunchScale(ScoreView[1].gameObject,iTween.Hash("x",0.9f,"y",0.9f,"time",0.5f));
		}
		if(Point == 20){
			ScoreView[1].spriteId = ScoreView[1].GetSpriteIdByName("2");
			iTween.PunchScale(ScoreView[1].gameObject,iTween.Hash("x",0.9f,"y",0.9f,"time",0.5f));
		}
	}
	
	/// <summary>
	/// Undoes a round. It stops tweens, returns MoveObj and the character to the positions captured
	/// in OnEnable, parks the result panel and shows 0 on both digits.
	/// </summary>
	void OnDisable(){
		if(resultObj.GetComponent<iTween>()!=null){
			iTween.Stop(resultObj);
		}
		iTween.Stop(MoveObj);
		MoveObj.transform.position = MoveStartPos;
		CharacterObject.transform.position = CharacterStartPos;
		resultObj.transform.localPosition = new Vector3(-10,45,-50);
		for(int i =0 ; i<ScoreView.Length;i++){
			ScoreView[i].gameObject.SetActive(true);
		}
		ScoreView[0].spriteId = ScoreView[0].GetSpriteIdByName("0");
		ScoreView[1].spriteId = ScoreView[1].GetSpriteIdByName("0");
	}
	
	void OnEnable(){
		// An AudioSource is added on first enable because both the round's track and the clear
		// sound play through it.
		if(audio==null){
			gameObject.AddComponent("AudioSource");
			audio.playOnAwake = false;
		}
		MoveStartPos = MoveObj.transform.position;
		CharacterStartPos = CharacterObject.transform.position;
		Point = 0;
		PlayTime = 0f;
		CreateTime =0;
		BerryTime =0;
		// The randomly picked clip's length drives every timing in Update.
		audio.clip = BGM[Random.Range(0,BGM.Length)];
		audio.Play();
		// One snake spawns immediately, before the first interval elapses.
		int A = Random.Range(0,2);
		GameObject Create = Instantiate(Snake_prefab[A]) as GameObject;
		Create.transform.parent = transform;
		CharacterObject.rigidbody.velocity = Vector3.zero;
		CharacterObject.GetComponent<Player_Move>().status = PlayerMoveStatus.Run;
		resultObj.SetActive(false);
	}	
	
}
