/*
 * Shows a pooled effect object near each position reported by JigsawPuzzle.OnCollectEvent while
 * this component is enabled, and deactivates it one second later; disabling frees all pooled
 * objects.
 */
using UnityEngine;
using System.Collections;


public class PZEffect : MonoBehaviour
{
    public GameObject pf_Effect;
    
    ObjectRecycler rc_Effect;
    void Start()
        {
            rc_Effect = new ObjectRecycler(pf_Effect, 2, transform);
        }//스타트
    
    void OnEnable()
        {
            JigsawPuzzle.OnCollectEvent += EffectOn;
        }//Enable
    void OnDisable()
        {
            rc_Effect.allFree();
            JigsawPuzzle.OnCollectEvent -= EffectOn;
        }//OnDisable


    void EffectOn(Vector3 pos)
    {
        // The position is offset right and down by 5 units and z is set to -120, so (10, 20, 0)
        // becomes (15, 15, -120).
        pos.x += 5;
        pos.y -= 5;
        pos.z = -120;
        GameObject effectObejct = rc_Effect.nextFree;
        effectObejct.transform.position = pos;
        StartCoroutine("EffectOff", effectObejct);
        
        
    }
    IEnumerator EffectOff(GameObject effect)
    {
        yield return new WaitForSeconds(1.0f);
        effect.SetActive(false);
    }
}
