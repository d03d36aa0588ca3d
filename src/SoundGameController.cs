/*
 * Plays pickup sounds on the first of two AudioSources, gated by Data._Sound; Pause acts on both
 * sources.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundGameController : MonoBehaviour {
    public static SoundGameController instance;
    public List<AudioClip> EffectUrl;
    AudioSource audio, audioOther;

    void Awake() {
        instance = this;
    }

    // Use this for initialization
    void Start() {
        audio = GetComponents<AudioSource>()[0];
        audioOther = GetComponents<AudioSource>()[1];
    }

    public void PlayCollectCoin(bool isShow) {
        if (isShow && Data._Sound) {
            // The integer overload returns 0 to 4, so coins pick randomly among the first five
            // clips, and index 5 is kept for item pickups.
            int i = Random.Range(0, 5);
            audio.Stop();
            audio.PlayOneShot(EffectUrl[i]);
            // The volume is set after the shot starts and stays at 0.6 until the item sound sets
            // it back to 1.
            audio.volume = 0.6f;
        } else {
            audio.Stop();
        }
    }

    public void PlayCollectItem(bool isShow) {
        if (isShow && Data._Sound) {
            audio.Stop();
            audio.PlayOneShot(EffectUrl[5]);
            audio.volume = 1f;
        } else {
            audio.Stop();
        }
    }

    public void Pause(bool _isPause) {
        if (_isPause) {
            audio.Pause();
            audioOther.Pause();
        } else {
            audio.UnPause();
            audioOther.UnPause();
        }
    }
}
