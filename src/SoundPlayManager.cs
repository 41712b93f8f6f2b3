using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// 오브젝트가 다를 시 다른 함수를 써야함.
/// </summary>
public static class SoundPlayManager
{
	/// <summary>
	/// The shared object and the list are created on first use of the class.
	/// </summary>
	static SoundPlayManager() { Reset(); }
	
	public static void Reset()
	{
		keySoundObject = new GameObject("SoundObject");
        keySourceList = new List<AudioSource>();
	}
	
	private static GameObject keySoundObject;
	private static List<AudioSource> keySourceList;
	
	/// <summary>
    /// 켜져 있는 AudioSource의 오디오 클립을 체크하여 일치할 경우 해당 오디오를 스탑함.
    /// </summary>
    /// <param name="audioClip"></param>
    public static void stopClip(AudioClip audioClip)
    {
        // Only sources registered through playClip are checked.
        for (int i = 0; i < keySourceList.Count; i++)
        {
            if (keySourceList[i].clip == audioClip)
            {
                keySourceList[i].Stop();
            }
        }
    }
	/// <summary>
    /// 보유하고 있는 태그가 destroy인 AudioSource의 오디오를 전부 정지함.
    /// </summary>
    public static void stopAllClip()
    {
        // Only sources tagged "Destroy" are stopped, which are the ones the coroutine playClip
        // adds when it is given null.
        for (int i = 0; i < keySourceList.Count; i++)
        {
            if (keySourceList[i].tag == "Destroy")
            {
                keySourceList[i].Stop();
            }
        }
    }
	/// <summary>
	/// 사용하려는 오디오 소스의 오디오 클립을 설정하고 플레이 한다.
	/// </summary>
	/// <param name="audioSource"></param>
	/// <param name="audioClip"></param>
	/// <param name="isLooping"></param>
	/// <example> 
	/// 메서드는 확장 메서드이며, AudioSource 객체와 AudioClip, 옵션 값 isLooping 을 넣어준다.
	/// AudioSource -> audioObject.audio.playClip(audioClip);
	/// </example>
	public static void playClip(this AudioSource audioSource, AudioClip audioClip, bool isLooping = false)
	{
	    // Registering the source lets stopClip, stopAllClip, SourceRemover and DestroySource reach
	    // it.
	    AddList(audioSource);
	    audioSource.clip = audioClip;
	    audioSource.Play();
		audioSource.loop = isLooping;
	}
	
	/// <summary>
	/// 클립1 재생함.
	/// StartCoroutine(audio1.audio.playClip(audioClip[0], ()=>{ StartCoroutine(audio2.audio.playClip(audioClip[1], null)); }));
	/// </summary>
	public static IEnumerator playClip(this AudioSource audioSource, AudioClip audioClip, Action onComplete, bool isLooping = false, float volume = 1)
	{
		// 오디오 소스 씬에 배치하면 하나도 배치되지 안은 것.
		// 공용 오디오 소스 하나를 씬에 배치
		if (keySoundObject == null)
		{
		    keySoundObject = new GameObject("SoundObject");
		}
		// A new source goes on the shared object and is tagged "Destroy", so SourceRemover can
		// remove it once it stops.
		if (audioSource == null)
		{
            audioSource = keySoundObject.AddComponent<AudioSource>();
            audioSource.tag = "Destroy";
		}
	    audioSource.volume = volume;
		playClip(audioSource, audioClip, isLooping);

		if (onComplete == null) { yield break; } // 완료 시 실행할 메서드가 없으면 코루틴 종료.
		// This polls once per frame, so a looping clip holds back onComplete until something stops
		// it.
		while (audioSource.isPlaying) { yield return null; } // 재생중이라면 while문 실행
        onComplete();// instruction 실행
	}

