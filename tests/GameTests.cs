using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of the game level (2).
public class GameTests : Play
{
	[Fact]
	public void RoundStartsAfterTheTutorialOnTheFirstRunAndAtOnceLater()
	{
		Do("wait 0.5", "click startButton", "wait 1");
		Assert.NotNull(Find("tutorial"));
		Do("tap tutorial");
		// Tapping the tutorial sets IsFirstExecute to 1. That is why the restart at the end of
		// this test goes straight to startUp without it.
		Assert.Equal(1, Pref("IsFirstExecute"));
		Assert.Null(Find("tutorial"));
		Assert.NotNull(Find("startUp"));
		// Keys pressed during the start-up count must not score, sweat or drain the gauge. At 2.7
		// s the round has not begun.
		Do("key a", "key s", "wait 2.7");
		Assert.Equal(0, Number("score"));
		Assert.Null(Find("sweat(Clone)"));
		Assert.Equal(1f, Gauge());
		Assert.DoesNotContain("play playBGM", Printed());
		// The round begins between 2.7 s and 3.0 s. Only then does playBGM start and the gauge
		// fall.
		Do("wait 0.3");
		Assert.Contains("Audio: play playBGM", Printed());
		Assert.Null(Find("startUp"));
		Assert.True(Gauge() < 1);

		GameOver();
		Do("click restartButton", "wait 0.1");
		Assert.Null(Find("tutorial"));
		Assert.NotNull(Find("startUp"));
	}

	[Fact]
	public void SortingScoresARightSideAndPunishesAWrongOne()
	{
		StartGame();
		SpriteRenderer front = Front();
		Sort();
		Assert.Equal(100, Number("score"));
		Assert.NotNull(Find("star(Clone)"));
		Assert.NotNull(Find("effect(Clone)"));
		Assert.Equal(front, Engine.objects.Where(o => o.name == "character(Clone)").Select(o => o.GetComponent<SpriteRenderer>()).OrderBy(r => r.sortingOrder).First());

		Printed();
		Sort(false);
		Assert.Equal(100, Number("score"));
		Assert.NotNull(Find("sweat(Clone)"));
		Assert.Contains("Audio: play wrongSE", Printed());
		// A right sort straight after a miss still scores nothing. 0.4 s later, a sort by the
		// buttons scores 100 again.
		Sort();
		Assert.Equal(100, Number("score"));
		Do("wait 0.4");
		Sort(buttons: true);
		Assert.Equal(200, Number("score"));
	}

	[Fact]
	public void ComboShowsFromTheSecondRightSortAndEndsOnAMissOrTimeout()
	{
		StartGame();
		Sort();
		Assert.Null(Find("combo"));
		// The shown number is one less than the streak: three right sorts show 2. After the
		// one-second timeout, two sorts show only 1.
		Sort(times: 2);
		Assert.Equal(2, Number("combo"));
		Do("wait 1");
		Assert.Null(Find("combo"));
		Sort(times: 2);
		Assert.Equal(1, Number("combo"));
		Sort(false);
		Assert.Null(Find("combo"));
	}

	[Fact]
	public void FeverTurnsEveryCharacterScoresMoreAndEndsAfterItsTime()
	{
		StartGame();
		// Ten right sorts do not start fever; the eleventh does.
		Sort(times: 10);
		Assert.Null(Find("feverBackGround"));
		Printed();
		Sort();
		Assert.NotNull(Find("fever"));
		Assert.NotNull(Find("feverBackGround"));
		Assert.Contains("Audio: play feverBGM", Printed());
		Assert.All(Engine.objects.Where(o => o.active && o.name == "character(Clone)"), o => Assert.Matches("fever|potato", o.GetComponent<SpriteRenderer>().sprite.name));
		int score = Number("score");
		// In fever a right sort scores 130, against 100 outside it.
		Sort();
		Assert.Equal(score + 130, Number("score"));
		float start = Engine.time;
		SortUntil(() => Find("feverBackGround") == null);
		// Fever lasts about 5 s; the range allows for the steps SortUntil takes.
		Assert.InRange(Engine.time - start, 4.7f, 5.2f);
		Assert.NotNull(Find("normalBackGround"));
	}

	[Fact]
	public void PotatoAddsTimeWithTheBoughtUpgrade()
	{
		Do("wait 0.5", "click upgradeButton", "click potatoItemBuy", "click closeUpgradeButton");
		StartGame();
		SortUntil(() => Front().sprite.name == "potato");
		float gauge = Gauge();
		Printed();
		Sort();
		// The gauge is a share of 30 s, so a potato with the bought upgrade adds about 2 s, a rise
		// of 2/30 ≈ 0.067.
		Assert.InRange((Gauge() - gauge) * 30, 1.9f, 2.1f);
		Assert.Contains("Audio: play potatoSE", Printed());
		Assert.NotNull(Find("potatoEffect(Clone)"));
	}

