/*
 * Handles the end of a customer's service and the end-of-level checks in a gameplay scene with
 * four customer slots. CharacterServed pays a served customer and starts CharacterPostionSet,
 * which scores the customer's remaining bar for stars, spawns a coin at the customer's x position
 * and resets that slot's order state. CoinsClickFunction turns the coin into a payout by
 * scheduling CoinsAdded one second later and freeing the spawn point whose x matches the coin's.
 * CoinsAdded persists the totals and decides between LevelDonePopupAnimation, which unlocks the
 * next level and starts SetStars, and the fail popup. ShakeGlassAnimation and FadeOutBakedItems
 * are separate visual helpers that share the same static game state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CollisionCheck2 : MonoBehaviour
{
	/// <summary>
	/// Plays the eight-frame fill animation for shake glass 1, 2 or 3 (banana, chocolate or
	/// strawberry sprites, stock indices stock12, stock13 and stock14). Any other tag value does
	/// nothing after the first 0.1 s delay. From the first sprite onward the run takes 7 × 0.5 s =
	/// 3.5 s.
	/// </summary>
	private IEnumerator ShakeGlassAnimation(int tag)
	{
		yield return new WaitForSeconds(0.1f);
		if (tag == 1)
		{
			MSState.audioClipSound(7, 0f);
			shakeButton1.GetComponent<Button>().interactable = false;
			// The glass is tagged "NotMove" while it fills and set back to "Untagged" only after
			// the eighth frame.
			shakeGlas1.tag = "NotMove";
			GameObject.Find("shakeParticles1").GetComponent<ParticleSystem>().Play(true);
			// One unit of stock is used per shake, and the counter text is refreshed straight
			// away. "{0:00}" pads to two digits, so 7 is shown as "07".
			StaticVariables2.ItemsQuantity[stock12]--;
			GameObject.Find("shake1Count").GetComponent<Text>().text = string.Format("{0:00}", StaticVariables2.ItemsQuantity[stock12]);
			shakeGlas1.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Banana/1"));
			yield return new WaitForSeconds(0.5f);
			shakeGlas1.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Banana/2"));
			yield return new WaitForSeconds(0.5f);
			shakeGlas1.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Banana/3"));
			yield return new WaitForSeconds(0.5f);
			shakeGlas1.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Banana/4"));
			yield return new WaitForSeconds(0.5f);
			shakeGlas1.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Banana/5"));
			yield return new WaitForSeconds(0.5f);
			shakeGlas1.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Banana/6"));
			yield return new WaitForSeconds(0.5f);
			shakeGlas1.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Banana/7"));
			yield return new WaitForSeconds(0.5f);
			shakeGlas1.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Banana/8"));
			// The particles started with Play(true) are stopped only once the last frame is shown.
			// If the coroutine is stopped early, they keep playing.
			GameObject.Find("shakeParticles1").GetComponent<ParticleSystem>().Stop();
			shakeGlas1.tag = "Untagged";
		}
		else if (tag == 2)
		{
			MSState.audioClipSound(7, 0f);
			shakeButton2.GetComponent<Button>().interactable = false;
			// Same sequence as glass 1, using the second button, glass, particle system and
			// counter.
			shakeGlas2.tag = "NotMove";
			GameObject.Find("shakeParticles2").GetComponent<ParticleSystem>().Play(true);
			StaticVariables2.ItemsQuantity[stock13]--;
			GameObject.Find("shake2Count").GetComponent<Text>().text = string.Format("{0:00}", StaticVariables2.ItemsQuantity[stock13]);
			shakeGlas2.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Chocolate/1"));
			yield return new WaitForSeconds(0.5f);
			shakeGlas2.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Chocolate/2"));
			yield return new WaitForSeconds(0.5f);
			shakeGlas2.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Chocolate/3"));
			yield return new WaitForSeconds(0.5f);
			shakeGlas2.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Chocolate/4"));
			yield return new WaitForSeconds(0.5f);
			shakeGlas2.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Chocolate/5"));
			yield return new WaitForSeconds(0.5f);
			shakeGlas2.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Chocolate/6"));
			yield return new WaitForSeconds(0.5f);
			shakeGlas2.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Chocolate/7"));
			yield return new WaitForSeconds(0.5f);
			shakeGlas2.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Chocolate/8"));
			GameObject.Find("shakeParticles2").GetComponent<ParticleSystem>().Stop();
			shakeGlas2.tag = "Untagged";
		}
		else if (tag == 3)
		{
			MSState.audioClipSound(7, 0f);
			shakeButton3.GetComponent<Button>().interactable = false;
			// Same sequence as glass 1, using the third button, glass, particle system and
			// counter.
			shakeGlas3.tag = "NotMove";
			GameObject.Find("shakeParticles3").GetComponent<ParticleSystem>().Play(true);
			StaticVariables2.ItemsQuantity[stock14]--;
			GameObject.Find("shake3Count").GetComponent<Text>().text = string.Format("{0:00}", StaticVariables2.ItemsQuantity[stock14]);
			shakeGlas3.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Strawberry/1"));
			yield return new WaitForSeconds(0.5f);
			shakeGlas3.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Strawberry/2"));
			yield return new WaitForSeconds(0.5f);
			shakeGlas3.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Strawberry/3"));
			yield return new WaitForSeconds(0.5f);
			shakeGlas3.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Strawberry/4"));
			yield return new WaitForSeconds(0.5f);
			shakeGlas3.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Strawberry/5"));
			yield return new WaitForSeconds(0.5f);
			shakeGlas3.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Strawberry/6"));
			yield return new WaitForSeconds(0.5f);
			shakeGlas3.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Strawberry/7"));
			yield return new WaitForSeconds(0.5f);
			shakeGlas3.GetComponent<Image>().sprite = (Resources.Load<Sprite>("Shakes/Strawberry/8"));
			GameObject.Find("shakeParticles3").GetComponent<ParticleSystem>().Stop();
			shakeGlas3.tag = "Untagged";
		}
	}


	/// <summary>
	/// Hides children 8 through 14 inclusive (seven children) of each of the four baked pizza
	/// objects. Duration 0 makes the alpha change instant, and the final true makes the fade ignore
	/// Time.timeScale.
	/// </summary>
	public void FadeOutBakedItems()
	{
		for (int i = 8; i <= 14; i++)
		{
			circularPizzaBaked1.transform.GetChild(i).GetComponent<Image>().CrossFadeAlpha(0f, 0f, true);
			circularPizzaBaked2.transform.GetChild(i).GetComponent<Image>().CrossFadeAlpha(0f, 0f, true);
			squaredPizzaBaked1.transform.GetChild(i).GetComponent<Image>().CrossFadeAlpha(0f, 0f, true);
			squaredPizzaBaked2.transform.GetChild(i).GetComponent<Image>().CrossFadeAlpha(0f, 0f, true);
		}
	}

	/// <summary>
	/// Runs a frame-scale delay after a character is hit, then pays that character only if its
	/// serving count is -1. The payment adds half of the coins stored for that customer to
	/// CoinsEarned. Integer division rounds down, so 15 stored coins become 7. The stored amount is
	/// then zeroed and CharacterPostionSet takes over.
	/// </summary>
	private IEnumerator CharacterServed(GameObject obj)
	{
		yield return new WaitForSeconds(0.01f);
		print("Object Name " + obj.name);
		print("Order Serving Count 1 =" + StaticVariables2.orderServingCount1);
		print("Order Serving Count 2 =" + StaticVariables2.orderServingCount2);
		print("Order Serving Count 3 =" + StaticVariables2.orderServingCount3);
		print("Order Serving Count 4 =" + StaticVariables2.orderServingCount4);
		if (obj.name == "Maincharacter1")
		{
			if (StaticVariables2.orderServingCount1 == -1)
			{
				// CoinsEarned is only added to here. CoinsAdded moves it into the saved totals and
				// resets it to 0, so payouts from two customers made before CoinsAdded runs are
				// added together.
				CollisionCheck2.CoinsEarned += CoinsForCustomer1 / 2;
				CoinsForCustomer1 = 0;
				StartCoroutine("CharacterPostionSet", GameObject.Find("Maincharacter1"));
			}
		}
		else if (obj.name == "Maincharacter2")
		{
			if (StaticVariables2.orderServingCount2 == -1)
			{
				CollisionCheck2.CoinsEarned += CoinsForCustomer2 / 2;
				CoinsForCustomer2 = 0;
				StartCoroutine("CharacterPostionSet", GameObject.Find("Maincharacter2"));
			}
		}
		else if (obj.name == "Maincharacter3")
		{
			if (StaticVariables2.orderServingCount3 == -1)
			{
				CollisionCheck2.CoinsEarned += CoinsForCustomer3 / 2;
				CoinsForCustomer3 = 0;
				StartCoroutine("CharacterPostionSet", GameObject.Find("Maincharacter3"));
			}
		}
		else if (obj.name == "Maincharacter4" && StaticVariables2.orderServingCount4 == -1)
		{
			CollisionCheck2.CoinsEarned += CoinsForCustomer4 / 2;
			CoinsForCustomer4 = 0;
			StartCoroutine("CharacterPostionSet", GameObject.Find("Maincharacter4"));
		}
	}

	/// <summary>
	/// Called when a coin is tapped. It moves the shared coin particle to the coin and plays it
	/// there, with z forced to -170. It then schedules CoinsAdded for one second later and releases
	/// the customer slot.
	/// </summary>
	public void CoinsClickFunction(GameObject Coin)
	{
		coinsParticle.transform.localPosition = Coin.transform.localPosition;
		coinsParticle.transform.localPosition = new Vector3(Coin.transform.localPosition.x, Coin.transform.localPosition.y, -170.0f);
		MSState.audioClipSound(2, 0f);
		coinsParticle.GetComponent<ParticleSystem>().Play();
		Invoke("CoinsAdded", 1f);
		Destroy(Coin);
		// The coin's x was copied from the customer's x in CharacterPostionSet. Comparing it
		// against point1 to point4 therefore finds the spawn point to mark free. If no point's x
		// matches exactly, no slot is freed.
		Vector3 localPosition = Coin.transform.localPosition;
		if (StaticVariables2.point1.x == localPosition.x)
		{
			StaticVariables2.point1occupy = false;
		}
		else if (StaticVariables2.point2.x == localPosition.x)
		{
			StaticVariables2.point2occupy = false;
		}
		else if (StaticVariables2.point3.x == localPosition.x)
		{
			StaticVariables2.point3occupy = false;
		}
		else if (StaticVariables2.point4.x == localPosition.x)
		{
			StaticVariables2.point4occupy = false;
		}
		// One fewer customer is now in the scene. The next arrival is measured from one second
		// after the current running time.
		StaticVariables2.customerIn--;
		StaticVariables2.lastCustomerTimeIn = GameplayScript2.runningTime + 1f;
	}

	/// <summary>
	/// Runs one second after a coin is tapped. It adds CoinsEarned to the saved "TotalCoins" and to
	/// the level total, counts one more handled customer, and refreshes the three counters.
	/// </summary>
	private void CoinsAdded()
	{
		PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + CollisionCheck2.CoinsEarned);
		StaticVariables2.CoinsEarnedInLevel += CollisionCheck2.CoinsEarned;
		customerHandle++;
		GameObject.Find("GreenText").GetComponent<Text>().text = string.Format("{0:00}", customerHandle);
		GameObject.Find("AccCoins").GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
		GameObject.Find("levelCoins").GetComponent<Text>().text = string.Format("{0:00}", StaticVariables2.CoinsEarnedInLevel);
		// The serve target is looked up with LevelSelect - 1 because levels are numbered from 1
		// and the array from 0.
		if (customerHandle == StaticVariables2.CustomerServeTargetInLevel[StaticVariables2.LevelSelect - 1])
		{
			// Levels 5, 8, 11, 7 and 10 count as complete as soon as enough customers are served,
			// whatever coins were earned. Level 5 is caught here before the 1 to 6 range below.
			if (StaticVariables2.LevelSelect == 5 || StaticVariables2.LevelSelect == 8 || StaticVariables2.LevelSelect == 11)
			{
				LevelDonePopupAnimation();
			}
			else if (StaticVariables2.LevelSelect == 7 || StaticVariables2.LevelSelect == 10)
			{
				LevelDonePopupAnimation();
			}
			else if ((StaticVariables2.LevelSelect >= 1 && StaticVariables2.LevelSelect <= 6 || StaticVariables2.LevelSelect == 9 || StaticVariables2.LevelSelect == 12 || StaticVariables2.LevelSelect == 14 || StaticVariables2.LevelSelect == 16 || StaticVariables2.LevelSelect == 18 || StaticVariables2.LevelSelect == 19))
			{
				print("StaticVariables2.CoinsEarnedInLevel" + StaticVariables2.CoinsEarnedInLevel);
				if (StaticVariables2.CoinsEarnedInLevel >= StaticVariables2.LevelTarget[StaticVariables2.LevelSelect - 1])
				{
					LevelDonePopupAnimation();
				}
				else
				{
					print("Level Failed becasue u didnot get Enough Coins With Your Customers== " + StaticVariables2.CoinsEarnedInLevel.ToString());
					// LevelDone is set by LevelDonePopupAnimation, so the fail popup cannot follow
					// a completion popup.
					if (!CollisionCheck2.LevelDone)
					{
						_gameManagerScript.LevelFailPopupAnimation();
					}

				}
			}
		}
		// Levels 13, 15, 17 and 20 are checked after every customer, not only when the serve
		// target is reached. They complete once the coin target is met, unless TransBg is already
		// enabled, which happens when a popup is showing.
		if (StaticVariables2.LevelSelect == 15 || StaticVariables2.LevelSelect == 13 || StaticVariables2.LevelSelect == 17 || StaticVariables2.LevelSelect == 20)
		{
			if (!GameObject.Find("TransBg").GetComponent<Image>().enabled)
			{
				if (StaticVariables2.CoinsEarnedInLevel >= StaticVariables2.LevelTarget[StaticVariables2.LevelSelect - 1])
				{
					LevelDonePopupAnimation();
				}
			}
		}
		// Clearing CoinsEarned here keeps the next payout from adding this customer's coins again.
		CollisionCheck2.CoinsEarned = 0;
	}

	/// <summary>
	/// Marks the level done, unlocks the next level, and fills the popup's first three text
	/// children: the coin target, the coins earned in the level, and the saved total.
	/// </summary>
	private void LevelDonePopupAnimation()
	{
		CollisionCheck2.LevelDone = true;
		UnlockLevels();
		if (StaticVariables2.LevelSelect == 20)
		{
			// Level 20 has no level after it, so the Next button is hidden.
			GameObject.Find("NextButton").SetActive(false);
		}

		GameObject.Find("LevelCompletePopup").transform.GetChild(0).GetComponent<Text>().text = string.Format("{0:00}", StaticVariables2.LevelTarget[StaticVariables2.LevelSelect - 1]);
		GameObject.Find("LevelCompletePopup").transform.GetChild(1).GetComponent<Text>().text = string.Format("{0:00}", StaticVariables2.CoinsEarnedInLevel);
		GameObject.Find("LevelCompletePopup").transform.GetChild(2).GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
		// TransBg's Image being enabled is what CoinsAdded checks to stop levels 13, 15, 17 and 20
		// from completing twice.
		GameObject.Find("TransBg").GetComponent<Image>().enabled = true;
		// A new TweenPosition slides the popup in from x = 1095 to the centre over 0.5 s with a
		// bounce. Gameplay animation and time are then paused before the stars are scored.
		GameObject.Find("LevelCompletePopup").AddComponent<TweenPosition>();
		GameObject.Find("LevelCompletePopup").GetComponent<TweenPosition>().from = new Vector3(1095f, 0f, 0f);
		GameObject.Find("LevelCompletePopup").GetComponent<TweenPosition>().to = new Vector3(0f, 0f, 0f);
		GameObject.Find("LevelCompletePopup").GetComponent<TweenPosition>().duration = 0.5f;
		GameObject.Find("LevelCompletePopup").GetComponent<TweenPosition>().method = UITweener.Method.BounceIn;
		GameObject.Find("LevelCompletePopup").GetComponent<TweenPosition>().enabled = true;
		StaticVariables2.PauseCharacterAnimAndTime = true;
		StartCoroutine("SetStars");
	}

	/// <summary>
	/// Only category 2 is handled, up to level 19. Index LevelSelect is the next level's 0-based
	/// slot, so finishing level 3 sets index 3, which is level 4. The whole array is then saved
	/// under "Catergory2Unlock".
	/// </summary>
	private void UnlockLevels()
	{
		if (StaticVariables.CatergorySelect == 2 && StaticVariables2.LevelSelect <= 19)
		{
			print("Level Unlock:::   " + (StaticVariables2.LevelSelect + 1));
			StaticVariables2.Category2Unlock[StaticVariables2.LevelSelect] = 1;
			PlayerPrefsX.SetIntArray("Catergory2Unlock", StaticVariables2.Category2Unlock);
		}
	}

	/// <summary>
	/// Turns GetStarsFactor into a star count. Each customer adds up to 3 points, so the ratio to
	/// customerHandle × 3 lies between 0 and 1. For example, 4 customers with 9 points give 9 / 12
	/// = 0.75, which is 3 stars, and 5 points give about 0.42, which is 2 stars. A ratio of 0.01 or
	/// less leaves NoOFSTars at its previous value.
	/// </summary>
	private IEnumerator SetStars()
	{
		yield return new WaitForSeconds(0.1f);
		if ((float)GetStarsFactor / (customerHandle * 3) > 0.7f)
		{
			NoOFSTars = 3;
		}
		else if ((float)GetStarsFactor / (customerHandle * 3) > 0.4f)
		{
			NoOFSTars = 2;
		}
		else if ((float)GetStarsFactor / (customerHandle * 3) > 0.01f)
		{
			NoOFSTars = 1;
		}

		// When the current level's unlock entry is 1, the saved star count is only ever raised,
		// never lowered. Otherwise it is overwritten.
		if (StaticVariables2.Category2Unlock[StaticVariables2.LevelSelect - 1] == 1)
		{
			if (StaticVariables2.Category2Stars[StaticVariables2.LevelSelect - 1] < NoOFSTars)
			{
				StaticVariables2.Category2Stars[StaticVariables2.LevelSelect - 1] = NoOFSTars;
			}
		}
		else
		{
			StaticVariables2.Category2Stars[StaticVariables2.LevelSelect - 1] = NoOFSTars;
		}
		PlayerPrefsX.SetIntArray("Catergory2Stars", StaticVariables2.Category2Stars);
		// Stars are popped in one at a time, 0.2 s apart. They are popup children 5, 6 and 7,
		// after the text children used above.
		for (int i = 0; i < NoOFSTars; i++)
		{
			yield return new WaitForSeconds(0.2f);
			iTween.ScaleTo(GameObject.Find("LevelCompletePopup").transform.GetChild(i + 5).gameObject, iTween.Hash("time", 0.5f, "scale", Vector3.one, "easeType", iTween.EaseType.easeInBounce));
		}
		yield return new WaitForSeconds(0.3f);
		// The ad success callback fires 0.3 s after the last star has started scaling.
		AdsController._AdsController.ON_SUCCESS();
	}

	/// <summary>
	/// Finishes a served customer. It spawns a coin under TemGameObj that pulses between 0.8 and 1
	/// scale, placed at the customer's x and at y -3, and scores the customer's remaining bar into
	/// GetStarsFactor. It then resets that customer's slot and moves the character to point5.
	/// </summary>
	private IEnumerator CharacterPostionSet(GameObject gobject)
	{
		yield return new WaitForSeconds(0.1f);
		MSState.audioClipSound(9, 0f);
		GameObject.Find("GreenText").GetComponent<Text>().text = string.Format("{0:00}", customerHandle);
		GameObject Coins = (GameObject)Instantiate(Resources.Load("Prefabs/Coins"));
		Coins.transform.SetParent(GameObject.Find("TemGameObj").transform, true);
		Coins.AddComponent<TweenScale>();
		Coins.GetComponent<TweenScale>().from = new Vector2(0.8f, 0.8f);
		Coins.GetComponent<TweenScale>().to = new Vector2(1f, 1f);
		Coins.GetComponent<TweenScale>().duration = 0.5f;
		Coins.GetComponent<TweenScale>().style = UITweener.Style.PingPong;
		Coins.GetComponent<TweenScale>().method = UITweener.Method.BounceIn;
		Coins.transform.localScale = new Vector3(1, 1, 1);
		Coins.transform.localPosition = new Vector2(gobject.transform.localPosition.x, -3f);
		// The bar is child 3 of the character's first child. A fill of at least 0.7 scores 3, at
		// least 0.35 scores 2, and at least 0.01 scores 1. For example, 0.5 scores 2, and anything
		// below 0.01 scores nothing.
		if (gobject.transform.GetChild(0).GetChild(3).GetComponent<Image>().fillAmount >= 0.7f)
		{
			GetStarsFactor += 3;
			print("Stars TotalCount" + GetStarsFactor + " CustomerHandle" + customerHandle);
		}
		else if (((gobject.transform.GetChild(0).GetChild(3).GetComponent<Image>().fillAmount >= 0.35f) && (gobject.transform.GetChild(0).GetChild(3).GetComponent<Image>().fillAmount <= 0.7f)))
		{
			GetStarsFactor += 2;
			print("Stars TotalCount" + GetStarsFactor + "     CustomerHandle" + customerHandle);
		}
		else if (((gobject.transform.GetChild(0).GetChild(3).GetComponent<Image>().fillAmount >= 0.01f) && (gobject.transform.GetChild(0).GetChild(3).GetComponent<Image>().fillAmount <= 0.35f)))
		{
			GetStarsFactor += 1;
			print("Stars TotalCount" + GetStarsFactor + "     CustomerHandle" + customerHandle);
		}
		// Each branch clears one slot: the move flag, the recipe text and number at that slot's
		// index, and the eight item-collision flags. It also stores the PlayerPrefs flag
		// "CancelInvokeChar" for that slot, restores the order images to the default sprite, and
		// refills the patience bar to full green.
		if (gobject.name == "Maincharacter1")
		{
			StaticVariables2.customer1Move = false;
			StaticVariables2.CustomerRecipes[0] = string.Empty;
            StaticVariables2.RecipesNo[0] = 0;
			PlayerPrefs.SetInt("CancelInvokeChar1", 1);
            GameObject.Find("order1Image1").GetComponent<Image>().enabled = true;
			GameObject.Find("order1Image2").GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Gameplay_slicing/60x94");
			GameObject.Find("order1Image3").GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Gameplay_slicing/60x94");
			GameObject.Find("order1Image2").GetComponent<Image>().enabled = true;
			GameObject.Find("order1Image3").GetComponent<Image>().enabled = true;
			GameObject.Find("Bar1").GetComponent<Image>().fillAmount = 1f;
			GameObject.Find("Bar1").GetComponent<Image>().color = Color.green;
			StaticVariables2.fries1CollideChar1 = false;
			StaticVariables2.fries2CollideChar1 = false;
			StaticVariables2.cola1CollideChar1 = false;
			StaticVariables2.cola2CollideChar1 = false;
			StaticVariables2.fanta1CollideChar1 = false;
			StaticVariables2.fanta2CollideChar1 = false;
			StaticVariables2.coffee1CollideChar1 = false;
			StaticVariables2.coffee2CollideChar1 = false;
			StartCoroutine("orderPopupScaleOut", GameObject.Find("cutomerPopup1").gameObject);
		}
		else if (gobject.name == "Maincharacter2")
		{
			StaticVariables2.customer2Move = false;
			StaticVariables2.CustomerRecipes[1] = string.Empty;
			StaticVariables2.RecipesNo[1] = 0;
			PlayerPrefs.SetInt("CancelInvokeChar2", 1);
			GameObject.Find("order2Image1").GetComponent<Image>().enabled = true;
			GameObject.Find("order2Image2").GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Gameplay_slicing/60x94");
			GameObject.Find("order2Image3").GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Gameplay_slicing/60x94");
			GameObject.Find("order2Image2").GetComponent<Image>().enabled = true;
			GameObject.Find("order2Image3").GetComponent<Image>().enabled = true;
			GameObject.Find("Bar2").GetComponent<Image>().fillAmount = 1f;
			GameObject.Find("Bar2").GetComponent<Image>().color = Color.green;
			StaticVariables2.fries1CollideChar2 = false;
			StaticVariables2.fries2CollideChar2 = false;
			StaticVariables2.cola1CollideChar2 = false;
			StaticVariables2.cola2CollideChar2 = false;
			StaticVariables2.fanta1CollideChar2 = false;
			StaticVariables2.fanta2CollideChar2 = false;
			StaticVariables2.coffee1CollideChar2 = false;
			StaticVariables2.coffee2CollideChar2 = false;
			StartCoroutine("orderPopupScaleOut", GameObject.Find("cutomerPopup2").gameObject);
		}
		else if (gobject.name == "Maincharacter3")
		{
			StaticVariables2.customer3Move = false;
			StaticVariables2.CustomerRecipes[2] = string.Empty;
			StaticVariables2.RecipesNo[2] = 0;
			PlayerPrefs.SetInt("CancelInvokeChar3", 1);
			GameObject.Find("order3Image1").GetComponent<Image>().enabled = true;
			GameObject.Find("order3Image2").GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Gameplay_slicing/60x94");
			GameObject.Find("order3Image3").GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Gameplay_slicing/60x94");
			GameObject.Find("order3Image2").GetComponent<Image>().enabled = true;
			GameObject.Find("order3Image3").GetComponent<Image>().enabled = true;
			GameObject.Find("Bar3").GetComponent<Image>().fillAmount = 1f;
			GameObject.Find("Bar3").GetComponent<Image>().color = Color.green;
			StaticVariables2.fries1CollideChar3 = false;
			StaticVariables2.fries2CollideChar3 = false;
			StaticVariables2.cola1CollideChar3 = false;
			StaticVariables2.cola2CollideChar3 = false;
			StaticVariables2.fanta1CollideChar3 = false;
			StaticVariables2.fanta2CollideChar3 = false;
			StaticVariables2.coffee1CollideChar3 = false;
			StaticVariables2.coffee2CollideChar3 = false;
			StartCoroutine("orderPopupScaleOut", GameObject.Find("cutomerPopup3").gameObject);
		}
		else if (gobject.name == "Maincharacter4")
		{
			StaticVariables2.customer4Move = false;
			StaticVariables2.CustomerRecipes[3] = string.Empty;
			StaticVariables2.RecipesNo[3] = 0;
			PlayerPrefs.SetInt("CancelInvokeChar4", 1);
			GameObject.Find("order4Image1").GetComponent<Image>().enabled = true;
			GameObject.Find("order4Image2").GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Gameplay_slicing/60x94");
			GameObject.Find("order4Image3").GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Gameplay_slicing/60x94");
			GameObject.Find("order4Image2").GetComponent<Image>().enabled = true;
			GameObject.Find("order4Image3").GetComponent<Image>().enabled = true;
			GameObject.Find("Bar4").GetComponent<Image>().fillAmount = 1f;
			GameObject.Find("Bar4").GetComponent<Image>().color = Color.green;
			StaticVariables2.fries1CollideChar4 = false;
			StaticVariables2.fries2CollideChar4 = false;
			StaticVariables2.cola1CollideChar4 = false;
			StaticVariables2.cola2CollideChar4 = false;
			StaticVariables2.fanta1CollideChar4 = false;
			StaticVariables2.fanta2CollideChar4 = false;
			StaticVariables2.coffee1CollideChar4 = false;
			StaticVariables2.coffee2CollideChar4 = false;
			StartCoroutine("orderPopupScaleOut", GameObject.Find("cutomerPopup4").gameObject);
		}
		// The next customer may enter from one second after the current running time. The
		// character is parked at point5, off the four serving points.
		StaticVariables2.lastCustomerTimeIn = GameplayScript2.runningTime + 1f;
		gobject.transform.localPosition = StaticVariables2.point5;
		StartCoroutine("CoinsClickFunction", Coins.gameObject);
	}

	/// <summary>
	/// Hides the order popup after a short delay by scaling it to zero. The object stays active.
	/// </summary>
	private IEnumerator orderPopupScaleOut(GameObject popup)
	{
		yield return new WaitForSeconds(0.01f);
		popup.transform.localScale = new Vector3(0f, 0f, 0f);
	}

	private IEnumerator HealthRefill(GameObject obj)
	{
		yield return new WaitForSeconds(0.1f);
	}
}
