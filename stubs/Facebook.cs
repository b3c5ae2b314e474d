// Stand-in for the Facebook SDK, a sign-in and sharing service that is not rebuilt: Login logs in
// and answers its callback, API and Feed are printed, and API answers with no error and, as
// Text, the id of the new post.
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { POST }

	public delegate void FacebookDelegate(FBResult result);

	public class FBResult
	{
		public string Error;
		public string Text;
	}

	public static class FB
	{
		public static bool IsLoggedIn;
		static int posts;

		public static void Login(string scope, FacebookDelegate callback)
		{
			IsLoggedIn = true;
			Debug.Log("Facebook: logged in");
			callback(new FBResult());
		}

		public static void Logout() { IsLoggedIn = false; }

		public static void API(string query, HttpMethod method, FacebookDelegate callback, WWWForm formData)
		{
			Debug.Log("Facebook: " + method + " " + query + " " + formData.fields["message"]);
			FBResult result = new FBResult();
			result.Text = "{\"id\":\"" + ++posts + "\"}";
			callback(result);
		}

		public static void Feed(string link, string linkName, string linkDescription, string picture)
		{
			Debug.Log("Facebook: feed " + link + " " + linkName + " " + linkDescription + " " + picture);
		}
	}
}
