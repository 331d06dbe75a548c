using UnityEngine;

/// <summary>
/// Handles entering cannons, tap to fire, tilt and animation in flight, and landing on the floor.
/// </summary>
public class playerController : MonoBehaviour {

	public SpriteRenderer gvPlayerSprite;

	//how powerful is the cannon when shot
	float gvAmount;

	//turn shot trigger on when player enters the cannon to shoot mechanism
	bool gvShotEnabled;

	Transform 				gvCannon;
	cameraController 		gvCamera;
	GameObject 				gvCameraObj;

	gameController 			gvGameController;
	Animator 				gvAnim;

	float 					gvLerpTilt;
	float 					gvLerpSpeed = 15f;

	float 					gvAngleTarget;

	//this is the score IN GAME!!!!!!>>>>
	int 					gvScore;
	public TextMesh			gvTxtScore;

	//SFX
	public AudioClip		gvSoundScoreUp;
	public AudioClip[]		gaSoundScreams;
	public AudioClip		gvSoundBump;


	bool 					gvFirstTime = true;
	bool 					gvHasScreamed = false;

	//set when level change dest_floor, END GAME SEQUENCE
	bool 					gvPlayerHitFloor = false;
	bool 					gvPlayerHasHitFloor = false;

	bool gvDebug;

	// Use this for initialization
	void Start () {
		//turn off debug
		gvDebug = false;

		gvAmount = 20f;
		gvCamera = GameObject.Find("Main Camera").GetComponent<cameraController>();
		gvCameraObj = GameObject.Find("Main Camera");
		gvAnim = GameObject.Find("player").GetComponent<Animator>();
		gvGameController = GameObject.Find("gameController").GetComponent<gameController>();
		gvLerpSpeed = 10f;

		gvShotEnabled = false;

		gvFirstTime = true;
		gvHasScreamed = false;

		gvPlayerHitFloor = false;
		gvPlayerHasHitFloor = false;
	}

	//when player enters cannon, cannon parameters get assigned here
	void OnTriggerEnter(Collider ivOther)
	{
		// The cannon object must be named exactly "cannon". The first cannon entered is the
		// starting one and scores nothing.
		if(ivOther.name == "cannon")
		{
			if(gvDebug)
			{
				Debug.Log("New Cannon");
			}
			// The player sprite is hidden while inside a cannon and shown again on exit.
			gvPlayerSprite.enabled = false;
			gvShotEnabled = true;
			gvCannon = ivOther.transform;
			gvCamera.adjustCameraPos(gvCannon);

			if(!gvFirstTime)
			{
				gvGameController.incrementScore();
			}
			else
			{
				gvFirstTime = false;
			}
		}

		if(ivOther.name == "floor")
		{
			if(gvDebug)
			{
				Debug.Log("FLOOR");
			}

			//sfx
			audio.clip = gvSoundBump;
			audio.Play();

			//trigger this
			gvPlayerHitFloor = true;
		}		
	}

	//when player exits reset and turn off
	void OnTriggerExit(Collider ivOther)
	{
		if(ivOther.name == "cannon")
		{
			if(gvDebug)
			{
				Debug.Log("Leaving Cannon");
			}
			gvPlayerSprite.enabled = true;
			gvShotEnabled = false;
			gvHasScreamed = false;
		}
	}

	// Update is called once per frame
	void Update () {

		//this controls tap to shoot
		if(!gvGameController.gvGameIsOn)
		{
			return;
		}

		// A tap fires only while inside a cannon, so taps in mid-air do nothing.
		if (Input.GetMouseButtonDown(0)&&gvShotEnabled) {
			if(gvDebug)
			{
				Debug.Log("ADD FORCE: " +gvCannon.up);
			}

			//update the player's angle first before shooting
			this.transform.rotation = gvCannon.rotation;
			if(gvCannon.gameObject.GetComponent<cannonController>().gvTurnRight)
			{
				this.gvAngleTarget = -180f;
				this.transform.localScale = new Vector3(1f, 1f, 1f);
			}
			else
			{
				this.gvAngleTarget = 180f;
				this.transform.localScale = new Vector3(-1f, 1f, 1f);
			}

			gvCannon.gameObject.GetComponent<cannonController>().shoot();

			// An impulse of 20 along the cannon's up axis. The resulting speed also depends on the
			// rigidbody's mass.
			rigidbody.AddForce(gvCannon.up * gvAmount, ForceMode.Impulse);  
			iTween.ShakePosition(this.gvCameraObj, 0.25f*Vector3.one, 0.25f);
		}

		float lvRotateByZ = this.transform.rotation.z;
		// Tilt factor is downward speed divided by 10. Falling at 5 gives 0.5. Past 10 the factor
		// exceeds 1, and the falling branch takes over.
		gvLerpTilt = -rigidbody.velocity.y/gvLerpSpeed;

		if(!gvPlayerHitFloor)
		{
			if(rigidbody.velocity.y < 0f)
			{
				if(gvLerpTilt <= 1f)
				{
					lvRotateByZ = Mathf.Lerp(lvRotateByZ, gvAngleTarget, gvLerpTilt);
					this.transform.rotation = Quaternion.Euler(0f, 0f, lvRotateByZ);
				}
				else
				{
					gvAnim.SetTrigger("isFalling");
					this.transform.rotation = Quaternion.Euler(0f, 0f, 0f);

					//to play only once
					if(!gvHasScreamed)
					{
						audio.clip = gaSoundScreams[Random.Range(0, gaSoundScreams.Length)];
						audio.Play();
						gvHasScreamed = true;
					}
				}
			}
			else
			{
				gvAnim.SetTrigger("isFlying");
			}
		}
		else
		{
			// Landing is handled once. gvPlayerHasHitFloor stops gameOver being called again on
			// later frames.
			if(!gvPlayerHasHitFloor)
			{
				this.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
				gvAnim.SetTrigger("isFalling");
				gvPlayerHasHitFloor = true;

				//trigger game over
				gvGameController.gameOver();
			}
		}
		
	}
}
