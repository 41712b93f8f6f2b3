// Stand-in for 2D Toolkit's sprite, written for this game's scripts: one shared sprite collection gives
// each sprite name its own id the first time it is asked for, so no art is needed.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

	public int spriteId;
	public Color color = new Color( 1f, 1f, 1f, 1f );

	public int GetSpriteIdByName( string name )
	{
		int id;
		if( !ids.TryGetValue( name, out id ) ) ids[ name ] = id = ids.Count + 1;
		return id;
	}
}
