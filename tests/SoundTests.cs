/*
 * Runs the SoundPlayManager helpers in one sequence on a music source and a runner that starts
 * their coroutines: playing and stopping clips, the shared tagged sources and their removal,
 * fading out and in, and destroying sources.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class SoundTests : World
{
	// playClip with and without a completion call, stopClip, stopAllClip, fadeOut, fadeIn, SourceRemover, DestroySource.
	[Fact]
	public void SoundHelpers()
	{
		MonoBehaviour runner = Obj( "Runner" ).AddComponent<_Back>();
		AudioSource music = Audio( Obj( "Music" ) );
		Activate();
		music.playClip( Clip( "loop" ), true );
		Assert.True( music.isPlaying && music.loop );
		// stopClip stops only a source playing that clip.
		SoundPlayManager.stopClip( Clip( "other" ) );
		Assert.True( music.isPlaying );
		SoundPlayManager.stopClip( music.clip );
		Assert.False( music.isPlaying );

		bool done = false;
		// A null source makes playClip use a source tagged Destroy. Its callback has not run at
		// 0.5 s and has run by 1.1 s.
		runner.StartCoroutine( SoundPlayManager.playClip( null, Clip( "once" ), () => done = true ) );
		AudioSource shared = (AudioSource)Object.FindObjectOfType( typeof( AudioSource ) );
		Assert.Equal( "Destroy", shared.tag );
		Assert.Equal( "once", shared.clip.name );
		Host.Seconds( 0.5f );
		Assert.False( done );
		Host.Seconds( 0.6f );
		Assert.True( done );

		runner.StartCoroutine( SoundPlayManager.playClip( null, Clip( "long", 10 ), null ) );
		// keySourceList is private and static, so it is read by reflection. Index 2 holds the
		// source made for "long".
		AudioSource second = ( (System.Collections.Generic.List<AudioSource>)typeof( SoundPlayManager )
			.GetField( "keySourceList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static ).GetValue( null ) )[ 2 ];
		Assert.Equal( "long", second.clip.name );
		SoundPlayManager.stopAllClip();
		Assert.False( shared.isPlaying );
		// SourceRemover removes those sources between 3.9 and 4.1 s.
		runner.StartCoroutine( SoundPlayManager.SourceRemover() );
		Host.Seconds( 3.9f );
		Assert.True( shared != null );
		Host.Seconds( 0.2f );
		Assert.True( shared == null && second == null );

		music.volume = 0.8f;
		bool faded = false;
		// Fading from 0.8 over 1 s gives a volume between 0.3 and 0.5 at 0.5 s. At the end the
		// source stops and the volume is back at 0.8.
		runner.StartCoroutine( music.fadeOut( Clip( "fade", 10 ), 1f, () => faded = true ) );
		Host.Seconds( 0.5f );
		Assert.InRange( music.volume, 0.3f, 0.5f );
		Host.Seconds( 0.6f );
		Assert.True( faded );
		Assert.False( music.isPlaying );
		Assert.Equal( 0.8f, music.volume, 3 );

		// A 0.5 s fade in starts below 0.1 and reaches 1 within 0.6 s.
		runner.StartCoroutine( music.fadeIn( Clip( "in", 10 ), 0.5f, null, 1f ) );
		Assert.True( music.volume < 0.1f );
		Host.Seconds( 0.6f );
		Assert.True( music.volume >= 1f && music.isPlaying );

		SoundPlayManager.DestroySource();
		Host.Frames( 1 );
		Assert.True( music == null );
	}
}
