/*
 * Plays a sequence of clips when enabled. While each clip plays, the matching MoveObject moves,
 * waddles or scales in a ping-pong loop. When the clip ends, the object is optionally swapped for
 * its ChangeObject and eased back to rest. The arrays are parallel by index, and ChangeObject must
 * be either empty or as long as MoveObject. Buttons on the objects are disabled for the whole run
 * and re-enabled at the end. The object then deactivates itself, so the next enable replays the
 * sequence from a reset state.
 */
using UnityEngine;
using System.Collections;

public class TextSound : MonoBehaviour
{
	public AudioClip[] 		go_Sound;
	public GameObject[] 	MoveObject;
	public GameObject[] 	ChangeObject;
	public enum ACTION
	{
		NON,
		MOVE,
		ROTATION,
		SCALE,
	}
	public  ACTION[] action;

	public Vector3[] 		Position_Target;
	public Vector3 			Scale_Value;
	public float			Rotation_Value;
	
	public float			Position_Time = 1f;
	public float			Waddle_Time   = 1f;
	public float			Scale_Time    = 1f;
	
	/// <summary>
	/// Rest positions used to return MOVE objects. Start fills them after the first OnEnable, but
	/// the coroutine reads them only after its first wait, by which time Start has run.
	/// </summary>
	private Vector3[]		Origin_Pos;
	
	private void Start()
	{
		Origin_Pos = new Vector3[ MoveObject.Length ];
		
		for( int i = 0; i < MoveObject.Length; i ++ )
			Origin_Pos[ i ] = MoveObject[ i ].transform.position;
	}
	
	void OnEnable()
	{
		if( audio == null )
			gameObject.AddComponent( "AudioSource" );
		
		SetRefresh();
		// Stopping first means that a re-enable restarts the sequence instead of running a second
		// copy.
		StopCoroutine( "StartSounding" );
		StartCoroutine( "StartSounding" );
	}
	
	IEnumerator StartSounding()
	{
		for( int i = 0; i < go_Sound.Length; i ++ )
		{
			audio.clip = go_Sound[i];
			audio.Play();
			
			// MoveAdd with ping-pong swings the object by the target offset and back until it is
			// stopped after the clip.
			if( action[ i ] == ACTION.MOVE )			
				iTween.MoveAdd( MoveObject[ i ], iTween.Hash(
					"x", Position_Target[ i ].x,
					"y", Position_Target[ i ].y,
					"time", Position_Time,
					"easetype", "linear",
					"looptype", "pingpong",
					"delay", 0.01f ) );
				
			if( action[ i ] == ACTION.ROTATION )
				iTween.RotateTo( MoveObject[ i ], iTween.Hash(
					"z", Rotation_Value,
					"time", Waddle_Time,
					"easetype", "linear",
					"looptype", "pingpong",
					"delay", 0.01f ) );
				
			if( action[ i ] == ACTION.SCALE )
				iTween.ScaleTo( MoveObject[ i ], iTween.Hash(
					"x", Scale_Value.x,
					"y", Scale_Value.y,
					"time", Scale_Time,
					"easetype", "linear",
					"looptype", "pingpong",
					"delay", 0.01f ) );



			
			// Each step lasts exactly its clip's length.
			yield return new WaitForSeconds( go_Sound[i].length );

			// An empty ChangeObject array skips all swapping. A null entry skips the swap for that
			// index only.
			if( ChangeObject.Length != 0 && ChangeObject[ i ] != null )
			{
				MoveObject[ i ].SetActive( false );
				ChangeObject[ i ].SetActive( true );
			}
			
			// Looping tweens are stopped before the short 0.2-second tween back to rest, so the
			// two do not fight.
			iTween.Stop( MoveObject[ i ] );
			if( action[ i ] == ACTION.MOVE )	
				iTween.MoveTo( MoveObject[ i ], iTween.Hash(
					"x", Origin_Pos[ i ].x,
					"y", Origin_Pos[ i ].y,
					"time", 0.2f,
					"easetype", "linear" ) );
				
			if( action[ i ] == ACTION.ROTATION )
				iTween.RotateTo( MoveObject[ i ], iTween.Hash(
					"z", 0f,
					"time", 0.2f,
					"easetype", "linear" ) );
				
			if( action[ i ] == ACTION.SCALE )
				iTween.ScaleTo( MoveObject[ i ], iTween.Hash(
					"scale", Vector3.one,
					"time", 0.2f,
					"easetype", "linear" ) );
		}
		
		for( int i = 0; i < MoveObject.Length; i ++ )
		{
			if( MoveObject[ i ].GetComponent<tk2dButton>() != null )
				MoveObject[i].GetComponent<tk2dButton>().enabled = true;
			
			if( ChangeObject.Length != 0 && ChangeObject[ i ] != null && ChangeObject[ i ].GetComponent<tk2dButton>() != null )
				ChangeObject[ i ].GetComponent<tk2dButton>().enabled = true;
		}

		// Deactivating ends the run. The next enable calls SetRefresh and starts the sequence
		// again.
		gameObject.SetActive( false );
	}
	
	void SetRefresh()
	{
		for( int i = 0; i < MoveObject.Length; i ++ )
		{
			// Buttons stay disabled while the sequence runs, so taps cannot interrupt it.
			if( MoveObject[ i ].GetComponent<tk2dButton>() != null )
				MoveObject[ i ].GetComponent<tk2dButton>().enabled = false;
			
			if( ChangeObject.Length != 0 && ChangeObject[ i ] != null && ChangeObject[ i ].GetComponent<tk2dButton>() != null )
				ChangeObject[ i ].GetComponent<tk2dButton>().enabled = false;

			if( ChangeObject.Length != 0 && ChangeObject[ i ] != null )
			{
				ChangeObject[ i ].SetActive( false );
				MoveObject[ i ].SetActive( true );
			}
			
			// Only objects that still carry an iTween component are stopped and forced back to
			// identity rotation and unit scale. MOVE objects are also returned to their captured
			// positions.
			if( MoveObject[ i ].GetComponent<iTween>() != null )
			{
				iTween.Stop( MoveObject[ i ] );
				MoveObject[ i ].transform.rotation = Quaternion.identity;
				MoveObject[ i ].transform.localScale = Vector3.one;
				
				if( action[ i ] == ACTION.MOVE )
					MoveObject[ i ].transform.position = Origin_Pos[ i ];
			}
		}
	}
}
