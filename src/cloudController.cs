/*
 * Drifts a cloud left by 0.0075 units per frame. Whenever the camera has risen since the last
 * frame, it also lifts the cloud 0.05 units, however far the camera moved. Awake records the
 * camera position and starts a coroutine that tints the cloud with gameConfig's cloud color after
 * a short delay.
 */
using UnityEngine;
using System.Collections;

public class cloudController : MonoBehaviour {

	//position
	Vector3 gvPos;
	float gvSpeed;

	//offset whenb cloud gets destroyed
	float 	gvOffsetY;

	GameObject gvCamera;

	Vector3 gvPosCameraOld;
	Vector3 gvPosCameraNew;

	void Awake()
	{
		gvSpeed = -0.0075f;

		gvOffsetY = 0.05f;

		gvCamera = GameObject.Find("Main Camera");
		gvPosCameraOld = gvCamera.transform.position;
		gvPosCameraNew = gvCamera.transform.position;

		StartCoroutine(colorCloudsAfterWait());
	}

	
	IEnumerator colorCloudsAfterWait()
	{
		yield return new WaitForSeconds(0.005f);

		SpriteRenderer lvSpriteRenderer = this.GetComponent<SpriteRenderer>();
		lvSpriteRenderer.color = gameConfig.gvColorClouds;

	}

	// Update is called once per frame
	void Update () {
 
		//linear movement to the left
		gvPos = transform.position;
		gvPos.x += gvSpeed;
		transform.position = gvPos;

		gvPosCameraNew = gvCamera.transform.position;
		if(gvPosCameraNew.y > gvPosCameraOld.y)
		{
			followCamera();
		}
		gvPosCameraOld = gvPosCameraNew;
	}

	void followCamera()
	{
		gvPos = transform.position;
		gvPos.y += gvOffsetY;
		transform.position = gvPos;
	}

}
