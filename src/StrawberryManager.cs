/*
 * Runs the strawberry scene. In each of three berry groups, the first tap moves berry 0 onto
 * Pingle, and the second throws berry 2 away and hides berry 0 a second later. A group advances
 * only while Pingle is at rest and no other group is at step 1, so only one berry sits on Pingle
 * at a time. Btn_Grass toggles the grass, and Update resets all berries whenever its x crosses 9.
 * Navi follows the "navi" path and returns. CowW reveals Such, which is stored under "Such_8".
 */
using UnityEngine;
using System.Collections;

public class StrawberryManager : MonoBehaviour {
	public GameObject Such;
	public GameObject EffectObject;
	
	public GameObject CowW;
	
	public GameObject Navi;
	public GameObject Pingle;
	public GameObject Grass;
	
	public GameObject[] Strawberry1;
	public GameObject[] Strawberry2;
	public GameObject[] Strawberry3;

	public AudioClip[] StrawSound;
	public AudioClip CowWSound;
	
	private AudioSource StrawSource;
	private AudioSource StrawSource1;
	
	private int BerryNum = 0;
	private int BerryNum2 = 0;
	private int BerryNum3 = 0;
	
	private Vector3 NaviPosition;
	private Vector3 GrassPosition;
	private Vector3 PinglePosition;
	/// <summary>
	/// Grass x from the previous frame. It starts at 0, so if the grass starts at x ≥ 9, the first
	/// Update resets the berries.
	/// </summary>
	private float GrassX;
	
	/// <summary>
	/// Three slots. Start and Berry_init index all three groups by Strawberry1.Length, so the
	/// groups need equal lengths of at most three.
	/// </summary>
	private Vector3[] BerryPosition1 = new Vector3[3];
	private Vector3[] BerryPosition2 = new Vector3[3];
	private Vector3[] BerryPosition3 = new Vector3[3];

	// Use this for initialization
	void Start () {
		PinglePosition = Pingle.transform.position;
		NaviPosition = Navi.transform.position;
		GrassPosition = Grass.transform.position;
		for(int i = 0; i < Strawberry1.Length; i++){
			BerryPosition1[i] = Strawberry1[i].transform.position;
			BerryPosition2[i] = Strawberry2[i].transform.position;
			BerryPosition3[i] = Strawberry3[i].transform.position;
		}
		StrawSource = gameObject.AddComponent("AudioSource") as AudioSource;
		StrawSource.playOnAwake = false;
		StrawSource1 = gameObject.AddComponent("AudioSource") as AudioSource;
		StrawSource1.playOnAwake = false;
	}
	
	// Update is called once per frame
	void Update () {
		// The reset runs on the frame the grass passes x 9, whichever way it moves.
		if((GrassX < 9) != (Grass.transform.position.x < 9)){
			Berry_init();
		}
		GrassX = Grass.transform.position.x;
	}
	
	/// <summary>
	/// Tapping CowW reveals the collectible, unless it was already found and destroyed.
	/// </summary>
	void Btn_CowW(){
		StrawSource.clip = CowWSound;
		StrawSource.Play();
		CowW.SetActive(false);
		if(Such != null){
			Such.SetActive(true);
		}
	}
	
	IEnumerator Btn_Berry1(){
		// A count of exactly 1 means that group's berry is on Pingle, so this group waits until it
		// is thrown.
		if(BerryNum2 == 0 || BerryNum2 > 1){
			if(BerryNum3 == 0 || BerryNum3 > 1){
				if(Pingle.transform.position == PinglePosition){
					if(BerryNum == 0){
						StrawSource.clip = StrawSound[0];
						StrawSource.Play();
						// Placed at a fixed world point, then parented. Assigning parent keeps the
						// world position, so the berry follows Pingle afterwards.
						Strawberry1[0].transform.position = new Vector3(5,-2,8);
						Strawberry1[0].transform.parent = Pingle.transform;
					}
					if(BerryNum == 1){
						StrawSource.clip = StrawSound[1];
						StrawSource.Play();
						iTween.MoveTo(Strawberry1[2], iTween.Hash("x", 50, "y", 35, "easetype", iTween.EaseType.linear, "time", 2f));
						iTween.RotateAdd(Strawberry1[2], iTween.Hash("z", 360f, "easetype", iTween.EaseType.linear, "time", 1));
					
						// The count only reaches 2 after this wait, so other groups stay blocked
						// during the throw.
						yield return new WaitForSeconds(1);
						StrawSource1.clip = StrawSound[2];
						StrawSource1.Play();
						Strawberry1[0].SetActive(false);
					}
				// Counts every tap that passes the gates. From the third tap on nothing happens,
				// but the count stays above 1, which keeps the other groups unblocked.
				BerryNum++;
				}
			}
		}
	}
	IEnumerator Btn_Berry2(){
		if(BerryNum == 0 || BerryNum > 1){
			if(BerryNum3 == 0 || BerryNum3 > 1){
				if(Pingle.transform.position == PinglePosition){
					if(BerryNum2 == 0){
						StrawSource.clip = StrawSound[0];
						StrawSource.Play();
						
						Strawberry2[0].transform.position = new Vector3(5,-2,8);
						Strawberry2[0].transform.parent = Pingle.transform;
					}
					if(BerryNum2 == 1){
						StrawSource.clip = StrawSound[1];
						StrawSource.Play();
						
						iTween.MoveTo(Strawberry2[2], iTween.Hash("x", -50, "y", 35, "easetype", iTween.EaseType.linear, "time", 2f));
						iTween.RotateAdd(Strawberry2[2], iTween.Hash("z", 360f, "easetype", iTween.EaseType.linear, "time", 1));
					
						yield return new WaitForSeconds(1);
						StrawSource1.clip = StrawSound[2];
						StrawSource1.Play();
						Strawberry2[0].SetActive(false);
					}
					BerryNum2++;
				}
			}
		}
	}
	IEnumerator Btn_Berry3(){
		if(BerryNum2 == 0 || BerryNum2 > 1){
			if(BerryNum == 0 || BerryNum > 1){
				if(Pingle.transform.position == PinglePosition){
					if(BerryNum3 == 0){
						StrawSource.clip = StrawSound[0];
						StrawSource.Play();
						
						Strawberry3[0].transform.position = new Vector3(5,-2,8);
						Strawberry3[0].transform.parent = Pingle.transform;
					}
					if(BerryNum3 == 1){
						StrawSource.clip = StrawSound[1];
						StrawSource.Play();
						
						iTween.MoveTo(Strawberry3[2], iTween.Hash("x", 10, "y", 35, "easetype", iTween.EaseType.linear, "time", 2f));
						iTween.RotateAdd(Strawberry3[2], iTween.Hash("z", 360f, "easetype", iTween.EaseType.linear, "time", 1));
					
						yield return new WaitForSeconds(1);
						StrawSource1.clip = StrawSound[2];
						StrawSource1.Play();
						Strawberry3[0].SetActive(false);
					}
					BerryNum3++;
				}
			}
		}
	}
	
