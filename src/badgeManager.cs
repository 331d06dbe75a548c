/*
 * Maps a score to one of four badge sprites using thresholds set in Start: 5, 10, 20 and 30.
 */
using UnityEngine;

public class badgeManager : MonoBehaviour {
	// Module: global
	// Property: config
	//	0 - Copper trophy
	//	1 - Silber trophy
	//	2 - gold trophy
	//	3 - platinum trophy
	public Sprite[] gaBadges;
	public Sprite gvBadgeDefault;
	
	
	private int gcScoreMinCopper;
	private int gcScoreMinSilver;
	private int gcScoreMinGold;
	private int gcScoreMinPlatinum;
	
	
	/*******************************************************
	 * METHODES
	 * Unity AddOn
	 */
	void Start () {
		gcScoreMinCopper   = 5;
		gcScoreMinSilver   = 10;
		gcScoreMinGold     = 20;
		gcScoreMinPlatinum = 30;
	}

	
    /// <summary>
    /// Returns null below 5. Examples: 12 gives gaBadges[1] and 35 gives gaBadges[3]. The
    /// thresholds are 0 before Start, so any score of 0 or more then gets gaBadges[3].
    /// </summary>
    public Sprite getBadgeByScore(int ivScore) {
		Sprite lvBadge = null;
		
		if (ivScore >= gcScoreMinCopper && ivScore < gcScoreMinSilver) {
			lvBadge = gaBadges[0];
		} 
		if (ivScore >= gcScoreMinSilver && ivScore < gcScoreMinGold) {
			lvBadge = gaBadges[1];
		}
		if (ivScore >= gcScoreMinGold && ivScore < gcScoreMinPlatinum) {
			lvBadge = gaBadges[2];
		}
		
		if (ivScore >= gcScoreMinPlatinum) {
			lvBadge = gaBadges[3];
		}
			
		return lvBadge;
	}
	
}
