/*
 * Runs one level of the pizza-serving game. Start shows the level's task popup and keeps play
 * paused until TaskOKButton releases it. After that, Update spawns up to four customers through
 * CharacterGeneration, each at least five whole seconds after the last. Each customer gets a free
 * standing point from RandomPoints, a random recipe and side items written into StaticVariables2,
 * and its own patience timer started with InvokeRepeating; when that timer runs out, one unhandled
 * customer is counted and the slot is freed. A level bar drains once a second toward a fail popup,
 * and some levels also fail early once too many customers are lost. State is shared through
 * StaticVariables2, CollisionCheck2 statics and PlayerPrefs keys, including keys that other
 * scripts set to cancel a patience timer.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Most scene objects are looked up by name when needed (TransBg, LevelFailPopup, loadingbar,
/// MaincharacterN, orderNImageM, cutomerPopupN, RedText, AccCoins, PlayButton, PauseButton), so
/// renaming any of them in the scene breaks these lookups.
/// </summary>
public class GameplayScript2 : MonoBehaviour
{

	public bool eyeAnimationBool1;

	public bool eyeAnimationBool2;

	public bool eyeAnimationBool3;

	public bool eyeAnimationBool4;

	public GameObject dustbin;

	public GameObject SmokeParticle;

	public GameObject coinsParticle;

	public GameObject Bar3;

	public GameObject Bar4;

	public GameObject Bar2;

	public GameObject Bar1;

	public GameObject TransBgTuts;

	public GameObject TaskPopup;

	public GameObject TaskText1;

	public GameObject TaskText2;

	public GameObject TaskText3;

	public GameObject GamePlayBG;

	public GameObject CandyText;

	public GameObject CandyJar;

	public GameObject StorePopup;

	public GameObject NotEnoughCoinsPopup;

	public GameObject CircularPizza2Lock1;

	public GameObject SquarePizza2Lock2;

	private SoundEffects MSState;

	/// <summary>
	/// Static, so it keeps counting across scene reloads. Here it is only used to set and compare
	/// StaticVariables2.lastCustomerTimeIn, which spaces out customer arrivals.
	/// </summary>
	public static float runningTime;

	/// <summary>
	/// Latches the count-based failure in Update so LevelFailPopupAnimation runs at most once per
	/// scene load from that path.
	/// </summary>
	private bool levelFailed;

	/// <summary>
	/// Counts customers whose patience ran out. It is static and so survives scene reloads;
	/// HomeButtonClick, NextLevel and ReplayButtonClick zero it explicitly.
	/// </summary>
	private static int customerNotHandle;

	/// <summary>
	/// Slot 1 to 4 drawn in CharacterGeneration; if the drawn slot is already active, no customer
	/// spawns that frame.
	/// </summary>
	private int randomCustomer;

	private Vector3 NewCustomerPoint;

	private float myTimer = 300f;

	private int NewCustomer;

	/// <summary>
	/// Second ordered item for each customer slot, in the range 1 to 6. It is copied into
	/// StaticVariables2.OtherItemNo and, being public static, other classes can read it.
	/// </summary>
	public static int OtherRecipeItems1;

	public static int OtherRecipeItems2;

	public static int OtherRecipeItems3;

	public static int OtherRecipeItems4;

	/// <summary>
	/// Third ordered item for each slot, 1 to 6, set only when the order quantity is 2. Unlike the
	/// second item, it is not copied into StaticVariables2 here.
	/// </summary>
	public static int ThirdRecipeItems1;

	public static int ThirdRecipeItems2;

	public static int ThirdRecipeItems3;

	public static int ThirdRecipeItems4;

	private Exit exit;

	public GameObject TransBg;

	/// <summary>
	/// True while the settings buttons are fanned out; SettingButton flips it on each press.
	/// </summary>
	private bool SettingBool;

	public GameObject settingHomeBtn;

	public GameObject MusicBtn;

	public GameObject SoundBtn;

	public Sprite musicOn;

	public Sprite musicOff;

	public Sprite soundOn;

	public Sprite soundOff;

	private void Start()
	{
		// Held so the home, next and replay handlers can call StopIEnum before changing scene.
		exit = FindObjectOfType<Exit>();
		// Play starts paused: customer spawning, patience timers, eye blinks and the level bar all
		// check this flag, and TaskOKButton clears it.
		StaticVariables2.PauseCharacterAnimAndTime = true;
		// LevelFreezeVar keeps the highest level reached; these checks only ever raise it.
		if (StaticVariables2.LevelSelect > PlayerPrefs.GetInt("LevelFreezeVar"))
		{
			PlayerPrefs.SetInt("LevelFreezeVar", StaticVariables2.LevelSelect);
		}
		MSState = GameObject.Find("SoundEffects").GetComponent<SoundEffects>();
		// Music key: 0 means on, 1 means off. A missing key reads as 0, so a fresh install plays
		// music.
		if (PlayerPrefs.GetInt("Music") == 0)
		{
			GamePlayBG.GetComponent<AudioSource>().Play();
		}
		else
		{
			MusicBtn.gameObject.GetComponent<Image>().sprite = musicOff;
		}
		// Writes the current count back. When the key is missing, GetInt yields 0, so the key
		// exists with 0 afterwards.
		PlayerPrefs.SetInt("CandiesCount", PlayerPrefs.GetInt("CandiesCount"));
		CandyText.GetComponent<Text>().text = Convert.ToString(PlayerPrefs.GetInt("CandiesCount"));
		if (PlayerPrefs.GetInt("CandiesCount") <= 0)
		{
			CandyJar.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
			SoundBtn.gameObject.GetComponent<Image>().sprite = soundOff;
		}
		// The :00 format pads to two digits, e.g. 7 prints as 07; larger numbers print in full.
		GameObject.Find("AccCoins").GetComponent<Text>().text = $"{PlayerPrefs.GetInt("TotalCoins"):00}";
		GameObject.Find("levelCoins").GetComponent<Text>().text = $"{StaticVariables2.CoinsEarnedInLevel:00}";
		// LevelSelect is 1-based while the per-level arrays are 0-based, hence the - 1 here and
		// throughout.
		GameObject.Find("TotallevelTarget").GetComponent<Text>().text = $"{StaticVariables2.LevelTarget[StaticVariables2.LevelSelect - 1]:00}";
		TaskPopup.transform.GetChild(0).GetComponent<Text>().text = $"Level {StaticVariables2.LevelSelect:00}";
		// Levels use one of three task layouts: coin target and serve count; coin target, serve
		// count and time; or serve count and time. A level in none of the three lists shows no
		// task text.
		if (StaticVariables2.LevelSelect == 1 || StaticVariables2.LevelSelect == 2 || StaticVariables2.LevelSelect == 18 || StaticVariables2.LevelSelect == 19)
		{
			TaskText1.SetActive(true);
			TaskText1.transform.GetChild(0).GetComponent<Text>().text = $"{StaticVariables2.LevelTarget[StaticVariables2.LevelSelect - 1]:00}";
			TaskText1.transform.GetChild(1).GetComponent<Text>().text = $"{StaticVariables2.CustomerServeTargetInLevel[StaticVariables2.LevelSelect - 1]:00}";
		}
		else if (StaticVariables2.LevelSelect == 3 || StaticVariables2.LevelSelect == 4 || StaticVariables2.LevelSelect == 6 || StaticVariables2.LevelSelect == 9 || StaticVariables2.LevelSelect == 12 || StaticVariables2.LevelSelect == 14 || StaticVariables2.LevelSelect == 16)
		{
			TaskText2.SetActive(true);
			TaskText2.transform.GetChild(0).GetComponent<Text>().text = $"{StaticVariables2.LevelTarget[StaticVariables2.LevelSelect - 1]:00}";
			TaskText2.transform.GetChild(1).GetComponent<Text>().text = $"{StaticVariables2.CustomerServeTargetInLevel[StaticVariables2.LevelSelect - 1]:00}";
			// Time is stored in seconds and shown as minutes rounded to two places, e.g. 150 shows
			// as 2.5 and 100 as 1.67.
			TaskText2.transform.GetChild(2).GetComponent<Text>().text = $"{Math.Round(StaticVariables2.timeArray[StaticVariables2.LevelSelect - 1] / 60f, 2)}";
		}
		else if (StaticVariables2.LevelSelect == 5 || StaticVariables2.LevelSelect == 7 || StaticVariables2.LevelSelect == 8 || StaticVariables2.LevelSelect == 10 || StaticVariables2.LevelSelect == 11 || StaticVariables2.LevelSelect == 13 || StaticVariables2.LevelSelect == 15 || StaticVariables2.LevelSelect == 17 || StaticVariables2.LevelSelect == 20)
		{
			TaskText3.SetActive(true);
			TaskText3.transform.GetChild(0).GetComponent<Text>().text = $"{StaticVariables2.CustomerServeTargetInLevel[StaticVariables2.LevelSelect - 1]:00}";
			TaskText3.transform.GetChild(1).GetComponent<Text>().text = $"{Math.Round(StaticVariables2.timeArray[StaticVariables2.LevelSelect - 1] / 60f, 2)}";
		}
		// The bar ticks once per second after a 0.1 s delay; CancelInvoke with this same name
		// string is what stops it.
		InvokeRepeating("LodingBarRunning", 0.1f, 1f);
		// The first play of level 1 skips the task popup and only records PizzaOnce. Every other
		// start shows the popup over the TransBg overlay and hides the tutorial background. In the
		// skipped case, nothing in this method clears the pause flag.
		if (PlayerPrefs.GetInt("PizzaOnce") == 0 && StaticVariables2.LevelSelect == 1)
		{
			PlayerPrefs.SetInt("PizzaOnce", 1);
		}
		else
		{
			TaskPopup.SetActive(true);
			StartCoroutine(TaskPopupScalingAnimation(TaskPopup.gameObject));
			GameObject.Find("TransBg").GetComponent<Image>().enabled = true;
			TransBgTuts.SetActive(false);
		}
		// Lock overlays are hidden for pizzas already bought in an earlier session.
		if (PlayerPrefs.GetInt("CircularPizza2UnLock") == 1)
		{
			CircularPizza2Lock1.SetActive(false);
		}
		if (PlayerPrefs.GetInt("SquarePizza2UnLock") == 1)
		{
			SquarePizza2Lock2.SetActive(false);
		}
		FlurryAnalyticsCheck.StartFlurry("PizzaScreen");
	}

	/// <summary>
	/// Buys the second circular pizza and needs strictly more than 300 coins, so exactly 300 opens
	/// the not-enough popup. On purchase, 300 is deducted, the lock object passed in is hidden, and
	/// the unlock key is saved for later Start calls.
	/// </summary>
	public void CircularPizza2Lock(GameObject obj)
	{
		if (PlayerPrefs.GetInt("TotalCoins") > 300)
		{
			obj.SetActive(false);
			PlayerPrefs.SetInt("CircularPizza2UnLock", 1);
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 300);
			GameObject.Find("AccCoins").GetComponent<Text>().text = $"{PlayerPrefs.GetInt("TotalCoins"):00}";
		}
		else
		{
			// Not enough coins: pauses play, shows the overlay and slides the popup to local x 0,
			// ignoring timescale so the slide still runs if time is scaled.
			StaticVariables2.PauseCharacterAnimAndTime = true;
			GameObject.Find("TransBg").GetComponent<Image>().enabled = true;
			iTween.MoveTo(NotEnoughCoinsPopup.gameObject, iTween.Hash("x", 0, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true, "ignoretimescale", true));
		}
	}

	/// <summary>
	/// Same as CircularPizza2Lock but with a price of 500, e.g. 501 coins buy it and leave 1; 500
	/// coins do not.
	/// </summary>
	public void SquarePizza2Lock(GameObject obj)
	{
		if (PlayerPrefs.GetInt("TotalCoins") > 500)
		{
			obj.SetActive(false);
			PlayerPrefs.SetInt("SquarePizza2UnLock", 1);
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 500);
			GameObject.Find("AccCoins").GetComponent<Text>().text = $"{PlayerPrefs.GetInt("TotalCoins"):00}";
		}
		else
		{
			StaticVariables2.PauseCharacterAnimAndTime = true;
			GameObject.Find("TransBg").GetComponent<Image>().enabled = true;
			iTween.MoveTo(NotEnoughCoinsPopup.gameObject, iTween.Hash("x", 0, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true, "ignoretimescale", true));
		}
	}

	/// <summary>
	/// Slides the not-enough popup out to x 1500, then brings the store popup to x 0. The 0.3 s
	/// delay matches the first slide's duration, so the two moves run one after the other. Neither
	/// move touches the pause flag or the overlay.
	/// </summary>
	public void BuyCoinsButton()
	{
		iTween.MoveTo(NotEnoughCoinsPopup.gameObject, iTween.Hash("x", 1500, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true, "ignoretimescale", true));
		iTween.MoveTo(StorePopup.gameObject, iTween.Hash("delay", 0.3f, "x", 0, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true, "ignoretimescale", true));
	}

	private void Update()
	{
		// Adds frame time every frame, paused or not, so pausing does not stop this clock.
		runningTime += Time.deltaTime;
		// CharacterGeneration also checks the cap and the spacing itself; this outer check
		// additionally requires play to be unpaused.
		if (StaticVariables2.customerIn < 4 && !StaticVariables2.PauseCharacterAnimAndTime)
		{
			CharacterGeneration();
		}
		// Other scripts ask for a patience timer to stop by setting these keys to 1. Each key is
		// reset to 0 before CancelInvoke, so every request is handled once.
		if (PlayerPrefs.GetInt("CancelInvokeChar1") == 1)
		{
			PlayerPrefs.SetInt("CancelInvokeChar1", 0);
			CancelInvoke("Character1Duration");
		}
		if (PlayerPrefs.GetInt("CancelInvokeChar2") == 1)
		{
			PlayerPrefs.SetInt("CancelInvokeChar2", 0);
			CancelInvoke("Character2Duration");
		}
		if (PlayerPrefs.GetInt("CancelInvokeChar3") == 1)
		{
			PlayerPrefs.SetInt("CancelInvokeChar3", 0);
			CancelInvoke("Character3Duration");
		}
		if (PlayerPrefs.GetInt("CancelInvokeChar4") == 1)
		{
			PlayerPrefs.SetInt("CancelInvokeChar4", 0);
			CancelInvoke("Character4Duration");
		}
		// Once the level is done, only the cancel requests above are still processed each frame.
		if (CollisionCheck2.LevelDone)
		{
			return;
		}
		// Count-based failure applies only to some levels: 7 and 10 fail at 3 lost customers, 13
		// at 2, and 17, 18 and 20 at the first. All other levels never fail this way.
		if (StaticVariables2.LevelSelect == 7 || StaticVariables2.LevelSelect == 10)
		{
			if (customerNotHandle >= 3 && !levelFailed)
			{
				levelFailed = true;
				print("Level Failed becasue u failed to Handle customers");
				LevelFailPopupAnimation();
			}
		}
		else if (StaticVariables2.LevelSelect == 13)
		{
			if (customerNotHandle >= 2 && !levelFailed)
			{
				levelFailed = true;
				print("Level Failed becasue u failed to Handle customers");
				LevelFailPopupAnimation();
			}
		}
		else if ((StaticVariables2.LevelSelect == 17 || StaticVariables2.LevelSelect == 18 || StaticVariables2.LevelSelect == 20) && customerNotHandle >= 1 && !levelFailed)
		{
			levelFailed = true;
			print("Level Failed becasue u failed to Handle customers");
			LevelFailPopupAnimation();
		}
	}

	/// <summary>
	/// Fills the fail popup with the coin target, coins earned this level and total coins, shows
	/// the overlay, and slides the popup from x 1095 to 0 at y -53 with a 0.5 s bounce. It also
	/// stops the level bar, plays sound clip 10, pauses play and notifies AdsController. A new
	/// TweenPosition is added to the popup on every call.
	/// </summary>
	public void LevelFailPopupAnimation()
	{
		GameObject.Find("LevelFailPopup").transform.GetChild(0).GetComponent<Text>().text = $"{StaticVariables2.LevelTarget[StaticVariables2.LevelSelect - 1]:00}";
		GameObject.Find("LevelFailPopup").transform.GetChild(1).GetComponent<Text>().text = $"{StaticVariables2.CoinsEarnedInLevel:00}";
		GameObject.Find("LevelFailPopup").transform.GetChild(2).GetComponent<Text>().text = $"{PlayerPrefs.GetInt("TotalCoins"):00}";
		GameObject.Find("TransBg").GetComponent<Image>().enabled = true;
		GameObject.Find("LevelFailPopup").AddComponent<TweenPosition>();
		GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().from = new Vector3(1095f, -53f, 0f);
		GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().to = new Vector3(0f, -53f, 0f);
		GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().duration = 0.5f;
		GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().method = UITweener.Method.BounceIn;
		GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().enabled = true;
		CancelInvoke("LodingBarRunning");
		MSState.audioClipSound(10, 0f);
		StaticVariables2.PauseCharacterAnimAndTime = true;
		GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().AddOnFinished(OnFinishedPopup);
		AdsController._AdsController.ON_FAIL();
	}

	/// <summary>
	/// Level timer, called once per second; it works only while the bar still has fill and play is
	/// unpaused. Example: with a timeArray entry of 120, each tick removes 1/120, so the bar
	/// empties after 120 unpaused ticks, about two minutes.
	/// </summary>
	private void LodingBarRunning()
	{
		if (GameObject.Find("loadingbar").GetComponent<Image>().fillAmount > 0f && !StaticVariables2.PauseCharacterAnimAndTime)
		{
			myTimer -= Time.deltaTime;
			GameObject.Find("loadingbar").GetComponent<Image>().fillAmount -= 1f / StaticVariables2.timeArray[StaticVariables2.LevelSelect - 1];
			// The fail popup is raised only on a tick where the bar reaches zero while the TransBg
			// overlay is hidden. It mirrors LevelFailPopupAnimation, but slides at y 0 and makes
			// no ads call.
			if (GameObject.Find("loadingbar").GetComponent<Image>().fillAmount <= 0f && !GameObject.Find("TransBg").GetComponent<Image>().enabled)
			{
				GameObject.Find("LevelFailPopup").transform.GetChild(0).GetComponent<Text>().text = $"{StaticVariables2.LevelTarget[StaticVariables2.LevelSelect - 1]:00}";
				GameObject.Find("LevelFailPopup").transform.GetChild(1).GetComponent<Text>().text = $"{StaticVariables2.CoinsEarnedInLevel:00}";
				GameObject.Find("LevelFailPopup").transform.GetChild(2).GetComponent<Text>().text = $"{PlayerPrefs.GetInt("TotalCoins"):00}";
				GameObject.Find("TransBg").GetComponent<Image>().enabled = true;
				GameObject.Find("LevelFailPopup").AddComponent<TweenPosition>();
				GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().from = new Vector3(1095f, 0f, 0f);
				GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().to = new Vector3(0f, 0f, 0f);
				GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().duration = 0.5f;
				GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().method = UITweener.Method.BounceIn;
				GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().enabled = true;
				CancelInvoke("LodingBarRunning");
				MSState.audioClipSound(10, 0f);
				StaticVariables2.PauseCharacterAnimAndTime = true;
				GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().AddOnFinished(OnFinishedPopup);
			}
		}
	}

	public void OnFinishedPopup()
	{
	}

	/// <summary>
	/// Spawns at most one customer per call, into a slot from 1 to 4 picked at random. If that
	/// slot's customer is already active, nothing spawns and the next frame draws again.
	/// </summary>
	private void CharacterGeneration()
	{
		// Spacing compares whole seconds. With lastCustomerTimeIn at 12.7 the truncated value is
		// 12, so a spawn needs runningTime of at least 18.0.
		if (StaticVariables2.customerIn >= 4 || (int)runningTime <= (int)StaticVariables2.lastCustomerTimeIn + 5)
		{
			return;
		}
		// Integer Range excludes the upper bound, so this yields 1 to 4.
		randomCustomer = UnityEngine.Random.Range(1, 5);
		if (!StaticVariables2.customer1Move && randomCustomer == 1)
		{
			// RandomPoints marks the chosen standing point occupied before returning it.
			GameObject.Find("Maincharacter1").transform.localPosition = RandomPoints();
			StaticVariables2.customer1Move = true;
			StaticVariables2.customerIn++;
			StaticVariables2.lastCustomerTimeIn = runningTime;
			// The +1 makes recipes run from 1 through the level's limit inclusive, e.g. a limit of
			// 3 gives 1, 2 or 3; the recipe sprite and RecipeCode entry follow from that number.
			StaticVariables2.RecipeOrdered = UnityEngine.Random.Range(1, StaticVariables2.LimitRecipeInLevels[StaticVariables2.LevelSelect - 1] + 1);
			// Index 0 of CustomerRecipes, RecipesNo and OtherItemNo belongs to customer 1; indices
			// 1 to 3 belong to customers 2 to 4.
			StaticVariables2.CustomerRecipes[0] = StaticVariables2.RecipeCode[StaticVariables2.RecipeOrdered - 1];
			StaticVariables2.RecipesNo[0] = StaticVariables2.RecipeOrdered;
			GameObject.Find("order1Image1").GetComponent<Image>().sprite = Resources.Load<Sprite>("PizzaGameplay/Orders/order-" + StaticVariables2.RecipeOrdered);
			// Order size by level: below 5 it is always one extra item, from 5 to 10 it is one or
			// two at random, and above 10 it is always two.
			if (StaticVariables2.LevelSelect < 5)
			{
				StaticVariables2.randOrderQuantity1 = 1;
			}
			else if (StaticVariables2.LevelSelect >= 5 && StaticVariables2.LevelSelect <= 10)
			{
				StaticVariables2.randOrderQuantity1 = UnityEngine.Random.Range(1, 3);
			}
			else if (StaticVariables2.LevelSelect > 10)
			{
				StaticVariables2.randOrderQuantity1 = 2;
			}
			// The serving count starts equal to the order size.
			StaticVariables2.orderServingCount1 = StaticVariables2.randOrderQuantity1;
			// Extra items are drawn from 1 to 6. With a single item, the third image gets the
			// transparent sprite so its slot shows blank.
			if (StaticVariables2.randOrderQuantity1 == 1)
			{
				OtherRecipeItems1 = UnityEngine.Random.Range(1, 7);
				GameObject.Find("order1Image2").GetComponent<Image>().sprite = Resources.Load<Sprite>("PizzaGameplay/OtherOrders/item-" + OtherRecipeItems1);
				GameObject.Find("order1Image3").GetComponent<Image>().sprite = Resources.Load<Sprite>("game play/orderDisplay/trans_60x60");
			}
			else if (StaticVariables2.randOrderQuantity1 == 2)
			{
				OtherRecipeItems1 = UnityEngine.Random.Range(1, 7);
				ThirdRecipeItems1 = UnityEngine.Random.Range(1, 7);
				GameObject.Find("order1Image2").GetComponent<Image>().sprite = Resources.Load<Sprite>("PizzaGameplay/OtherOrders/item-" + OtherRecipeItems1);
				GameObject.Find("order1Image3").GetComponent<Image>().sprite = Resources.Load<Sprite>("PizzaGameplay/OtherOrders/item-" + ThirdRecipeItems1);
			}
			StaticVariables2.OtherItemNo[0] = OtherRecipeItems1;
			print("Other Item Ch1  == " + OtherRecipeItems1);
			// The patience timer starts after 1 s and ticks every 0.02 s until Character1Duration
			// cancels it or Update handles a CancelInvokeChar1 request.
			InvokeRepeating("Character1Duration", 1f, 0.02f);
			// The popup is scaled in by OrederPopupAnimation after a 0.1 s wait.
			StartCoroutine(OrederPopupAnimation(GameObject.Find("cutomerPopup1").gameObject));
			// Returning here keeps each call to a single spawn.
			return;
		}
		// Customers 2 to 4 repeat customer 1's steps, each with its own array index, images, popup
		// and timer name.
		if (!StaticVariables2.customer2Move && randomCustomer == 2)
		{
			GameObject.Find("Maincharacter2").transform.localPosition = RandomPoints();
			StaticVariables2.customer2Move = true;
			StaticVariables2.customerIn++;
			StaticVariables2.lastCustomerTimeIn = runningTime;
			StaticVariables2.RecipeOrdered = UnityEngine.Random.Range(1, StaticVariables2.LimitRecipeInLevels[StaticVariables2.LevelSelect - 1] + 1);
			StaticVariables2.CustomerRecipes[1] = StaticVariables2.RecipeCode[StaticVariables2.RecipeOrdered - 1];
			StaticVariables2.RecipesNo[1] = StaticVariables2.RecipeOrdered;
			GameObject.Find("order2Image1").GetComponent<Image>().sprite = Resources.Load<Sprite>("PizzaGameplay/Orders/order-" + StaticVariables2.RecipeOrdered);
			if (StaticVariables2.LevelSelect < 5)
			{
				StaticVariables2.randOrderQuantity2 = 1;
			}
			else if (StaticVariables2.LevelSelect >= 5 && StaticVariables2.LevelSelect <= 10)
			{
				StaticVariables2.randOrderQuantity2 = UnityEngine.Random.Range(1, 3);
			}
			else if (StaticVariables2.LevelSelect > 10)
			{
				StaticVariables2.randOrderQuantity2 = 2;
			}
			StaticVariables2.orderServingCount2 = StaticVariables2.randOrderQuantity2;
			if (StaticVariables2.randOrderQuantity2 == 1)
			{
				OtherRecipeItems2 = UnityEngine.Random.Range(1, 7);
				GameObject.Find("order2Image2").GetComponent<Image>().sprite = Resources.Load<Sprite>("PizzaGameplay/OtherOrders/item-" + OtherRecipeItems2);
				GameObject.Find("order2Image3").GetComponent<Image>().sprite = Resources.Load<Sprite>("game play/orderDisplay/trans_60x60");
			}
			else if (StaticVariables2.randOrderQuantity2 == 2)
			{
				OtherRecipeItems2 = UnityEngine.Random.Range(1, 7);
				ThirdRecipeItems2 = UnityEngine.Random.Range(1, 7);
				GameObject.Find("order2Image2").GetComponent<Image>().sprite = Resources.Load<Sprite>("PizzaGameplay/OtherOrders/item-" + OtherRecipeItems2);
				GameObject.Find("order2Image3").GetComponent<Image>().sprite = Resources.Load<Sprite>("PizzaGameplay/OtherOrders/item-" + ThirdRecipeItems2);
			}
			StaticVariables2.OtherItemNo[1] = OtherRecipeItems2;
			print("Other Item Ch2  == " + OtherRecipeItems2);
			InvokeRepeating("Character2Duration", 1f, 0.02f);
			StartCoroutine(OrederPopupAnimation(GameObject.Find("cutomerPopup2").gameObject));
			return;
		}
		if (!StaticVariables2.customer3Move && randomCustomer == 3)
		{
			GameObject.Find("Maincharacter3").transform.localPosition = RandomPoints();
			StaticVariables2.customer3Move = true;
			StaticVariables2.customerIn++;
			StaticVariables2.lastCustomerTimeIn = runningTime;
			StaticVariables2.RecipeOrdered = UnityEngine.Random.Range(1, StaticVariables2.LimitRecipeInLevels[StaticVariables2.LevelSelect - 1] + 1);
			StaticVariables2.CustomerRecipes[2] = StaticVariables2.RecipeCode[StaticVariables2.RecipeOrdered - 1];
			StaticVariables2.RecipesNo[2] = StaticVariables2.RecipeOrdered;
			GameObject.Find("order3Image1").GetComponent<Image>().sprite = Resources.Load<Sprite>("PizzaGameplay/Orders/order-" + StaticVariables2.RecipeOrdered);
			if (StaticVariables2.LevelSelect < 5)
			{
				StaticVariables2.randOrderQuantity3 = 1;
			}
			else if (StaticVariables2.LevelSelect >= 5 && StaticVariables2.LevelSelect <= 10)
			{
				StaticVariables2.randOrderQuantity3 = UnityEngine.Random.Range(1, 3);
			}
			else if (StaticVariables2.LevelSelect > 10)
			{
				StaticVariables2.randOrderQuantity3 = 2;
			}
			StaticVariables2.orderServingCount3 = StaticVariables2.randOrderQuantity3;
			if (StaticVariables2.randOrderQuantity3 == 1)
			{
				OtherRecipeItems3 = UnityEngine.Random.Range(1, 7);
				GameObject.Find("order3Image2").GetComponent<Image>().sprite = Resources.Load<Sprite>("PizzaGameplay/OtherOrders/item-" + OtherRecipeItems3);
				GameObject.Find("order3Image3").GetComponent<Image>().sprite = Resources.Load<Sprite>("game play/orderDisplay/trans_60x60");
			}
			else if (StaticVariables2.randOrderQuantity3 == 2)
			{
				OtherRecipeItems3 = UnityEngine.Random.Range(1, 7);
				ThirdRecipeItems3 = UnityEngine.Random.Range(1, 7);
				GameObject.Find("order3Image2").GetComponent<Image>().sprite = Resources.Load<Sprite>("PizzaGameplay/OtherOrders/item-" + OtherRecipeItems3);
				GameObject.Find("order3Image3").GetComponent<Image>().sprite = Resources.Load<Sprite>("PizzaGameplay/OtherOrders/item-" + ThirdRecipeItems3);
			}
			StaticVariables2.OtherItemNo[2] = OtherRecipeItems3;
			print("Other Item Ch3  == " + OtherRecipeItems3);
			InvokeRepeating("Character3Duration", 1f, 0.02f);
			StartCoroutine(OrederPopupAnimation(GameObject.Find("cutomerPopup3").gameObject));
		}
		else
		{
			if (StaticVariables2.customer4Move || randomCustomer != 4)
			{
				return;
			}
			GameObject.Find("Maincharacter4").transform.localPosition = RandomPoints();
			StaticVariables2.customer4Move = true;
			StaticVariables2.customerIn++;
			StaticVariables2.lastCustomerTimeIn = runningTime;
			StaticVariables2.RecipeOrdered = UnityEngine.Random.Range(1, StaticVariables2.LimitRecipeInLevels[StaticVariables2.LevelSelect - 1] + 1);
			StaticVariables2.CustomerRecipes[3] = StaticVariables2.RecipeCode[StaticVariables2.RecipeOrdered - 1];
			StaticVariables2.RecipesNo[3] = StaticVariables2.RecipeOrdered;
			GameObject.Find("order4Image1").GetComponent<Image>().sprite = Resources.Load<Sprite>("PizzaGameplay/Orders/order-" + StaticVariables2.RecipeOrdered);
			if (StaticVariables2.LevelSelect < 5)
			{
				StaticVariables2.randOrderQuantity4 = 1;
			}
			else if (StaticVariables2.LevelSelect >= 5 && StaticVariables2.LevelSelect <= 10)
			{
				StaticVariables2.randOrderQuantity4 = UnityEngine.Random.Range(1, 3);
			}
			else if (StaticVariables2.LevelSelect > 10)
			{
				StaticVariables2.randOrderQuantity4 = 2;
			}
			StaticVariables2.orderServingCount4 = StaticVariables2.randOrderQuantity4;
			if (StaticVariables2.randOrderQuantity4 == 1)
			{
				OtherRecipeItems4 = UnityEngine.Random.Range(1, 7);
				GameObject.Find("order4Image2").GetComponent<Image>().sprite = Resources.Load<Sprite>("PizzaGameplay/OtherOrders/item-" + OtherRecipeItems4);
				GameObject.Find("order4Image3").GetComponent<Image>().sprite = Resources.Load<Sprite>("game play/orderDisplay/trans_60x60");
			}
			else if (StaticVariables2.randOrderQuantity4 == 2)
			{
				OtherRecipeItems4 = UnityEngine.Random.Range(1, 7);
				ThirdRecipeItems4 = UnityEngine.Random.Range(1, 7);
				GameObject.Find("order4Image2").GetComponent<Image>().sprite = Resources.Load<Sprite>("PizzaGameplay/OtherOrders/item-" + OtherRecipeItems4);
				GameObject.Find("order4Image3").GetComponent<Image>().sprite = Resources.Load<Sprite>("PizzaGameplay/OtherOrders/item-" + ThirdRecipeItems4);
			}
			StaticVariables2.OtherItemNo[3] = OtherRecipeItems4;
			print("Other Item Ch4  == " + OtherRecipeItems4);
			InvokeRepeating("Character4Duration", 1f, 0.02f);
			StartCoroutine(OrederPopupAnimation(GameObject.Find("cutomerPopup4").gameObject));
		}
	}

	/// <summary>
	/// Patience timer for customer 1. Each unpaused tick removes 0.0005 of fill, so a full bar
	/// lasts 2000 ticks, about 40 s at 0.02 s. It turns red at 0.3, about 28 s in, and expires at
	/// 0.01, about 39.6 s in.
	/// </summary>
	private void Character1Duration()
	{
		if (StaticVariables2.PauseCharacterAnimAndTime)
		{
			return;
		}
		Bar1.GetComponent<Image>().fillAmount -= 0.0005f;
		if (Bar1.GetComponent<Image>().fillAmount <= 0.3f)
		{
			Bar1.GetComponent<Image>().color = Color.red;
		}
		// On expiry, the bar is reset to full and green, index 0 of the recipe arrays is cleared,
		// one unhandled customer is counted on RedText, the item images are blanked and this
		// customer's item-collision flags are cleared.
		if (Bar1.GetComponent<Image>().fillAmount <= 0.01f)
		{
			StaticVariables2.customer1Move = false;
			StaticVariables2.CustomerRecipes[0] = string.Empty;
			StaticVariables2.RecipesNo[0] = 0;
			Bar1.GetComponent<Image>().color = Color.green;
			// Restarting the spacing clock here makes the next arrival wait at least five seconds
			// from this departure.
			StaticVariables2.lastCustomerTimeIn = runningTime;
			// Cancelling before the fill reset stops further ticks, so the refilled bar is not
			// drained again until the next spawn restarts the timer.
			CancelInvoke("Character1Duration");
			Bar1.GetComponent<Image>().fillAmount = 1f;
			customerNotHandle++;
			GameObject.Find("RedText").GetComponent<Text>().text = $"{customerNotHandle:00}";
			GameObject.Find("order1Image1").GetComponent<Image>().enabled = true;
			GameObject.Find("order1Image2").GetComponent<Image>().sprite = Resources.Load<Sprite>("game play/orderDisplay/trans_60x60");
			GameObject.Find("order1Image3").GetComponent<Image>().sprite = Resources.Load<Sprite>("game play/orderDisplay/trans_60x60");
			GameObject.Find("order1Image2").GetComponent<Image>().enabled = true;
			GameObject.Find("order1Image3").GetComponent<Image>().enabled = true;
			StaticVariables2.fries1CollideChar1 = false;
			StaticVariables2.fries2CollideChar1 = false;
			StaticVariables2.cola1CollideChar1 = false;
			StaticVariables2.cola2CollideChar1 = false;
			StaticVariables2.fanta1CollideChar1 = false;
			StaticVariables2.fanta2CollideChar1 = false;
			StaticVariables2.coffee1CollideChar1 = false;
			StaticVariables2.coffee2CollideChar1 = false;
			// If a bun or bread is partly complete, both flags are cleared and customerIn and
			// point occupancy are left unchanged. Otherwise the customer count drops, and
			// whichever of points 1 to 4 exactly matches the character's position is freed.
			if (StaticVariables2.bunPartialComplete || StaticVariables2.breadPartialComplete)
			{
				StaticVariables2.bunPartialComplete = false;
				StaticVariables2.breadPartialComplete = false;
			}
			else
			{
				StaticVariables2.customerIn--;
				if (StaticVariables2.point1 == GameObject.Find("Maincharacter1").transform.localPosition)
				{
					StaticVariables2.point1occupy = false;
				}
				else if (StaticVariables2.point2 == GameObject.Find("Maincharacter1").transform.localPosition)
				{
					StaticVariables2.point2occupy = false;
				}
				else if (StaticVariables2.point3 == GameObject.Find("Maincharacter1").transform.localPosition)
				{
					StaticVariables2.point3occupy = false;
				}
				else if (StaticVariables2.point4 == GameObject.Find("Maincharacter1").transform.localPosition)
				{
					StaticVariables2.point4occupy = false;
				}
			}
			// point5 is where expired customers are moved, and the popup is collapsed to zero
			// scale, ready for the next scale-in.
			GameObject.Find("Maincharacter1").transform.localPosition = StaticVariables2.point5;
			GameObject.Find("cutomerPopup1").transform.localScale = new Vector3(0f, 0f, 0f);
		}
	}

	/// <summary>
	/// Same timing and cleanup as Character1Duration, applied to customer 2 and array index 1, with
	/// an early return in place of the nested block.
	/// </summary>
	private void Character2Duration()
	{
		if (StaticVariables2.PauseCharacterAnimAndTime)
		{
			return;
		}
		Bar2.GetComponent<Image>().fillAmount -= 0.0005f;
		if (Bar2.GetComponent<Image>().fillAmount <= 0.3f)
		{
			Bar2.GetComponent<Image>().color = Color.red;
		}
		if (!(Bar2.GetComponent<Image>().fillAmount <= 0.01f))
		{
			return;
		}
		StaticVariables2.customer2Move = false;
		StaticVariables2.CustomerRecipes[1] = string.Empty;
		StaticVariables2.RecipesNo[1] = 0;
		Bar2.GetComponent<Image>().color = Color.green;
		StaticVariables2.lastCustomerTimeIn = runningTime;
		CancelInvoke("Character2Duration");
		Bar2.GetComponent<Image>().fillAmount = 1f;
		customerNotHandle++;
		GameObject.Find("RedText").GetComponent<Text>().text = $"{customerNotHandle:00}";
		GameObject.Find("order2Image1").GetComponent<Image>().enabled = true;
		GameObject.Find("order2Image2").GetComponent<Image>().sprite = Resources.Load<Sprite>("game play/orderDisplay/trans_60x60");
		GameObject.Find("order2Image3").GetComponent<Image>().sprite = Resources.Load<Sprite>("game play/orderDisplay/trans_60x60");
		GameObject.Find("order2Image2").GetComponent<Image>().enabled = true;
		GameObject.Find("order2Image3").GetComponent<Image>().enabled = true;
		StaticVariables2.fries1CollideChar2 = false;
		StaticVariables2.fries2CollideChar2 = false;
		StaticVariables2.cola1CollideChar2 = false;
		StaticVariables2.cola2CollideChar2 = false;
		StaticVariables2.fanta1CollideChar2 = false;
		StaticVariables2.fanta2CollideChar2 = false;
		StaticVariables2.coffee1CollideChar2 = false;
		StaticVariables2.coffee2CollideChar2 = false;
		if (StaticVariables2.bunPartialComplete || StaticVariables2.breadPartialComplete)
		{
			StaticVariables2.bunPartialComplete = false;
			StaticVariables2.breadPartialComplete = false;
		}
		else
		{
			StaticVariables2.customerIn--;
			if (StaticVariables2.point1 == GameObject.Find("Maincharacter2").transform.localPosition)
			{
				StaticVariables2.point1occupy = false;
			}
			else if (StaticVariables2.point2 == GameObject.Find("Maincharacter2").transform.localPosition)
			{
				StaticVariables2.point2occupy = false;
			}
			else if (StaticVariables2.point3 == GameObject.Find("Maincharacter2").transform.localPosition)
			{
				StaticVariables2.point3occupy = false;
			}
			else if (StaticVariables2.point4 == GameObject.Find("Maincharacter2").transform.localPosition)
			{
				StaticVariables2.point4occupy = false;
			}
		}
		GameObject.Find("Maincharacter2").transform.localPosition = StaticVariables2.point5;
		GameObject.Find("cutomerPopup2").transform.localScale = new Vector3(0f, 0f, 0f);
	}

	/// <summary>
	/// Same timing and cleanup as Character1Duration, applied to customer 3 and array index 2.
	/// </summary>
	private void Character3Duration()
	{
		if (StaticVariables2.PauseCharacterAnimAndTime)
		{
			return;
		}
		Bar3.GetComponent<Image>().fillAmount -= 0.0005f;
		if (Bar3.GetComponent<Image>().fillAmount <= 0.3f)
		{
			Bar3.GetComponent<Image>().color = Color.red;
		}
		if (Bar3.GetComponent<Image>().fillAmount <= 0.01f)
		{
			StaticVariables2.customer3Move = false;
			StaticVariables2.CustomerRecipes[2] = string.Empty;
			StaticVariables2.RecipesNo[2] = 0;
			Bar3.GetComponent<Image>().color = Color.green;
			StaticVariables2.lastCustomerTimeIn = runningTime;
			CancelInvoke("Character3Duration");
			Bar3.GetComponent<Image>().fillAmount = 1f;
			customerNotHandle++;
			GameObject.Find("RedText").GetComponent<Text>().text = $"{customerNotHandle:00}";
			GameObject.Find("order3Image1").GetComponent<Image>().enabled = true;
			GameObject.Find("order3Image2").GetComponent<Image>().sprite = Resources.Load<Sprite>("game play/orderDisplay/trans_60x60");
			GameObject.Find("order3Image3").GetComponent<Image>().sprite = Resources.Load<Sprite>("game play/orderDisplay/trans_60x60");
			GameObject.Find("order3Image2").GetComponent<Image>().enabled = true;
			GameObject.Find("order3Image3").GetComponent<Image>().enabled = true;
			StaticVariables2.fries1CollideChar3 = false;
			StaticVariables2.fries2CollideChar3 = false;
			StaticVariables2.cola1CollideChar3 = false;
			StaticVariables2.cola2CollideChar3 = false;
			StaticVariables2.fanta1CollideChar3 = false;
			StaticVariables2.fanta2CollideChar3 = false;
			StaticVariables2.coffee1CollideChar3 = false;
			StaticVariables2.coffee2CollideChar3 = false;
			if (StaticVariables2.bunPartialComplete || StaticVariables2.breadPartialComplete)
			{
				StaticVariables2.bunPartialComplete = false;
				StaticVariables2.breadPartialComplete = false;
			}
			else
			{
				StaticVariables2.customerIn--;
				if (StaticVariables2.point1 == GameObject.Find("Maincharacter3").transform.localPosition)
				{
					StaticVariables2.point1occupy = false;
				}
				else if (StaticVariables2.point2 == GameObject.Find("Maincharacter3").transform.localPosition)
				{
					StaticVariables2.point2occupy = false;
				}
				else if (StaticVariables2.point3 == GameObject.Find("Maincharacter3").transform.localPosition)
				{
					StaticVariables2.point3occupy = false;
				}
				else if (StaticVariables2.point4 == GameObject.Find("Maincharacter3").transform.localPosition)
				{
					StaticVariables2.point4occupy = false;
				}
			}
			GameObject.Find("Maincharacter3").transform.localPosition = StaticVariables2.point5;
			GameObject.Find("cutomerPopup3").transform.localScale = new Vector3(0f, 0f, 0f);
		}
	}

	/// <summary>
	/// Same timing and cleanup as Character1Duration, applied to customer 4 and array index 3.
	/// </summary>
	private void Character4Duration()
	{
		if (StaticVariables2.PauseCharacterAnimAndTime)
		{
			return;
		}
		Bar4.GetComponent<Image>().fillAmount -= 0.0005f;
		if (Bar4.GetComponent<Image>().fillAmount <= 0.3f)
		{
			Bar4.GetComponent<Image>().color = Color.red;
		}
		if (Bar4.GetComponent<Image>().fillAmount <= 0.01f)
		{
			StaticVariables2.customer4Move = false;
			StaticVariables2.CustomerRecipes[3] = string.Empty;
			StaticVariables2.RecipesNo[3] = 0;
			Bar4.GetComponent<Image>().color = Color.green;
			StaticVariables2.lastCustomerTimeIn = runningTime;
			CancelInvoke("Character4Duration");
			Bar4.GetComponent<Image>().fillAmount = 1f;
			customerNotHandle++;
			GameObject.Find("RedText").GetComponent<Text>().text = $"{customerNotHandle:00}";
			GameObject.Find("order4Image1").GetComponent<Image>().enabled = true;
			GameObject.Find("order4Image2").GetComponent<Image>().sprite = Resources.Load<Sprite>("game play/orderDisplay/trans_60x60");
			GameObject.Find("order4Image3").GetComponent<Image>().sprite = Resources.Load<Sprite>("game play/orderDisplay/trans_60x60");
			GameObject.Find("order4Image2").GetComponent<Image>().enabled = true;
			GameObject.Find("order4Image3").GetComponent<Image>().enabled = true;
			StaticVariables2.fries1CollideChar4 = false;
			StaticVariables2.fries2CollideChar4 = false;
			StaticVariables2.cola1CollideChar4 = false;
			StaticVariables2.cola2CollideChar4 = false;
			StaticVariables2.fanta1CollideChar4 = false;
			StaticVariables2.fanta2CollideChar4 = false;
			StaticVariables2.coffee1CollideChar4 = false;
			StaticVariables2.coffee2CollideChar4 = false;
			if (StaticVariables2.bunPartialComplete || StaticVariables2.breadPartialComplete)
			{
				StaticVariables2.bunPartialComplete = false;
				StaticVariables2.breadPartialComplete = false;
			}
			else
			{
				StaticVariables2.customerIn--;
				if (StaticVariables2.point1 == GameObject.Find("Maincharacter4").transform.localPosition)
				{
					StaticVariables2.point1occupy = false;
				}
				else if (StaticVariables2.point2 == GameObject.Find("Maincharacter4").transform.localPosition)
				{
					StaticVariables2.point2occupy = false;
				}
				else if (StaticVariables2.point3 == GameObject.Find("Maincharacter4").transform.localPosition)
				{
					StaticVariables2.point3occupy = false;
				}
				else if (StaticVariables2.point4 == GameObject.Find("Maincharacter4").transform.localPosition)
				{
					StaticVariables2.point4occupy = false;
				}
			}
			GameObject.Find("Maincharacter4").transform.localPosition = StaticVariables2.point5;
			GameObject.Find("cutomerPopup4").transform.localScale = new Vector3(0f, 0f, 0f);
		}
	}

	/// <summary>
	/// Draws one of four points at random and claims it if it is free; a taken point leads to
	/// another draw through recursion. It returns only once a free point is drawn, and
	/// CharacterGeneration calls it only while customerIn is below 4.
	/// </summary>
	private Vector3 RandomPoints()
	{
		NewCustomer = UnityEngine.Random.Range(1, 5);
		switch (NewCustomer)
		{
		case 1:
			if (!StaticVariables2.point1occupy)
			{
				NewCustomerPoint = StaticVariables2.point1;
				StaticVariables2.point1occupy = true;
				return NewCustomerPoint;
			}
			return RandomPoints();
		case 2:
			if (!StaticVariables2.point2occupy)
			{
				NewCustomerPoint = StaticVariables2.point2;
				StaticVariables2.point2occupy = true;
				return NewCustomerPoint;
			}
			return RandomPoints();
		case 3:
			if (!StaticVariables2.point3occupy)
			{
				NewCustomerPoint = StaticVariables2.point3;
				StaticVariables2.point3occupy = true;
				return NewCustomerPoint;
			}
			return RandomPoints();
		case 4:
			if (!StaticVariables2.point4occupy)
			{
				NewCustomerPoint = StaticVariables2.point4;
				StaticVariables2.point4occupy = true;
				return NewCustomerPoint;
			}
			return RandomPoints();
		default:
			return RandomPoints();
		}
	}

	/// <summary>
	/// Moves the given character to point5 after 0.8 s.
	/// </summary>
	private IEnumerator CharacterPos(GameObject character)
	{
		yield return new WaitForSeconds(0.8f);
		character.transform.localPosition = StaticVariables2.point5;
	}

	/// <summary>
	/// Waits 0.7 s, then enables the TweenScale already attached to TaskPopup, so the popup scales
	/// in shortly after the scene starts.
	/// </summary>
	private IEnumerator TaskPopupScalingAnimation(GameObject obj)
	{
		yield return new WaitForSeconds(0.7f);
		TaskPopup.GetComponent<TweenScale>().enabled = true;
	}

	/// <summary>
	/// Dismisses the task popup and starts play: it clears the overlay and the pause flag and sets
	/// lastCustomerTimeIn to now. For example, with runningTime at 3.4 the first customer needs
	/// runningTime of at least 9.0, about 5.6 s later.
	/// </summary>
	public void TaskOKButton()
	{
		if (StaticVariables2.LevelSelect > PlayerPrefs.GetInt("LevelFreezeVar"))
		{
			PlayerPrefs.SetInt("LevelFreezeVar", StaticVariables2.LevelSelect);
		}
		MSState.audioClipSound(1, 0f);
		GameObject.Find("TransBg").GetComponent<Image>().enabled = false;
		StaticVariables2.PauseCharacterAnimAndTime = false;
		StaticVariables2.lastCustomerTimeIn = runningTime;
		TaskPopup.SetActive(false);
	}

	/// <summary>
	/// Handles a tap on a served customer's coin: plays the coin particle at the coin's x and y (z
	/// -170), plays clip 2, schedules CoinsAdded in 1 s and frees the customer's standing point.
	/// </summary>
	public void CoinsClickFunction(GameObject Coin)
	{
		coinsParticle.transform.localPosition = Coin.transform.localPosition;
		coinsParticle.transform.localPosition = new Vector3(Coin.transform.localPosition.x, Coin.transform.localPosition.y, -170f);
		MSState.audioClipSound(2, 0f);
		coinsParticle.GetComponent<ParticleSystem>().Play();
		Invoke("CoinsAdded", 1f);
		// Unity's Destroy takes effect at the end of the frame, so the coin's position is still
		// readable below.
		Destroy(Coin);
		Vector3 localPosition = Coin.transform.localPosition;
		// Points are matched by x only, so a coin frees the point only if it sits at exactly that
		// point's x.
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
		// One customer leaves, and the extra second on lastCustomerTimeIn pushes the next arrival
		// one second further back.
		StaticVariables2.customerIn--;
		StaticVariables2.lastCustomerTimeIn = runningTime + 1f;
	}

	/// <summary>
	/// Pays out CollisionCheck2.CoinsEarned plus a flat 4 to both the saved total and the level
	/// tally, e.g. 10 earned adds 14. It then clears CoinsEarned so the next payout starts from
	/// zero.
	/// </summary>
	private void CoinsAdded()
	{
		PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + (CollisionCheck2.CoinsEarned + 4));
		StaticVariables2.CoinsEarnedInLevel += CollisionCheck2.CoinsEarned + 4;
		GameObject.Find("RedText").GetComponent<Text>().text = $"{customerNotHandle:00}";
		GameObject.Find("AccCoins").GetComponent<Text>().text = $"{PlayerPrefs.GetInt("TotalCoins"):00}";
		GameObject.Find("levelCoins").GetComponent<Text>().text = $"{StaticVariables2.CoinsEarnedInLevel:00}";
		CollisionCheck2.CoinsEarned = 0;
	}

	/// <summary>
	/// Shakes the dustbin by looping a 0.15 s tween between y -301.5 and -305 at a fixed x. The
	/// tween is added only if missing, so repeated calls reuse it.
	/// </summary>
	public void StartDustbinAnimation()
	{
		if (dustbin.GetComponent<TweenPosition>() == null) dustbin.AddComponent<TweenPosition>();
		dustbin.GetComponent<TweenPosition>().from = new Vector3(-469.4f, -301.5f, 0f);
		dustbin.GetComponent<TweenPosition>().to = new Vector3(-469.4f, -305f, 0f);
		dustbin.GetComponent<TweenPosition>().style = UITweener.Style.Loop;
		dustbin.GetComponent<TweenPosition>().duration = 0.15f;
		dustbin.GetComponent<TweenPosition>().enabled = true;
		// Started by string name, so the name must match a coroutine method on this behaviour;
		// renaming that method means updating this string.
		StartCoroutine("StopDustbinAnimation");
	}

	/// <summary>
	/// Starts a blink only while play is unpaused. The four blink coroutines differ only in their
	/// first delay: 0.5, 1, 1.5 and 2 s.
	/// </summary>
	public void eyeCloseAnimation1()
	{
		if (!StaticVariables2.PauseCharacterAnimAndTime)
		{
			StartCoroutine(eyeCloseAnimation1Start());
		}
	}

	public void eyeCloseAnimation2()
	{
		if (!StaticVariables2.PauseCharacterAnimAndTime)
		{
			StartCoroutine(eyeCloseAnimation2Start());
		}
	}

	public void eyeCloseAnimation3()
	{
		if (!StaticVariables2.PauseCharacterAnimAndTime)
		{
			StartCoroutine(eyeCloseAnimation3Start());
		}
	}

	public void eyeCloseAnimation4()
	{
		if (!StaticVariables2.PauseCharacterAnimAndTime)
		{
			StartCoroutine(eyeCloseAnimation4Start());
		}
	}

	/// <summary>
	/// Toggles eyeClose1's image after 0.5 s and toggles it again 0.5 s later, so the image ends in
	/// its starting state, giving one blink if it began hidden.
	/// </summary>
	private IEnumerator eyeCloseAnimation1Start()
	{
		yield return new WaitForSeconds(0.5f);
		if (!GameObject.Find("eyeClose1").GetComponent<Image>().enabled)
		{
			GameObject.Find("eyeClose1").GetComponent<Image>().enabled = true;
		}
		else
		{
			GameObject.Find("eyeClose1").GetComponent<Image>().enabled = false;
		}
		yield return new WaitForSeconds(0.5f);
		if (!GameObject.Find("eyeClose1").GetComponent<Image>().enabled)
		{
			GameObject.Find("eyeClose1").GetComponent<Image>().enabled = true;
		}
		else
		{
			GameObject.Find("eyeClose1").GetComponent<Image>().enabled = false;
		}
	}

	private IEnumerator eyeCloseAnimation2Start()
	{
		yield return new WaitForSeconds(1f);
		if (!GameObject.Find("eyeClose2").GetComponent<Image>().enabled)
		{
			GameObject.Find("eyeClose2").GetComponent<Image>().enabled = true;
		}
		else
		{
			GameObject.Find("eyeClose2").GetComponent<Image>().enabled = false;
		}
		yield return new WaitForSeconds(0.5f);
		if (!GameObject.Find("eyeClose2").GetComponent<Image>().enabled)
		{
			GameObject.Find("eyeClose2").GetComponent<Image>().enabled = true;
		}
		else
		{
			GameObject.Find("eyeClose2").GetComponent<Image>().enabled = false;
		}
	}

	private IEnumerator eyeCloseAnimation3Start()
	{
		yield return new WaitForSeconds(1.5f);
		if (!GameObject.Find("eyeClose3").GetComponent<Image>().enabled)
		{
			GameObject.Find("eyeClose3").GetComponent<Image>().enabled = true;
		}
		else
		{
			GameObject.Find("eyeClose3").GetComponent<Image>().enabled = false;
		}
		yield return new WaitForSeconds(0.5f);
		if (!GameObject.Find("eyeClose3").GetComponent<Image>().enabled)
		{
			GameObject.Find("eyeClose3").GetComponent<Image>().enabled = true;
		}
		else
		{
			GameObject.Find("eyeClose3").GetComponent<Image>().enabled = false;
		}
	}

	private IEnumerator eyeCloseAnimation4Start()
	{
		yield return new WaitForSeconds(2f);
		if (!GameObject.Find("eyeClose4").GetComponent<Image>().enabled)
		{
			GameObject.Find("eyeClose4").GetComponent<Image>().enabled = true;
		}
		else
		{
			GameObject.Find("eyeClose4").GetComponent<Image>().enabled = false;
		}
		yield return new WaitForSeconds(0.5f);
		if (!GameObject.Find("eyeClose4").GetComponent<Image>().enabled)
		{
			GameObject.Find("eyeClose4").GetComponent<Image>().enabled = true;
		}
		else
		{
			GameObject.Find("eyeClose4").GetComponent<Image>().enabled = false;
		}
	}

	/// <summary>
	/// Toggles the settings fan. The three buttons are first activated, then either slide out to
	/// fixed local positions or back to 0, 0, 0 over 0.2 s.
	/// </summary>
	public void SettingButton(GameObject obj)
	{
		settingHomeBtn.SetActive(true);
		MusicBtn.SetActive(true);
		SoundBtn.SetActive(true);
		if (!SettingBool)
		{
			iTween.MoveTo(settingHomeBtn, iTween.Hash("position", new Vector3(80f, 0f, 0f), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
			iTween.MoveTo(MusicBtn, iTween.Hash("position", new Vector3(-10f, -65f, 0f), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
			iTween.MoveTo(SoundBtn, iTween.Hash("position", new Vector3(60f, -65f, 0f), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
			SettingBool = true;
			return;
		}
		iTween.MoveTo(settingHomeBtn, iTween.Hash("position", new Vector3(0f, 0f, 0f), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
		iTween.MoveTo(MusicBtn, iTween.Hash("position", new Vector3(0f, 0f, 0f), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
		iTween.MoveTo(SoundBtn, iTween.Hash("position", new Vector3(0f, 0f, 0f), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
		SettingBool = false;
		// On collapse, AnimFinish deactivates the buttons after the same 0.2 s, so they vanish
		// once the slide back ends.
		StartCoroutine(AnimFinish());
	}

	private IEnumerator AnimFinish()
	{
		yield return new WaitForSeconds(0.2f);
		settingHomeBtn.SetActive(false);
		MusicBtn.SetActive(false);
		SoundBtn.SetActive(false);
	}

	/// <summary>
	/// Flips the Music key between 0 (playing) and 1 (paused) and swaps the icon on the image
	/// passed in; the click sound plays before the flip.
	/// </summary>
	public void musicButton(RectTransform image)
	{
		MSState.audioClipSound(0, 0f);
		if (PlayerPrefs.GetInt("Music") == 0)
		{
			GamePlayBG.GetComponent<AudioSource>().Pause();
			image.gameObject.GetComponent<Image>().sprite = musicOff;
			PlayerPrefs.SetInt("Music", 1);
		}
		else
		{
			GamePlayBG.GetComponent<AudioSource>().Play();
			image.gameObject.GetComponent<Image>().sprite = musicOn;
			PlayerPrefs.SetInt("Music", 0);
		}
	}

	/// <summary>
	/// Flips the Sound key between 0 and 1 and swaps the icon. Start reads the same key to choose
	/// the icon on load.
	/// </summary>
	public void SoundButton(RectTransform image)
	{
		MSState.audioClipSound(0, 0f);
		if (PlayerPrefs.GetInt("Sound") == 0)
		{
			PlayerPrefs.SetInt("Sound", 1);
			image.GetComponent<Image>().sprite = soundOff;
		}
		else
		{
			PlayerPrefs.SetInt("Sound", 0);
			image.GetComponent<Image>().sprite = soundOn;
		}
	}

	/// <summary>
	/// Leaves for SelectionScene2. It stops the Exit routine, destroys the BackgroundMusic object,
	/// and clears level state in StaticVariables2 and the static counters here and in
	/// CollisionCheck2, because static values outlive the scene load.
	/// </summary>
	public void HomeButtonClick()
	{
        exit.StopIEnum();
		CollisionCheck2.LevelDone = false;
		Destroy(GameObject.Find("BackgroundMusic"));
		MSState.audioClipSound(0, 0f);
		StaticVariables2.ResetVariables();
		customerNotHandle = 0;
		CollisionCheck2.customerHandle = 0;
		StaticVariables2.tvPopupReset();
		SceneManager.LoadScene("SelectionScene2");
	}

	/// <summary>
	/// Records the level reached, then increments LevelSelect before resetting state and reloading
	/// the active scene. Start then runs again and reads the next level's array entries.
	/// </summary>
	public void NextLevel()
	{
		if (StaticVariables2.LevelSelect > PlayerPrefs.GetInt("LevelFreezeVar"))
		{
			PlayerPrefs.SetInt("LevelFreezeVar", StaticVariables2.LevelSelect);
		}
        exit.StopIEnum();
		CollisionCheck2.LevelDone = false;
		MSState.audioClipSound(1, 0f);
		// LevelSelect is static, so the increment survives the reload.
		StaticVariables2.LevelSelect++;
		StaticVariables2.ResetVariables();
		StaticVariables2.tvPopupReset();
		customerNotHandle = 0;
		CollisionCheck2.customerHandle = 0;
		CollisionCheck2.LevelDone = false;
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	/// <summary>
	/// Same reset and reload as NextLevel, but LevelSelect stays unchanged, so the same level
	/// restarts.
	/// </summary>
	public void ReplayButtonClick()
	{
		if (StaticVariables2.LevelSelect > PlayerPrefs.GetInt("LevelFreezeVar"))
		{
			PlayerPrefs.SetInt("LevelFreezeVar", StaticVariables2.LevelSelect);
		}
        exit.StopIEnum();
		MSState.audioClipSound(1, 0f);
		StaticVariables2.ResetVariables();
		StaticVariables2.tvPopupReset();
		customerNotHandle = 0;
		CollisionCheck2.customerHandle = 0;
		CollisionCheck2.LevelDone = false;
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	/// <summary>
	/// Pauses spawning, patience timers and the level bar through the shared flag and swaps the
	/// pause icon for PlayButton. The overlay is shown at full alpha at once, using a zero-duration
	/// CrossFadeAlpha that ignores timescale, and then the ads pause call is made.
	/// </summary>
	public void pauseButtonClick(RectTransform image)
	{
		MSState.audioClipSound(1, 0f);
		StaticVariables2.PauseCharacterAnimAndTime = true;
		image.GetComponent<Image>().enabled = false;
		GameObject.Find("PlayButton").GetComponent<Image>().enabled = true;
		GameObject.Find("TransBg").GetComponent<Image>().enabled = true;
		GameObject.Find("TransBg").GetComponent<Image>().CrossFadeAlpha(1f, 0f, true);
		AdsController._AdsController.ON_PAUSE();
	}

	/// <summary>
	/// Undoes pauseButtonClick: clears the flag, swaps the icons back and hides the overlay. Hiding
	/// TransBg also matters to LodingBarRunning, whose fail popup is raised only while the overlay
	/// is hidden.
	/// </summary>
	public void PlayButtonClick(RectTransform image)
	{
		MSState.audioClipSound(1, 0f);
		StaticVariables2.PauseCharacterAnimAndTime = false;
		image.GetComponent<Image>().enabled = false;
		GameObject.Find("PauseButton").GetComponent<Image>().enabled = true;
		GameObject.Find("TransBg").GetComponent<Image>().enabled = false;
		GameObject.Find("TransBg").GetComponent<Image>().CrossFadeAlpha(1f, 0f, true);
	}

	/// <summary>
	/// Scales a customer popup from 0 to 1 with a 0.7 s bounce after a 0.1 s wait, then removes the
	/// TweenScale just after it finishes. Each spawn therefore adds a fresh tween to a popup that
	/// holds none.
	/// </summary>
	private IEnumerator OrederPopupAnimation(GameObject popup)
	{
		yield return new WaitForSeconds(0.1f);
		popup.AddComponent<TweenScale>();
		popup.GetComponent<TweenScale>().from = new Vector3(0f, 0f, 0f);
		popup.GetComponent<TweenScale>().to = new Vector3(1f, 1f, 1f);
		popup.GetComponent<TweenScale>().method = UITweener.Method.BounceIn;
		popup.GetComponent<TweenScale>().duration = 0.7f;
		popup.GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds(0.71f);
		Destroy(popup.GetComponent<TweenScale>());
	}

	/// <summary>
	/// Reverse of the scale-in: scales from 0.76 to 0 over 0.3 s with ease in-out after a 0.1 s
	/// wait, and removes the component 0.32 s later.
	/// </summary>
	private IEnumerator orderPopupScaleOut(GameObject popup)
	{
		yield return new WaitForSeconds(0.1f);
		popup.AddComponent<TweenScale>();
		popup.GetComponent<TweenScale>().from = new Vector3(0.76f, 0.76f, 0.76f);
		popup.GetComponent<TweenScale>().to = new Vector3(0f, 0f, 0f);
		popup.GetComponent<TweenScale>().method = UITweener.Method.EaseInOut;
		popup.GetComponent<TweenScale>().duration = 0.3f;
		popup.GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds(0.32f);
		Destroy(popup.GetComponent<TweenScale>());
	}
}
