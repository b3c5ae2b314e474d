// Stand-in for the Facebook SDK, a sign-in and sharing service that is not rebuilt: Login logs in
// and answers its callback, API and Feed are printed, and API answers with no error and, as
// Texture, the image that its form carried.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { POST }

	public delegate void FacebookDelegate(FBResult result);

	public class FBResult
	{
		public string Error;
		public Texture2D Texture;
	}

	public static class FB
	{
		public static bool IsLoggedIn;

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
			if (formData.fields.ContainsKey("image")) result.Texture = new Texture2D((byte[])formData.fields["image"]);
			callback(result);
		}

		public static void Feed(string link, string linkName, string linkDescription, string picture)
		{
			Debug.Log("Facebook: feed " + link + " " + linkName + " " + linkDescription + " " + picture);
		}
	}
}
