/*
 * Exposes a singleton that cross-fades this object's Animation component to the "Down" clip.
 */
using UnityEngine;

public class Anim : MonoBehaviour {

	public Animation anim;
	public static Anim instance;
	// Use this for initialization
	void Start () {
		instance = this;
		anim = GetComponent<Animation> ();
	}

	public void PlayAnim(){
		anim.CrossFade ("Down");
	}
}
