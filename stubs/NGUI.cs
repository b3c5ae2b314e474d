// Stand-in for NGUI, the UI kit: widgets hold their sprite name, text and alpha, a button takes the
// click that NGUI's camera sends it (SendMessage "OnClick") and calls the method that the scene
// binds to it while it is enabled, and tweens run in Engine's frame loop.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Disabled }
}

public class UIButton : UIButtonColor
{
	public string normalSprite;
	public string pressedSprite;
	public State state;
	public GameObject target;
	public string functionName;
	bool mEnabled = true;

	public bool isEnabled { get { return enabled && mEnabled; } set { mEnabled = value; } }

	public void SetState(State state, bool immediate) { this.state = state; }

	void OnClick()
	{
		if (isEnabled) target.SendMessage(functionName);
	}
}

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, PingPong }

	public float duration = 1f;
	public Style style;
	float factor;
	bool playing;

	public void Play() { factor = 0; playing = true; }

	public void Sample(float factor, bool isFinished) { OnUpdate(factor); }

	protected abstract void OnUpdate(float factor);

	void Update()
	{
		if (!playing) return;
		factor += duration > 0 ? Time.deltaTime / duration : 1;
		if (style == Style.Once && factor >= 1) { factor = 1; playing = false; }
		float f = factor % 2;
		Sample(f > 1 ? 2 - f : f, !playing);
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		GetComponent<UIWidget>().alpha = from + (to - from) * factor;
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tw = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		tw.from = go.GetComponent<UIWidget>().alpha;
		tw.to = alpha;
		tw.duration = duration;
		tw.Play();
		return tw;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = from + (to - from) * factor;
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tw = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tw.from = go.transform.localPosition;
		tw.to = pos;
		tw.duration = duration;
		tw.Play();
		return tw;
	}
}
