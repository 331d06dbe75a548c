using UnityEngine;

/// <summary>
/// Static pass-throughs to Unity's PlayerPrefs, so callers need no instance of this component.
/// </summary>
public class customPlayerPrefs : MonoBehaviour {

	public static void	setInt(string	ivVariable, int	ivValue) {
		PlayerPrefs.SetInt(ivVariable, ivValue);
	}

	public static int getInt(string ivVariable) {
		int	lvRetVal = 0;
		// A key that was never set reads as 0.
		lvRetVal = PlayerPrefs.GetInt(ivVariable);
		return lvRetVal;
	}

	public 	static string getString(string ivVariable) {
		string	lvRetString = string.Empty;
		// A key that was never set reads as PlayerPrefs' default.
		lvRetString = PlayerPrefs.GetString(ivVariable);
		return lvRetString;
	}

	public static void setString(string ivVariable, string ivValue) {
		PlayerPrefs.SetString(ivVariable, ivValue);
	}

}
