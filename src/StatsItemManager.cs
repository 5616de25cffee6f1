/*
 * Shows one stats row. InitContent sets the icon for a StatsType and starts a coroutine that
 * counts the label up from zero to the given value in steps. Only the final value gets a percent
 * sign, and only for accuracy.
 */
using UnityEngine;
using System.Collections;

public class StatsItemManager : MonoBehaviour {

	public UISprite sprite;
	public UILabel statsLabel;

	public int maxNum;
	private int currenNum;
	private int addStep;

	const float MaxTime = 0.5f;
	const float MinTime = 0.05f;

	private StatsType statsType;

	public void InitContent(StatsType type,int value){

		statsType = type;

		sprite.spriteName = GetSpriteName(type);
		sprite.MakePixelPerfect ();
		maxNum = value;
		currenNum = 0;
		StartCoroutine (Counting (MinTime));
	}

	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator Counting(float interval){

		while(true){
			yield return new WaitForSeconds (interval);

			// Each step is the share of maxNum for one tick of a 0.5 s run; for maxNum 100 and
			// 0.05 s ticks it is ceil(100 / 0.5 * 0.05) = 10.
			this.addStep = Mathf.CeilToInt(maxNum / MaxTime * interval);

			currenNum += addStep;


			// Counting stops once the remainder fits in one step. With 100 and a step of 10 the
			// label reads 10 through 80, then at 90 the gap of 10 snaps it to 100. A maxNum of 0
			// shows 0 on the first tick.
			if(maxNum -currenNum <= addStep){
				currenNum = maxNum;
				statsLabel.text = currenNum.ToString()+ ((statsType == StatsType.Accuracy) ? "%":string.Empty);
				yield break;
			}

			statsLabel.text = currenNum.ToString();
		}

	}



	string GetSpriteName(StatsType statsType){
		switch(statsType){
			case StatsType.Human:
				return "IconSoldier";
			case StatsType.Plane:
				return "IconAircraft";
			case StatsType.Ship:
				return "IconWarship";
			case StatsType.Tank:
				return "IconTank";
			case StatsType.Gold:
				return "IconGold";
			case StatsType.Accuracy:
				return "IconAccuracy";
			default:
				QualityManager.CFDebugWarnning("StatsItemManager: Unknow statstype");
				return null;

		}
	}
}
