// Stand-in for the camera path plug-in's animator: a path plays for duration seconds of scaled time.
// It does not move the camera.
using UnityEngine;

public class CameraPathAnimator : MonoBehaviour {
    public float duration = 3f;
    float _End;
    bool _Playing;

    public bool isPlaying {
        get { return _Playing && Time.time < _End; }
    }

    public void Play() {
        _Playing = true;
        _End = Time.time + duration;
    }

    public void Stop() {
        _Playing = false;
    }
}
