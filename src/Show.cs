/*
 * Each time the object is enabled, this reveals the Object_Show entries one at a time, Show_Time
 * seconds apart, and plays the attached audio source if there is one; disabling hides every entry
 * and stops the sequence.
 */
using UnityEngine;
using System.Collections;


public class Show : MonoBehaviour
{
    // 퀴즈
    public GameObject[] Object_Show;
    public float Show_Time = 0.5f;
    void OnEnable()
    {
        // Stopping any running sequence first keeps a single reveal running if the object is
        // re-enabled.
        StopCoroutine("QuestionOn");
        StartCoroutine("QuestionOn");
    }
    void OnDisable()
    {
        for (int i = 0; i < Object_Show.Length; i++)
        {
            Object_Show[i].SetActive(false);
        }
        StopCoroutine("QuestionOn");
    }
    IEnumerator QuestionOn()
    {
        for(int i = 0; i < Object_Show.Length; i++)
        {
            Object_Show[i].SetActive(true);
            if (audio != null)
            {
                audio.Play();
            }
            yield return new WaitForSeconds(Show_Time);
        }
    }
}
