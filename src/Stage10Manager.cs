/*
 * Last stage: it shows or hides the sky from the rotation of SkyObj and, like the other stages,
 * records the hidden item as found once it is tapped.
 */
using UnityEngine;

public class Stage10Manager : MonoBehaviour {
		public GameObject Sky;
		public GameObject Such;
		public GameObject EE;
		public GameObject Pingle;
		public Transform SkyObj;


		void OnEnable(){
	
			Sky.SetActive(true);

			if(PlayerPrefs.GetInt("Such_10") == 1) {
				Destroy(Such);
			}

		}

		void Update(){
					// rotation.z is a quaternion component. For a turn about Z only, it is the
					// sine of half the angle, so 0.5 means 60 degrees. Between -0.5 and 0, the sky
					// keeps its state.
					if(SkyObj.rotation.z <= 0.5f && SkyObj.rotation.z >0){
								Sky.SetActive(true);
					}else if(SkyObj.rotation.z < -0.5f){
									Sky.SetActive(false);
					}
		}

		void Btn_Such(){
			Such.GetComponent<tk2dButton>().enabled = false;
			
			Such.transform.parent =transform;
			iTween.ScaleBy(Such, iTween.Hash("x", 2f, "y", 2f, "easetype", iTween.EaseType.linear)); 
			iTween.MoveTo(Such, Vector3.forward * -6f, 0.1f);
			EE.SetActive(true);
			Destroy(Such,2f);
			Such.transform.rotation = Quaternion.Euler(Vector3.zero);
			
			
			MonoSingleton<EbookInterface>.inst.manager_Result.SuchObjects[9].SetActive(true);
			MonoSingleton<EbookInterface>.inst.manager_Result.PointCount ++;
			PlayerPrefs.SetInt("Such_10",1);
		}
}
