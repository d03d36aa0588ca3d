/*
 * Awake publishes the instance and Start picks the object's first AudioSource; StopSound and Pause
 * act on it, so they need Start to have run first.
 */
using UnityEngine;

/// <summary>
/// Uses one AudioSource for the runner's own sounds.
/// </summary>
public class SoundPlayerControler : MonoBehaviour {
    public static SoundPlayerControler instance;
    AudioSource audio;

    void Awake() {
        instance = this;
    }

    void Start() {
        audio = GetComponents<AudioSource>()[0];
    }

    public void StopSound() {
        audio.Stop();
    }

    public void Pause(bool _isPause) {
        if (_isPause) {
            audio.Pause();
        } else {
            audio.UnPause();
        }
    }
}
