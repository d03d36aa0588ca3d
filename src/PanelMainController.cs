/*
 * Writes the running score, coin count and distance, the last with an "m" suffix, to three labels,
 * and shows at most one of the power-up icons.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelMainController : MonoBehaviour {
	public static PanelMainController instance;
	public Text _lbScore, _lbCoin, _lbDistanceNoti;
	public GameObject[] _PowerIcons;

	void Awake () {
		instance = this;
	}
	public void ShowScore (int score) {
		_lbScore.text = score + "";
	}
	public void ShowCoin (int coin) {
		_lbCoin.text = coin + "";
	}
	public void ShowDistanceNoti (int distance) {
		_lbDistanceNoti.text = distance + "m";
	}
	/// <summary>
	/// Example: _PowerUpIndex 2 with _ChoosePowerUp[2] true shows only PowerIcon2, and an index
	/// outside 0 to 3 hides all four.
	/// </summary>
	public void LoadPowerIcon () {
		int index = GameController.instance._UseItem._PowerUpIndex;
		for (int i = 0; i < _PowerIcons.Length; i++)
			_PowerIcons [i].SetActive (i == index && Data._ChoosePowerUp [i]);
	}
}
