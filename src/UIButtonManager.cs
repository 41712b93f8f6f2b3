/*
 * Routes the next, replay and title buttons of the page UI to the scene manager through the
 * EbookInterface singleton. It subscribes on enable and unsubscribes on disable, so handlers never
 * stack.
 */
using UnityEngine;
 
public class UIButtonManager : MonoBehaviour { 
	public tk2dButton btn_Replay; 
	public tk2dButton btn_Next;
	public tk2dButton btn_Title; 
	
	void OnEnable() { 
		btn_Next.ButtonPressedEvent += OnClickNext; 
		btn_Replay.ButtonPressedEvent += OnClickReplay; 
		btn_Title.ButtonPressedEvent += OnClickTitle; 
	} 
	
	void OnDisable() { 
		btn_Next.ButtonPressedEvent -= OnClickNext; 
		btn_Replay.ButtonPressedEvent -= OnClickReplay; 
		btn_Title.ButtonPressedEvent -= OnClickTitle; 
	} 
	
	private void OnClickNext(tk2dButton source){ 
		MonoSingleton<EbookInterface>.inst.manager_Scene.NextScene(); 
	} 
	
	private void OnClickReplay(tk2dButton source){ 
		MonoSingleton<EbookInterface>.inst.manager_Scene.Replay(); 
	} 

	private void OnClickTitle(tk2dButton source){ 
		// This makes the same two calls as the title button on the result page.
		MonoSingleton<Loading>.inst.Des(); 
		MonoSingleton<EbookInterface>.inst.manager_Scene.GoHome(); 
	} 

}
