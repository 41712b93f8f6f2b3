// Plain stand-in for the jigsaw puzzle kit that the Game level runs, written from this game's call: it
// raises OnCollectEvent with the piece's position when a piece is collected.
using System;
using UnityEngine;

public static class JigsawPuzzle
{
	public static event Action<Vector3> OnCollectEvent;

	public static void Collect( Vector3 piecePosition )
	{
		if( OnCollectEvent != null ) OnCollectEvent( piecePosition );
	}
}
