using UnityEngine;

/// <summary>
/// The runner. While a run is on he moves forward along x at _Speed units a second of game time.
/// </summary>
public class PlayerControler : MonoBehaviour {
	public static PlayerControler instance;
	public Animator aPlayer1;
	public bool IsIdleState;
	public GameObject _Shield;
	public float _Speed = 40f;
	bool _isRun;

	void Awake () {
		instance = this;
	}
	void Update () {
		if (_isRun)
			transform.position = transform.position + Vector3.right * (_Speed * Time.deltaTime);
	}
	public void StartGame () {
		transform.position = new Vector3 (0, transform.position.y, transform.position.z);
		_isRun = true;
	}
	public void OverGame () {
		_isRun = false;
	}
	public void SaveMe () {
		aPlayer1.SetBool ("Death", false);
		_isRun = true;
	}
	public void Die (int typeOver) {
		_isRun = false;
		aPlayer1.SetBool ("Death", true);
	}
	public void ActiveFly (bool isFly) {
		aPlayer1.SetBool ("Fly", isFly);
	}
	public void ActiveDefence (bool isActive) {
		_Shield.SetActive (isActive);
	}
}
