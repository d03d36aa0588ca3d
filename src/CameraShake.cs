using UnityEngine;

public class CameraShake : MonoBehaviour {
	public static CameraShake instance;
	public float _ShakeTime = 0.5f;
	public float _ShakeAmount = 1f;
	Vector3 _Origin;
	float _TimeEnd;

	void Awake () {
		instance = this;
	}
	// Runs after the camera's follow, so the shake is not overwritten.
	void LateUpdate () {
		if (Time.time < _TimeEnd)
			transform.position = _Origin + Vector3.up * Random.Range (-_ShakeAmount, _ShakeAmount);
	}
	public void DoShake () {
		_Origin = transform.position;
		_TimeEnd = Time.time + _ShakeTime;
	}
}
