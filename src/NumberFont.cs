/*
 * Draws a number as a row of digit sprites on child objects that are made on demand and reused.
 * SetDestScore starts a count from 0 that Update advances each frame until it reaches the target
 * after countTime, and AnimState reports whether it is still running. The alpha is stored so
 * digits made later still match SetAlpha.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows a number as digit sprites, one child object a digit from left to right, and can count the
/// shown number up to a score.
/// </summary>
public class NumberFont : MonoBehaviour {

	public Sprite[] numberSprites;
	public float digitWidth = 0.3f;
	public float countTime = 1f;

	private List<SpriteRenderer> digits = new List<SpriteRenderer>();
	private float alpha = 1f;
	private int destScore;
	private float countElapsed;
	private bool isCounting;

	public void SetNumberSprites(int number, int sortingOrder)
	{
		string text = number.ToString();
		for (int i = 0; i < text.Length; i++) {
			// A new digit child is made only when the number is longer than any shown before;
			// existing ones are reused.
			if (i == digits.Count) {
				GameObject digit = new GameObject("digit");
				digit.transform.parent = transform;
				digits.Add(digit.AddComponent<SpriteRenderer>());
			}
			digits[i].gameObject.SetActive(true);
			digits[i].transform.localPosition = new Vector3(i * digitWidth, 0, 0);
			digits[i].sprite = numberSprites[text[i] - '0'];
			digits[i].sortingOrder = sortingOrder;
			digits[i].color = new Color(1f, 1f, 1f, alpha);
		}
		// Digits past the new length are hidden: showing 56 after 1234 hides the third and fourth.
		for (int i = text.Length; i < digits.Count; i++) {
			digits[i].gameObject.SetActive(false);
		}
	}

	public void SetDestScore(int score)
	{
		destScore = score;
		countElapsed = 0f;
		isCounting = true;
		SetNumberSprites(0, 0);
	}

	public bool AnimState()
	{
		return isCounting;
	}

	public void SetAlpha(float value)
	{
		alpha = value;
		foreach (SpriteRenderer digit in digits) {
			digit.color = new Color(1f, 1f, 1f, alpha);
		}
	}

	void Update () {
		if (isCounting) {
			countElapsed += Time.deltaTime;
			// The last frame still draws destScore once, because the fraction is clamped to 1.
			isCounting = countElapsed < countTime;
			// With destScore 500 and countTime 1, 0.25 s in shows 125.
			SetNumberSprites((int)(destScore * Mathf.Min(countElapsed / countTime, 1f)), 0);
		}
	}
}
