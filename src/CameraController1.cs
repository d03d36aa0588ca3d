using UnityEngine;

/// <summary>
/// The run's camera: it stands _Offset behind the player and follows him while enabled.
/// </summary>
public class CameraController1 : MonoBehaviour {
	public static CameraController1 instance;
	public Vector3 _Offset = new Vector3 (-30, 20, 0);

	void Awake () {
		instance = this;
	}
	void LateUpdate () {
		launchGame ();
	}
	public void launchGame () {
		transform.position = PlayerControler.instance.transform.position + _Offset;
	}
	public void SaveMeGame () {
		launchGame ();
	}
}
