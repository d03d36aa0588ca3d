using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The revive offer. Reset shows the gem price and counts down _TimeSaveMe seconds; when nobody
/// revives in time, the panel hides and the run ends.
/// </summary>
public class PanelSaveMeController : MonoBehaviour {
	public static PanelSaveMeController instance;
	public int _GemNumSaveMeCurrent = 1;
	public Text _lbGemNum;
	public float _TimeSaveMe = 5f;

	void Awake () {
		instance = this;
	}
	public void Reset () {
		_lbGemNum.text = _GemNumSaveMeCurrent + "";
		StartCoroutine ("waitOverGame");
	}
	public void EndShowSaveMe () {
		StopCoroutine ("waitOverGame");
	}
	IEnumerator waitOverGame () {
		yield return new WaitForSeconds (_TimeSaveMe);
		gameObject.SetActive (false);
		GameController.instance.OverGame ();
	}
}
