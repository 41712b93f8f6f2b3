/*
 * Result page: the title button returns home, the Bar object's sound plays half a second after
 * start, and each Btn_AD method opens another app if it is installed or its store page otherwise.
 */
using UnityEngine; 
using System.Collections; 

public class Result : MonoBehaviour{ 
	public tk2dButton btn_Title; 

	public GameObject Bar;

	/// <summary>
	/// The handler is added here and removed in OnDisable, so re-enabling the page never adds a
	/// second handler.
	/// </summary>
	private void OnEnable() { 
		btn_Title.ButtonPressedEvent += OnClickTitle; 
	} 

	private void OnDisable() { 
		btn_Title.ButtonPressedEvent -= OnClickTitle; 
	} 

	private void OnClickTitle(tk2dButton source){ 
		MonoSingleton<Loading>.inst.Des(); 
		MonoSingleton<EbookInterface>.inst.manager_Scene.GoHome(); 
	} 

	IEnumerator Start () {
		yield return new WaitForSeconds(0.5f);
		Bar.audio.Play ();
	}
	
	/// <summary>
	/// Each Btn_AD method follows the same pattern; only the package name and the fallback address
	/// differ.
	/// </summary>
	private void Btn_AD2 (){
		if (AppJumpManager.isInstalledApplication("com.quadatia.newpingle02")) //패키지 검색
		{
			AppJumpManager.anotherAppJump("com.quadatia.newpingle02"); //패키지 열기
		}
		else
		{
			Application.OpenURL("http://apps.example/pingle02");
		}
	}
	private void Btn_AD3 (){
		if (AppJumpManager.isInstalledApplication("com.quadatia.newpingle03")) //패키지 검색
		{
			AppJumpManager.anotherAppJump("com.quadatia.newpingle03"); //패키지 열기
		}
		else
		{
			Application.OpenURL("http://apps.example/pingle03");
		}
	}
	private void Btn_AD4 (){
		if (AppJumpManager.isInstalledApplication("com.quadatia.newpingle04")) //패키지 검색
		{
			AppJumpManager.anotherAppJump("com.quadatia.newpingle04"); //패키지 열기
		}
		else
		{
			Application.OpenURL("http://apps.example/pingle04");
		}
	}
}
