/*
 * Plays the "Down" animation and tree-jump sound once when the player comes within _DistanceAni on
 * this object's left side; once the player is past it, the clip is rewound half a second later.
 */
using UnityEngine;

public class AttackEnemy : MonoBehaviour {


	Transform _Player;
	private Animation _Ani;
	private bool _isLoad ;
	public float _DistanceAni= 100f;
	private SoundObstructController _SoundObstruct;
	// Use this for initialization
	void Start () {
		_Player = PlayerControler.instance.gameObject.transform;
		_Ani = gameObject.GetComponent<Animation>();
		_SoundObstruct = SoundObstructController.instance;
	}
	
	// Update is called once per frame
	void Update () {
		// Also waits for any current animation to finish, so a new trigger cannot restart a
		// playing clip.
		if (Vector3.Distance (transform.position, _Player.position) < _DistanceAni
		    && transform.position.x -_Player.position.x>0 && !_Ani.isPlaying && !_isLoad) {
			_isLoad = true;
			_Ani.Play("Down");
			_SoundObstruct.PlayTreeJump(true);

		} else {
			if(_Player.position.x - transform.position.x>0){
				_isLoad=false;
				Invoke("ResetAnim",0.5f);
			}

		}
	}

	void ResetAnim(){

		_Ani.Rewind("Down");
	}
}
