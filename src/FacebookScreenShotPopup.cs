/*
 * Shows a share-result message. SetSuccess and SetFailed each activate this object and set the
 * label to Korean or Japanese text, or to English for any other system language.
 */
using UnityEngine;

public class FacebookScreenShotPopup : MonoBehaviour {
	public UILabel label;
	public GameObject popup;

	// Use this for initialization
	void Start () {
	}

	public void SetSuccess()
	{
		gameObject.SetActive (true);
		if(Application.systemLanguage.ToString()=="Korean")
		{
			label.text = "게시물이 등록되었습니다";
		}
		else if(Application.systemLanguage.ToString()=="Japanese")
		{
			label.text = "正常に投稿されました";
		}
		else
		{
			label.text = "You shared this post";
		}
	}
	
	public void SetFailed()
	{
		gameObject.SetActive (true);
		if(Application.systemLanguage.ToString()=="Korean")
		{
			label.text = "게시물이 등록되지 않았습니다";
		}
		else if(Application.systemLanguage.ToString()=="Japanese")
		{
			label.text = "投稿に失敗しました";
		}
		else
		{
			label.text = "You failed to share this post";
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
