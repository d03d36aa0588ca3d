/*
 * Leads the three chasing enemies. It plays its own fly-in, flapping and waggle clips, and
 * PlayGame starts its pursuit and sets the pursuit speeds of the centre and right enemies. Reset
 * puts all three back into their fly-in, restarts the camera path and shows the start panel after
 * 13 seconds. During pursuit, Update also lowers the _EnemyStart object.
 */
using UnityEngine;
using System.Collections;

public class EnemyLeftController : MonoBehaviour {
    public static EnemyLeftController instance;
    public GameObject _EnemyStart;
    public GameObject _CameraPath;
    SoundEnemyController _SoundEnemyController;
    UIManager ui;
    Animation _ani;
    bool _isPlayGame;
    float _timeStart;
    bool _isFlyStart = true;
    bool _isFlapping = true;
    bool _PlayFirst = true;
    bool _isWaggle = true;
    public float timeAc = 5f;
    float timeStart;

    void Awake() {
        instance = this;
    }

    // Use this for initialization
    void Start() {
        // The other controllers set their instance in Awake, which runs before any Start, so these
        // lookups and the calls in Reset find them. ui must be assigned before Reset uses it.
        _SoundEnemyController = SoundEnemyController.instance;
        _ani = gameObject.GetComponent<Animation>();
        ui = UIManager.instance;
        _isPlayGame = false;
        Reset();
    }

    public void PlayGame() {
        // Each pursuit, including one started from SaveMe, moves _EnemyStart back to height 105.2
        // before it descends again.
        _EnemyStart.transform.position = new Vector3(_EnemyStart.transform.position.x, 105.2f, _EnemyStart.transform.position.z);
        _timeStart = Time.time;
        _ani.Stop();
        _ani.Play("Pursuit3");
        _isPlayGame = true;
        EnemyCenterController _EnemyCenterController = EnemyCenterController.instance;
        EnemyRightController _EnemyRightController = EnemyRightController.instance;

        // The first pursuit runs all three enemies at 0.7; later ones run left and centre at 0.8
        // and right at 0.75.
        if (_PlayFirst) {
            _ani["Pursuit3"].speed = 0.7f;
            _EnemyCenterController.PlayGame(0.7f);
            _EnemyRightController.PlayGame(0.7f);
            _PlayFirst = false;
        } else {
            _ani["Pursuit3"].speed = 0.8f;
            _EnemyCenterController.PlayGame(0.8f);
            _EnemyRightController.PlayGame(0.75f);
        }
    }
    public void SaveMe() {
        PlayGame();
    }


    // Update is called once per frame
    void Update() {
        if (_isFlyStart) {
            _ani.Play("FlyStart3");
            _ani["FlyStart3"].speed = 1f;
            _isFlyStart = false;
        }

        if (!_ani.IsPlaying("FlyStart3") && !_isFlyStart && _isFlapping) {
            _SoundEnemyController.PlayFlapping(true);
            _ani.Play("Flapping3");
            _ani["Flapping3"].speed = 1f;
            _isFlapping = false;
        }

        if (!_ani.IsPlaying("Flapping3") && !_isFlapping && !_ani.IsPlaying("Waggle3") && !_isPlayGame && Time.time > timeAc + timeStart) {
            timeStart = Time.time;
            _ani.Play("Waggle3");
            _ani["Waggle3"].speed = 1f;
            _isWaggle = false;
            timeAc = Random.Range(2, 5);
        }

        if (_ani.IsPlaying("Pursuit3")) {
            // After a 3 second delay, the object drops 2 units per frame while it is above 50.
            // From 105.2 that takes 28 frames and leaves it at 49.2.
            if (_EnemyStart.transform.position.y > 50f && Time.time > _timeStart + 3f) {
                _EnemyStart.transform.position = new Vector3(_EnemyStart.transform.position.x, _EnemyStart.transform.position.y - 2, _EnemyStart.transform.position.z);
            }
        }

    }

    public void Reset() {
        ui.HidePanelStart();
        _isPlayGame = false;
        _isFlyStart = true;
        _isFlapping = true;
        EnemyCenterController.instance.StartGame();
        EnemyRightController.instance.StartGame();
        CameraPathAnimator _CameraPathAnimator = _CameraPath.GetComponent<CameraPathAnimator>();
        _CameraPathAnimator.Stop();
        _CameraPathAnimator.Play();
        // Each call starts its own timer, so every call to Reset shows the panel once more.
        StartCoroutine(waitPlayPanelStart(13f));
    }

    IEnumerator waitPlayPanelStart(float second) {
        yield return new WaitForSeconds(second);
        ui.ShowPanelStart();
    }
}
