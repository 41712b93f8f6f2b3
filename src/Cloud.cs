/*
 * Handles presses on a cloud sprite and turns its box collider back on during any frame in which
 * it was found disabled.
 */
using UnityEngine;

public class Cloud : MonoBehaviour
{
	void Update()
	{
		if( !gameObject.GetComponent<BoxCollider>().enabled )
			gameObject.GetComponent<BoxCollider>().enabled = true;
	}
	
	void Btn_Cloud()
	{
		// A press on any other sprite restores the named one. A press while it is already showing
		// resizes the collider and picks a random sprite.
		if( gameObject.GetComponent<tk2dSprite>().spriteId != 
		   gameObject.GetComponent<tk2dSprite>().GetSpriteIdByName( "2_cloud1" ) )
		{
			gameObject.GetComponent<tk2dSprite>().spriteId =
				gameObject.GetComponent<tk2dSprite>().GetSpriteIdByName( "2_cloud1" );
		}
		else
		{
			gameObject.GetComponent<BoxCollider>().size = new Vector3( 10, 6, 0 );
			// Random.Range with int arguments excludes the upper bound, so the sprite name is one
			// of 0 to 4.
			gameObject.GetComponent<tk2dSprite>().spriteId =
				gameObject.GetComponent<tk2dSprite>().GetSpriteIdByName( "" + Random.Range( 0, 5 ) );
		}
	}
}
