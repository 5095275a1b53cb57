/*
 * Shows the result of one challenge against a boss. SetMsg resets the panel and fills in the
 * item's texts. CompareValue picks a comparison by the item's category. Each comparison draws a
 * random boss figure from the item's range, weighs it against a player figure, records the win
 * flag and sets the item's button material to mt_Gray. It then stores the bar targets and
 * per-second rates and starts ProgressAni, which grows the bars and numbers over stopTime seconds
 * before playing the win or lose animation. Close passes the stored flag back to the challenge
 * controller and hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChallengeResult : MonoBehaviour {
	/// <summary>
	/// Found by the "Player" tag on the first SetMsg and reused on later calls.
	/// </summary>
	Player m_Player;
	ChallengeItem curItem;
	public GameObject objWin;
	public GameObject objLose;
	public ChallengeController m_CharacterController;
	public UIController m_UIController;
	public Text titleBossName;
	public Text titleWord;
	public Text sort;
	public Text bossName;
	public Scrollbar bossScrollbar;
	public Text bossScrollbarContent;
	public Image imgBossProgress;
	float bossScrollbarValue;
	public Text playerName;
	public Scrollbar playerScrollbar;
	public Text playerScrollbarContent;
	public Image imgPlayerProgress;
	float playerScrollbarValue;
	public Animation aniWin;
	public Animation aniLose;
	public Button btnClose;
	public Button btnMask;
	/// <summary>
	/// Seconds the bar animation lasts; every per-second rate is its target divided by this, so all
	/// bars and numbers reach their targets together.
	/// </summary>
	float stopTime = 2f;
	/// <summary>
	/// Elapsed seconds inside ProgressAni; SetMsg puts it back to zero, otherwise a second run
	/// would jump straight to the final state.
	/// </summary>
	float curTime;
	float bossInterval;
	float playerInterval;
	double bossValueInterval;
	double playerValueInterval;
	double curBossValue;
	double curPlayerValue;
	long finalBossValue;
	long finalPlayerValue;
	[HideInInspector]
	public bool tag_playerWinOrLost;
	/// <summary>
	/// Only the long overload sets this, making ProgressAni append the localized "tx_code_unitE"
	/// text to both numbers; SetMsg clears it so int categories show bare numbers.
	/// </summary>
	private bool tag_otherPronounce;

	/// <summary>
	/// Activates the object before CompareValue because Unity cannot start the ProgressAni
	/// coroutine on an inactive GameObject.
	/// </summary>
	public void SetMsg(ChallengeItem item) {
		if (m_Player == null) {
			m_Player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player> ();
		}

		tag_otherPronounce = false;
		objWin.SetActive (false);
		objLose.SetActive (false);
		btnClose.gameObject.SetActive (false);
		btnMask.enabled = false;
		titleBossName.text = item.name + ":";
		titleWord.text = item.word;
		sort.text = item.sort;
		bossName.text = item.name;
		curBossValue = 0f;
		curPlayerValue = 0f;
		bossScrollbarContent.text = curBossValue + "";
		playerScrollbarContent.text = curPlayerValue + "";
		curTime = 0f;
		gameObject.SetActive (true);
		CompareValue (item);
	}

	void CompareValue(ChallengeItem item) {
		// With tag_testWin set, the comparison and bar animation are skipped and a win is declared
		// at once. ChallengeSort.None and unlisted values start nothing, so the panel keeps its
		// zeros.
		if (!m_CharacterController.tag_testWin) {
			switch (item.sortEnum) {
			case ChallengeSort.None:
				break;
			case ChallengeSort.TotalMoney:
				CompareTotalMoney (item);
				break;
			case ChallengeSort.Room:
				CompareRoom (item);
				break;
			case ChallengeSort.HouseValue:
				CompareHouseValue (item);
				break;
			case ChallengeSort.CompanyEarning:
				CompareIndustryIncome (item);
				break;
			case ChallengeSort.CompanyAsset:
				CompareIndustryValue (item);
				break;
			case ChallengeSort.Reputation:
				CompareReputation (item);
				break;
			case ChallengeSort.BallTeamRank:
				CompareBallTeam (item);
				break;
			default:
				break;
			}
		}
		else {
			TestWin (item);
		}
	}

	/// <summary>
	/// Works in units of 100,000,000: item.min 500,000,000 and item.max 900,000,000 give min 5 and
	/// max 10, and a player figure of 1,200,000,000 becomes 12.
	/// </summary>
	void GeneralCompareValue(ChallengeItem item,long playerValue) {
		tag_otherPronounce = true;
		int min = System.Convert.ToInt32 (item.min / 100000000);
		int max = System.Convert.ToInt32 (item.max / 100000000) + 1;
		// The int form of Random.Range excludes its upper bound, so the +1 above lets the value
		// from item.max itself be drawn (5..9 in the example).
		long bossValue = Random.Range (min, max);

		long l_bossValue = bossValue;
		long l_playerValue = playerValue/100000000;

		long total = 0;
		if (l_bossValue > l_playerValue) {
			total = l_bossValue;
			tag_playerWinOrLost = false;
			item.img_btnBg.material = item.mt_Gray;
		} else {
			total = l_playerValue;
			tag_playerWinOrLost = true;
			item.img_btnBg.material = item.mt_Gray;
		}

		// Both bars are scaled against the larger figure, so the winner's bar is full: boss 9
		// against player 12 gives 0.75 and 1.0.
		bossScrollbarValue = l_bossValue * 1f / total;
		playerScrollbarValue = l_playerValue * 1f / total;

		imgBossProgress.fillAmount = 0;
		imgPlayerProgress.fillAmount = 0;

		bossInterval = bossScrollbarValue / stopTime;
		playerInterval = playerScrollbarValue / stopTime;



		finalBossValue = bossValue;
		finalPlayerValue = l_playerValue;

		// Per-second rates for the displayed numbers; with a final value of 12 and stopTime 2 the
		// number rises by 6 a second.
		bossValueInterval = finalBossValue / stopTime;
		playerValueInterval = finalPlayerValue / stopTime;

		StartCoroutine (ProgressAni());
	}

	/// <summary>
	/// Runs the same steps on raw figures, with no 100,000,000 scaling and no unit suffix.
	/// </summary>
	void GeneralCompareValue(ChallengeItem item,int playerValue) {
		int min = System.Convert.ToInt32 (item.min);
		int max = System.Convert.ToInt32 (item.max) + 1;
		int bossValue = Random.Range (min, max);

		int l_bossValue = bossValue;
		int l_playerValue = playerValue;

		int total = 0;
		if (l_bossValue > l_playerValue) {
			total = l_bossValue;
			tag_playerWinOrLost = false;
			item.img_btnBg.material = item.mt_Gray;
		} else {
			total = l_playerValue;
			tag_playerWinOrLost = true;
			item.img_btnBg.material = item.mt_Gray;
		}

		bossScrollbarValue = l_bossValue * 1f / total;
		playerScrollbarValue = l_playerValue * 1f / total;

		imgBossProgress.fillAmount = 0;
		imgPlayerProgress.fillAmount = 0;

		bossInterval = bossScrollbarValue / stopTime;
		playerInterval = playerScrollbarValue / stopTime;



		finalBossValue = bossValue;
		finalPlayerValue = l_playerValue;

		bossValueInterval = finalBossValue / stopTime;
		playerValueInterval = finalPlayerValue / stopTime;

		StartCoroutine (ProgressAni());
	}

	void CompareTotalMoney(ChallengeItem item) {
		GeneralCompareValue (item, m_Player.GetTotalMoney ());
	}
	void CompareRoom(ChallengeItem item) {

		// The count is converted to int so this call uses the int overload.
		int count = System.Convert.ToInt32 (m_Player.item_MaxCount);
		GeneralCompareValue (item, count);
	}
	void CompareHouseValue(ChallengeItem item) {
		
		GeneralCompareValue (item, m_Player.knapsackController.GetHouseValue ());
	}
	void CompareIndustryIncome(ChallengeItem item) {

		GeneralCompareValue (item, m_Player.eachIncomeMoney);
	}
	void CompareIndustryValue(ChallengeItem item) {

		GeneralCompareValue (item, m_Player.GetTotalIndustryMoney ());
	}
	void CompareReputation(ChallengeItem item) {

		GeneralCompareValue (item, m_Player.GetReputation ());
	}
	/// <summary>
	/// Here the random draw from the item's range sits in l_playerValue and the ball team's best
	/// champion number in l_bossValue. The win flag is set when the draw is at least that number.
	/// </summary>
	void CompareBallTeam(ChallengeItem item) {

		int min = System.Convert.ToInt32 (item.min);
		int max = System.Convert.ToInt32 (item.max) + 1;
		int bossValue = Random.Range (min, max);

		int l_bossValue = m_UIController.BBC_Controller.m_BallTeamController.GetBestChampionNum();
		int l_playerValue = bossValue;

		// This starting 12 is overwritten in both branches below.
		int total = 12;
		if (l_playerValue < l_bossValue) {
			total = l_bossValue;
			tag_playerWinOrLost = false;
			item.img_btnBg.material = item.mt_Gray;
		} else {
			total = l_playerValue;
			tag_playerWinOrLost = true;
			item.img_btnBg.material = item.mt_Gray;
		}

		bossScrollbarValue = l_bossValue * 1f / total;
		playerScrollbarValue = l_playerValue * 1f / total;
		// A champion number of zero forces a loss and swaps the bars: the boss bar becomes full
		// (draw / draw) and the player's empty.
		if (l_bossValue == 0) {
			total = l_playerValue;
			tag_playerWinOrLost = false;
			item.img_btnBg.material = item.mt_Gray;
			bossScrollbarValue = l_playerValue * 1f / total;
			playerScrollbarValue = l_bossValue * 1f / total;
		}

		imgBossProgress.fillAmount = 0;
		imgPlayerProgress.fillAmount = 0;

		bossInterval = bossScrollbarValue / stopTime;
		playerInterval = playerScrollbarValue / stopTime;



		// The boss label counts up to the random draw and the player label to the champion number.
		finalBossValue = bossValue;
		finalPlayerValue = l_bossValue;

		bossValueInterval = finalBossValue / stopTime;
		playerValueInterval = finalPlayerValue / stopTime;

		StartCoroutine (ProgressAni());
	}
	/// <summary>
	/// Reports the stored outcome to the challenge controller before the panel hides itself.
	/// </summary>
	public void Close() {

		m_CharacterController.CompareResult (tag_playerWinOrLost);
		gameObject.SetActive (false);
	}

	public void PlayWinAni() {
		objWin.SetActive (true);
		objLose.SetActive (false);
		aniWin.Play ("Challenge_Win");
	}
	public void PlayLoseAni() {
		objWin.SetActive (false);
		objLose.SetActive (true);
		aniLose.Play ("Challenge_Lose");
	}
	/// <summary>
	/// Picks the sound and the animation from the win flag set by the comparison.
	/// </summary>
	public void PlayAni() {
		if(tag_playerWinOrLost)
		{
			GameSoundController._instance.PlayClassmateReunionGetFirst ();
			PlayWinAni ();
		}
		else
		{
			GameSoundController._instance.PlayClassmateReunionNormalEnd ();
			PlayLoseAni ();
		}
	}
	/// <summary>
	/// Each frame adds rate × deltaTime to both fills and numbers and clamps the numbers to the
	/// range 0 to final. Once stopTime has passed it snaps everything to the exact targets, stops
	/// the looping sound, plays the result animation and ends.
	/// </summary>
	IEnumerator ProgressAni() {
		GameSoundController._instance.PlayClassmateReunionOnProgress ();
		while (true) {
			if (curTime < stopTime) {
				curTime += Time.deltaTime;
				imgBossProgress.fillAmount += bossInterval * Time.deltaTime;
				imgPlayerProgress.fillAmount += playerInterval * Time.deltaTime;
				curBossValue += bossValueInterval * Time.deltaTime;
				curPlayerValue += playerValueInterval * Time.deltaTime;

				if (curBossValue < 0) {
					curBossValue = 0;
				}
				if(curPlayerValue < 0){
					curPlayerValue  = 0;
				}
				if (curBossValue > finalBossValue) {
					curBossValue = finalBossValue;
				}
				if (curPlayerValue > finalPlayerValue) {
					curPlayerValue = finalPlayerValue;
				}
				if (tag_otherPronounce) {
					bossScrollbarContent.text = System.Convert.ToInt64(curBossValue) +LanguageController.GetText("tx_code_unitE");
					playerScrollbarContent.text = System.Convert.ToInt64(curPlayerValue) +LanguageController.GetText("tx_code_unitE");
				}
				else {
					bossScrollbarContent.text = System.Convert.ToInt64(curBossValue) + "";
					playerScrollbarContent.text = System.Convert.ToInt64(curPlayerValue) + "";
				}
				yield return null;
			} else {
                GameSoundController._instance.StopClassmateReunionOnProgress ();
				imgBossProgress.fillAmount = bossScrollbarValue;
				imgPlayerProgress.fillAmount = playerScrollbarValue;
				if (tag_otherPronounce) {
					bossScrollbarContent.text = System.Convert.ToInt64(finalBossValue)+LanguageController.GetText("tx_code_unitE");
					playerScrollbarContent.text = System.Convert.ToInt64(finalPlayerValue)+LanguageController.GetText("tx_code_unitE");
				}
				else {
					bossScrollbarContent.text = System.Convert.ToInt64(finalBossValue) + "";
					playerScrollbarContent.text = System.Convert.ToInt64(finalPlayerValue) + "";
				}
				PlayAni ();
				break;
			}
		}
	}
	/// <summary>
	/// Turns on the close button and the mask button; nothing in this class calls it.
	/// </summary>
	public void ShowCloseBtn() {
		btnClose.gameObject.SetActive (true);
		btnMask.enabled = true;
	}
	/// <summary>
	/// Declares a win without comparing or animating the bars, and still grays the item's button.
	/// </summary>
	public void TestWin(ChallengeItem item) {
		PlayWinAni ();
		tag_playerWinOrLost = true;
		item.img_btnBg.material = item.mt_Gray;
	}
}
