using UnityEngine;
using UnityEngine.UI;

public class PanelItemScipts : MonoBehaviour {
	public static PanelItemScipts instance;
	public Text _lbGem;
	public GameObject[] _Items;
	public float _ItemWidth = 100f;

	void Awake () {
		instance = this;
	}
	// Lays the shown item buttons side by side from the panel's left edge.
	public void ItemSort () {
		float x = transform.position.x;
		for (int i = 0; i < _Items.Length; i++) {
			if (_Items [i].activeSelf) {
				_Items [i].transform.position = new Vector3 (x, transform.position.y, transform.position.z);
				x += _ItemWidth;
			}
		}
	}
	public void ShowNumGem () {
		_lbGem.text = Data._GemAll + "";
	}
}
