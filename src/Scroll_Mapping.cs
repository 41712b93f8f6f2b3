using UnityEngine;

/// <summary>
/// Scrolls this background strip's texture sideways while enabled.
/// </summary>
public class Scroll_Mapping : MonoBehaviour {

	public float Speed = 0.1f;
	float offset;

	void Update () {
		offset += Speed * Time.deltaTime;
		renderer.material.mainTextureOffset = new Vector2(offset, 0);
	}
}
