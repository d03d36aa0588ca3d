using UnityEngine;

public class PatchesRandomizer : MonoBehaviour {
	public static PatchesRandomizer instance;
	public bool RepeatPatch1, RepeatPatch2, RepeatPatch3, RepeatPatch4, RepeatPatch5, RepeatPatch6;
	public GameObject[] _Patches;
	public float _PatchLength = 300f;

	void Awake () {
		instance = this;
	}
	// Lays the patches one after another along x, the first one patch length ahead of the start.
	public void InitMapStartGame () {
		for (int i = 0; i < _Patches.Length; i++) {
			_Patches [i].transform.position = new Vector3 ((i + 1) * _PatchLength, 0, 0);
			_Patches [i].SetActive (true);
		}
	}
}
