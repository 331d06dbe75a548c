/*
 * While the player object stays inside this trigger, it is moved to gvDropPos on every physics
 * step.
 */
using UnityEngine;

public class graceZoneController : MonoBehaviour {

	public Transform gvDropPos;

	bool 			gvDebug;

	// Use this for initialization
	void Start () {
		gvDebug = false;
	}

	void OnTriggerStay(Collider ivOther)
	{
		if(ivOther.name == "playerObj")
		{
			if(gvDebug)
			{
				Debug.Log("Setting ball pos");
			}
			ivOther.transform.position = gvDropPos.position;
		}
	}
}
