// Stand-in for 2D Toolkit's sprite animator, written for this game's scripts: a clip plays for
// clipTime seconds (one unless the host sets it), or for ever when the host sets loop.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	public string defaultClip = "default";
	public float clipTime = 1f;
	public bool loop;
	/// <summary>The clip last played.</summary>
	public string clipName;
	bool playing;
	float elapsed;

	public bool Playing { get { return playing && ( loop || elapsed < clipTime ); } }

	/// <summary>A clip already playing is not restarted.</summary>
	public void Play( string name )
	{
		if( Playing && name == clipName ) return;
		clipName = name;
		elapsed = 0;
		playing = true;
	}
	public void Play() { Play( defaultClip ); }
	public void Stop() { playing = false; }

	void Update()
	{
		if( playing ) elapsed += Time.deltaTime;
	}
}
