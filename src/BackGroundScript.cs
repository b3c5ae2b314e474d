using UnityEngine;

public class BackGroundScript : MonoBehaviour {

	public GameObject[] backGrounds;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Index 0 is the normal background and index 1 the fever one; exactly one is left active.
	/// </summary>
	public void ShowBackGround(bool isFever)
	{
		if(!isFever)
		{
			backGrounds[0].SetActive(true);
			backGrounds[1].SetActive(false);
		}
		else
		{
			backGrounds[0].SetActive(false);
			backGrounds[1].SetActive(true);
		}
	}


	// Update is called once per frame
	void Update () {
	
	}
}
