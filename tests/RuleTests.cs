/*
 * Checks the game rules behind the menus: score streaks and fever, unlock scores, coin rewards,
 * achievement reporting, review and interstitial limits, continue options, potato timing and shop
 * limits. Cases play real rounds through Sort and SortUntil and read the score off its digit
 * sprites. Where a check spans many sorts, they gather the drained log into one string.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests : Play
{
	[Fact]
	public void StreakMultiplierRisesAfterThirtyAndFeverStartsAtEachTenth()
	{
		StartGame();
		int last = 0, hundreds = 0;
		string log = string.Empty;
		// The first call sees the score before any sort; then 31 gains of 100 come before the
		// first gain of 120, and three fever ends are logged by then.
		SortUntil(() => {
			int gain = Number("score") - last;
			last += gain;
			log += Printed();
			if (gain == 100) hundreds++;
			return gain == 120;
		});
		Assert.Equal(31, hundreds);
		Assert.Equal(3, log.Split("Audio: stop feverBGM").Length - 1);
	}

	[Fact]
	public void MissStartsTheFeverStreakAgain()
	{
		StartGame();
		Sort(times: 9);
		// Nine correct sorts and then a miss; after it, ten correct sorts bring no fever, and the
		// eleventh does.
		Sort(false);
		Do("wait 0.5");
		Sort(times: 10);
		Assert.Null(Find("fever"));
		Sort();
		Assert.NotNull(Find("fever"));
	}

	[Fact]
	public void KindsOpenAtTheirScoresAndTheRoundEndPaysACoinPerTenThousand()
	{
		PlayerPrefs.SetInt("ADContinueCount", 5);
		StartGame();
		foreach (var (pin, score) in new[] { ("centerLeftPin", 1000), ("centerRightPin", 3000), ("bottomLeftPin", 6000), ("bottomRightPin", 10000) }) {
			SortUntil(() => Find(pin) != null);
			// Each pin appears once the score crosses its threshold, checked within 156 points
			// above it.
			Assert.InRange(Number("score"), score, score + 156);
		}
		// One coin per whole 10,000, so a score of 10,100 pays +1.
		int coins = Number("score") / 10000;
		GameOver();
		Assert.Equal("+" + coins, Text("addHeyCoinLabel"));
		// Declining the continue still lowers the stored ad count from 5 to 4.
		Assert.Equal(4, Pref("ADContinueCount"));
	}

	[Fact]
	public void AchievementsReportOnTheirThresholdAndAllPassedOnesAtTheEnd()
	{
		// Counts one short: one miss reaches 999 and one potato hit reaches 10, each reported
		// during play, while the already passed MISS777 waits for the round end.
		PlayerPrefs.SetInt("MissMatchCount", 998);
		PlayerPrefs.SetInt("PotatoHitCount", 9);
		StartGame();
		Sort(false);
		string log = Printed();
		Assert.Contains("Social: achievement MISS999", log);
		Assert.DoesNotContain("MISS777", log);
		Do("wait 0.5");
		// Printed drains the log, so the output is appended on each check until COMBO20 appears.
		SortUntil(() => (log += Printed()).Contains("COMBO20"));
		Assert.Contains("Social: achievement POTATO10", log);
		GameOver();
		log = Printed();
		Assert.Contains("Social: achievement MISS777", log);
		Assert.Contains("Social: achievement MISS999", log);
		Assert.Contains("Social: achievement POTATO10", log);
		Assert.DoesNotContain("POTATO100", log);
	}

	[Fact]
	public void FirstGameOverShowsNoInterstitialAndARatedGameAsksNoReview()
	{
		StartGame();
		// Four game overs before this one, but already rated, so no review popup appears and the
		// count resets to 0.
		PlayerPrefs.SetInt("GameOverReview", 4);
		PlayerPrefs.SetInt("GameOverReviewClick", 1);
		GameOver();
		Do("wait 0.2");
		// The first game over sets GameOverAd to 1 without showing an interstitial.
		Assert.DoesNotContain("AdMob: interstitial shown", Printed());
		Assert.Equal(1, Pref("GameOverAd"));
		Assert.Null(Find("reviewPopup"));
		Assert.Equal(0, Pref("GameOverReview"));
	}

	[Fact]
	public void ContinueGreysOutCoinsUnderTwoHundredAndAdsWhileCounted()
	{
		// IsFirstCoin keeps the start grant away so coins stay at 100, below the 200 a coin
		// continue needs.
		PlayerPrefs.SetInt("IsFirstCoin", 1);
		PlayerPrefs.SetInt("HeyCoin", 100);
		PlayerPrefs.SetInt("ADContinueCount", 3);
		StartGame();
		WaitFor(() => Find("continuePopup") != null);
		Do("tap useCoinButton", "tap adButton");
		// A red channel of 0.5 marks a greyed button; tapping either one changes no count and
		// opens no continue.
		Assert.Equal(0.5f, Find("useCoinButton").GetComponent<SpriteRenderer>().color.r);
		Assert.Equal(0.5f, Find("adButton").GetComponent<SpriteRenderer>().color.r);
		Assert.Null(Find("continueButton"));
		Assert.Equal(100, Pref("HeyCoin"));
		Assert.Equal(3, Pref("ADContinueCount"));
		Assert.Equal("remain3", SpriteOf("adRemain"));
		Assert.Equal("ad_alert_eng", SpriteOf("adAlert"));
	}

	[Fact]
	public void PotatoAfterFiveSecondsLeftCancelsTheCountdown()
	{
		StartGame();
		SortUntil(() => Front().sprite.name == "potato");
		// Waits for the alert countdown that the potato brings, then clears the potato 0.5 s into
		// it.
		WaitFor(() => Find("alertCount") != null);
		Do("wait 0.5");
		Sort();
		Assert.Null(Find("alertCount"));
		// Five more seconds pass without the round ending.
		Do("wait 5");
		Assert.Null(Find("continuePopup"));
	}

	[Fact]
	public void ShopCannotBuyWithTooFewCoinsOrAtTheTopLevel()
	{
		PlayerPrefs.SetInt("IsFirstCoin", 1);
		// 50 coins is below the 100 the first fever level costs, and potato level 10 is its top.
		PlayerPrefs.SetInt("HeyCoin", 50);
		PlayerPrefs.SetInt("UpgradeLV2", 10);
		Do("wait 0.5", "click upgradeButton", "click feverItemBuy");
		Assert.False(Enabled("feverItemBuy"));
		Assert.Equal(0, Pref("UpgradeLV0"));
		PlayerPrefs.SetInt("HeyCoin", 5000);
		// With 5000 coins the fever item can be bought again, but the maxed potato item cannot.
		Do("click closeUpgradeButton", "click upgradeButton", "click potatoItemBuy");
		Assert.Equal("MAX", Text("potatoItemNextLV"));
		Assert.False(Enabled("potatoItemBuy"));
		Assert.Equal(10, Pref("UpgradeLV2"));
		Assert.True(Enabled("feverItemBuy"));
	}
}
