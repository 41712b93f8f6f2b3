/*
 * While the button or touch is held, raycasts from the main camera and plays the audio of the
 * "Frog"-tagged object under it, marking that frog's FrogAni as playing. Sliding onto another frog
 * stops the previous frog's animation and plays the new sound once. Releasing clears the tracked
 * frog.
 */
using UnityEngine;

public class PianoManager : MonoBehaviour {
	
	GameObject hitSound;

		
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButton(0)){		
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit)){
				if(hit.collider!=null && hit.collider.tag =="Frog"){
					// hitSound holds the frog currently pressed, so its sound plays only on
					// entering that frog, not on every held frame.
					if(hitSound==null){
						hitSound = hit.collider.gameObject;
						if(hitSound.audio!=null){
							hitSound.audio.Play();}
					}
					if(hitSound!=hit.collider.gameObject){
						if (hitSound.GetComponent<FrogAni>()!=null){
							hitSound.GetComponent<FrogAni>().isPlay = false;
						}
					if(hit.collider.audio!=null){
						hit.collider.audio.Play();
						}
						hitSound = hit.collider.gameObject;
					}
					if(hitSound == hit.collider.gameObject && hit.collider.GetComponent<FrogAni>()!=null){
					hit.collider.GetComponent<FrogAni>().isPlay = true;
						}
				}
			}}
		if(Input.GetMouseButtonUp(0)){
			if(hitSound != null && hitSound.collider!=null && hitSound.GetComponent<FrogAni>()!=null){
				hitSound.GetComponent<FrogAni>().isPlay = false;
			}
			hitSound = null;
		}
	}
}
