/*
 * A trigger volume that ends the game when the player object enters it and destroys any entering
 * object tagged cannon.
 */
using UnityEngine;

public class desctructor : MonoBehaviour {

	gameController 	gvGameController;

	bool 			gvDebug;

	// Use this for initialization
	void Start () {
		gvGameController = GameObject.Find("gameController").GetComponent<gameController>();
		gvDebug = false;
	}
	
	void OnTriggerEnter(Collider ivOther)
	{
		if(ivOther.name == "playerObj")
		{
			gvGameController.gameOver();
		}
		if(ivOther.tag == "cannon")
		{
			if(gvDebug)
			{
				Debug.Log("DESTROY");
			}
			Destroy(ivOther.gameObject);
		}
	}
}
