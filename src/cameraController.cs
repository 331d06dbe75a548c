/*
 * Moves the camera vertically toward an object after adjustCameraPos is called. Each frame, Update
 * raises a lerp factor by 0.03 and moves from the fixed start height toward the object's current y
 * plus an offset. It stops once the factor passes 1, which takes 34 frames.
 */
using UnityEngine;

public class cameraController : MonoBehaviour {

	bool 			gvAdjustCameraPos;
	Transform 		gvFollowObj;
	float 			gvPosCurrent;
	float 			gvOffset;
	gameController 	gvGameController;
	float 			gvLerpNum;
	bool 			gvFirstTime = true;

	// Use this for initialization
	void Start () {
		gvAdjustCameraPos = false;
		gvLerpNum = 0f;
		gvFirstTime = true;
		gvGameController = GameObject.Find("gameController").GetComponent<gameController>();
		Camera.main.backgroundColor = gameConfig.gvColorSky;
	}
	
	public void adjustCameraPos(Transform ivObj)
	{
		gvLerpNum = 0f;
		gvPosCurrent = this.gameObject.transform.position.y;
		gvFollowObj = ivObj;
		gvAdjustCameraPos = true;
	}

	// Update is called once per frame
	void Update () {

		// The first follow aims 6 units above the object, and each later one aims 11 units above.
		if(gvFirstTime)
		{
			gvOffset = 6f;
		}
		else
		{
			gvOffset = 11f;
		}

		if(gvAdjustCameraPos)
		{
			gvLerpNum += 0.03f;

			float lvPos = Mathf.Lerp(gvPosCurrent, gvFollowObj.position.y + gvOffset, gvLerpNum);

			Vector3 lvCameraPos = this.gameObject.transform.position;
			
			lvCameraPos.x = this.gameObject.transform.position.x;
			lvCameraPos.y = lvPos;
			lvCameraPos.z = this.gameObject.transform.position.z;
			this.gameObject.transform.position = lvCameraPos;

			if(gvLerpNum > 1f)
			{
				gvAdjustCameraPos = false;
				gvFirstTime = false;
			}
		}

	}
}
