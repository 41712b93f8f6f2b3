// Stand-in for 2D Toolkit's button, written for this game's scripts: a press whose ray hits its collider
// raises ButtonDownEvent; the release over it raises ButtonPressedEvent and sends messageName to
// targetObject.
using System;
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";
	public event Action<tk2dButton> ButtonDownEvent;
	public event Action<tk2dButton> ButtonPressedEvent;
	bool pressed;

	bool UnderPointer()
	{
		RaycastHit hit;
		return Physics.Raycast( Camera.main.ScreenPointToRay( Input.mousePosition ), out hit ) && hit.collider.gameObject == gameObject;
	}

	void Update()
	{
		if( Input.GetMouseButtonDown( 0 ) && UnderPointer() )
		{
			pressed = true;
			if( ButtonDownEvent != null ) ButtonDownEvent( this );
		}
		if( Input.GetMouseButtonUp( 0 ) && pressed )
		{
			pressed = false;
			if( !UnderPointer() ) return;
			if( ButtonPressedEvent != null ) ButtonPressedEvent( this );
			if( targetObject != null && messageName != "" ) targetObject.SendMessage( messageName );
		}
	}
}
