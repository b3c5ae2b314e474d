using UnityEngine;

/// <summary>
/// The round's clock: while it runs the time left falls with the game's time and the bar shows
/// time left over full time. At 5 s left it starts the countdown once; time added above 5 s
/// cancels it.
/// </summary>
public class TimeGauge : MonoBehaviour {

	public float totalTime;
	public GameObject gauge;
	public GameObject alertBackGround;

	private AlertBackGround alertBackGroundScript;
	private float remainTime;
	private bool isRunning;
	private bool isCounting;

	void Start () {
		remainTime = totalTime;
		alertBackGroundScript = alertBackGround.GetComponent<AlertBackGround>();
	}

	public void Stop()
	{
		isRunning = false;
	}

	public void Resume()
	{
		isRunning = true;
	}

	public void AddTotalTime(float time)
	{
		remainTime += time;
		if (isCounting && remainTime > 5f) {
			isCounting = false;
			alertBackGroundScript.Stop();
		}
	}

	void Update () {
		if (!isRunning)
			return;
		remainTime -= Time.deltaTime;
		if (remainTime < 0f)
			remainTime = 0f;
		gauge.transform.localScale = new Vector3(Mathf.Clamp01(remainTime / totalTime), 1f, 1f);

		if (remainTime <= 5f && !isCounting) {
			isCounting = true;
			alertBackGroundScript.StartCountAnimation();
		}
	}
}
