using UnityEngine;

/// <summary>
/// Turns six panel objects on and off. StartGame hides the start, game-over and menu panels and
/// shows the main one, leaving save-me and buy-coin as they were. Every other method shows or hides
/// a single panel.
/// </summary>
public class UIManager : MonoBehaviour {
	public static UIManager instance;
	public GameObject _PanelStart, _PanelMain, _PanelSaveMe, _PanelBuyCoin, _PanelOverGame, _PanelMenu;

	void Awake () {
		instance = this;
	}
	public void StartGame () {
		_PanelStart.SetActive (false);
		_PanelOverGame.SetActive (false);
		_PanelMenu.SetActive (false);
		_PanelMain.SetActive (true);
	}
	public void ShowPanelStart () {
		_PanelStart.SetActive (true);
	}
	public void HidePanelStart () {
		_PanelStart.SetActive (false);
	}
	public void ShowPanelSaveMe () {
		_PanelSaveMe.SetActive (true);
	}
	public void HidePaneSaveMe () {
		_PanelSaveMe.SetActive (false);
	}
	public void ShowPanelBuyCoin () {
		_PanelBuyCoin.SetActive (true);
	}
	public void ShowPopupPanelOverGame () {
		_PanelOverGame.SetActive (true);
	}
	public void ShowPopupMenu () {
		_PanelMenu.SetActive (true);
	}
}
