using UnityEngine;

/// <summary>
/// The chaser: once PlayGame is called it keeps _Distance behind the player.
/// </summary>
public class EnemyController : MonoBehaviour {
	public static EnemyController instance;
	public float _Distance = 20f;
	bool _isFollow;

	void Awake () {
		instance = this;
	}
	void Update () {
		if (_isFollow)
			transform.position = PlayerControler.instance.transform.position - Vector3.right * _Distance;
	}
	public void PlayGame () {
		_isFollow = true;
	}
}
