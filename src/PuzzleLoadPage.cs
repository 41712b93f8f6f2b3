/*
 * Loading screen that starts an asynchronous load of the Game scene on Start, spins every flower
 * with an endless iTween rotation, and switches flowers on as load progress passes 30, 50 and 70
 * percent.
 */
using UnityEngine;
using System.Collections;

public class PuzzleLoadPage : MonoBehaviour {

	public float Script;
	public float ScriptPercent;

	public GameObject[] Flower;

	private AsyncOperation async;
	private bool IsLoadGame = false;

	public IEnumerator StartLoad(string strSceneName)
	{
		if(IsLoadGame == false)
		{
			IsLoadGame = true;

			AsyncOperation async = Application.LoadLevelAsync(strSceneName); 

			while (!async.isDone)
			{
				// Example: progress 0.55 gives 55, so flowers 0 and 1 are on. Flower needs at
				// least three entries.
				float p = async.progress * 100f;
				int pRounded = Mathf.RoundToInt( p );

				if(pRounded > 30){
					Flower[0].SetActive(true);
				}

				if(pRounded > 50){
					Flower[1].SetActive(true);
				}

				if(pRounded > 70){
					Flower[2].SetActive(true);
				}

				ScriptPercent = async.progress;

				yield return true;
			}
		}
	}

	void Start () { 
		StartCoroutine("StartLoad" , "Game");

		for(int i = 0 ; i < Flower.Length ; i++){
			iTween.RotateAdd (Flower[i], iTween.Hash("Z", -360f, "easetype", "linear", "looptype", "Loop")); 
		}
	}
}
