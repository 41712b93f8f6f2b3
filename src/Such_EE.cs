/*
 * While enabled, rotates the object −360 degrees about z every 2.2 seconds in a loop. Disabling it
 * stops all its tweens.
 */
using UnityEngine;

public class Such_EE : MonoBehaviour 
{
	void OnEnable()
	{		
		iTween.RotateAdd( gameObject, iTween.Hash(
			"z", -360, 
			"time", 2.2f, 
			"easetype", "linear", 
			"looptype", "loop" ) );
	}
	
	void OnDisable()
	{
		iTween.Stop( gameObject );
	}
}
