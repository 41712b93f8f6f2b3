/*
 * Fourth stage: tapping the cloud hides it and reveals the hidden item, and Update swaps the
 * mountain sprite by position and plays its sound. The cloud comes back once the item is tapped.
 */
using UnityEngine;

public class Stage4Manager : MonoBehaviour {
		public GameObject Such;
		public GameObject EE;
		public tk2dSprite Mountain;
		public GameObject Cloud;

		void Update(){
				// Keeps the cloud tappable while the item exists but is hidden.
				if(Such != null && !Such.activeSelf && !Cloud.GetComponent<BoxCollider>().enabled){
					this.Cloud.GetComponent<BoxCollider>().enabled = true;
				}

				// Right of x 10, and between x -40 and -2, the sprite follows y. Above 5.5 it is
				// mountain1; below 5.5 it is mountain2, and the sound starts if idle. At exactly
				// 5.5 the sprite is left as it is.
				if(Mountain.gameObject.transform.position.x > 10f){
	
							if(Mountain.gameObject.transform.position.y > 5.5f){
									Mountain.spriteId = Mountain.GetSpriteIdByName("4_mountain1");
							}
		
							  if(Mountain.gameObject.transform.position.y < 5.5f){
									Mountain.spriteId = Mountain.GetSpriteIdByName("4_mountain2");
									if(!audio.isPlaying) audio.Play();
								}
				}

				if(Mountain.gameObject.transform.position.x > -40f){
						if(Mountain.gameObject.transform.position.x  < -2f){
								if(Mountain.gameObject.transform.position.y > 5.5f){
									Mountain.spriteId = Mountain.GetSpriteIdByName("4_mountain1");
								}
			
								if(Mountain.gameObject.transform.position.y < 5.5f){
									Mountain.spriteId = Mountain.GetSpriteIdByName("4_mountain2");
									if(!audio.isPlaying) audio.Play();
								}
						}
				}
				// Only an x of exactly 7 triggers this reset.
				if(Mountain.gameObject.transform.position.x  == 7f){
						Mountain.spriteId = Mountain.GetSpriteIdByName("4_mountain1");
				}

		}

		void Btn_Cloud(){
				// Nothing happens once the item is gone or already shown.
				if(Such == null) return;
				if(!Such.activeSelf){
					this.Cloud.GetComponent<BoxCollider>().enabled = false;
					this.Cloud.renderer.enabled = false;
					Such.SetActive(true);
					
				}
		}

		void Btn_Such(){
			Such.GetComponent<tk2dButton>().enabled = false;
			
			Such.transform.parent =transform;
			iTween.ScaleBy(Such, iTween.Hash("x", 2f, "y", 2f, "easetype", iTween.EaseType.linear)); 
			iTween.MoveTo(Such, Vector3.forward * -18f, 0.1f);
			EE.SetActive(true);
			Destroy(Such,2f);
			this.Cloud.GetComponent<BoxCollider>().enabled = true;
			this.Cloud.renderer.enabled = true;
			Such.transform.rotation = Quaternion.Euler(Vector3.zero);
			
			MonoSingleton<EbookInterface>.inst.manager_Result.SuchObjects[3].SetActive(true);
			MonoSingleton<EbookInterface>.inst.manager_Result.PointCount ++;
			PlayerPrefs.SetInt("Such_4",1);
		}

		void OnEnable(){
	
		if(PlayerPrefs.GetInt("Such_4") == 1) {
			Destroy(Such);
		}
	}

}
