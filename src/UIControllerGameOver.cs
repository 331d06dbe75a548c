/*
 * Loads the "test" scene on any left mouse click.
 */
using UnityEngine;

public class UIControllerGameOver : MonoBehaviour {
	
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			Application.LoadLevel("test");
		}
	}
}
