using UnityEngine;
//이전 버튼
public class _Back : MonoBehaviour 
{
	void Btn_Back()
	{
		// Hiding the parent closes the panel that holds this button.
		transform.parent.gameObject.SetActive(false);
	}
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
