using UnityEngine;

public class colorConfig : MonoBehaviour {
	// Module: global
	// Property: config
	// colors
	// red
	public Color gvRed;   
	public Color gvRedDark;   
	public Color gvRedOff; 
	// yellow
	public Color gvYellow; 
	public Color gvYellowOff; 
	// blue
	public Color gvBlue;   
	public Color gvBlueLight;   
	public Color gvBlueDark;  
	public Color gvBlueOff;   
	// orange
	public Color gvOrange;    
	// green
	public Color gvGreen;  
	public Color gvGreenDark;
	// purple
	public Color gvPurple; 
	// brown
	public Color gvBrown;
	// grey
	public Color gvGreyLight;
	
	/*******************************************************
	 * METHODES
	 * Unity AddOn
	 */
	void OnEnable () {
		// Runs on every enable and overwrites values set in the Inspector. The Off colours are
		// copies of the Color struct, so later changes to a base colour do not carry over to them.
		gvRed         = new Color(0.91764706f,0.3647059f,0.27058825f,1); // EA5D45 
		gvRedDark     = new Color(0.8f,0.2f,0.2f,1); // CC3333 
		gvRedOff      = gvRed;  // EA5D45 
		gvYellow      = new Color(0.9529412f,0.9254902f,0.08627451f,1); // F3EC16 
		gvYellowOff   = gvYellow;  // F3EC16 
	
		gvBlue        = new Color(0,0.4f,0.60784316f,1); // 00669B 
		gvBlueLight   = new Color(0.5411765f,0.7372549f,1f,1); // 8abcff 
		gvBlueDark    = new Color(0 + 0/255f,  66/255f,  99/255f,1f); // 004263 
		gvBlueOff     = gvBlue;  // 00669B
		
		gvOrange      = new Color(1f,0.75f,0f,1); //FFBF00
		gvGreen       = new Color(0.5411765f,0.9098039f,0.5647059f,1); // 8ae890 
		gvGreenDark   = new Color(0.16470589f,0.62352943f,0.4745098f,1); // 2A9F79 
		gvPurple      = new Color(0.6f,0.3647059f,0.70980394f,1); // 995DB5 
		gvBrown       = new Color(0.72156864f,0.34509805f,0.03137255f,1); // B85808 
		gvGreyLight   = new Color(0.85490197f,0.85490197f,0.85490197f,1f);
	}
	// Update is called once per frame
	void Update () {
	}

}
