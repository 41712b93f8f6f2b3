/*
 * Destroys its object once its particle system stops playing, or as soon as the object is
 * disabled.
 */
using UnityEngine;

public class _destroy : MonoBehaviour
{
	void Start ()
	{
	
	}
	
	void Update ()
	{
		if( !GetComponent<ParticleSystem>().isPlaying )
			Destroy( gameObject );
	}
	
	void OnDisable()
	{
		Destroy ( gameObject );
	}
}
