using UnityEngine;

public class ElementsGenerator : MonoBehaviour {
	public static ElementsGenerator instance;
	public GameObject[] _Elements;
	public float _Spacing = 50f;
	public float _LaneWidth = 10f;

	void Awake () {
		instance = this;
	}
	// Places the elements ahead of the start, each in a random one of the three lanes.
	public void StartGame () {
		for (int i = 0; i < _Elements.Length; i++) {
			_Elements [i].transform.position = new Vector3 ((i + 1) * _Spacing, 0, Random.Range (-1, 2) * _LaneWidth);
			_Elements [i].SetActive (true);
		}
	}
}
