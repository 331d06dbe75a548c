using UnityEngine;

/// <summary>
/// Posts the leaderboard's feed story. The SDK is initialised once per app run
/// (facebookController.gvFbInit) and the player is logged in when needed.
/// </summary>
public class facebookIntegration : MonoBehaviour {

	private string gvPicture;
	private string gvLinkName;
	private string gvLinkDescription;
	private string gvLinkCaption;

	public void postFbFeed(string ivPicture, string ivLinkName, string ivLinkDescription, string ivLinkCaption) {
		gvPicture = ivPicture;
		gvLinkName = ivLinkName;
		gvLinkDescription = ivLinkDescription;
		gvLinkCaption = ivLinkCaption;

		if (!facebookController.gvFbInit) {
			FB.Init(onInitComplete);
		} else {
			loginAndPost();
		}
	}

	void onInitComplete() {
		facebookController.gvFbInit = true;
		loginAndPost();
	}

	void loginAndPost() {
		if (FB.IsLoggedIn) {
			postFeed();
		} else {
			FB.Login("publish_actions", onLogin);
		}
	}

	void onLogin(FBResult ivResult) {
		if (FB.IsLoggedIn) {
			postFeed();
		}
	}

	void postFeed() {
		FB.Feed(linkName: gvLinkName, linkCaption: gvLinkCaption, linkDescription: gvLinkDescription, picture: gvPicture);
	}
}
