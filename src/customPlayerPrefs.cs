/*
 * Static pass-throughs to Unity's PlayerPrefs for int and string values stored under a key.
 */
using UnityEngine;

public class customPlayerPrefs : MonoBehaviour {

	public static void	setInt(string	ivVariable, int	ivValue) {
		PlayerPrefs.SetInt(ivVariable, ivValue);
	}

	/// <summary>
	/// Yields 0 for a key never set.
	/// </summary>
	public static int getInt(string ivVariable) {
		return PlayerPrefs.GetInt(ivVariable);
	}

	public 	static string getString(string ivVariable) {
		return PlayerPrefs.GetString(ivVariable);
	}

	public static void setString(string ivVariable, string ivValue) {
		PlayerPrefs.SetString(ivVariable, ivValue);
	}

}
