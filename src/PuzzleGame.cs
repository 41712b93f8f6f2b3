/*
 * When enabled, this plays a fade-in and dismisses the loading popup. The back button plays a
 * fade-out, waits one second, then shows the loading popup, whose callback loads the Story scene.
 */
using UnityEngine;
using System.Collections;

public class PuzzleGame : MonoSingleton<PuzzleGame> {
	
	public GameObject _FadeIn;
	public GameObject _FadeOut;
	public GameObject puzzle;
	void OnEnable()
	{
		_FadeIn.SetActive(true);
		
		Loading.inst.OffPopup_noneAnim();
		Loading.inst.Des();
		
	}
	
	public void Btn_Back()
	{
		StartCoroutine("puzzle_Back");
		
		
	}
	public IEnumerator puzzle_Back()
	{
		_FadeOut.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		Loading.inst.OnPopup(delegate() {
		Application.LoadLevel("Story");
		});
	}

}
