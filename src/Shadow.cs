/*
 * Each frame copies the target's x onto this object, keeping its own y and z.
 */
using UnityEngine;

public class Shadow : MonoBehaviour
{
	public Transform tTarget;
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
		if( tTarget.position.x != transform.position.x )
		{
			transform.position = new Vector3( tTarget.position.x, transform.position.y, transform.position.z );
		}
	}
}