	/// <summary>
	/// 오브젝트에 설정된 오디오가 페이드아웃 되며, 옵션으로 클립을 지정할 수 있고, 페이드 아웃 완료 시점에 계산될 옵션 메서드 추가 가능.
	/// </summary>
	/// <param name="audioSource"></param>
	/// <param name="audioClip"></param>
	/// <param name="duration"></param>
	/// <param name="onComplete"></param>
	/// <example> 
	/// 메서드는 확장 메서드이며, AudioSource 객체와 AudioClip, 팰이드 아웃 진행 시간인 duration, 옵션으로 실행될 메서드를 추가할 수 있다.
	/// AudioSource -> audioObject.audio.fadeOut(audioClip, duration, ()=>{Debug.Log("Completed FadeOut!");});
	/// </example>
	public static IEnumerator fadeOut(this AudioSource audioSource, AudioClip audioClip, float duration, Action onComplete = null)
	{
		// If nothing is playing, the given clip starts first so there is sound to fade.
		if (audioSource.isPlaying == false) { playClip(audioSource, audioClip, isLooping: false); }

		float startingVolume = audioSource.volume;

		while (audioSource.volume > 0.0f)
		{
			// Example: startingVolume 0.8 and duration 2 lose 0.4 per second, reaching 0 after
			// about 2 seconds.
			audioSource.volume -= Time.deltaTime * startingVolume / duration;
			yield return null;
		}

		// Restoring the volume after the stop means the next play starts at the old level.
		audioSource.volume = startingVolume;
		audioSource.Stop(); // 사운드 종료

		if (onComplete != null) { onComplete(); } // 메서드 실행
	}

	/// <summary>
	/// 오브젝트에 설정된 오디오가 페이드인 되며, 옵션으로 클립을 지정할 수 있고, 페이드 인 완료 시점에 계산될 옵션 메서드 추가 가능.
	/// </summary>
	/// <param name="audioSource"></param>
	/// <param name="audioClip"></param>
	/// <param name="duration"></param>
	/// <param name="onComplete"></param>
	/// <param name="targetVolume"></param>
	/// <param name="isLooping"></param>
	/// <example> 
	/// 메서드는 확장 메서드이며, AudioSource 객체와 AudioClip, 팰이드 인 진행 시간인 duration, 옵션으로 실행될 메서드를 추가할 수 있다.
	/// AudioSource -> audioObject.audio.fadeIn(audioClip, duration, ()=>{Debug.Log("Completed FadeIn!");});    
	/// </example>
	public static IEnumerator fadeIn(this AudioSource audioSource, AudioClip audioClip, float duration, Action onComplete = null, float targetVolume = 1.0f, bool isLooping = false)
	{
		// If the source is already playing, the coroutine returns and onComplete is never called.
		if (audioSource.isPlaying == true) { Debug.Log(" Fadein must be start audio "); yield break; } //사운드가 이미 플레이 중일 경우 코루틴 종료

		playClip(audioSource, audioClip, isLooping);

		audioSource.volume = 0.0f;
		while (audioSource.volume < targetVolume)
		{
			// Example: targetVolume 1 and duration 0.5 add 2 per second, reaching the target after
			// about half a second.
			audioSource.volume += Time.deltaTime * targetVolume / duration;
			yield return null;
		}
		if (onComplete != null) { onComplete(); } // 메서드 실행
	}
	
	
	
	/// <summary>
    /// keySourceList 에 audioSource 추가
    /// </summary>
    /// <param name="source"></param>
    public static void AddList(AudioSource source)
    {
        AudioSource chk;
        for (int i = 0; i < keySourceList.Count; i++)
        {
            chk = keySourceList[i];

            // Duplicates are skipped, so each source is listed only once.
            if (chk.Equals(source) == true)
            {
                return;
            }
        }
        keySourceList.Add(source);
    }
	
	
	// 릴리즈
	/// <summary>
    /// keySourceList 확인 후 isPlaying == false && tag == "destroy" 인터페이스 삭제
    /// 삭제 목록 실행중이라면 영구지속, 재생이 완료된 상대라면 효율적인 메모리 관리.
    /// </summary>
    /// <returns></returns>
    public static IEnumerator SourceRemover()
    {
        while (true)
        {
            yield return new WaitForSeconds(4);
            int i = 0;
            while (i < keySourceList.Count)
            {
                if (keySourceList[i].isPlaying == false && keySourceList[i].tag == "Destroy" )
                {//재생이 끝났을 경우.
                    // This destroys only the AudioSource component, not the object it sits on.
                    GameObject.Destroy(keySourceList[i]);
                    keySourceList.RemoveAt(i);
                    continue;
                }
                i++;
            }
            GC.Collect();
        }
    }

	public static void DestroySource()
    {
        for (int i = 0; i < keySourceList.Count; i++)
        {
            // Every registered source is destroyed here, whatever its tag.
            GameObject.Destroy(keySourceList[i]);
        }
        keySourceList.Clear();
        keySourceList.TrimExcess();
    }

}
