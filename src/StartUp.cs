using UnityEngine;

/// <summary>
/// The start animation: it pops up at the start of a round or a continue and hides itself after
/// the 3 s that HeymanManager waits for it.
/// </summary>
public class StartUp : MonoBehaviour {

	public void StartAnimation()
	{
		gameObject.SetActive(true);
		transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "easeType", "spring", "time", 0.5f));
		Invoke("EndAnimation", 3f);
	}

	private void EndAnimation()
	{
		gameObject.SetActive(false);
	}
}
