/*
 * Places cannon prefabs at random points inside two spawn areas, alternating right and left, each
 * time the tracked height reaches a new multiple of a spacing value. Start spawns the first cannon
 * at height 11, offset by that height's distance from the right spawn area, then doubles the
 * spacing for the rest of the run.
 */
using UnityEngine;

public class spawnController : MonoBehaviour {

	private bool gvIsCannonRight;
	private float gvPosSpawnX;
	private float gvPosSpawnY;
	
	public Transform gvSpawnAreaLeft;
	public Transform gvSpawnAreaRight;
	
	public GameObject gvCannonLeft;
	public GameObject gvCannonRight;
	public GameObject gvPlayer;

	private bool gvDebug;

	private int gvFirstCannonHeight;
	private int gvSpawnIncrement = 7;
	
	private float gvOldHeight = -1;
	private float gvLastPos;
	
	// Use this for initialization
	void Start () {
		gvDebug = false;
		gvSpawnIncrement = 11;
		gvIsCannonRight=true;
		float lvOffsetY = 0;

		gvFirstCannonHeight = 11;
		lvOffsetY = gvFirstCannonHeight-gvSpawnAreaRight.transform.position.y;
		spawnCannonWrapper(gvFirstCannonHeight,lvOffsetY);
		gvSpawnIncrement = 2*gvSpawnIncrement;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 lvPlayerPos = transform.TransformPoint(transform.position);
		spawnCannonWrapper((int)Mathf.Floor(Mathf.Abs(lvPlayerPos.y)),0);
	}
	
	void spawnCannonWrapper(float ivCurrentHeight,float ivOffsetY){
		// A cannon spawns only when the height divides evenly. With spacing 22, height 44 gives
		// 2.0 and spawns, while 33 gives 1.5 and does not. gvOldHeight stops repeat spawns while
		// the height stays at 44 across frames.
		float lvSpawncheck =ivCurrentHeight/gvSpawnIncrement;
		
		float lvfloored = Mathf.Floor(Mathf.Abs(lvSpawncheck));
		
		if(lvSpawncheck==lvfloored && ivCurrentHeight!=gvOldHeight && ivCurrentHeight>0){
			if(gvDebug) Debug.Log (">>>Spawning cannon");
			spawnCannon(ivOffsetY);
			gvOldHeight = ivCurrentHeight;
		}
	}
	
	void spawnCannon(float ivOffsetY){
		if(gvIsCannonRight){
			gvPosSpawnX = Random.Range(gvSpawnAreaRight.renderer.bounds.min.x,gvSpawnAreaRight.renderer.bounds.max.x);
			gvPosSpawnY = Random.Range(gvSpawnAreaRight.renderer.bounds.min.y+ivOffsetY,gvSpawnAreaRight.renderer.bounds.max.y+ivOffsetY);
			Instantiate(gvCannonRight,new Vector2(gvPosSpawnX,(gvPosSpawnY)),transform.rotation);
		}
		else{
			gvPosSpawnX = Random.Range(gvSpawnAreaLeft.renderer.bounds.min.x,gvSpawnAreaLeft.renderer.bounds.max.x);
			gvPosSpawnY = Random.Range(gvSpawnAreaLeft.renderer.bounds.min.y+ivOffsetY,gvSpawnAreaLeft.renderer.bounds.max.y+ivOffsetY);
			Instantiate(gvCannonLeft,new Vector2(gvPosSpawnX,(gvPosSpawnY)),transform.rotation);
		}
		// Flipping the flag after each spawn makes the sides alternate.
		gvIsCannonRight = !gvIsCannonRight;
	}
}
