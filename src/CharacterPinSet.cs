/*
 * Manages six pin-set slots, each showing one character sprite. Start hides the four center and
 * bottom slots. SetPinSetSprite then gives every slot its sprite by index, and the Show methods
 * later reveal the center or bottom slot on one side.
 */
using UnityEngine;

public class CharacterPinSet : MonoBehaviour {

	public Sprite blackHeymManPinSetSprite;
	public Sprite greenHeymManPinSetSprite;
	public Sprite redHeymManPinSetSprite;

	public Sprite blueEnemyPinSetSprite;
	public Sprite purpleEnemyPinSetSprite;
	public Sprite redEnemyPinSetSprite;

	public GameObject topLeftPinSet;
	public GameObject topRightPinSet;
	public GameObject centerLeftPinSet;
	public GameObject centerRightPinSet;
	public GameObject bottomLeftPinSet;
	public GameObject bottomRightPinSet;

	// Use this for initialization
	void Start () {
		centerLeftPinSet.SetActive (false);
		centerRightPinSet.SetActive (false);
		bottomLeftPinSet.SetActive (false);
		bottomRightPinSet.SetActive (false);
	}
	/// <summary>
	/// Assigns sprites to all six slots at once, hidden ones included, so a slot already shows its
	/// character when a Show method activates it.
	/// </summary>
	public void SetPinSetSprite(int topLeftIndex, int topRightIndex, int centerLeftIndex, int centerRightIndex, int bottomLeftIndex, int bottomRightIndex )
	{
		SetSpriteGameObject(topLeftPinSet, topLeftIndex);
		SetSpriteGameObject(topRightPinSet, topRightIndex);
		SetSpriteGameObject(centerLeftPinSet, centerLeftIndex);
		SetSpriteGameObject(centerRightPinSet, centerRightIndex);
		SetSpriteGameObject(bottomLeftPinSet, bottomLeftIndex);
		SetSpriteGameObject(bottomRightPinSet, bottomRightIndex);
	}

	private void SetSpriteGameObject(GameObject obj, int characterIndex)
	{
		SpriteRenderer render = obj.GetComponent<SpriteRenderer> ();
		//0,1,2 hey man 3,4,5 enemy
		switch (characterIndex) {
		case 0:
			render.sprite = blackHeymManPinSetSprite;
			break;
		case 1:
			render.sprite = greenHeymManPinSetSprite;
				break;
		case 2:
			render.sprite = redHeymManPinSetSprite;
			break;
		case 3:
			render.sprite = blueEnemyPinSetSprite;
			break;
		case 4:
			render.sprite = purpleEnemyPinSetSprite;
			break;
		case 5:
			render.sprite = redEnemyPinSetSprite;
			break;
		}
	}

	public void ShowBottomCharacterPinSetSprite(int left)
	{
		// 0 means left, and every other value, such as 1 or -1, shows the right slot. Neither Show
		// method hides the other side.
		if (left == 0) {	
			bottomLeftPinSet.SetActive(true);
		} else {
			bottomRightPinSet.SetActive(true);
		}
	}

	public void ShowCenterCharacterPinSetSprite(int left)
	{
		if (left == 0) {	
			centerLeftPinSet.SetActive(true);
		} else {
			centerRightPinSet.SetActive (true);
		}
	}

	
	// Update is called once per frame
	void Update () {
	
	}
}
