/*
 * Third stage: the door button swaps between two door objects and plays the door sound each time.
 * Swapping away from Door 0 reveals the hidden item if it still exists, and tapping the item
 * records it as found.
 */
using UnityEngine;

public class Stage3Manager : MonoBehaviour {
		public GameObject Such;
		public GameObject EE;
		public GameObject[] Door;
		public AudioClip DoorSound;
		AudioSource DoorSource;

		void Start(){
			DoorSource = (AudioSource)gameObject.AddComponent("AudioSource");
			DoorSource.playOnAwake = false;
		}

		void Btn_Door(){
				// The item is only revealed on the swap from Door 0 to Door 1.
				if(Door[0].activeSelf){
						Door[0].SetActive(false);
						Door[1].SetActive(true);
						if(Such != null){
							Such.SetActive(true);
						}
				}else{
						Door[1].SetActive(false);
						Door[0].SetActive(true);
				}

			DoorSource.clip = DoorSound;
			DoorSource.Play();
		}



		void OnEnable(){

			// An item that was already found is destroyed, so it cannot be collected twice.
			if(PlayerPrefs.GetInt("Such_3") == 1) {
				Destroy(Such);
			}
		}

		void Btn_Such(){
			Such.GetComponent<tk2dButton>().enabled = false;
			
			Such.transform.parent =transform;
			iTween.ScaleBy(Such, iTween.Hash("x", 2f, "y", 2f, "easetype", iTween.EaseType.linear)); 
			iTween.MoveTo(Such, Vector3.forward * -18f, 0.1f);
			EE.SetActive(true);
			Destroy(Such,2f);
			Such.transform.rotation = Quaternion.Euler(Vector3.zero);
			
			
			MonoSingleton<EbookInterface>.inst.manager_Result.SuchObjects[2].SetActive(true);
			MonoSingleton<EbookInterface>.inst.manager_Result.PointCount ++;
			PlayerPrefs.SetInt("Such_3",1);
		}
}
