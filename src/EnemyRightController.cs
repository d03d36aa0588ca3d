/*
 * Drives the right-hand enemy's animation the same way as the centre one: FlyStart2 on the next
 * frame after StartGame, random waggles while idle, and Pursuit2 at the speed chosen by the left
 * enemy's PlayGame.
 */
using UnityEngine;

public class EnemyRightController : MonoBehaviour 
{
    public static EnemyRightController instance;
    Animation _ani;
    bool _isFlyStart = true;
    bool _isFlapping = true;
    bool _isWaggle = true;
    bool _isPlayGame;
    public float timeAc = 5f;
    float timeStart;
    
	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void Start () 
	{
        _ani = gameObject.GetComponent<Animation>();
	}

    public void StartGame()
    {
        _isFlyStart = true;
        _isFlapping = true;
        _isPlayGame = false;
    }
    public void PlayGame(float speed)
    {
        _ani.Stop();
        _ani.Play("Pursuit2");
        _ani["Pursuit2"].speed = speed;
        _isPlayGame = true;
    }


	// Update is called once per frame
	void Update ()
    {
        if (_isFlyStart)
        {
            // Unlike the waggle, this fly-in keeps whatever speed its clip state already has.
            _ani.Play("FlyStart2");
            _isFlyStart = false;
        }

        // The first waggle can start only after Time.time passes 5 s, because timeStart begins at
        // 0 and timeAc at 5.
        if (!_ani.IsPlaying("FlyStart2") && !_isFlyStart && !_ani.IsPlaying("Waggle2") && !_isPlayGame && Time.time > timeAc+timeStart)
        {
           timeStart = Time.time;
            _ani.Play("Waggle2");
            _ani["Waggle2"].speed = 1f;
            _isWaggle = false;
            timeAc = Random.Range(2, 5);
        }
        
	}

    

}
