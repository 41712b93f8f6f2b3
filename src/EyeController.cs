/*
 * Makes a pair of eyes follow the pointer while the mouse is held and snap back on release. It
 * also drives the mountain, mole and Such buttons. The mole and Such share one flow: lowering the
 * mole reveals Such, and pressing Such collects it. Collection is stored under the PlayerPrefs key
 * Such_9, so Such is destroyed whenever this object is enabled again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EyeController : MonoBehaviour 
{
    public GameObject			Such;
	public GameObject			SuchEffect;
	public GameObject			Mole;
	public tk2dSpriteAnimator	SanAnimator;
	public Transform			Eyes;
	/// <summary>
	/// Rest positions are captured in Start. They are the reference points for eye tracking and for
	/// deciding whether the mole is lowered.
	/// </summary>
	private Vector3				EyePosition;
	private Vector3				MolePostion;
	public AudioClip SuchSound;
	private AudioSource SuchSource;
	private Vector3				EyeDirection = Vector3.zero;

	private Camera mainCam;
	
	private void Start()
	{
		mainCam = Camera.mainCamera;
		EyePosition = Eyes.position;
		MolePostion = Mole.transform.position;
		SuchSource = gameObject.AddComponent( "AudioSource" ) as AudioSource;
		SuchSource.playOnAwake = false;
	}
	
	private void Update ()
	{
		if( Input.GetMouseButton( 0 ) )
		{
			// The eye offset has a fixed length whatever the pointer distance. The normalized
			// direction times 8.5, lerped at 0.5, gives 4.25 units. A click far to the right puts
			// the eyes at rest plus (4.25, 0, 0).
			EyeDirection = mainCam.ScreenToWorldPoint( Input.mousePosition ) - EyePosition;
			EyeDirection = EyeDirection.normalized;
			EyeDirection = EyeDirection * 8.5f + EyePosition;
			EyeDirection.z = EyePosition.z;
			Eyes.position = Vector3.Lerp( EyePosition, EyeDirection, 0.5f );
		}

		if( Input.GetMouseButtonUp( 0 ) )
			Eyes.position = Vector3.Lerp( Eyes.position, EyePosition, 1f );
	}

	IEnumerator Btn_Mountain()
	{
		_Game.inst.Mountain_Twinkle();
		SanAnimator.Play();
		// The wait lets the animation and twinkle run before the music call.
		yield return new WaitForSeconds( 1.8f );
		_Game.inst.Btn_MountainMusic();
	}
	
	void Btn_Mole()
	{
		// The mole counts as raised only while it sits exactly at its captured rest position.
		// While a tween is moving it, neither branch's move is started.
		if( Mole.transform.position == MolePostion )
		{
			iTween.MoveTo( Mole, iTween.Hash(
				"y", -14,
				"easetype", iTween.EaseType.linear,
				"time", 0.5f ) );

			if( Such != null )
			{
				SuchSource.clip = SuchSound;
				SuchSource.Play();
				iTween.MoveTo( Such, iTween.Hash( 
					"path", iTweenPath.GetPath( "Diamond" ), 
					"easetype", iTween.EaseType.easeOutSine, 
					"time", 1f ) );
				
				iTween.ScaleTo( Such, iTween.Hash(
					"x", 1,
					"y", 1,
					"easetype", iTween.EaseType.linear,
					"time", 1f ) );
			}
		}
		
		else
		{
			// The mole is raised again only after Such has been destroyed. Until then, further
			// presses do nothing.
			if( Such != null )
				return;

			iTween.MoveTo( Mole, iTween.Hash(
				"position", MolePostion,
				"easetype", iTween.EaseType.linear,
				"time", 0.5f ) );
		}
	}

	void Btn_Such()
	{
		Such.GetComponent<tk2dButton>().enabled = false;
		Such.transform.parent = transform;

		iTween.ScaleBy( Such, iTween.Hash( 
					"x", 2f, 
					"y", 2f,
					"easetype", iTween.EaseType.linear ) );

		iTween.MoveTo( Such, Vector3.forward * -18, 0.1f );


		SuchEffect.SetActive( true );	

		// Such is destroyed after 2 seconds, which gives the scale, move and effect time to play.
		Destroy( Such, 2f );

		Such.transform.rotation = Quaternion.Euler( Vector3.zero );
		
		// Collection is recorded in result slot 8 and counted once, because the button was
		// disabled above.
		EbookInterface.inst.manager_Result.SuchObjects[ 8 ].SetActive( true );
		EbookInterface.inst.manager_Result.PointCount ++;
		PlayerPrefs.SetInt( "Such_9", 1 );
	}
	
	void OnEnable()
	{
		// The saved flag keeps an already collected Such from appearing again on later visits.
		if( PlayerPrefs.GetInt( "Such_9" ) == 1 )
			Destroy( Such );
	}
}
