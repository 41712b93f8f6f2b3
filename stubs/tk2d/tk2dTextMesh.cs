// Stand-in for 2D Toolkit's text mesh, written for this game's scripts: it holds its text.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public void SetText( string value ) { text = value; }
}
