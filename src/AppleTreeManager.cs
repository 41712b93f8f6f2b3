/*
 * Drives the apple tree scene: dragging moves an eye object toward the pointer, a worm appears
 * after three seconds, taps on tree apples fill the basket, and a basket of three is flung off.
 * Start caches the eye's rest position and each basket apple's position and rotation, and
 * Baguni_Init restores them whenever the basket resets. Btn_baguni resets only after its fling
 * finishes, then reveals Such. Btn_Such stores the "Such_5" flag, and OnEnable destroys Such when
 * that flag is set.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Scene controller for the apple tree: tapping tree apples fills a three-slot basket, and the
/// basket button flings its apples only once three apples are in it.
/// </summary>
public class AppleTreeManager : MonoBehaviour {
	/// <summary>
	/// Becomes null once destroyed, which is why Btn_baguni checks it before showing it.
	/// </summary>
	public GameObject Such;
	public GameObject EffectObject;
	public Transform Eyes;
	/// <summary>
	/// Rest position that every eye offset is measured from and returned to.
	/// </summary>
	private Vector3 EyePosition;
	private Vector3 EyeDirection = Vector3.zero;
	private Camera mainCam;
	
	/// <summary>
	/// Both apple arrays are looped with Tree_Apple.Length, so Tree_Apple1 must be at least as
	/// long.
	/// </summary>
	public tk2dButton[] Tree_Apple;
	public tk2dButton[] Tree_Apple1;
	
	public GameObject[] Baguni_Apple;
	/// <summary>
	/// Fixed at three slots, so Start throws if Baguni_Apple has more than three entries.
	/// </summary>
	private Vector3[] BaguniApplePosition = new Vector3[3];
	private Quaternion[] BaguniAppleQua = new Quaternion[3];
	
	public tk2dSpriteAnimator Worm;
	
	public AudioClip[] Sound;
	private int AppleNum = 0;
	
	/// <summary>
	/// Never reset here, so the worm stays shown once three seconds of enabled frames have passed.
	/// </summary>
	private float WormTime = 0;

	// Use this for initialization
	void Start () {
		mainCam = Camera.mainCamera;
		EyePosition = Eyes.position;
		for(int i = 0; i < Baguni_Apple.Length; i++){
			BaguniApplePosition[i] = Baguni_Apple[i].transform.position;
			BaguniAppleQua[i] = Baguni_Apple[i].transform.localRotation;
		}
	}
	
	void OnEnable (){
		for(int i = 0; i < Tree_Apple.Length; i++){
			// Both variants share one handler, which uses activeSelf to tell which apple at that
			// index was tapped.
			Tree_Apple[i].ButtonPressedEvent += Btn_Tree_Apple;
			Tree_Apple1[i].ButtonPressedEvent += Btn_Tree_Apple;
		}
		if(PlayerPrefs.GetInt("Such_5") == 1){
			Destroy(Such);
		}
	}
	
	void OnDisable (){
		for(int i = 0; i < Tree_Apple.Length; i++){
			Tree_Apple[i].ButtonPressedEvent -= Btn_Tree_Apple;
			Tree_Apple1[i].ButtonPressedEvent -= Btn_Tree_Apple;
		}
		// Empties the basket and re-rolls the tree, so the scene always starts fresh when
		// re-enabled.
		Baguni_Init();
	}
	
	// Update is called once per frame
	void Update () {
		WormTime += Time.deltaTime;
		if(WormTime > 3 && !Worm.gameObject.activeSelf){
			Worm.gameObject.SetActive(true);
		}
		
		
		if(Input.GetMouseButton(0)){
			// The target is 8.5 units from the rest point toward the pointer, and Lerp at 0.5 puts
			// the eye halfway, 4.25 units out. The z gap is part of the normalization before z is
			// overwritten, so the in-plane offset can be shorter than that.
			EyeDirection = mainCam.ScreenToWorldPoint(Input.mousePosition) - EyePosition;
			EyeDirection = EyeDirection.normalized;
			EyeDirection = EyeDirection * 8.5f + EyePosition;
			EyeDirection.z = EyePosition.z;
			Eyes.position = Vector3.Lerp(EyePosition, EyeDirection,0.5f);
		}
		if(Input.GetMouseButtonUp(0)){
			// Lerp with t = 1 returns the rest position exactly, so the eye snaps back on release.
			Eyes.position = Vector3.Lerp(Eyes.position, EyePosition,1);
		}
	}
	
	void Btn_Tree_Apple(tk2dButton source){
		// The button's name is parsed as an array index, so a non-numeric name throws. Only a
		// Tree_Apple pick adds an apple to the basket.
		if(Tree_Apple1[int.Parse(source.name)].gameObject.activeSelf){
			audio.clip = Sound[0];
			audio.Play();
			Tree_Apple1[int.Parse(source.name)].gameObject.SetActive(false);
		}
		if(Tree_Apple[int.Parse(source.name)].gameObject.activeSelf){
			audio.clip = Sound[1];
			audio.Play();
			Tree_Apple[int.Parse(source.name)].gameObject.SetActive(false);
			// AppleNum counts only Tree_Apple picks, so it stays below Baguni_Apple.Length only
			// while three or fewer such apples are picked before a reset. Btn_baguni compares it
			// against 3.
			Baguni_Apple[AppleNum].SetActive(true);
			AppleNum++;
		}
	}
	
	IEnumerator Btn_baguni(){
		if(AppleNum == 3){
			audio.clip = Sound[2];
			audio.Play();
			// Each apple goes to a fixed x at y 43 and makes two full turns (-720°) in 0.8 s.
			iTween.MoveTo(Baguni_Apple[0], iTween.Hash("x", -66, "y",43, "easetype", iTween.EaseType.linear, "time", 0.8f));
			iTween.RotateAdd(Baguni_Apple[0], iTween.Hash("z", -720, "easetype", iTween.EaseType.linear, "time", 0.8f));
		
			iTween.MoveTo(Baguni_Apple[1], iTween.Hash("x", -14, "y",43, "easetype", iTween.EaseType.linear, "time", 0.8f));
			iTween.RotateAdd(Baguni_Apple[1], iTween.Hash("z", -720, "easetype", iTween.EaseType.linear, "time", 0.8f));
		
			iTween.MoveTo(Baguni_Apple[2], iTween.Hash("x", 15, "y",43, "easetype", iTween.EaseType.linear, "time", 0.8f));
			iTween.RotateAdd(Baguni_Apple[2], iTween.Hash("z", -720, "easetype", iTween.EaseType.linear, "time", 0.8f));
			
			// 0.9 s outlasts the 0.8 s tweens, so the reset never cuts them short.
			yield return new WaitForSeconds(0.9f);
			Baguni_Init();
			if(Such != null){
				Such.SetActive(true);
			}
		}else{
			audio.clip = Sound[3];
			audio.Play();
		}
	}
	
	void Baguni_Init(){
		AppleNum = 0;
		// Random.Range with int arguments excludes the upper bound, giving 0, 1 or 2. Slot a shows
		// its Tree_Apple1 variant instead, so Tree_Apple needs at least three entries.
		int a = Random.Range(0,3);
		for(int i = 0; i < Tree_Apple.Length; i++){
			Tree_Apple1[i].gameObject.SetActive(false);
			Tree_Apple[i].gameObject.SetActive(true);
		}
		Tree_Apple[a].gameObject.SetActive(false);
		Tree_Apple1[a].gameObject.SetActive(true);
		
		for(int i = 0; i < Baguni_Apple.Length; i++){
			Baguni_Apple[i].transform.localRotation = BaguniAppleQua[i];
			// Running tweens are stopped first. The zero-time MoveTo then snaps the apple back to
			// its cached spot.
			iTween.Stop(Baguni_Apple[i]);
			Baguni_Apple[i].SetActive(false);
			iTween.MoveTo(Baguni_Apple[i], iTween.Hash("position", BaguniApplePosition[i], "easetype", iTween.EaseType.linear, "time", 0));
		}
		
	}
	
	void Btn_Such(){
		// Disabling the button blocks repeat taps. The object is scaled 2×, moved to (0,0,-18) in
		// 0.1 s and destroyed after 2 s. Result slot 4 and the point count are updated.
		Such.GetComponent<tk2dButton>().enabled = false;
		Such.transform.parent = transform;
		iTween.ScaleBy(Such, iTween.Hash("x", 2, "y", 2, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Such, Vector3.forward * -18, 0.1f);
		
		EffectObject.SetActive(true);
		Destroy(Such, 2);
		Such.transform.rotation = Quaternion.Euler(Vector3.zero);
		MonoSingleton<EbookInterface>.inst.manager_Result.SuchObjects[4].SetActive(true);
		MonoSingleton<EbookInterface>.inst.manager_Result.PointCount++;
		PlayerPrefs.SetInt("Such_5",1);
	}
}
