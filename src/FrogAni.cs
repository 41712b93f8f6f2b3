/*
 * Shows the frog's pressed clip ("Frog" + name + "P") at 0.9 scale while isPlay is set. Otherwise
 * it restores unit scale and replays the idle clip whenever nothing is playing.
 */
using UnityEngine;

public class FrogAni : MonoBehaviour {

	public bool isPlay;
	
	// Update is called once per frame
	void Update () {
		if(isPlay){
			transform.localScale = Vector3.one *0.9f;
			GetComponent<tk2dSpriteAnimator>().Play("Frog" + gameObject.name+"P");
		}
		if(!isPlay && transform.localScale !=Vector3.one){
				transform.localScale = Vector3.one;
		}
		if(!GetComponent<tk2dSpriteAnimator>().Playing){
			GetComponent<tk2dSpriteAnimator>().Play("Frog" + gameObject.name);
		}
	}
}
