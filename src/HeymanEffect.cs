using UnityEngine;

/// <summary>
/// The sorted character flying off to its side; it goes back to the pool when it arrives.
/// </summary>
public class HeymanEffect : MonoBehaviour {

	public void SetSprite(int kind, Sprite sprite)
	{
		gameObject.layer = kind;
		GetComponent<SpriteRenderer>().sprite = sprite;
	}

	public void SetDirectionAndMoveInTimeAndAnimation(bool isLeft, float time, int kind)
	{
		iTween.MoveTo(gameObject, iTween.Hash("x", isLeft ? -4f : 4f, "easeType", "easeOutExpo", "time", time));
		Invoke("ReturnToPool", time);
	}

	private void ReturnToPool()
	{
		GameObjectPoolManager.Destroy(gameObject);
	}
}
