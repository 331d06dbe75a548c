using UnityEngine;

/// <summary>
/// Rotates its cannon once the player is inside and plays the shared shot effect when fired.
/// </summary>
public class cannonController : MonoBehaviour {

	//holds initial position
	public Transform 		gvFrom;

	//holds rotation
	public Quaternion	 	gvAngleTo;                 

	//checks directions so it can take appropriate action
	public bool 			gvTurnRight;

	//to limit shot cannon area
	public GameObject		gvGraceCollider;

	//turn trigger
	bool 					gvTurnEnabled;

	//for lerping position, push down to 1e-06f
	float gvLerpVal;
	ParticleSystem gvFxShot;

	//shot sfx
	public AudioClip gvSoundCannonShot;

	bool gvDebug;

	gameController gvGameController;

	// Use this for initialization
	void Start () {

		//track cannon's initial position
		gvFrom = this.transform;

		//set the rotation if its facing the left
		gvAngleTo.x = 0f;
		gvAngleTo.y = 0f;
		if(gvTurnRight)
		{
			gvAngleTo.z = -180f;
		}
		else
		{
			gvAngleTo.z = 180f;
		}

		gvDebug = false;


		gvTurnEnabled = false;
		gvGameController = GameObject.Find("gameController").GetComponent<gameController>();
		gvFxShot = GameObject.Find("explosionParticle").GetComponent<ParticleSystem>();
	}

	//turn trigger on
	void OnTriggerStay(Collider ivOther)
	{
		if(ivOther.name == "playerObj")
		{
			gvTurnEnabled = true;

			//deactive 'grace zone'
			gvGraceCollider.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update () {

		// Cannons stay frozen until gameController turns the game on.
		if(!gvGameController.gvGameIsOn)
		{
			return;
		}

		if(gvTurnEnabled)
		{
			// gvFrom is this same transform. Each frame therefore blends from the already-turned
			// rotation by a tiny step.
			gvLerpVal += 0.000001f;
			this.transform.rotation = Quaternion.Lerp(gvFrom.rotation, gvAngleTo,  gvLerpVal);
		}

	}

	//play cannonshot sfx
	public void shoot()
	{
		//position fx
		gvFxShot.transform.position = gvGraceCollider.transform.position;
		gvFxShot.Play();

		//play sfx
		audio.clip = gvSoundCannonShot;
		audio.Play();
	}
}
