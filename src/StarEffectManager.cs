using UnityEngine;

/// <summary>
/// Stars that burst from a point, fade out and are removed.
/// </summary>
public class StarEffectManager : MonoBehaviour {

	public GameObject star;

	public void showStarEffect(Vector3 position, int count)
	{
		for (int i = 0; i < count; i++) {
			GameObject starObj = (GameObject)Instantiate(star, position, Quaternion.identity);
			iTween.MoveTo(starObj, iTween.Hash("x", position.x + Random.Range(-1f, 1f), "y", position.y + Random.Range(0.5f, 1.5f),
			                                   "easeType", "easeOutExpo", "time", 0.5f));
			iTween.FadeTo(starObj, iTween.Hash("alpha", 0f, "easeType", "linear", "time", 0.5f));
			Destroy(starObj, 0.5f);
		}
	}
}
