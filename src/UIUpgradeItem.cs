/*
 * Fills one upgrade row: Init sets the level pips, level labels, cost and buy-button state,
 * SetDesc fills two description labels, and SetTweenAlpha pulses one pip. Init strips any pulse
 * SetTweenAlpha added, so calling Init again leaves every pip steady.
 */
using UnityEngine;

public class UIUpgradeItem : MonoBehaviour {
	public UISprite spName;
	public GameObject[] count;
	public UIButton btnBuy;
	public UILabel[] lbLV;
	public UILabel[] lbDesc;
	public UILabel lbCost;

	public void Init(int lv, int cost, int money, string name){

		if (lv == Common.maxLV){
			spName.spriteName = "upgrade_max";
			lbLV[0].text = "LV 10";
			lbLV[1].text = "MAX";
			// count needs at least Common.maxLV entries; at max level every pip shows.
			for (int i = 0; i < Common.maxLV; i++){
				RemoveTweenAlpha(count[i]);
				count[i].SetActive(true);
			}
			lbCost.text = string.Empty;
		}else{
			spName.spriteName = "upgrade_preview";
			lbLV[0].text = "LV " + lv.ToString();
			lbLV[1].text = "LV " + (lv + 1).ToString();
			for (int i = 0; i < Common.maxLV; i++){
				RemoveTweenAlpha(count[i]);
				// Pips below lv are lit: lv 3 lights indices 0 to 2.
				if (i >= lv){
					count[i].SetActive(false);
				}else{
					count[i].SetActive(true);
				}
			}
			lbCost.text = cost.ToString();
			spName.spriteName = name;
			btnBuy.normalSprite = "upgrade_preview";
		}

		if (cost > money){  //money not enough
			btnBuy.SetState(UIButtonColor.State.Disabled, true);
			btnBuy.isEnabled = false;
		}else{
			btnBuy.SetState(UIButtonColor.State.Normal, true);
			btnBuy.isEnabled = true;
		}

		// Runs after the money check, so a maxed item stays disabled even when affordable.
		if (lv == Common.maxLV){  //to max lv
			btnBuy.normalSprite = "upgrade_max";
			btnBuy.isEnabled = false;
			btnBuy.enabled = false;
		}
		spName.spriteName = name;
	}

	void RemoveTweenAlpha(GameObject obj){
		TweenAlpha tw = obj.GetComponent<TweenAlpha>();
		if (tw == null)
			return;
		// Sampling at factor 0 restores the tween's from alpha before it is destroyed.
		tw.Sample(0, true);
		GameObject.DestroyObject(tw);
	}

	public void SetDesc(string src, string dest){
		lbDesc[0].text = src;
		lbDesc[1].text = dest;
	}

	public void SetTweenAlpha(int i){
		if (i >= Common.maxLV)
			return;
		count[i].SetActive(true);
		TweenAlpha tw = count[i].AddComponent<TweenAlpha>();
		tw.from = 1;
		tw.to = 0;
		tw.duration = 0.5f;
		tw.style = UITweener.Style.PingPong;
		tw.Play();
	}
}
