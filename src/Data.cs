/*
 * LoadAll fills the static fields from PlayerPrefs, giving each a default when its key is missing.
 * The Save methods write back groups of them and flush with PlayerPrefs.Save. The *Current fields
 * live only in memory: Reset zeroes them, no save method here writes them, and other scripts, such
 * as ChallengeController, read them.
 */
using UnityEngine;

/// <summary>
/// The game's settings, run counters and records. Each is saved in PlayerPrefs under its name less
/// the underscore, so records outlast the program.
/// </summary>
public static class Data {
	/// <summary>
	/// Stored as 1 or 0, and LoadAll treats only 1 as true. A missing key defaults to 1, so a fresh
	/// install starts with music and sound on.
	/// </summary>
	public static bool _Music, _Sound;
	public static int _Multiplier;
	/// <summary>
	/// The length of 4 must match the loop bound in LoadAll, which fills these arrays in place.
	/// </summary>
	public static int[] _ValueAbilities = new int[4];
	public static bool[] _ChoosePowerUp = new bool[4];
	public static int _GemAll, _LoginTotal;
	public static int _Distance1RunCurrent, _Score1RunCurrent, _CoinCurrent, _GemCurrent, _ItemBonusCurrent, _ItemBonusScoreCurrent;
	public static int _ScoreMax1Run, _DistanceMax1Run, _GemMax1Run, _CoinMax1Run;
	public static int _DistanceTotal, _CoinTotal, _GemTotal;

	public static void LoadAll () {
		_Music = PlayerPrefs.GetInt ("Music", 1) == 1;
		_Sound = PlayerPrefs.GetInt ("Sound", 1) == 1;
		_Multiplier = PlayerPrefs.GetInt ("Multiplier", 1);
		for (int i = 0; i < 4; i++) {
			// Keys are the name plus the index, "ValueAbilities0" to "ValueAbilities3".
			_ValueAbilities [i] = PlayerPrefs.GetInt ("ValueAbilities" + i, 0);
			_ChoosePowerUp [i] = PlayerPrefs.GetInt ("ChoosePowerUp" + i, 0) == 1;
		}
		_GemAll = PlayerPrefs.GetInt ("GemAll", 0);
		_LoginTotal = PlayerPrefs.GetInt ("LoginTotal", 0);
		_ScoreMax1Run = PlayerPrefs.GetInt ("ScoreMax1Run", 0);
		_DistanceMax1Run = PlayerPrefs.GetInt ("DistanceMax1Run", 0);
		_GemMax1Run = PlayerPrefs.GetInt ("GemMax1Run", 0);
		_CoinMax1Run = PlayerPrefs.GetInt ("CoinMax1Run", 0);
		_DistanceTotal = PlayerPrefs.GetInt ("DistanceTotal", 0);
		_CoinTotal = PlayerPrefs.GetInt ("CoinTotal", 0);
		_GemTotal = PlayerPrefs.GetInt ("GemTotal", 0);
	}
	/// <summary>
	/// Writes the maxima as they stand and compares nothing with the current run, so a caller must
	/// raise them first.
	/// </summary>
	public static void Save1Run () {
		PlayerPrefs.SetInt ("ScoreMax1Run", _ScoreMax1Run);
		PlayerPrefs.SetInt ("DistanceMax1Run", _DistanceMax1Run);
		PlayerPrefs.SetInt ("GemMax1Run", _GemMax1Run);
		PlayerPrefs.SetInt ("CoinMax1Run", _CoinMax1Run);
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// LoginTotal is saved here together with the run totals.
	/// </summary>
	public static void SaveTotalRun () {
		PlayerPrefs.SetInt ("DistanceTotal", _DistanceTotal);
		PlayerPrefs.SetInt ("CoinTotal", _CoinTotal);
		PlayerPrefs.SetInt ("GemTotal", _GemTotal);
		PlayerPrefs.SetInt ("LoginTotal", _LoginTotal);
		PlayerPrefs.Save ();
	}
	public static void SaveMoney () {
		PlayerPrefs.SetInt ("GemAll", _GemAll);
		PlayerPrefs.Save ();
	}
	/// <summary>
	/// Clears only the current-run counters; maxima and totals keep their values.
	/// </summary>
	public static void Reset () {
		_Distance1RunCurrent = 0;
		_Score1RunCurrent = 0;
		_CoinCurrent = 0;
		_GemCurrent = 0;
		_ItemBonusCurrent = 0;
		_ItemBonusScoreCurrent = 0;
	}
}
