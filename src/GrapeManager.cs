/*
 * Runs the grape scene: tapping a grape in either group hides it and flashes an eaten grape that
 * shows the same sprite, with a pulsing effect. GrapeEffect starts a timer, and Update clears the
 * effect after one second. Separate tap counters per group feed SetGrape1 and SetGrape2, which
 * show a group again at a set count. The Such collectible is keyed by "Such_6".
 */
using UnityEngine;

public class GrapeManager : MonoBehaviour {
	public GameObject Such;
	public GameObject EffectObject;
	public tk2dButton[] Grape1;
	public tk2dButton[] Grape2;
	public tk2dSprite EatGrape;
	public GameObject EatEffect;
	public AudioClip Eat_grape;
	public AudioClip tinkle;
	/// <summary>
	/// Added at runtime in Start and shared by the eat and tinkle clips, so a new clip cuts off the
	/// previous one.
	/// </summary>
	private AudioSource SoundSource;
	
	/// <summary>
	/// Tap counts per group, compared with 12 and 11 in SetGrape1/SetGrape2 and cleared there.
	/// </summary>
	private int GrapeTouch1 = 0;
	private int GrapeTouch2 = 0;
	private float EffectTime = 0;
	private bool Effect = false;

	// Use this for initialization
	void OnEnable () {
		for(int i = 0; i < Grape1.Length; i++){
			Grape1[i].ButtonPressedEvent += GrapeEat1;
		}
		for(int i = 0; i < Grape2.Length; i++){
			Grape2[i].ButtonPressedEvent += GrapeEat2;
		}
		if(PlayerPrefs.GetInt("Such_6") == 1){
			Destroy(Such);
		}
	}
	void OnDisable (){
		for(int i = 0; i < Grape1.Length; i++){
			Grape1[i].ButtonPressedEvent -= GrapeEat1;
		}
		for(int i = 0; i < Grape2.Length; i++){
			Grape2[i].ButtonPressedEvent -= GrapeEat2;
		}
	}
	
	void Start(){
		SoundSource = gameObject.AddComponent("AudioSource") as AudioSource;
		SoundSource.playOnAwake = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Effect){
			EffectTime += Time.deltaTime;
		}
		
		// GrapeEffect sets EffectTime back to 0, so rapid taps keep pushing back the one-second
		// hide.
		if(EffectTime > 1){
			EffectTime = 0;
			Effect = false;
			EatGrape.gameObject.SetActive(false);
			iTween.Stop(EatEffect);
			EatEffect.SetActive(false);
		}
	}
	
	void SetGrape1(){
		// Acts only when the count is exactly 12. It then shows every grape in the group again,
		// restarts the tinkle and clears the counter.
		if(GrapeTouch1 == 12){
			GrapeTouch1 = 0;
			for(int i = 0; i < Grape1.Length; i++){
				Grape1[i].gameObject.SetActive(true);
				SoundSource.clip = tinkle;
				SoundSource.Play();
			}
		}
	}
	
	void SetGrape2(){
		// Same as SetGrape1, but the threshold for the second group is 11.
		if(GrapeTouch2 == 11){
			GrapeTouch2 = 0;
			for(int i = 0; i < Grape2.Length; i++){
				Grape2[i].gameObject.SetActive(true);
				SoundSource.clip = tinkle;
				SoundSource.Play();
			}
		}
	}
	
	void GrapeEat1(tk2dButton source){
		for(int i = 0; i < Grape1.Length; i++){
			// Matches by GameObject name, so names must be unique within Grape1. If no sprite name
			// matches, EatGrape keeps its previous sprite.
			if(source.name == Grape1[i].name){
				Grape1[i].gameObject.SetActive(false);
				// Each id is looked up in its own sprite's collection, so EatGrape only needs the
				// same sprite names, not the same collection.
				if(Grape1[i].GetComponent<tk2dSprite>().spriteId == Grape1[i].GetComponent<tk2dSprite>().GetSpriteIdByName("6_grape1")){
					EatGrape.spriteId = EatGrape.GetSpriteIdByName("6_grape1");
				}
				if(Grape1[i].GetComponent<tk2dSprite>().spriteId == Grape1[i].GetComponent<tk2dSprite>().GetSpriteIdByName("6_grape2")){
					EatGrape.spriteId = EatGrape.GetSpriteIdByName("6_grape2");
				}
				if(Grape1[i].GetComponent<tk2dSprite>().spriteId == Grape1[i].GetComponent<tk2dSprite>().GetSpriteIdByName("6_grape3")){
					EatGrape.spriteId = EatGrape.GetSpriteIdByName("6_grape3");
				}
			}
		}
		// Counted on every event, even when no grape matched.
		GrapeTouch1++;
		
		GrapeEffect();
	}
	
	void GrapeEat2(tk2dButton source){
		for(int i = 0; i < Grape2.Length; i++){
			if(source.name == Grape2[i].name){
				Grape2[i].gameObject.SetActive(false);
				if(Grape2[i].GetComponent<tk2dSprite>().spriteId == Grape2[i].GetComponent<tk2dSprite>().GetSpriteIdByName("6_grape1")){
					EatGrape.spriteId = EatGrape.GetSpriteIdByName("6_grape1");
				}
				if(Grape2[i].GetComponent<tk2dSprite>().spriteId == Grape2[i].GetComponent<tk2dSprite>().GetSpriteIdByName("6_grape2")){
					EatGrape.spriteId = EatGrape.GetSpriteIdByName("6_grape2");
				}
				if(Grape2[i].GetComponent<tk2dSprite>().spriteId == Grape2[i].GetComponent<tk2dSprite>().GetSpriteIdByName("6_grape3")){
					EatGrape.spriteId = EatGrape.GetSpriteIdByName("6_grape3");
				}
			}
		}
		GrapeTouch2++;
		
		GrapeEffect();
	}
	
	void GrapeEffect(){
		Effect = true;
		EffectTime = 0;
		SoundSource.clip = Eat_grape;
		SoundSource.Play();
		EatGrape.gameObject.SetActive(true);
		EatEffect.SetActive(true);
		// The pingpong loop runs until Update calls iTween.Stop on the effect.
		iTween.ScaleTo(EatEffect, iTween.Hash("x", 1.1f,"y",1.1f, "easetype", iTween.EaseType.easeInOutSine, "time", 0.5f, "looptype", "pingpong"));
		
		//--------Onomatopoeia----------
		//|..............Zoom............|
		
		if(EatGrape.transform.localScale != Vector3.one){
			EatGrape.transform.localScale = Vector3.one;
		}
		iTween.ScaleTo(EatGrape.gameObject, iTween.Hash("scale", Vector3.one * 0.8f,"time",0.9f));
	}
	
	void Btn_Such(){
		Such.GetComponent<tk2dButton>().enabled = false;
		Such.transform.parent = transform;
		// Scaled 1.5×, moved to (0,0,-18), with result slot 5 and the key "Such_6".
		iTween.ScaleBy(Such, iTween.Hash("x", 1.5f, "y", 1.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Such, Vector3.forward * -18, 0.1f);
		
		EffectObject.SetActive(true);
		Destroy(Such, 2);
		Such.transform.rotation = Quaternion.Euler(Vector3.zero);
		MonoSingleton<EbookInterface>.inst.manager_Result.SuchObjects[5].SetActive(true);
		MonoSingleton<EbookInterface>.inst.manager_Result.PointCount++;
		PlayerPrefs.SetInt("Such_6",1);
	}
}
