/*
 * Slides this image left from where it was enabled until its x drops below 1. It then stops the
 * three scrolling backgrounds and hides the leaf. Disabling restores the position and restarts the
 * scrolling.
 */
using UnityEngine;

public class HomeImage : MonoBehaviour {

	Vector3 OriPos;
	bool move;
	public GameObject wall;
	public GameObject hill;
	public GameObject FrontBG;
	public GameObject Leaf;

	void OnEnable(){
		OriPos = transform.position;
		move = true;
	}

	
	// Update is called once per frame
	void Update () {
		if(move){
			// Each frame moves 0.357 units; a step is under 1, so the check below catches x below
			// 1 before it runs far past zero.
			if(transform.position.x >=0){
				transform.Translate(Vector3.left *0.357f);
			}
		}
		if(transform.position.x <1 && move){
			move = false;
			wall.GetComponent<Scroll_Mapping>().enabled = false;
			hill.GetComponent<Scroll_Mapping>().enabled = false;
			FrontBG.GetComponent<Scroll_Mapping>().enabled = false;
			Leaf.SetActive(false);
		}
	}
	void OnDisable(){
		transform.position = OriPos;
		move = false;
		gameObject.SetActive(false);
		wall.GetComponent<Scroll_Mapping>().enabled = true;
		hill.GetComponent<Scroll_Mapping>().enabled = true;
		FrontBG.GetComponent<Scroll_Mapping>().enabled = true;
		Leaf.SetActive(true);
	}
}
