/*
 * Gives random post templates for Twitter and Facebook in the system language and posts to a
 * Facebook feed, logging in first when needed. The static instance is set in Start, so GetInstance
 * returns null until then.
 */
using UnityEngine;
using Facebook;

/// <summary>
/// Post templates in the system language (Korean, Japanese, else English): xxx stands for the best
/// score, &lt;c&gt; for a comma and [Gametitle] for the game's title.
/// </summary>
public class SocialPostString : MonoBehaviour {

	private static SocialPostString instance = null;

	/// <summary>
	/// Row 0 is Korean, row 1 Japanese and row 2 English, in both tables.
	/// </summary>
	private string[][] twitterStrings = {
		new string[] { "[Gametitle] xxx점 달성<c> 나를 이길 수 있을까?", "[Gametitle]에서 xxx점! 도전해 보세요" },
		new string[] { "[Gametitle]でxxx点<c>超えられるかな？", "[Gametitle]の記録はxxx点！挑戦してね" },
		new string[] { "I scored xxx in [Gametitle]<c> can you beat me?", "New best in [Gametitle]: xxx points!" }
	};
	private string[][] facebookStrings = {
		new string[] { "[Gametitle] 최고 점수 xxx점<c> 함께 해요!", "[Gametitle]에서 xxx점을 기록했어요" },
		new string[] { "[Gametitle]の最高記録はxxx点<c>一緒に遊ぼう！", "[Gametitle]でxxx点を取りました" },
		new string[] { "My best in [Gametitle] is xxx<c> come and play!", "I reached xxx points in [Gametitle]" }
	};

	void Start () {
		instance = this;
	}

	public static SocialPostString GetInstance()
	{
		return instance;
	}

	public string GetRandomTwitterString()
	{
		return RandomString(twitterStrings);
	}

	public string GetRandomFacebookString()
	{
		return RandomString(facebookStrings);
	}

	private string RandomString(string[][] strings)
	{
		string language = Application.systemLanguage.ToString();
		// Any language other than Korean or Japanese gets the English row.
		string[] list = strings[language == "Korean" ? 0 : language == "Japanese" ? 1 : 2];
		// The integer Random.Range excludes its upper bound, so either of the two templates can be
		// picked.
		return list[Random.Range(0, list.Length)];
	}

	public void CallFBLogin(string url, string title, string text, string picture)
	{
		if (FB.IsLoggedIn) {
			FB.Feed(url, title, text, picture);
			return;
		}
		// When login fails or is cancelled, nothing is posted.
		FB.Login("email,publish_actions", result => {
			if (FB.IsLoggedIn)
				FB.Feed(url, title, text, picture);
		});
	}
}
