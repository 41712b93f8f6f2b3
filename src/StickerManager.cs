/*
 * Runs a sticker board. Palette buttons clone stickers, and a click picks up an existing sticker
 * or etc object. Either way, the object in mouseTarget follows the pointer until release. While
 * dragging, the trash object's animation shows whether the sticker overlaps it. Releasing over the
 * trash destroys the sticker. Separate buttons page through sticker sets, slide a bar between
 * fixed positions and return to the title scene.
 */
using UnityEngine;

public class StickerManager : MonoBehaviour
{
	public GameObject[] StikerList;
	
	/// <summary>
	/// Index of the active page in StikerList. Next and prev wrap at both ends.
	/// </summary>
	private int			num;

	/// <summary>
	/// The object being dragged, or null when nothing is held. It is set by a raycast click or by
	/// stickerDown, and cleared on mouse up.
	/// </summary>
	private Transform	mouseTarget;
	private Transform	tOldTarget;
	private Vector3		MoveTarget;
	public tk2dButton[] Btn_sticker;

	public GameObject	bar;
	private Vector3		barpos;
	/// <summary>
	/// Set when a palette button creates a clone and cleared on mouse up, so one press and drag
	/// creates only one sticker.
	/// </summary>
	private bool		isCreate;
	/// <summary>
	/// Records whether the bar has been slid out, so the next Btn_Bar press slides it back to
	/// barpos.
	/// </summary>
	private bool		move;

	public AudioClip	CreateUp;
	public AudioClip	clickDown;
	public AudioClip	del;
	public AudioClip	eat_del;

	private AudioSource	SoundSource;

	public Transform Del_object;	
	/// <summary>
	/// Shared z for dragged objects. It drops by 0.001 every dragged frame and is never reset, so
	/// each new drag position has a lower z than any before it.
	/// </summary>
	float zPosition = 140f;
	private float 		click_Time;
	
	void Awake()
	{
		// With multi-touch off, only one pointer drives the mouse-button checks below.
		Input.multiTouchEnabled = false;
		Application.targetFrameRate = 60;
	}
	
	void OnEnable()
	{
		Loading.inst.OffPopup( null );

		// Subscriptions are added here and removed in OnDisable. Keeping the two paired stops
		// stickerDown from firing more than once per press after re-enabling.
		for( int i = 0; i < Btn_sticker.Length; i++ )
			Btn_sticker[ i ].ButtonDownEvent += stickerDown;

		if( Application.internetReachability != NetworkReachability.NotReachable )
		{
			new DirectTapPluginAndroid.Icon().SetIconPosition( "'top'" ).Show();
		}
	}
	
	void OnDisable()
	{
		Loading.inst.Des();

		for( int i = 0; i < Btn_sticker.Length; i++ )
			Btn_sticker[ i ].ButtonDownEvent -= stickerDown;
	}


