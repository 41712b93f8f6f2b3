using UnityEngine;

/// <summary>
/// The Story scene's shared handle to its page sequence and result page.
/// </summary>
public class EbookInterface : MonoSingleton<EbookInterface> {

	public SceneManager manager_Scene;
	public ResultManager manager_Result;

	/// <summary>
	/// Closes the loading popup that brought the reader here.
	/// </summary>
	public override void Init () {
		Loading.inst.OffPopup(null);
	}
}
