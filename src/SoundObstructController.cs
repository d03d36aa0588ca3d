/*
 * Plays obstacle sounds through one shared AudioSource, gated by Data._Sound. Every Play method
 * stops the source and swaps its clip, so only one obstacle sound plays at a time and the latest
 * call wins. Two of the sounds loop and the rest play once. A false argument or a disabled sound
 * setting stops the source, and the two Check methods let callers see whether it is still busy.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundObstructController : MonoBehaviour {
    public static SoundObstructController instance;
    public List<AudioClip> EffectUrl;
    AudioSource audio;

    void Awake() {
        instance = this;
    }

    // Use this for initialization
    void Start() {
        audio = GetComponents<AudioSource>()[0];
    }

    public void Play_CarlivorousPlant(bool isShow) {
        if (isShow && Data._Sound) {
            audio.Stop();
            // Loop is set on every call because the same source alternates between looping and
            // one-shot clips.
            audio.loop = true;
            audio.clip = EffectUrl[0];
            audio.Play();
            audio.volume = 1f;
        } else {
            audio.Stop();
        }
    }

    public void PlayTreeJump(bool isShow) {
        if (isShow && Data._Sound) {
            audio.Stop();
            audio.loop = false;
            audio.clip = EffectUrl[1];
            audio.Play();
            audio.volume = 1f;
        } else {
            audio.Stop();
        }
    }
    /// <summary>
    /// Reports whether the shared source is playing anything, not only the tree-jump clip, so it
    /// also returns true during any other obstacle sound.
    /// </summary>
    public bool CheckPlayTreeJump() {
        if (audio.isPlaying) {
            return true;
        }
        return false;
    }

    public void PlayTream(bool isShow) {
        if (isShow && Data._Sound) {
            audio.Stop();
            audio.loop = true;
            audio.clip = EffectUrl[2];
            audio.Play();
            // This loop runs at half volume; the other obstacle sounds use full volume.
            audio.volume = 0.5f;
        } else {
            audio.Stop();
        }
    }

    public void PlayEnemyJump(bool isShow) {
        if (isShow && Data._Sound) {
            audio.Stop();
            audio.loop = false;
            audio.clip = EffectUrl[3];
            audio.Play();
            audio.volume = 1f;
        } else {
            audio.Stop();
        }
    }

    public void PlayMonkey(bool isShow) {
        if (isShow && Data._Sound) {
            audio.Stop();
            audio.loop = false;
            audio.clip = EffectUrl[4];
            audio.Play();
            audio.volume = 1f;
        } else {
            audio.Stop();
        }
    }

    public void Playanimal(bool isShow) {
        if (isShow && Data._Sound) {
            audio.Stop();
            audio.loop = false;
            audio.clip = EffectUrl[5];
            audio.Play();
            audio.volume = 1f;
        } else {
            audio.Stop();
        }
    }

    public void PlaySnake(bool isShow) {
        if (isShow && Data._Sound) {
            audio.Stop();
            audio.loop = false;
            audio.clip = EffectUrl[6];
            audio.Play();
            audio.volume = 1f;
        } else {
            audio.Stop();
        }
    }
    /// <summary>
    /// Uses the same test as CheckPlayTreeJump and is true while any clip plays on the source.
    /// </summary>
    public bool CheckPlayTream() {
        if (audio.isPlaying) {
            return true;
        }
        return false;
    }

    public void Stop() {
        audio.Stop();

    }

    public void Pause(bool _isShow) {
        if (_isShow) {
            audio.Pause();

        } else {
            audio.UnPause();
        }
    }
}
