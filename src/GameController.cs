/*
 * Runs one endless-runner session, from its start through the per-physics-step scoring to death,
 * revive and game over. Awake sets up the shared instance, saved data and a state that keeps
 * FixedUpdate idle, and Start caches the other singletons. StartGame resets every subsystem and
 * marks the run active. FixedUpdate then derives distance and score and ends head starts. A
 * collision stops the run and, after two seconds, either offers a gem-paid or ad-paid revive or
 * calls OverGame, which records bests and totals and freezes time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameController : MonoBehaviour {
	public static GameController instance;
	public Text _lbCoin;
	public GameObject _PlayerPrefab;
	public GameState _GameState;
	public GameObject _PanelItem;
	public GameObject[] _CameraPathStart;

	private PlayerControler _PlayerController;
	private PatchesRandomizer _PatchesRandom;
	private UIManager _UIManager;
	private PanelItemScipts _PanelItemScript;
	private PanelMainController _PanelMainController;
	private ChaseController _ChaseController;
	private ChallengeController _ChallengeController;
	private ElementsGenerator _ElementsGenerator;
	private CameraController1 _CameraController;
	private EnemyLeftController _EnemyStartGame;
	private bool cameraMainActive = false;
	private SoundControler _SoundController;
	private EnemyController _EnemyController;
	public UseItem _UseItem;

	/// <summary>
	/// Next distance at which a notice is shown, raised by 500 each time one fires and reset to 500
	/// by StartGame.
	/// </summary>
	private int _distanceNoti = 500;

	/// <summary>
	/// Run flags read by FixedUpdate and isGamePaused; the constructor starts inactive, dead and
	/// paused, so FixedUpdate does nothing until StartGame.
	/// </summary>
	public class GameState {
		public bool _GameActive;
		public bool _IsDie;
		public bool _GamePause;
		public GameState(){
			_GameActive = false;
			_IsDie = true;
			_GamePause = true;
		}
	}
	/// <summary>
	/// Per-run item flags, replaced with a fresh all-false instance on every StartGame so nothing
	/// carries over between runs.
	/// </summary>
	public class UseItem{
		public bool _Multiplier;
		public bool _CoinMeter;
		public bool _DoubleCoin;
		public bool _PowerUp;
		public bool _MegaHeadStart;
		public bool _HeadStart;
		public bool _StubleProof;
		public bool _ShowPickups;
		public bool _RunMultiplier;
		public int _PowerUpIndex;
		public UseItem(){
			_Multiplier = false;
			_CoinMeter = false;
			_DoubleCoin = false;
			_PowerUp = false;
			_MegaHeadStart = false;
			_HeadStart = false;
			_StubleProof = false;
			_ShowPickups = false;
			_RunMultiplier = false;
			_PowerUpIndex = 0;
		}
	}
	// Use this for initialization
	void Awake () {
		// Set in Awake so other components can reach this instance from their own Start.
		instance = this;
		Data.LoadAll();
		_GameState = new GameState ();
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
	}
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		_PatchesRandom = PatchesRandomizer.instance;
		_UIManager = UIManager.instance;
		_PanelItemScript = PanelItemScipts.instance;
		_CameraController = CameraController1.instance;
		_ChallengeController = ChallengeController.instance;
		_ElementsGenerator = ElementsGenerator.instance;
		_EnemyStartGame = EnemyLeftController.instance;
		_SoundController = SoundControler.instance;
		_EnemyController = EnemyController.instance;
		_PanelMainController = PanelMainController.instance;

		// The follow camera stays off until the intro camera path in FixedUpdate finishes.
		_CameraController.enabled = false;

		// Counted on every scene start, not once per run.
		Data._LoginTotal++;
		Data.SaveTotalRun ();
	}
	void FixedUpdate () {
		if (!_GameState._GameActive)
			return;
		// One distance unit is four world units along x, so x = 400 gives distance 100.
		Data._Distance1RunCurrent = (int)(_PlayerController.gameObject.transform.position.x / 4f);
		int multiplier = 0;
		// The item multiplier wins over the run multiplier when both are set. For example, with a
		// base of 2 and no items, distance 100 and 10 coins score 100*2*2 + 10*2*5 = 500.
		if (_UseItem._Multiplier)
			multiplier = Data._Multiplier + Data._ValueAbilities [1];
		else if (_UseItem._RunMultiplier)
			 multiplier = Data._Multiplier + 5;
		else
			 multiplier = Data._Multiplier;
		Data._Score1RunCurrent = Data._Distance1RunCurrent * multiplier * 2 + Data._CoinCurrent * multiplier * 5 + Data._GemCurrent * multiplier * 1000 + Data._ItemBonusCurrent * multiplier * 2500 + Data._ItemBonusScoreCurrent * multiplier * 3000;
		_PanelMainController.ShowScore ( Data._Score1RunCurrent);

		// The else-if means only one head start is checked per step; clearing the flag makes
		// flight end just once.
		if (_UseItem._MegaHeadStart && Data._Distance1RunCurrent >= 2500) {
			_UseItem._MegaHeadStart = false;
			_PlayerController.ActiveFly (false);
		}
		else if (_UseItem._HeadStart && Data._Distance1RunCurrent >= 1000){
			_UseItem._HeadStart = false;
			_PlayerController.ActiveFly (false);
		}

    // cameraMainActive makes this handover to the follow camera happen once per run, after path 1
    // stops playing.
    if (!_CameraPathStart[1].GetComponent<CameraPathAnimator>().isPlaying && !cameraMainActive)
    {
        _CameraPathStart[1].SetActive(false);
        cameraMainActive = true;
        _CameraController.enabled = true;
        _CameraController.launchGame();
    }

    // Only one threshold is passed per step, so a large jump in distance is caught up over later
    // steps.
    if (Data._Distance1RunCurrent > _distanceNoti) {
      _PanelMainController.ShowDistanceNoti(_distanceNoti);
      _distanceNoti += 500;
    }
	}
	public void StartGame(){
		_UIManager.StartGame ();
		_CameraController.enabled = false;
		_SoundController.StartGame ();
		_CameraController.launchGame ();
		// Element 0 is switched off and element 1 is restarted from its beginning by the Stop then
		// Play pair.
		_CameraPathStart[0].SetActive(false);
		_CameraPathStart[1].SetActive(true);
		cameraMainActive = false;

		_CameraPathStart[1].GetComponent<CameraPathAnimator>().Stop ();
		_CameraPathStart[1].GetComponent<CameraPathAnimator> ().Play ();
		_UseItem = new UseItem ();
		// The last selected power-up wins; if none is selected, the index stays 0.
		for (int i = 0; i < Data._ChoosePowerUp.Length; i++) {
			if (Data._ChoosePowerUp [i])
				_UseItem._PowerUpIndex = i;
		}
		_PlayerPrefab.SetActive (true);
		// Fetched only after the prefab is activated, so the player's instance exists.
		_PlayerController = PlayerControler.instance;

		_PatchesRandom.InitMapStartGame ();
		_ElementsGenerator.StartGame ();
		StartCoroutine (waitPlayPanelItem ());
		_EnemyStartGame.PlayGame ();

		_GameState._GameActive = true;
		_GameState._IsDie = false;
		_GameState._GamePause = false;

		_EnemyController.PlayGame ();
		_distanceNoti = 500;
		Time.timeScale = 1f;
		_PlayerController.StartGame ();
		Data.Reset ();
		_lbCoin.text = Data._CoinCurrent+"";
		_PanelItemScript.ItemSort ();
		_PanelItemScript.ShowNumGem ();
		// Fetched again here in case it was null when Start cached it.
		if(_PanelMainController == null)
			_PanelMainController = PanelMainController.instance;
		_PanelMainController.LoadPowerIcon ();
		_PanelMainController.ShowCoin (0);
		// A revive costs 1 gem at the start of each run; SaveMe doubles it, giving 1, 2, 4 and so
		// on.
		PanelSaveMeController.instance._GemNumSaveMeCurrent = 1;

		Anim.instance.PlayAnim ();
		// Every action bool is cleared so the character starts in Idle or Run with no state left
		// from the last run.
		if (PlayerControler.instance.IsIdleState == true) {
			PlayerControler.instance.aPlayer1.SetBool ("Idle", true);
		} else {
			PlayerControler.instance.aPlayer1.SetBool ("Run", true);
		}
		PlayerControler.instance.aPlayer1.SetBool ("Jump", false);
		PlayerControler.instance.aPlayer1.SetBool ("Duck", false);
		PlayerControler.instance.aPlayer1.SetBool ("SlideLeft", false);
		PlayerControler.instance.aPlayer1.SetBool ("SlideRight", false);
		PlayerControler.instance.aPlayer1.SetBool ("Trip", false);
		PlayerControler.instance.aPlayer1.SetBool ("Death", false);
		PlayerControler.instance.aPlayer1.SetBool ("Fly", false);

		PlayerControler.instance.aPlayer1.SetBool ("Jump1", false);
		PlayerControler.instance.aPlayer1.SetBool ("Jump2", false);

    // Only the first of the six repeat flags is on when a run begins.
    PatchesRandomizer.instance.RepeatPatch1 = true;
    PatchesRandomizer.instance.RepeatPatch2 = false;
    PatchesRandomizer.instance.RepeatPatch3 = false;
    PatchesRandomizer.instance.RepeatPatch4 = false;
    PatchesRandomizer.instance.RepeatPatch5 = false;
    PatchesRandomizer.instance.RepeatPatch6 = false;
  }

  IEnumerator waitPlayPanelItem(){
		yield return new WaitForSeconds (5);
		// Rebind resets the animator before cross-fading into the panel state over a tenth of that
		// state's length.
		_PanelItem.GetComponent<Animator> ().Rebind ();
		_PanelItem.GetComponent<Animator> ().CrossFade ("PanelItem", 0.1f);
	}
	public void PauseGame(){
		// Any scale other than 0 becomes 0, and 0 becomes 1; the pause flag and sound follow the
		// new value.
		Time.timeScale = Time.timeScale == 0f ? 1 : 0;
		if (Time.timeScale == 1f) {
			_GameState._GamePause = false;
			_SoundController.Pause (false);
		} else {
			_SoundController.Pause (true);
			_GameState._GamePause = true;
		}
	}

	public void ShowRewardedAds() {
		GoogleMobileAdsDemoScript.instance.ShowRewardBasedVideo();
		}

	public void ShowSaveMe(int typeOver){
		PanelSaveMeController _PanelSaveMeController = PanelSaveMeController.instance;
		_GameState._IsDie = true;
		_SoundController.OverGame ();
		// The revive panel is offered only for death type 1 and only if the player can pay the
		// current gem cost; every other case ends the game.
		if (Data._GemAll >= _PanelSaveMeController._GemNumSaveMeCurrent && typeOver == 1) {
			_UIManager.ShowPanelSaveMe ();
			_PanelSaveMeController.Reset ();
		} else
			OverGame ();
	}
	/// <summary>
	/// Revives without spending gems or raising the cost, but still requires enough gems to cover
	/// the current cost, otherwise it opens the buy panel. ViewAds calls it after a finished ad.
	/// </summary>
	public void SaveLife(){
		PanelSaveMeController _PanelSaveMeController = PanelSaveMeController.instance;
		if (Data._GemAll >= _PanelSaveMeController._GemNumSaveMeCurrent) {
			_GameState._GameActive = true;
			_GameState._IsDie = false;
			_GameState._GamePause = false;
			_CameraController.SaveMeGame ();
			_PlayerController.SaveMe ();
			_PanelSaveMeController.EndShowSaveMe ();
			_UIManager.HidePaneSaveMe ();
			_EnemyStartGame.SaveMe ();
			_EnemyController.PlayGame ();
			_SoundController.SaveMe ();
			Time.timeScale = 1f;
		} else {
			_UIManager.ShowPanelBuyCoin ();
		}
	}
	public void SaveMe(){
		PanelSaveMeController _PanelSaveMeController = PanelSaveMeController.instance;
		if (Data._GemAll >= _PanelSaveMeController._GemNumSaveMeCurrent) {
			_GameState._GameActive = true;
			_GameState._IsDie = false;
			_GameState._GamePause = false;
			_CameraController.SaveMeGame ();
			_PlayerController.SaveMe ();
			// Gems are spent and the next revive's cost doubles before the panel closes.
			Data._GemAll -= _PanelSaveMeController._GemNumSaveMeCurrent;
			_PanelSaveMeController._GemNumSaveMeCurrent *= 2;
			_PanelSaveMeController.EndShowSaveMe ();
			_UIManager.HidePaneSaveMe ();
			_EnemyStartGame.SaveMe ();
			_EnemyController.PlayGame ();
			_SoundController.SaveMe ();
			Time.timeScale = 1f;
		} else {
			_UIManager.ShowPanelBuyCoin ();
		}
	}
	public void ViewAds(){
		// The revive is granted only once the ad has been watched to the end. If no ad is ready,
		// the SDK is initialised again and nothing else happens.
		if (Advertisement.IsReady ()) {
			Advertisement.Show (null, new ShowOptions { resultCallback = result => {
				if (result == ShowResult.Finished)
					SaveLife ();
			} });
		} else {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		}
	}
	public void OverGame(){
		_PlayerController.OverGame ();
		_GameState._GameActive = false;
		_GameState._IsDie = true;
		// Best values are compared before the totals below are accumulated. Time is frozen only
		// after all saves are done, and the popup is shown last.
		if (Data._Score1RunCurrent > Data._ScoreMax1Run)
			Data._ScoreMax1Run = Data._Score1RunCurrent;
		if (Data._Distance1RunCurrent > Data._DistanceMax1Run)
			Data._DistanceMax1Run = Data._Distance1RunCurrent;
		if (Data._GemCurrent > Data._GemMax1Run)
			Data._GemMax1Run = Data._GemCurrent;
		if (Data._CoinCurrent > Data._CoinMax1Run)
			Data._CoinMax1Run = Data._CoinCurrent;
		Data.Save1Run ();
		Data._DistanceTotal += Data._Distance1RunCurrent;
		Data._CoinTotal += Data._CoinCurrent;
		Data._GemTotal += Data._GemCurrent;
		Data.SaveTotalRun ();
		Data.SaveMoney ();
		_ChallengeController.OverGame ();
		Time.timeScale = 0f;
		_UIManager.ShowPopupPanelOverGame ();
	}
	/// <summary>
	/// Ends the run without recording bests or totals and without freezing time.
	/// </summary>
	public void ShowStoreMenu(){
		_GameState._GameActive = false;
		_GameState._IsDie = true;
		_PlayerController.OverGame ();
		_UIManager.ShowPopupMenu ();
	}
	public void collidedWithObstacle(int typeOver){
		// Flight and defence are turned off before Die so the player cannot stay protected.
		_PlayerController.ActiveFly (false);
		_PlayerController.ActiveDefence (false);
		_PlayerController.Die (typeOver);
		Debug.Log ("Oi die");

    // The interstitial is shown and then the next one is requested.
    GoogleMobileAdsDemoScript.instance.ShowInterstitial();
    GoogleMobileAdsDemoScript.instance.RequestInterstitial();

		if (typeOver == 1) {
			CameraShake.instance.DoShake ();
		}
		StartCoroutine(waitShowSaveMe(typeOver));
  }
  IEnumerator waitShowSaveMe (int typeOver) {
		// Marked inactive at once so FixedUpdate stops scoring during the delay; WaitForSeconds
		// uses scaled time, so a zero time scale stretches the wait.
		_GameState._GameActive = false;
		_GameState._IsDie = true;
		yield return new WaitForSeconds (2);
		ShowSaveMe (typeOver);
	}
	public bool isGamePaused(){
		return _GameState._GamePause;
	}
}