	void Update ()
	{	
		if( Input.GetMouseButtonDown( 0 ) )
		{
			Ray ray  = Camera.mainCamera.ScreenPointToRay( Input.mousePosition );
			RaycastHit hit;                
			
			// Only objects tagged sticker or etc can be picked up. Clones tagged ball are not
			// picked up by clicking.
			if( Physics.Raycast( ray, out hit, 10000 ) )
			{
				if( hit.transform.tag == "sticker" || hit.transform.tag == "etc" )
				{
					mouseTarget = hit.transform;
					mouseTarget.transform.RotateAround( Vector3.up, Mathf.PI );
					// The start position is kept so that mouse up can tell a real drag from a tap.
					MoveTarget = mouseTarget.position;

					mouseTarget.audio.Play();
				}
			}
		}
		
		if( mouseTarget != null )
		{

			// Hold time counts only while something is held and resets on mouse up.
			click_Time += Time.deltaTime;
			Vector3 tPos = Camera.main.ScreenToWorldPoint( Input.mousePosition );
			
			mouseTarget.position = new Vector3( tPos.x, tPos.y, zPosition -= 0.001f );

			if( mouseTarget.gameObject.tag == "sticker" )
			{
				// Stickers grow as they move down the screen. At y = 0 the scale is (1 − 0.34) ×
				// 1.3 = 0.858. At y = −10 it is (1 − 0.1) × 1.3 = 1.17. At y = 10 it is 0.42 × 1.3
				// = 0.546.
				float fScale = 1f - ( 17f + mouseTarget.position.y * 1.2f ) * 0.02f;
				mouseTarget.localScale = Vector3.one * fScale * 1.3f;
			}
			
			if( mouseTarget.GetComponent<BoxCollider>() != null )
			{
				bool overDelete = false;
				// The box overlap test uses a third of the sticker's width and half its height as
				// extents, against a third of the trash's size on both axes. Edges that only touch
				// do not count.
				if( mouseTarget.position.x + mouseTarget.GetComponent<BoxCollider>().size.x / 3f > Del_object.position.x - Del_object.GetComponent<BoxCollider>().size.x / 3f )
				{
					if( mouseTarget.position.y + mouseTarget.GetComponent<BoxCollider>().size.y / 2f > Del_object.position.y - Del_object.GetComponent<BoxCollider>().size.y / 3f )
					{
						if( mouseTarget.position.x - mouseTarget.GetComponent<BoxCollider>().size.x / 3f < Del_object.position.x + Del_object.GetComponent<BoxCollider>().size.x / 3f )
						{
							if( mouseTarget.position.y - mouseTarget.GetComponent<BoxCollider>().size.y / 2f < Del_object.position.y + Del_object.GetComponent<BoxCollider>().size.y / 3f )
							{
								overDelete = true;
							}
						}
					}
				}
				// The trash shows open while overlapped and normal otherwise. If an object has
				// both a box and a sphere collider, the sphere result plays last.
				Del_object.GetComponent<tk2dSpriteAnimator>().Play( overDelete ? "open" : "normal" );
			}
			
			if( mouseTarget.GetComponent<SphereCollider>() != null )
			{
				bool overDelete = false;
				// The sphere test passes when the trash's centre lies inside a square of
				// half-width radius × 1.5 around the sticker.
				if( mouseTarget.position.x + mouseTarget.GetComponent<SphereCollider>().radius * 1.5f > Del_object.position.x )
				{
					if( mouseTarget.position.y + mouseTarget.GetComponent<SphereCollider>().radius * 1.5f > Del_object.position.y )
					{
						if( mouseTarget.position.x - mouseTarget.GetComponent<SphereCollider>().radius * 1.5f < Del_object.position.x )
						{
							if( mouseTarget.position.y - mouseTarget.GetComponent<SphereCollider>().radius * 1.5f < Del_object.position.y )
							{
								overDelete = true;
							}
						}
					}
				}
				Del_object.GetComponent<tk2dSpriteAnimator>().Play( overDelete ? "open" : "normal" );
			}
			
			// Animated clones keep their child animator off until the first dragged frame turns it
			// on.
			if( mouseTarget.name == "Ani(Clone)" && 
			   !mouseTarget.GetComponentInChildren<tk2dSpriteAnimator>().enabled )
				mouseTarget.GetComponentInChildren<tk2dSpriteAnimator>().enabled = true;
		}
		
		if( Input.GetMouseButtonUp( 0 ) )
		{
			if( mouseTarget == null )
				return;
		
			if( mouseTarget.tag == "sticker" || mouseTarget.tag == "etc" )
			{
				// The drop sound plays only when the object moved more than 3 units on either axis
				// and was held longer than 0.1 seconds. A quick tap stays silent.
				if( Mathf.Abs( mouseTarget.position.x - MoveTarget.x ) > 3f || 
				   Mathf.Abs( mouseTarget.position.y - MoveTarget.y ) > 3f )
				{					
					if( click_Time > 0.1f )
					{					
						audio.clip = CreateUp;
						audio.Play();
					}
				}
				// The same overlap tests as during the drag decide whether the release lands on
				// the trash. A hit destroys the object and plays the trash's play animation.
				if( mouseTarget.GetComponent<BoxCollider>() != null )
				{
					if( mouseTarget.position.x + mouseTarget.GetComponent<BoxCollider>().size.x / 3f > 
					   Del_object.position.x - Del_object.GetComponent<BoxCollider>().size.x / 3f )
					{
						if( mouseTarget.position.y + mouseTarget.GetComponent<BoxCollider>().size.y / 2f > 
						   Del_object.position.y - Del_object.GetComponent<BoxCollider>().size.y / 3f )
						{
							if( mouseTarget.position.x - mouseTarget.GetComponent<BoxCollider>().size.x / 3f < 
							   Del_object.position.x + Del_object.GetComponent<BoxCollider>().size.x / 3f )
							{
								if( mouseTarget.position.y - mouseTarget.GetComponent<BoxCollider>().size.y / 2f < 
								   Del_object.position.y + Del_object.GetComponent<BoxCollider>().size.y / 3f )
								{
									audio.clip = eat_del;
									audio.Play();
									Destroy( mouseTarget.gameObject );
									Del_object.GetComponent<tk2dSpriteAnimator>().Play( "play" );
								}
							}
						}
					}
				}
				if( mouseTarget.GetComponent<SphereCollider>() != null )
				{
					if( mouseTarget.position.x + mouseTarget.GetComponent<SphereCollider>().radius * 1.5f > 
					   Del_object.position.x )
					{
						if( mouseTarget.position.y + mouseTarget.GetComponent<SphereCollider>().radius * 1.5f > 
						   Del_object.position.y )
						{
							if( mouseTarget.position.x - mouseTarget.GetComponent<SphereCollider>().radius * 1.5f < 
							   Del_object.position.x )
							{
								if( mouseTarget.position.y - mouseTarget.GetComponent<SphereCollider>().radius * 1.5f < 
								   Del_object.position.y )
								{
									audio.clip = eat_del;
									audio.Play();
									Destroy( mouseTarget.gameObject );
									Del_object.GetComponent<tk2dSpriteAnimator>().Play( "play" );
								}
							}
						}
					}
				}
			}

			// Reset on every release, including those that were not over the trash, so the next
			// press starts a fresh drag.
			mouseTarget = null;
			isCreate = false;
			click_Time = 0;
		}
	}
	
