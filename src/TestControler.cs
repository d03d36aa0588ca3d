/*
 * Exposes methods that play named clips on an Animation component and rotate a map object, plus
 * visibility callbacks that only log.
 */
using UnityEngine;

public class TestControler : MonoBehaviour {
    public GameObject _Map;
    public Vector3 _Center;

    public Animation _Animation;
    public Transform startMarker;
    public Transform endMarker;
    public float speed = 1.0f;
    private float startTime;
    private float journeyLength;

    public Transform target;
    public float smoothTime = 0.3F;

    private Vector3 velocity = Vector3.zero;
    void Start () {
    }

    // Update is called once per frame
    void Update () {
    }
    public void TestRotationMap(float angle ) {
        // Rotating by angle and then by -angle around the same point and axis returns the map to
        // its starting pose, apart from rounding.
        _Map.transform.RotateAround(_Center, Vector3.up, angle);
        _Map.transform.RotateAround(_Center, Vector3.up, -angle);
    }

    public void btnRun() {
        _Animation.Play("run");
    }

    public void btnIdle() {
        _Animation.Play("Idle_1");
        _Animation.PlayQueued("Idle_2");  //将动画缓存，准备在 “Idle_1” 动画播放完毕之后进行播放
    }

    public void btnJump() {
        _Animation.Play("jump");
    }

    public void btnLeft() {
        _Animation.Play("left");
    }

    public void btnRight() {
        _Animation.Play("right");
    }

    public void btnCrossFaceRight() {
        // Blends from the current clip into "right" over 0.5 seconds instead of switching at once.
        _Animation.CrossFade("right", 0.5f);
    }


    public void btnRewindCrossFace() {
        // Rewinding first makes the jump fade in from its first frame rather than from its current
        // time.
        _Animation.Rewind("jump");
        _Animation.CrossFade("jump", 0.1f);
    }

    private void OnBecameInvisible() {
        // Unity calls this when the object's renderer is no longer seen by any camera.
        Debug.Log("OnBecameInvisible");

    }
    private void OnBecameVisible() {
        Debug.Log("OnBecameVisible");
    }
}