	[Fact]
	public void ThirdKindOpensAtItsScore()
	{
		StartGame();
		// At 100 a sort, 900 points leave the third pin closed, and the tenth sort, reaching 1000,
		// opens it.
		Sort(times: 9);
		Assert.Null(Find("centerLeftPin"));
		Printed();
		Sort();
		Assert.NotNull(Find("centerLeftPin"));
		Assert.Contains("Audio: play addCharacterSE", Printed());
		SortUntil(() => Engine.objects.Any(o => o.active && o.name == "character(Clone)" && o.GetComponent<SpriteRenderer>().sprite.name == SpriteOf("centerLeftPin")));
	}

	[Fact]
	public void PauseButtonAppPauseAndAdFreezeTheGameUntilResumed()
	{
		StartGame();
		Do("tap pauseButton");
		Assert.NotNull(Find("pausePopup"));
		Assert.False(Enabled("leftButton"));
		float gauge = Gauge();
		Do("wait 1");
		Assert.Equal(gauge, Gauge());
		Do("tap resumeButton", "wait 0.5");
		Assert.Null(Find("pausePopup"));
		Assert.True(Enabled("rightButton"));
		Assert.True(Gauge() < gauge);

		Do("pause");
		Assert.NotNull(Find("pausePopup"));
		Do("key escape");
		Assert.Null(Find("pausePopup"));

		AdmobInterface.GetInstance().loadInterstitial();
		AdmobInterface.GetInstance().ShowInterstitial();
		Assert.NotNull(Find("pausePopup"));
		// An AdMob interstitial pauses the game like the pause button and sets the time scale to
		// 0.
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TimeOutCountsDownFromFiveThenDropsTheGameOverSprite()
	{
		StartGame();
		WaitFor(() => Find("alertCount") != null);
		// The count appears once less than 5 of the 30 gauge seconds remain. count5 to count1 then
		// step once a second.
		Assert.InRange(Gauge() * 30, 4.8f, 5f);
		Do("wait 0.5");
		Assert.Equal("count5", SpriteOf("alertCount"));
		Do("wait 4");
		Assert.Equal("count1", SpriteOf("alertCount"));
		Do("wait 1");
		Assert.Equal("gameover", SpriteOf("alertCount"));
		Assert.Equal(1.5f, Find("alertCount").transform.position.y);
	}

	[Fact]
	public void ContinueOnceByCoinsOrByAnAd()
	{
		StartGame();
		WaitFor(() => Find("continuePopup") != null);
		// Continuing by coins takes 200 of the first 300, leaving 100, and the coin button is then
		// gone, so it works once.
		Assert.Equal(300, Number("heyCoinNumber"));
		Do("tap useCoinButton");
		Assert.Equal(100, Pref("HeyCoin"));
		Assert.Null(Find("useCoinButton"));
		Do("tap continueButton");
		Assert.Null(Find("continuePopup"));
		Assert.Null(Find("alertCount"));
		Do("wait 3.5");
		// After continuing and a 3.5 s wait, the gauge holds 9.4 to 10 of its 30 seconds.
		Assert.InRange(Gauge() * 30, 9.4f, 10f);
		WaitFor(() => Engine.loadedLevel == 3);

		Do("click restartButton");
		WaitFor(() => Find("continuePopup") != null);
		Printed();
		Do("tap adButton");
		Assert.Equal(5, Pref("ADContinueCount"));
		Assert.Contains("Unity Ads: shown", Printed());
		Do("tap continueButton", "wait 3.5");
		Assert.InRange(Gauge() * 30, 9.4f, 10f);
	}

	[Fact]
	public void RoundEndReportsSavesAndLoadsTheResult()
	{
		StartGame();
		PlayerPrefs.SetInt("GameOverAd", 1);
		Sort(times: 3);
		GameOver();
		string printed = Printed();
		Assert.Equal(3, Engine.loadedLevel);
		// Three sorts give 300 points and a best combo of 2, since the combo counts from the
		// second right sort.
		Assert.Contains("Social: score 300 to BEST_SCORE", printed);
		Assert.Contains("Social: score 2 to BEST_COMBO", printed);
		Assert.Contains("AdMob: interstitial shown", printed);
		Assert.Equal(300, Pref("CurrentScore"));
		// Round end sets ADContinueCount to -1. After showing the interstitial it sets GameOverAd
		// back to 0, and it counts this game over into GameOverReview.
		Assert.Equal(-1, Pref("ADContinueCount"));
		Assert.Equal(0, Pref("GameOverAd"));
		Assert.Equal(1, Pref("GameOverReview"));
	}
}
