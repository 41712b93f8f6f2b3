/*
 * Shows timed subtitle lines alongside voice clips. On enable, every text is cleared and the talks
 * play one after another. Each comment is shown for its own delay, the text stays for the rest of
 * the clip, it is cleared, and fDelay passes before the next talk. For a 5-second clip with delays
 * 1 and 2, the first line shows for 1 second, the second for 2 seconds and then for the remaining
 * 2 seconds.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (AudioSource))]
public class TextView : MonoBehaviour
{
	[System.Serializable]
	public class SCRIPTS
	{
		public tk2dTextMesh		txt_Text;
		public string[]			str_Comment;
		/// <summary>
		/// Needs at least one entry per str_Comment entry, matched by index.
		/// </summary>
		public float[]			fCommentDelay;
		public AudioClip		clip_Sound;
		public float			fDelay; 
	}
	
	public SCRIPTS[]			list_Talk;

	void Awake()
	{
		audio.playOnAwake	= false;
		audio.loop			= false;
	}

	void OnEnable()
	{
		Set_Init();
		StopCoroutine( "PlayTalk" );
		StartCoroutine( "PlayTalk" );
	}
	

	IEnumerator PlayTalk()
	{
		// Waits one frame before the first clip starts.
		yield return null;

		for( int i = 0; i < list_Talk.Length; i ++ )
		{
			audio.clip = list_Talk[ i ].clip_Sound;

			// The clip is assigned even when the source is disabled, so the timing still runs
			// without sound.
			if( audio.enabled )
				audio.Play();
			
			float time = list_Talk[ i ].clip_Sound.length;
			
			for( int CommentCount = 0; CommentCount < list_Talk[ i ].str_Comment.Length; CommentCount ++ )
			{
				list_Talk[ i ].txt_Text.SetText( list_Talk[ i ].str_Comment[ CommentCount ] );

				time -= list_Talk[ i ].fCommentDelay[ CommentCount ];
				
				yield return new WaitForSeconds( list_Talk[ i ].fCommentDelay[ CommentCount ] );
			}
			
			yield return new WaitForSeconds( time );
			list_Talk[ i ].txt_Text.SetText( string.Empty );
			
			yield return new WaitForSeconds( list_Talk[ i ].fDelay );
		}
	}
	
	private void Set_Init()
	{
		for( int i = 0; i < list_Talk.Length; i ++ )
			list_Talk[ i ].txt_Text.SetText( string.Empty );
	}
}