	private void stickerDown( tk2dButton source )
	{
		for( int i = 0; i < Btn_sticker.Length; i ++ )
		{
			if( source == Btn_sticker[ i ] )
			{
				// The pressed palette button itself is the template that gets cloned.
				tOldTarget = Btn_sticker[ i ].gameObject.transform;
				
				if( !isCreate )
				{
					audio.clip = clickDown;
					audio.Play();

					// The clone starts at the button's x and y with z = 0. It becomes mouseTarget,
					// so Update drags it from the next frame onward.
					mouseTarget = Instantiate( tOldTarget, 
					                           new Vector3( tOldTarget.transform.position.x, tOldTarget.transform.position.y, 0), 
					                           Quaternion.identity ) as Transform;
					mouseTarget.gameObject.tag = "sticker";
					
					// A clone with a rigidbody is handed to physics and tagged ball. Because of
					// that tag, it skips the trash checks on release and cannot be picked up again
					// by clicking.
					if( mouseTarget.gameObject.rigidbody != null )
					{
						mouseTarget.gameObject.rigidbody.isKinematic = false;
						mouseTarget.gameObject.tag = "ball";
					}
					else if( mouseTarget.name == "etc(Clone)" )
					{
						mouseTarget.gameObject.tag = "etc";
					}
					
					isCreate = true;
				}
			}
		}
	}
	
	void Btn_next()
	{
		// Wraps around: with three pages, next from index 2 returns to 0, and prev from 0 goes to
		// 2.
		if( num == StikerList.Length - 1 )
		{
			StikerList[ num ].SetActive( false ); 
			StikerList[ 0 ].SetActive( true );
			num = 0;
		}
		else
		{
			StikerList[ num ].SetActive( false ); 
			StikerList[ num + 1 ].SetActive( true );
			num ++;
		}
	}
	
	void Btn_prev()
	{
		if( num == 0 )
		{
			StikerList[ num ].SetActive( false ); 
			StikerList[ StikerList.Length - 1 ].SetActive( true );
			num = StikerList.Length - 1;
		}
		else
		{
			StikerList[ num ].SetActive( false ); 
			StikerList[ num - 1 ].SetActive( true );
			num --;
		}
	}
	
	void Btn_Bar()
	{
		// An iTween component on the bar means a slide is still running, so presses are ignored
		// until it finishes.
		if( bar.GetComponent<iTween>() != null )
			return;

		if( !move )
		{
			barpos = bar.transform.position;
			// The target depends on the current x. Below 25 the bar slides to 32.3. Above 27 it
			// slides to 41.2. Strictly between 26 and 27 it slides to 37.6. Any other x starts no
			// slide but still sets move.
			if( bar.transform.position.x < 25f ) 
			{
				iTween.MoveTo( bar, iTween.Hash(
					"x", 32.3f, 
					"easetype", iTween.EaseType.easeOutQuart,
					"time", 0.5f ) );
			}
			else if( bar.transform.position.x > 27f ) 
			{
				iTween.MoveTo( bar, iTween.Hash( 
					"x", 41.2, 
					"easetype", iTween.EaseType.easeOutQuart,
					"time", 0.5f ) );
			}
			else if( bar.transform.position.x > 26f )
			{
				if( bar.transform.position.x < 27f ) 
					iTween.MoveTo( bar, iTween.Hash(
						"x", 37.6, 
						"easetype", iTween.EaseType.easeOutQuart,
						"time", 0.5f ) );
			}
			move = true;
		}
		else
		{
			// The second press returns the bar to the x saved by the first press.
			iTween.MoveTo( bar, iTween.Hash(
				"x", barpos.x, 
				"easetype", iTween.EaseType.easeOutQuart,
				"time", 0.5f ) );
			move = false;
		}
	}
	
	void Btn_Title()
	{
		if( Application.internetReachability != NetworkReachability.NotReachable )
		{
			DirectTapPluginAndroid.Icon.Dismiss();
		}
		// Before loading the _title scene, the plugin icon is dismissed, but only when the network
		// is reachable.
		Application.LoadLevel( "_title" );	
	}
}
