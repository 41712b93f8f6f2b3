/*
 * When enabled, this tweens the object in from pos_target or scale_target with iTween, depending
 * on Effect. When disabled, it stops the tween and restores the local position or scale it saved
 * at enable.
 */
using UnityEngine;

public class StageEffect : MonoBehaviour {

	public enum EFFECT_TYPE
    {
        none,
        Scale,
	Move
    }
	public EFFECT_TYPE Effect;
    public Vector3 pos_target;
    public Vector3 scale_target;
    Vector3 pos_ori;
    Vector3 scale_ori;
	// Use this for initialization
	void Start () 
    {
        
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
    void OnDisable()
    {
        iTween.Stop(gameObject);
        if(Effect == EFFECT_TYPE.Move)
        {
        transform.localPosition = pos_ori;
        }
        if(Effect == EFFECT_TYPE.Scale)
        {
            transform.localScale = scale_ori;
        }
    }
	void OnEnable()
	{
        if (Effect == EFFECT_TYPE.Move)
        {
            // The local position is saved before MoveFrom so that OnDisable can put it back even
            // if the tween is cut short.
            pos_ori = transform.localPosition;
            iTween.MoveFrom(gameObject, iTween.Hash("position", pos_target));
        }
        if (Effect == EFFECT_TYPE.Scale)
        {
            scale_ori = transform.localScale;
            iTween.ScaleFrom(gameObject, iTween.Hash("Scale", scale_target));
        }
	}
}
