/*
 * On scene start, waits 13 seconds, shows the fade panel for 4 seconds, then hides it, enables the
 * player and switches from cam1 to cam2.
 */
using UnityEngine;
using System.Collections;

public class Stop_Point : MonoBehaviour {

	public GameObject PlayerOn;
	public GameObject FadePenal;
	public GameObject cam1;
	public GameObject cam2;

	// Use this for initialization
	void Start() {
		StartCoroutine(StartFun());
	}

	IEnumerator StartFun() {
		yield return new WaitForSeconds (13f);
		FadePenal.SetActive (true);
		yield return new WaitForSeconds (4f);
		FadePenal.SetActive (false);
		// The player and camera swap happen 17 seconds after Start, once the fade panel is hidden.
		PlayerOn.SetActive (true);
		cam1.SetActive (false);
		cam2.SetActive (true);
	}
}
