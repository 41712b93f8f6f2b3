/*
 * Cycles four sky objects: tapping one spins it off, and half a second later the next one
 * reappears at its start. After the last one, Such is shown instead. Start caches start positions,
 * and Sky_Init puts object 0 back and hides the rest once Such is collected under "Such_7".
 */
using UnityEngine;

public class SkyManager : MonoBehaviour {
	public tk2dButton[] SkyObj;
	public GameObject Such;
	public GameObject EffectObject;
	/// <summary>
	/// Index of the object to show next. After object 3 it wraps to 0, which means the cycle is
	/// complete.
	/// </summary>
	private int _7_Num = 0;
	
	/// <summary>
	/// Four slots, so more than four SkyObj entries throw in Start.
	/// </summary>
	private Vector3[] SkyObjPostion = new Vector3[4];

	// Use this for initialization
	void OnEnable () {
		for(int i = 0; i < SkyObj.Length; i++){
			SkyObj[i].ButtonPressedEvent += Btn_SkyObj;
		}
		if(PlayerPrefs.GetInt("Such_7") == 1){
			Destroy(Such);
		}
	}
	
	void OnDisable(){
		for(int i = 0; i < SkyObj.Length; i++){
			SkyObj[i].ButtonPressedEvent -= Btn_SkyObj;
		}
	}
	
	void Start(){
		for(int i = 0; i < SkyObj.Length; i++){
			SkyObjPostion[i] = SkyObj[i].transform.position;
		}
	}
	
	
	// Update is called once per frame
	void Update () {
	}
	
	void Sky_Init(){
		SkyObj[0].transform.position = SkyObjPostion[0];
		// Only object 0's position is restored, and its active state is left as it is.
		for(int i = 1; i < SkyObj.Length; i++){
			SkyObj[i].gameObject.SetActive(false);
		}
	}
	
	void Btn_SkyObj(tk2dButton source){
		// Names must be "0" to "3". Any other name still schedules _7_Invoke with the previous
		// index.
		if(source.name == "0"){
			iTween.MoveTo(SkyObj[0].gameObject, iTween.Hash("x", 30, "y", 30, "easetype", iTween.EaseType.linear, "time", 0.5f));
			iTween.RotateAdd(SkyObj[0].gameObject, iTween.Hash("z", 360, "easetype", iTween.EaseType.linear, "time", 0.5f));
			_7_Num = 1;
		}
		
		if(source.name == "1"){
			iTween.MoveTo(SkyObj[1].gameObject, iTween.Hash("x", 30, "y", 30, "easetype", iTween.EaseType.linear, "time", 0.5f));
			iTween.RotateAdd(SkyObj[1].gameObject, iTween.Hash("z", 360, "easetype", iTween.EaseType.linear, "time", 0.5f)); 
			_7_Num = 2;
		}
		if(source.name == "2"){
			iTween.MoveTo(SkyObj[2].gameObject, iTween.Hash("x", -40, "y", 30, "easetype", iTween.EaseType.linear, "time", 0.5f));			
			iTween.RotateAdd(SkyObj[2].gameObject, iTween.Hash("z", 360, "easetype", iTween.EaseType.linear, "time", 0.5f)); 	
			_7_Num = 3;
		}
		if(source.name == "3"){
			iTween.MoveTo(SkyObj[3].gameObject, iTween.Hash("x", -40, "y", 30, "easetype", iTween.EaseType.linear, "time", 0.5f));
			iTween.RotateAdd(SkyObj[3].gameObject, iTween.Hash("z", 360, "easetype", iTween.EaseType.linear, "time", 0.5f)); 	
			_7_Num = 0;
		}
		// The 0.5 s delay matches the tween time, so the next object appears as the tapped one
		// finishes leaving.
		Invoke("_7_Invoke", 0.5f);
	}
	
	void _7_Invoke(){
		// When Such is gone and the index is 0, the else branch restores object 0 instead, so the
		// cycle restarts.
		if(Such != null && _7_Num == 0){
			Such.SetActive(true);
		}else{
			SkyObj[_7_Num].transform.position = SkyObjPostion[_7_Num];
			SkyObj[_7_Num].gameObject.SetActive(true);
		}
	}
	
	
	void Btn_Such(){
		Such.GetComponent<tk2dButton>().enabled = false;
		Such.transform.parent = transform;
		iTween.ScaleBy(Such, iTween.Hash("x", 2,"y",2, "easetype", iTween.EaseType.linear));
		// Moves to (0,0,-6) in 0.1 s. Result slot 6 is used.
		iTween.MoveTo(Such, Vector3.forward * -6,0.1f);
		
		EffectObject.SetActive(true);
		Destroy(Such, 2);
		Such.transform.rotation = Quaternion.Euler(Vector3.zero);
		MonoSingleton<EbookInterface>.inst.manager_Result.SuchObjects[6].SetActive(true);
		MonoSingleton<EbookInterface>.inst.manager_Result.PointCount++;
		PlayerPrefs.SetInt("Such_7",1);
		
		Sky_Init();
	}
}
