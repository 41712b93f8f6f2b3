/*
 * Fades a loading sprite from opaque toward clear once the object is enabled. After 1.5 seconds it
 * deactivates itself, switches UI on, and resets the sprite to full opacity for the next use.
 */
using UnityEngine;
using System.Collections;

public class FadeIn : MonoBehaviour {
	public GameObject UI;
	float Alpha = 1f;
	public tk2dSprite LoadingBG;
	bool Loading;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(Loading){
			// At 0.8 per second, alpha reaches zero after 1.25 s, before Count disables the object
			// at 1.5 s.
			Alpha -=Time.deltaTime * 0.8f;
		}
		LoadingBG.color = new Color(1f,1f,1f,Alpha);
		}
	void OnEnable(){
		Loading = true;
		StartCoroutine("Count");
	}
	void OnDisable(){
		if(UI !=null){
			UI.SetActive(true);
		}
		Loading = false;
		StopCoroutine("Count");
		Alpha =1f;
		LoadingBG.color = new Color(1f,1f,1f,Alpha);
	}
	IEnumerator Count(){
		yield return new WaitForSeconds(1.5f);
		gameObject.SetActive(false);
	}
}