	void Btn_Grass(){
		// Exact position test: a tap while the grass is between positions sends it back to its
		// start.
		if(Grass.transform.position == GrassPosition){
			iTween.MoveTo(Grass, iTween.Hash("x", 20, "y", -14, "easetype", iTween.EaseType.linear, "time", 0.5f));
		}else{
			iTween.MoveTo(Grass, iTween.Hash("position", GrassPosition,"easetype", iTween.EaseType.linear, "time", 0.5f));
		}
	}
	
	void Berry_init(){
		// Detaching from Pingle first stops the berries following it before their positions are
		// restored.
		Strawberry1[0].transform.parent = gameObject.transform;
		Strawberry2[0].transform.parent = gameObject.transform;
		Strawberry3[0].transform.parent = gameObject.transform;
		
		Strawberry1[0].transform.rotation = Quaternion.identity;
		// Resting z angles of 0°, 80° and 45° for the three groups.
		Strawberry2[0].transform.rotation = Quaternion.Euler(0,0,80);
		Strawberry3[0].transform.rotation = Quaternion.Euler(0,0,45);
		
		Strawberry1[2].transform.rotation = Quaternion.identity;
		Strawberry2[2].transform.rotation = Quaternion.Euler(0,0,80);
		Strawberry3[2].transform.rotation = Quaternion.Euler(0,0,45);

		BerryNum = 0;
		BerryNum2 = 0;
		BerryNum3 = 0;
		
		// Stopping the throw tweens prevents them overriding the restored positions.
		iTween.Stop(Strawberry1[2]);
		iTween.Stop(Strawberry2[2]);
		iTween.Stop(Strawberry3[2]);
		Strawberry1[0].SetActive(true);
		Strawberry2[0].SetActive(true);
		Strawberry3[0].SetActive(true);
		for(int i = 0; i < Strawberry1.Length;i++){
			Strawberry1[i].transform.position = BerryPosition1[i];
			Strawberry2[i].transform.position = BerryPosition2[i];
			Strawberry3[i].transform.position = BerryPosition3[i];
		}
	}
	
	void Btn_Navi(){
		// While the path tween or the delayed return is on Navi, taps are ignored.
		if(Navi.GetComponent<iTween>() != null){
			return;
		}
		iTween.MoveTo(Navi, iTween.Hash("path", iTweenPath.GetPath("navi"),"time",5,"easetype", iTween.EaseType.linear));
		// A zero-time move delayed 5 s snaps Navi home just as the 5 s path ends.
		iTween.MoveTo(Navi, iTween.Hash("position", NaviPosition,"time",0,"delay",5));
	}
	
	void Btn_Such(){
		Such.GetComponent<tk2dButton>().enabled = false;
		Such.transform.parent = transform;
		// Scaled 2×, moved to (0,0,-6), with result slot 7.
		iTween.ScaleBy(Such, iTween.Hash("x", 2,"y",2, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Such, Vector3.forward * -6,0.1f);
		
		EffectObject.SetActive(true);
		Destroy(Such, 2);
		Such.transform.rotation = Quaternion.Euler(Vector3.zero);
		MonoSingleton<EbookInterface>.inst.manager_Result.SuchObjects[7].SetActive(true);
		MonoSingleton<EbookInterface>.inst.manager_Result.PointCount++;
		PlayerPrefs.SetInt("Such_8",1);
	}
	
	void OnEnable(){
		if(PlayerPrefs.GetInt("Such_8") == 1){
			Destroy(Such);
		}
	}
	void OnDisable(){
		// GrassX is not updated here. If this restore crosses x 9, the first Update after
		// re-enabling resets the berries.
		Grass.transform.position = GrassPosition;
	}
}
