/*
 * Plays the enemy sound effects on two AudioSources, gated by Data._Sound. Most effects go through
 * the first source, and each Play method stops it before starting, so a new effect cuts off the
 * previous one. A false argument or a disabled sound setting stops the sources instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundEnemyController : MonoBehaviour {
    public static SoundEnemyController instance;
    public List<AudioClip> EffectUrl;
    AudioSource audio, audioOther;

    void Awake() {
        instance = this;
    }

    void Start() {
        audio = GetComponents<AudioSource>()[0];
        audioOther = GetComponents<AudioSource>()[1];
    }

    public void PlayFlapping(bool isShow) {
        if (isShow && Data._Sound) {
            audio.Stop();
            audio.PlayOneShot(EffectUrl[2]);
        } else {
            audio.Stop();
        }
    }

    /// <summary>
    /// The chase plays clip 3 on the first source and flapping clip 2 on the second, and then sets
    /// the second source to half volume.
    /// </summary>
    public void PlayPersuit(bool isShow) {
        if (isShow && Data._Sound) {
            audio.Stop();
            audioOther.Stop();
            audio.PlayOneShot(EffectUrl[3]);
            audioOther.PlayOneShot(EffectUrl[2]);
            audioOther.volume = 0.5f;
        } else {
            audio.Stop();
            audioOther.Stop();
        }
    }

    public void PlayEvict(bool isShow) {
        if (isShow && Data._Sound) {
            audio.Stop();
            audio.clip = EffectUrl[1];
            // Evict is the only looping effect here; it keeps playing until Stop or another method
            // here stops the first source.
            audio.loop = true;
            audio.Play();
        } else {
            audio.Stop();
        }
    }

    public void PlayStart(bool isShow) {
        if (isShow && Data._Sound) {
            audio.Stop();
            audio.PlayOneShot(EffectUrl[4]);
        } else {
            audio.Stop();
        }
    }

    public void Stop() {
        audio.Stop();
        audioOther.Stop();
    }

    public void Pause(bool _isShow) {
        if (_isShow) {
            audio.Pause();
            audioOther.Pause();
        } else {
            audio.UnPause();
            audioOther.UnPause();
        }
    }
}
