/*
 * Score screen for the hidden items found. OnEnable loads the count from PlayerPrefs and turns on
 * the marker for each item whose Such_N flag is 1, and OnDisable saves the count back. The stage
 * managers raise PointCount directly when an item is found. Every frame, Update redraws the
 * sprites and picks the result clip from the language number Num kept by the scene manager.
 */
using UnityEngine;

public class ResultManager : MonoBehaviour {
	public tk2dSprite[] PointSprites;
	public tk2dSprite Score;

	public int PointCount;
	public AudioClip[] ResultClipsK;
	public AudioClip[] ResultClipsC;
	public AudioClip[] ResultClipsE;

	public GameObject[] SuchObjects;

	/// <summary>
	/// Picked once in Start from 0 to 2 (the int Random.Range excludes its upper bound), so a
	/// perfect score uses one of the first three clips. Index 3 is the clip for any other score, so
	/// each clip array needs four clips.
	/// </summary>
	private int rndsound;
	public GameObject ResultSoundObject;

	//--------------------------------------

	void Start () {
		rndsound = Random.Range(0 , 3);
	}
	
	void Update () {

		// Num 0, 1 and 2 select the _c, _e and _k sprite names and the C, E and K clip arrays.
		if(MonoSingleton<EbookInterface>.inst.manager_Scene.Num == 0){

			Score.spriteId = Score.GetSpriteIdByName("score_c");
			PointSprites[3].spriteId = PointSprites[3].GetSpriteIdByName("again_c");

			if(PointCount == 0){
				PointSprites[1].gameObject.SetActive(false);
				PointSprites[2].gameObject.SetActive(false);
				ResultSoundObject.audio.clip = ResultClipsC[3];
			}
			// For 1 to 9, sprite 1 shows the sprite named by the count, so PointCount 7 looks up
			// "7".
			if(PointCount != 0 && PointCount != 10){
				PointSprites[1].gameObject.SetActive(true);
				PointSprites[1].spriteId =PointSprites[1].GetSpriteIdByName(""+ PointCount );
				PointSprites[2].gameObject.SetActive(false);
				ResultSoundObject.audio.clip = ResultClipsC[3];
			}

			// For 10, sprite 1 shows "0", sprite 2 is shown beside it, and the again sprite
			// becomes perfect.
			if(PointCount == 10){
				PointSprites[1].spriteId = PointSprites[1].GetSpriteIdByName ("0");
				PointSprites[2].gameObject.SetActive(true);
				PointSprites[3].spriteId = PointSprites[3].GetSpriteIdByName ("perfect_c");
				ResultSoundObject.audio.clip = ResultClipsC[rndsound];
			}
		}

		if(MonoSingleton<EbookInterface>.inst.manager_Scene.Num == 1){
			
			Score.spriteId = Score.GetSpriteIdByName("score_e");
			PointSprites[3].spriteId = PointSprites[3].GetSpriteIdByName("again_e");
			
			if(PointCount == 0){
				PointSprites[1].gameObject.SetActive(false);
				PointSprites[2].gameObject.SetActive(false);
				ResultSoundObject.audio.clip = ResultClipsE[3];
			}
			if(PointCount != 0 && PointCount != 10){
				PointSprites[1].gameObject.SetActive(true);
				PointSprites[1].spriteId =PointSprites[1].GetSpriteIdByName(""+ PointCount );
				PointSprites[2].gameObject.SetActive(false);
				ResultSoundObject.audio.clip = ResultClipsE[3];
			}
			
			if(PointCount == 10){
				PointSprites[1].spriteId = PointSprites[1].GetSpriteIdByName ("0");
				PointSprites[2].gameObject.SetActive(true);
				PointSprites[3].spriteId = PointSprites[3].GetSpriteIdByName ("perfect_e");
				ResultSoundObject.audio.clip = ResultClipsE[rndsound];
			}
		}

		if(MonoSingleton<EbookInterface>.inst.manager_Scene.Num == 2){
			
			Score.spriteId = Score.GetSpriteIdByName("score_k");
			PointSprites[3].spriteId = PointSprites[3].GetSpriteIdByName("again_k");
			
			if(PointCount == 0){
				PointSprites[1].gameObject.SetActive(false);
				PointSprites[2].gameObject.SetActive(false);
				ResultSoundObject.audio.clip = ResultClipsK[3];
			}
			if(PointCount != 0 && PointCount != 10){
				PointSprites[1].gameObject.SetActive(true);
				PointSprites[1].spriteId =PointSprites[1].GetSpriteIdByName(""+ PointCount );
				PointSprites[2].gameObject.SetActive(false);
				ResultSoundObject.audio.clip = ResultClipsK[3];
			}
			
			if(PointCount == 10){
				PointSprites[1].spriteId = PointSprites[1].GetSpriteIdByName ("0");
				PointSprites[2].gameObject.SetActive(true);
				PointSprites[3].spriteId = PointSprites[3].GetSpriteIdByName ("perfect_k");
				ResultSoundObject.audio.clip = ResultClipsK[rndsound];
			}
		}
	}

	void OnEnable(){
		PointCount = PlayerPrefs.GetInt("SuchScore");

		//showing result
		for(int i = 1 ; i < 11 ; i ++){
			if(PlayerPrefs.GetInt("Such_"+ i) == 1) {
				SuchObjects[i-1].SetActive(true);
			}
		}
	}

	void OnDisable(){
		PlayerPrefs.SetInt("SuchScore",PointCount);
	}
}
