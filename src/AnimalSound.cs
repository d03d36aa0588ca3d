/*
 * Plays the animal sound once per approach, when the player is within _DistanceAni and still on
 * this object's left side.
 */
using UnityEngine;

public class AnimalSound : MonoBehaviour {

	Transform _Player;
	private Animation _Ani;
	private bool _isLoad ;
	public float _DistanceAni= 100f;
	private SoundObstructController _SoundObstruct;


	// Use this for initialization
	void Start () {
		_Player = PlayerControler.instance.gameObject.transform;
	
		_SoundObstruct = SoundObstructController.instance;
	}
	
	// Update is called once per frame
	void Update () {
		if (Vector3.Distance (transform.position, _Player.position) < _DistanceAni
		    && transform.position.x -_Player.position.x>0 && !_isLoad) {
			_isLoad = true;
			_SoundObstruct.Playanimal(true);

		} else {
			// Re-arms only after the player's x passes this object's x, so one approach plays the
			// sound once.
			if(_Player.position.x - transform.position.x>0){
				_isLoad=false;
			}
		
		}
	}
}
