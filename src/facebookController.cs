/*
 * Holds one static flag, false until other code sets it.
 */
using UnityEngine;

public static class facebookController {
	
	public static bool gvFbInit = false;
	
}
