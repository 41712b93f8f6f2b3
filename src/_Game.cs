using UnityEngine;

/// <summary>
/// Page 9's mountain: its twinkle effect and its music, played on this object's AudioSource.
/// </summary>
public class _Game : MonoSingleton<_Game> {

	public GameObject Twinkle;

	public void Mountain_Twinkle(){
		Twinkle.SetActive(true);
	}

	public void Btn_MountainMusic(){
		audio.Play();
	}
}
