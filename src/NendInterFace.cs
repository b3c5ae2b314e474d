using UnityEngine;

/// <summary>
/// Shows and hides Nend's banner; kept across levels.
/// </summary>
public class NendInterFace : MonoBehaviour {

	private static NendInterFace instance = null;
	public NendAdBanner banner;

	void Start () {
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public static NendInterFace GetInstance()
	{
		return instance;
	}

	public void ShowAndResume()
	{
		banner.Show();
	}

	public void HideAndPause()
	{
		banner.Hide();
	}
}
