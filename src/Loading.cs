using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Loading popup that covers a level change; it is kept across the load it covers, and the next
/// level's own Loading takes over once Des has removed it.
/// </summary>
public class Loading : MonoSingleton<Loading> {

	public GameObject Popup;
	// Seconds the popup takes to open or close.
	public float AnimTime = 0.5f;

	public override void Init () {
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Shows the popup and calls onOpen once it is up.
	/// </summary>
	public void OnPopup(Action onOpen){
		Popup.SetActive(true);
		StartCoroutine(Wait(onOpen));
	}

	/// <summary>
	/// Closes the popup, then calls onClosed unless it is null.
	/// </summary>
	public void OffPopup(Action onClosed){
		StartCoroutine(Wait(()=>{
			Popup.SetActive(false);
			if(onClosed != null) onClosed();
		}));
	}

	public void OffPopup_noneAnim(){
		Popup.SetActive(false);
	}

	public void Des(){
		Remove();
		Destroy(gameObject);
	}

	IEnumerator Wait(Action done){
		yield return new WaitForSeconds(AnimTime);
		done();
	}
}
