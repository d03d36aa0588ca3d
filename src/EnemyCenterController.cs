/*
 * Drives the centre enemy's animation: a fly-in on the first frame after StartGame, then idle
 * waggles at random intervals, until PlayGame switches it to the pursuit clip at the given speed.
 */
using UnityEngine;

public class EnemyCenterController : MonoBehaviour {
    public static EnemyCenterController instance;
    Animation _ani;
    bool _isFlyStart = true;
    bool _isWaggle = true;
    bool _isPlayGame;
    public float timeAc = 5f;
    float timeStart;

    void Awake() {
        instance = this;
    }
    // Use this for initialization
    void Start() {
        _ani = gameObject.GetComponent<Animation>();
    }

    public void StartGame() {
        _isFlyStart = true;
        _isPlayGame = false;
    }
    public void PlayGame(float speed) {
        _ani.Stop();
        _ani.Play("Pursuit1");
        _ani["Pursuit1"].speed = speed;
        _isPlayGame = true;
    }


    // Update is called once per frame
    void Update() {
        if (_isFlyStart) {
            _ani.Play("FlyStart1");
            _ani["FlyStart1"].speed = 1f;
            _isFlyStart = false;
        }

        // A waggle waits for the fly-in to end, the previous waggle to finish and the delay to
        // pass. With timeStart 10 and timeAc 3, the next waggle starts after 13 s, and
        // Random.Range(2, 5) then picks 2, 3 or 4 s.
        if (!_ani.IsPlaying("FlyStart1") && !_isFlyStart && !_ani.IsPlaying("Waggle1") && !_isPlayGame && Time.time > timeAc + timeStart) {
            timeStart = Time.time;
            _ani.Play("Waggle1");
            _ani["Waggle1"].speed = 1f;
            _isWaggle = false;
            timeAc = Random.Range(2, 5);
        }

    }

}
