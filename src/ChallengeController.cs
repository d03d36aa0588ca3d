using UnityEngine;

public class ChallengeController : MonoBehaviour {
	public static ChallengeController instance;
	public int[] _DistanceChallenges = { 500, 1000, 2500, 5000 };

	void Awake () {
		instance = this;
	}
	// Counts the distance challenges this run reached and saves the count.
	public void OverGame () {
		int done = 0;
		foreach (int distance in _DistanceChallenges)
			if (Data._Distance1RunCurrent >= distance)
				done++;
		PlayerPrefs.SetInt ("ChallengeDistanceDone", done);
		PlayerPrefs.Save ();
	}
}
