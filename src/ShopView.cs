/*
 * The upgrade window reads HeyCoin and the two upgrade levels from PlayerPrefs and fills each item
 * with its level, price and current and next values from Common. Buying writes the new coin total
 * and level back, redraws the window and opens the level-up popup.
 */
using UnityEngine;

/// <summary>
/// The upgrade window: fever time (UpgradeLV0) and potato time (UpgradeLV2), bought with HeyCoin.
/// </summary>
public class ShopView : MonoBehaviour {

	public UIUpgradeItem feverItem;
	public UIUpgradeItem potatoItem;
	public UILabel coin;
	public GameObject lvUpPopup;

	public void UpdateCoin()
	{
		int heyCoin = PlayerPrefs.GetInt("HeyCoin");
		coin.text = heyCoin.ToString();
		InitItem(feverItem, "UpgradeLV0", Common.feverCosts, Common.feverTimes, "upgrade_fever", heyCoin);
		InitItem(potatoItem, "UpgradeLV2", Common.potatoCosts, Common.potatoAddTimes, "upgrade_potato", heyCoin);
	}

	private void InitItem(UIUpgradeItem item, string key, int[] costs, float[] values, string spriteName, int heyCoin)
	{
		int lv = PlayerPrefs.GetInt(key);
		// At maxLV the cost passed is 0; for fever at level 3 it is feverCosts[3], 400.
		item.Init(lv, lv < Common.maxLV ? costs[lv] : 0, heyCoin, spriteName);
		// At maxLV the "next" value repeats the current one, 10s and 10s for fever. Level 3 shows
		// 6.5s and 7s.
		item.SetDesc(values[lv] + "s", values[lv < Common.maxLV ? lv + 1 : lv] + "s");
	}

	void BuyUpgrade0()
	{
		Buy(feverItem, "UpgradeLV0", Common.feverCosts);
	}

	void BuyUpgrade2()
	{
		Buy(potatoItem, "UpgradeLV2", Common.potatoCosts);
	}

	private void Buy(UIUpgradeItem item, string key, int[] costs)
	{
		int lv = PlayerPrefs.GetInt(key);
		// The price is taken at the level held before buying, then the level goes up by one.
		PlayerPrefs.SetInt("HeyCoin", PlayerPrefs.GetInt("HeyCoin") - costs[lv]);
		PlayerPrefs.SetInt(key, lv + 1);
		UpdateCoin();
		item.SetTweenAlpha(lv);
		lvUpPopup.SetActive(true);
	}

	public void Cancel()
	{
		lvUpPopup.SetActive(false);
	}

	public void controlUpgradeBtn(bool enable)
	{
		if (enable) {
			// Enabling redraws both items through UpdateCoin rather than setting the buy buttons
			// directly.
			UpdateCoin();
		} else {
			feverItem.btnBuy.isEnabled = false;
			potatoItem.btnBuy.isEnabled = false;
		}
	}
}
