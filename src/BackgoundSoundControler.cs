/*
 * Plays the looping ambience and background music through five AudioSources on one GameObject,
 * each tied to a fixed clip in EffectUrl. Awake publishes the component through the static
 * instance so other scripts can call it, and Start caches the sources by their component order.
 * Each Play method starts its loop only when its argument and Data._Music are both true, and
 * otherwise stops that one source. Stop and Pause act on all five together.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BackgoundSoundControler : MonoBehaviour {
    public static BackgoundSoundControler instance;
    public List<AudioClip> EffectUrl;
    /// <summary>
    /// Source index and clip index differ: source 0 plays clip 2, sources 1 and 2 play clips 0 and
    /// 1, and sources 3 and 4 play clips 3 and 4.
    /// </summary>
    AudioSource audioMain, audioOther1, audioOther2, audioOther3, audioOther4;

    void Awake() {
        instance = this;
    }

    // Use this for initialization
    void Start() {
        // Needs at least five AudioSource components on this GameObject and five clips in
        // EffectUrl, otherwise these lookups or the Play methods throw index errors.
        audioMain = GetComponents<AudioSource>()[0];
        audioOther1 = GetComponents<AudioSource>()[1];
        audioOther2 = GetComponents<AudioSource>()[2];
        audioOther3 = GetComponents<AudioSource>()[3];
        audioOther4 = GetComponents<AudioSource>()[4];
    }
    public void PlayCaveSound(bool IsShow) {
        if (IsShow && Data._Music) {
            audioOther3.clip = EffectUrl[3];
            audioOther3.loop = true;
            audioOther3.Play();
        } else {
            audioOther3.Stop();
        }
    }
    public void PlaySnowSound(bool IsShow) {
        if (IsShow && Data._Music) {
            audioOther4.clip = EffectUrl[4];
            audioOther4.loop = true;
            audioOther4.Play();
        } else {
            audioOther4.Stop();
        }
    }
    public void PlayBackground(bool isShow) {
        if (isShow && Data._Music) {
            // Stopping first makes a repeated call restart the music from its beginning at volume
            // 0.7.
            audioMain.Stop();
            audioMain.clip = EffectUrl[2];
            audioMain.loop = true;
            audioMain.volume = 0.7f;
            audioMain.Play();
        } else {
            audioMain.Stop();
        }
    }
    IEnumerator waitRepeat() {
        // The integer overload returns 20 to 99, so the music restarts after a whole number of
        // seconds in that range.
        float timeRepeat = Random.Range(20, 100);
        yield return new WaitForSeconds(timeRepeat);
        PlayBackground(true);

    }
    public void PlayBird(bool isShow) {
        if (isShow && Data._Music) {

            audioOther1.clip = EffectUrl[0];
            audioOther1.loop = true;
            audioOther1.volume = 0.1f;
            audioOther1.Play();
        } else {
            audioOther1.Stop();
        }
    }
    public void PlayStream(bool isShow) {
        if (isShow && Data._Music) {
            audioOther2.clip = EffectUrl[1];
            audioOther2.volume = 0.5f;
            audioOther2.loop = true;
            audioOther2.Play();
        } else {
            audioOther2.Stop();
        }
    }
    public void StopBackgroundMain() {
        audioMain.Stop();
    }

    public void StopBackgroundOther1() {
        audioOther1.Stop();
    }
    public void StopBackgroundOther2() {
        audioOther2.Stop();
    }
    public void StopBackgroundOther3() {
        audioOther3.Stop();
    }
    public void StopBackgroundOther4() {
        audioOther4.Stop();
    }
    public void Stop() {
        StopCoroutine("waitRepeat");
        StopBackgroundMain();
        StopBackgroundOther1();
        StopBackgroundOther2();
        StopBackgroundOther3();
        StopBackgroundOther4();
    }
    /// <summary>
    /// true pauses every source and keeps its position; false resumes each one from where it
    /// stopped.
    /// </summary>
    public void Pause(bool _isPause) {
        if (_isPause) {
            audioMain.Pause();
            audioOther1.Pause();
            audioOther2.Pause();
            audioOther3.Pause();
            audioOther4.Pause();

        } else {
            audioMain.UnPause();
            audioOther1.UnPause();
            audioOther2.UnPause();
            audioOther3.UnPause();
            audioOther4.UnPause();
        }
    }
}
