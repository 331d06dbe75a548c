using UnityEngine;

/// <summary>
/// Recycles clouds. A cloud entering this trigger is replaced by a random cloud further along, and
/// the one that entered is destroyed.
/// </summary>
public class cloudSpawnController : MonoBehaviour {

	//for debugging
	bool gvDebug;

	//represents offset
	float gvOffsetX;
	float gvOffsetY;
	float gvOffsetYAddition;

	//area where cloud can spawn
	public Transform gvCloudSpawnAreaX;
	public GameObject[] gaClouds;

	//direction of cloud spawn
	public bool		gvIsHorizontalSpawn;

	// Use this for initialization
	void Start () {
		//debug misc
		gvDebug = false;

		gvOffsetX = 30f;
		// Offsets are rolled once in Start, so every cloud from this spawner shares them. The
		// vertical offset lies between 40 and 50.
		gvOffsetY = 45f + Random.Range(-5f,5f);
		gvOffsetYAddition = Random.Range(-5f,5f);
	}
	
	//spawn cloud horizontally or vertically offset
	void OnTriggerEnter(Collider ivOther)
	{
		if(ivOther.tag == "cloud")
		{
			if(gvDebug)
			{
				Debug.Log("Cloud Destroy");
			}

			Vector3 lvPos = ivOther.transform.position;

			if(gvIsHorizontalSpawn)
			{
				lvPos.x += gvOffsetX;
				lvPos.y += gvOffsetYAddition;
                // The integer Random.Range excludes its maximum, so any index is valid. An empty
                // gaClouds would throw.
                Instantiate(gaClouds[Random.Range(0, gaClouds.Length)], lvPos, this.transform.rotation);
			}
			else
			{
				lvPos.y += gvOffsetY;
				// Vertical spawns pick x anywhere within the spawn-area collider's bounds.
				lvPos.x = Random.Range(gvCloudSpawnAreaX.collider.bounds.min.x, gvCloudSpawnAreaX.collider.bounds.max.x);
                Instantiate(gaClouds[Random.Range(0, gaClouds.Length)], lvPos, this.transform.rotation);
			}
			Destroy(ivOther.gameObject);
		}
	}
}
