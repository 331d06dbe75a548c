/*
 * Holds static state shared across scenes: the start, retry and game-over flags that scenes set
 * before loading the game scene, the medal sprite, and the sky and cloud colors that the camera
 * and clouds read. setRandomBackgroundColors picks one of three palettes.
 */
using UnityEngine;

public static class gameConfig {

	public static bool gameStart 		= true;
	public static bool gameRetry 		= false;
	public static bool gameOver 		= false;

	public static bool showTutorial 	= false;

	public static Sprite medalSprite 	= null;

	//control the render color of the background
	static Color gcColorSkyBlue 		= new Color(70f/255f,    195f/255f, 225f/255f, 1f);
	static Color gcColorSkyBrown 		= new Color(191f/255f,	169f/255f, 146f/255f, 1f);
	static Color gcColorSkyPurple 		= new Color(135f/255f,	129f/255f, 189f/255f, 1f);
	static Color gcColorCloudWhite 		= new Color(1f,    1f,    1f,    1f);
	static Color gcColorCloudBeige 		= new Color(0.73333335f,    0.76862746f,    0.7058824f,    1f);
	static Color gcColorSkyLavender 	= new Color(0.6666667f,    0.7411765f,    0.87058824f,    1f);

	public static Color gvColorSky 		= gcColorSkyBlue;
	public static Color gvColorClouds 	= gcColorCloudWhite;

	//function to set random background colors
	public static void setRandomBackgroundColors()
	{
		//get a random value between 0 to 5 to determin background color
		int lvRandomVal = Random.Range(0, 6);

		//generate the color
		if(lvRandomVal <= 3)
		{
			// Random.Range with ints excludes its upper bound, so values 0 to 3 keep blue and
			// white 4 times in 6, while 4 and 5 each give their palette 1 time in 6.
			gvColorSky 		= gcColorSkyBlue;
			gvColorClouds 	= gcColorCloudWhite;
		}

		if(lvRandomVal == 4)
		{
			gvColorSky 		= gcColorSkyBrown;
			gvColorClouds 	= gcColorCloudBeige;
		}

		if(lvRandomVal == 5)
		{
			gvColorSky 		= gcColorSkyPurple;
			gvColorClouds 	= gcColorSkyLavender;
		}
	}
}
