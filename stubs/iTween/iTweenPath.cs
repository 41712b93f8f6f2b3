// Small working replacement for iTween's path component, written from this game's calls: a named list
// of nodes that GetPath hands to MoveTo.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	static readonly List<iTweenPath> paths = new List<iTweenPath>();

	public string pathName = "";
	public Vector3[] nodes = new Vector3[ 0 ];

	void OnEnable() { paths.Add( this ); }
	void OnDisable() { paths.Remove( this ); }

	/// <summary>The nodes of the enabled path of that name.</summary>
	public static Vector3[] GetPath( string requestedName )
	{
		paths.RemoveAll( p => p == null );
		iTweenPath found = paths.Find( p => p.pathName == requestedName );
		return found == null ? null : (Vector3[])found.nodes.Clone();
	}
}
