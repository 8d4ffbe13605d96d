/*
 * Runs one level of an order-serving game. Start reads saved unlocks, audio settings and coin
 * totals from PlayerPrefs, fills the task popup for StaticVariables.LevelSelect, and starts a
 * level timer that ticks once a second. Update spawns up to four customers through
 * CharacterGeneration: each one takes a free standing point from RandomPoints, gets a random order
 * and runs its own patience countdown (Character1Duration to Character4Duration). A customer
 * leaves by timing out, which counts toward failure, or through characterClicked or
 * CoinsClickFunction. StaticVariables and PlayerPrefs carry most shared state, and while
 * StaticVariables.PauseCharacterAnimAndTime is set, spawning, countdowns and the timer all stop.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class GamePlayScript : MonoBehaviour
{
    /// <summary>
    /// Found in Start with FindObjectOfType. It supplies the per-level serve targets, the LevelDone
    /// flag, CoinsEarned, and the per-customer collision flags that a timed-out customer clears.
    /// </summary>
    private ItemsSelected _item_Selected;

    /// <summary>
    /// Shaken by StartDustbinAnimation. Its TweenPosition is added on first use and reused
    /// afterwards.
    /// </summary>
    public GameObject dustbin;

    /// <summary>
    /// Shown at level start except on the first play of level 1. Child 0 shows the level number,
    /// and TaskOKButton hides the popup to begin play.
    /// </summary>
    public GameObject TaskPopup;
    /// <summary>
    /// Hidden in Start whenever the task popup is shown. On the first play of level 1 it is left as
    /// the scene has it.
    /// </summary>
    public GameObject TransBgTuts;

    /// <summary>
    /// Three task layouts. Start activates at most one of them, chosen by level number, and writes
    /// targets into its numbered children.
    /// </summary>
    public GameObject TaskText1;
    public GameObject TaskText2;
    public GameObject TaskText3;


    /// <summary>
    /// Seconds accumulated by Update from Time.deltaTime. Spawn timing compares it with
    /// StaticVariables.lastCustomerTimeIn. Because it is static, reloading the scene does not reset
    /// it by itself.
    /// </summary>
    public static float runningTime = 0;
    /// <summary>
    /// Customer slot from 1 to 4 drawn on each spawn attempt. The attempt only does anything if
    /// that slot's customer is not already in play.
    /// </summary>
    private int randomCustomer;

    /// <summary>
    /// Played at a clicked coin's position by CoinsClickFunction.
    /// </summary>
    public GameObject coinsParticle;
    public GameObject SmokeParticle;
    /// <summary>
    /// Extra items per customer, from 1 to 9, matching the OtherOrders/item-N sprites. They are
    /// public static so other scripts can read what each customer wants, and they return to 0 when
    /// that customer times out. ThirdRecipeItemsN holds the second extra item of a two-item order.
    /// </summary>
    public static int OtherRecipeItems1;
    public static int OtherRecipeItems2;
    public static int OtherRecipeItems3;
    public static int OtherRecipeItems4;
    public static int ThirdRecipeItems1;
    public static int ThirdRecipeItems2;
    public static int ThirdRecipeItems3;
    public static int ThirdRecipeItems4;
    private static string[] OrderPrep1 = new string[] { "", "", "", "", "" };

    /// <summary>
    /// Customers whose patience ran out this level. It is shown in RedText and compared against
    /// per-level limits in Update.
    /// </summary>
    public int customerNotHandle = 0;
    /// <summary>
    /// Incremented once per unpaused timer tick, so it counts elapsed level seconds. It is static
    /// and is not cleared here.
    /// </summary>
    public static float LevelTimer;

    /// <summary>
    /// Holds the background-music AudioSource, which is played or paused according to the Music
    /// preference.
    /// </summary>
    public GameObject GamePlayBG;

   /// <summary>
   /// Shows the saved CandiesCount. Start hides CandyJar when the count is zero or less.
   /// </summary>
   public  GameObject CandyText;
    public GameObject CandyJar;

    /// <summary>
    /// Exit component found in Start. StopIEnum is called on it before every scene change.
    /// </summary>
    private Exit exit;

    /// <summary>
    /// Shared sound player. The first argument of audioClipSound selects the clip: 0 for setting
    /// toggles, 1 for general buttons, 2 for coins and 10 for failure.
    /// </summary>
    private SoundEffects MSState;

    /// <summary>
    /// Lock covers for purchasable ingredients. Start hides each cover whose PlayerPrefs unlock key
    /// is 1, and the matching purchase method hides it after a successful buy. Patty2LockImage2
    /// follows the Patty3Unlock key.
    /// </summary>
    public GameObject Patty2LockImage1;
    public GameObject Patty2LockImage2;
    public GameObject Bread2LockImage3;
    public GameObject Bread3LockImage4;
    public GameObject Bun2LockImage5;
    public GameObject Bun3LockImage6;
    public GameObject ChickenItem2LockImage7;


    /// <summary>
    /// Latches a customer-limit failure. Update keeps checking every frame, and this flag makes
    /// LevelFailPopupAnimation run only once.
    /// </summary>
    private bool levelFailed = false;


    /// <summary>
    /// Each flag is true while that drink's fill cycle runs. TaskOKButton starts a cycle only when
    /// its flag is false, and the fill method clears the flag when the glass is full.
    /// </summary>
    public bool FantaParticleAnimBool = false;
    public bool ColaParticleAnimBool = false;
    public bool CoffeeParticleAnimBool = false;

    /// <summary>
    /// CoffeeCupReady replaces the cup's sprite once the coffee fill reaches its 0.75 cap.
    /// </summary>
    public Sprite CoffeeCupReady;
    public Sprite CoffeeCupEmpty;

    public GameObject CoffeeCup;

    /// <summary>
    /// Result slot for RandomPoints. A retry writes here, which is how the outer call returns the
    /// point the inner call chose.
    /// </summary>
    private Vector3 NewCustomerPoint;
    private int NewCustomer;

    /// <summary>
    /// Settings sub-buttons. SettingButton shows them and slides them out, and the next press
    /// slides them back and hides them.
    /// </summary>
    public GameObject settingHomeBtn;
    public GameObject MusicBtn;
    public GameObject SoundBtn;
    /// <summary>
    /// True while the settings buttons are slid out. Each SettingButton call flips it.
    /// </summary>
    private bool SettingBool;

    public GameObject TransBg;

    /// <summary>
    /// Icons that musicButton, SoundButton and Start swap to match the current preference.
    /// </summary>
    public Sprite musicOn;
    public Sprite musicOff;
    public Sprite soundOn;
    public Sprite soundOff;

    /// <summary>
    /// Activated by HomeButtonClick during the delayed scene load.
    /// </summary>
    public GameObject LoadingScreen;

    /// <summary>
    /// Slid to local x 0 when a purchase is refused, and back out to x 1500 by BuyCoinsButton.
    /// </summary>
    public GameObject NotEnoughCoinsPopup;
    /// <summary>
    /// Activated by a successful ChickenItem2Lock7 purchase.
    /// </summary>
    public GameObject ChickenItemMenu;

    /// <summary>
    /// Slid in by BuyCoinsButton after the not-enough-coins popup leaves.
    /// </summary>
    public GameObject StorePopup;
    /// <summary>
    /// Sets up the level. PauseCharacterAnimAndTime stays true from here until TaskOKButton or
    /// PlayButtonClick clears it, so no customer spawns and no countdown runs while the task popup
    /// is up.
    /// </summary>
    void Start()
    {
        exit = FindObjectOfType<Exit>();
        _item_Selected = FindObjectOfType<ItemsSelected>();

        StaticVariables.PauseCharacterAnimAndTime = true;

        // PlayerPrefs.GetInt returns 0 for a missing key, so every item counts as locked until its
        // key has been set to 1.
        if (PlayerPrefs.GetInt("Patty2Unlock") == 1)
        {
            Patty2LockImage1.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Patty3Unlock") == 1)
        {
            Patty2LockImage2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bread2Unlock") == 1)
        {
            Bread2LockImage3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bread3Unlock") == 1)
        {
            Bread3LockImage4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bun2Unlock") == 1)
        {
            Bun2LockImage5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bun3Unlock") == 1)
        {
            Bun3LockImage6.SetActive(false);
        }
        if (PlayerPrefs.GetInt("ChickenItemLock") == 1)
        {
            ChickenItem2LockImage7.SetActive(false);
        }

        // Found by name, so the scene needs an active object called SoundEffects. If there is
        // none, the GetComponent call fails.
        MSState = GameObject.Find("SoundEffects").GetComponent<SoundEffects>();

        // A Music value of 0 means on and starts the background track. Any other value leaves the
        // track silent and shows the off icon. Sound follows the same convention, with 1 meaning
        // off.
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            GamePlayBG.GetComponent<AudioSource>().Play();
        }
        else
        {
            MusicBtn.gameObject.GetComponent<Image>().sprite = musicOff;
        }

        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            SoundBtn.gameObject.GetComponent<Image>().sprite = soundOff;
        }


        // {0:00} pads to at least two digits, so 7 shows as 07 while 350 stays 350.
        GameObject.Find("AccCoins").GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
        GameObject.Find("levelCoins").GetComponent<Text>().text = string.Format("{0:00}", (StaticVariables.CoinsEarnedInLevel));
        // LevelSelect is 1-based and the per-level arrays are 0-based, hence the - 1 throughout.
        // Level 3 reads index 2.
        GameObject.Find("TotallevelTarget").GetComponent<Text>().text = string.Format("{0:00}", (StaticVariables.LevelTarget[StaticVariables.LevelSelect - 1]));
        // Writes the value back to itself. If the key was missing, this stores 0, because GetInt
        // defaults to 0.
        PlayerPrefs.SetInt("CandiesCount", (PlayerPrefs.GetInt("CandiesCount")));
        CandyText.GetComponent<Text>().text = ((PlayerPrefs.GetInt("CandiesCount"))).ToString();

        if (PlayerPrefs.GetInt("CandiesCount") <= 0)
        {
            CandyJar.SetActive(false);
        }

        TaskPopup.transform.GetChild(0).GetComponent<Text>().text = string.Format("Level {0:00}", StaticVariables.LevelSelect);
        // Levels 1, 2, 18 and 19 use the first layout: coin target in child 0 and customers to
        // serve in child 1.
        if (StaticVariables.LevelSelect == 1 || StaticVariables.LevelSelect == 2 || StaticVariables.LevelSelect == 18 || StaticVariables.LevelSelect == 19)
        {
            TaskText1.SetActive(true);
            TaskText1.transform.GetChild(0).GetComponent<Text>().text = string.Format("{0:00}", StaticVariables.LevelTarget[StaticVariables.LevelSelect - 1]);
            TaskText1.transform.GetChild(1).GetComponent<Text>().text = string.Format("{0:00}", _item_Selected.CustomerServeTargetInLevel[StaticVariables.LevelSelect - 1]);

        }
        // The second layout adds a time limit. Each timeArray entry is the number of one-second
        // timer ticks the bar lasts, so dividing by 60 and rounding to two places shows minutes.
        if (StaticVariables.LevelSelect == 3 || StaticVariables.LevelSelect == 4 || StaticVariables.LevelSelect == 6 || StaticVariables.LevelSelect == 9 || StaticVariables.LevelSelect == 12 || StaticVariables.LevelSelect == 14 || StaticVariables.LevelSelect == 16)
        {
            TaskText2.SetActive(true);
            TaskText2.transform.GetChild(0).GetComponent<Text>().text = string.Format("{0:00}", StaticVariables.LevelTarget[StaticVariables.LevelSelect - 1]);
            TaskText2.transform.GetChild(1).GetComponent<Text>().text = string.Format("{0:00}", _item_Selected.CustomerServeTargetInLevel[StaticVariables.LevelSelect - 1]);
            TaskText2.transform.GetChild(2).GetComponent<Text>().text = System.Math.Round(StaticVariables.timeArray[StaticVariables.LevelSelect - 1] / 60, 2).ToString();

        }
        // The third layout shows only the customer target and the time. A level in none of the
        // three lists shows no task text.
        if (StaticVariables.LevelSelect == 5 || StaticVariables.LevelSelect == 7 || StaticVariables.LevelSelect == 8 || StaticVariables.LevelSelect == 10 || StaticVariables.LevelSelect == 11 || StaticVariables.LevelSelect == 13 || StaticVariables.LevelSelect == 15 || StaticVariables.LevelSelect == 17 || StaticVariables.LevelSelect == 20)
        {
            TaskText3.SetActive(true);
            TaskText3.transform.GetChild(0).GetComponent<Text>().text = string.Format("{0:00}", _item_Selected.CustomerServeTargetInLevel[StaticVariables.LevelSelect - 1]);
            TaskText3.transform.GetChild(1).GetComponent<Text>().text = System.Math.Round(StaticVariables.timeArray[StaticVariables.LevelSelect - 1] / 60, 2).ToString();
        }
        // Starts the level timer: the first tick comes after 0.1 s and the rest every second.
        // Ticks that land while paused do nothing.
        InvokeRepeating("LodingBarRunning", 0.1f, 1f);

        // On the first play of level 1, the key is set and the task popup is skipped. Every other
        // start shows the popup, enables TransBg and hides TransBgTuts.
        if (PlayerPrefs.GetInt("BurgerOnce") == 0 && StaticVariables.LevelSelect == 1)
        {
            PlayerPrefs.SetInt("BurgerOnce", 1);
        }
        else
        {
            TaskPopup.SetActive(true);
            // TaskPopupScalingAnimation enables the popup's TweenScale 0.7 s later.
            StartCoroutine("TaskPopupScalingAnimation", TaskPopup.gameObject);
            GameObject.Find("TransBg").GetComponent<Image>().enabled = true;
            TransBgTuts.SetActive(false);
        }

        // Upgrade keys speed up filling: drinks go from 0.01 to 0.015 per tick and coffee from
        // 0.0075 to 0.01. The field initialisers run before Start, so these writes take
        // precedence.
        if (PlayerPrefs.GetInt("DrinksMachine") == 1)
        {
            DrinksFillingTime = 0.015f;
        }

        if (PlayerPrefs.GetInt("CoffeeMachine") == 1)
        {
            CoffeeFillingTime = 0.01f;
        }


        // Reports this screen to the analytics helper. LoadNewScene ends the session after
        // leaving.
        FlurryAnalyticsCheck.StartFlurry("BurgerScreen");

    }

    /// <summary>
    /// Waits 0.7 s so the popup's scale tween starts after the scene has settled, then enables it.
    /// </summary>
    IEnumerator TaskPopupScalingAnimation(GameObject obj)
    {
        yield return new WaitForSeconds(0.7f);
        TaskPopup.GetComponent<TweenScale>().enabled = true;
    }


    /// <summary>
    /// Level timer, driven once a second by InvokeRepeating from Start. Each unpaused tick removes
    /// 1/timeArray of the loadingbar fill; with timeArray 120, each tick removes about 0.0083 and
    /// the bar empties after 120 unpaused seconds. When the bar empties, it fills in and slides in
    /// LevelFailPopup and stops itself.
    /// </summary>
    private void LodingBarRunning()
    {
        // Image clamps fillAmount to the range 0 to 1, so once the bar is empty this test fails
        // and later ticks skip the whole body.
        if (GameObject.Find("loadingbar").GetComponent<Image>().fillAmount > 0 && !StaticVariables.PauseCharacterAnimAndTime)
        {
            LevelTimer++;
            GameObject.Find("loadingbar").GetComponent<Image>().fillAmount -=
                1f/StaticVariables.timeArray[StaticVariables.LevelSelect - 1];

            if (GameObject.Find("loadingbar").GetComponent<Image>().fillAmount <= 0)
            {
                    // The failure popup appears from this path only if TransBg is off on the tick
                    // that empties the bar.
                    if (!GameObject.Find("TransBg").GetComponent<Image>().enabled)
                    {
                        // Children 0, 1 and 2 of LevelFailPopup show the coin target, the coins
                        // earned this level and the saved total.
                        GameObject.Find("LevelFailPopup").transform.GetChild(0)
                            .GetComponent<Text>().text =
                     string.Format("{0:00}", StaticVariables.LevelTarget[StaticVariables.LevelSelect - 1]);

                        GameObject.Find("LevelFailPopup").transform.GetChild(1)
                            .GetComponent<Text>().text =
                     string.Format("{0:00}", StaticVariables.CoinsEarnedInLevel);

                        GameObject.Find("LevelFailPopup").transform.GetChild(2)
                            .GetComponent<Text>().text =
                     string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));

                        GameObject.Find("TransBg").GetComponent<Image>().enabled = true;


                        // A TweenPosition is added here and configured to slide from x 1095 to x 0
                        // at y -53 over 0.5 s with a bounce. GameObject.Find only locates active
                        // objects, so the popup has to be active in the scene.
                        GameObject.Find("LevelFailPopup").AddComponent<TweenPosition>();
                        GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().from =
                            new Vector3(1095, -53, 0);
                        GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().to =
                            new Vector3(0, -53, 0);
                        GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().duration = 0.5f;
                        GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().method = UITweener.Method.BounceIn;

                        GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().enabled = true;
                        // Cancelling the invoke also stops LevelTimer from counting further.
                        CancelInvoke("LodingBarRunning");

                        // Clip 10 is the failure sound, also used by LevelFailPopupAnimation.
                        MSState.audioClipSound(10, 0f);
                        // Pausing freezes customer countdowns and spawning behind the popup.
                        StaticVariables.PauseCharacterAnimAndTime = true;
                        // OnFinishedPopup has an empty body, so the end of the tween triggers
                        // nothing further.
                        GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().AddOnFinished((() => OnFinishedPopup()));

                    }
            }
        }
    }

    /// <summary>
    /// Same popup sequence as the timer-expiry branch, called from Update when too many customers
    /// are lost. Unlike that branch, it also calls the ads controller's ON_FAIL and attaches no
    /// finish callback.
    /// </summary>
    public void LevelFailPopupAnimation()
    {
        GameObject.Find("LevelFailPopup").transform.GetChild(0)
            .GetComponent<Text>().text =
     string.Format("{0:00}", StaticVariables.LevelTarget[StaticVariables.LevelSelect - 1]);

        GameObject.Find("LevelFailPopup").transform.GetChild(1)
            .GetComponent<Text>().text =
     string.Format("{0:00}", StaticVariables.CoinsEarnedInLevel);

        GameObject.Find("LevelFailPopup").transform.GetChild(2)
            .GetComponent<Text>().text =
     string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));

        GameObject.Find("TransBg").GetComponent<Image>().enabled = true;


        GameObject.Find("LevelFailPopup").AddComponent<TweenPosition>();
        GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().from =
            new Vector3(1095, -53, 0);
        GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().to =
            new Vector3(0, -53, 0);
        GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().duration = 0.5f;
        GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().method = UITweener.Method.BounceIn;

        GameObject.Find("LevelFailPopup").GetComponent<TweenPosition>().enabled = true;
        CancelInvoke("LodingBarRunning");

        MSState.audioClipSound(10, 0f);
        StaticVariables.PauseCharacterAnimAndTime = true;
        AdsController._AdsController.ON_FAIL();
    }


    /// <summary>
    /// Each frame it advances runningTime, tries a spawn while fewer than four customers are in and
    /// play is unpaused, handles countdown-cancel requests, and checks the customer-limit failure.
    /// </summary>
    void Update()
    {


        runningTime += Time.deltaTime;

        // customerIn counts the occupied customer slots. CharacterGeneration repeats this check
        // before spawning.
        if (StaticVariables.customerIn < 4)
        {
            if (!StaticVariables.PauseCharacterAnimAndTime)
            CharacterGeneration();
        }

        // Each CancelInvokeCharN key works as a one-shot request, read every frame. When it is 1,
        // it is reset to 0 and that customer's countdown InvokeRepeating is stopped, so the
        // customer can no longer time out.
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
            // Failure by lost customers applies only on some levels, and only until ItemsSelected
            // reports the level done. Levels 7, 10 and 20 fail at 3 lost customers, level 13 at 2,
            // and levels 17 and 18 at the first. Other levels never fail this way.
            if (!_item_Selected.LevelDone)
            {
                if (StaticVariables.LevelSelect == 7 || StaticVariables.LevelSelect == 10 || StaticVariables.LevelSelect == 20)
                {
                    if (customerNotHandle >= 3 && !levelFailed)
                    {
                        // Set before the popup call so later frames skip this branch.
                        levelFailed = true;
                        print("Level Failed becasue u failed to Handle customers");
                        LevelFailPopupAnimation();
                    }
                }
                else if (StaticVariables.LevelSelect == 13)
                {
                    if (customerNotHandle >= 2 && !levelFailed)
                    {
                        levelFailed = true;
                        print("Level Failed becasue u failed to Handle customers");
                        LevelFailPopupAnimation();
                    }
                }
                else if (StaticVariables.LevelSelect == 17 || StaticVariables.LevelSelect == 18)
                {
                    if (customerNotHandle >= 1 && !levelFailed)
                    {
                        levelFailed = true;
                        print("Level Failed becasue u failed to Handle customers");
                        LevelFailPopupAnimation();
                    }
                }
            }
    }





    /// <summary>
    /// Turns on the coffee particles 0.1 s after TaskOKButton starts it, then ticks
    /// CoffeeDrinkAnimation every 0.05 s until the cup is full.
    /// </summary>
    IEnumerator CoffeeParticleAnimation()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("coffeeParticles").GetComponent<ParticleSystem>().enableEmission = true;
        InvokeRepeating("CoffeeDrinkAnimation", 0.05f, 0.05f);

    }

    /// <summary>
    /// Fill added per 0.05 s tick, raised by Start when an upgrade key is 1. From empty, a drink
    /// needs 100 ticks (about 5 s) at 0.01, or 67 ticks (about 3.35 s) at 0.015.
    /// </summary>
    private float DrinksFillingTime = 0.01f;
    private float CoffeeFillingTime = 0.0075f;

    /// <summary>
    /// Coffee stops at 0.75 rather than 1. From empty, that takes 100 ticks (5 s) at 0.0075 per
    /// tick, or 75 ticks (3.75 s) at 0.01.
    /// </summary>
    public void CoffeeDrinkAnimation()
    {
        if (GameObject.Find("coffeeDrink").GetComponent<Image>().fillAmount < 0.75f)
        {
            GameObject.Find("coffeeDrink").GetComponent<Image>().fillAmount += CoffeeFillingTime;
        }
        else
        {
            // When the cup is full, the particles stop, the cup shows the ready sprite, its child
            // fill resets to 0 and its tag is cleared. The repeat is then cancelled and the flag
            // dropped, so TaskOKButton may start another cycle.
            GameObject.Find("coffeeParticles").GetComponent<ParticleSystem>().enableEmission = false;
            CoffeeCup.gameObject.GetComponent<Image>().sprite = CoffeeCupReady;
            CoffeeCup.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            CoffeeCup.tag = "Untagged";
            CancelInvoke("CoffeeDrinkAnimation");
            CoffeeParticleAnimBool = false;

        }

    }



    /// <summary>
    /// Same start-up as CoffeeParticleAnimation, for the cola glass.
    /// </summary>
    IEnumerator ColaParticleAnimation()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("colaParticles").GetComponent<ParticleSystem>().enableEmission = true;
        InvokeRepeating("ColaDrinkAnimation", 0.05f, 0.05f);
    }


    /// <summary>
    /// Adds DrinksFillingTime every 0.05 s until fillAmount reaches 1. It then stops the particles,
    /// untags colaGlass, cancels itself and clears ColaParticleAnimBool.
    /// </summary>
    public void ColaDrinkAnimation()
    {
        if (GameObject.Find("colaDrink").GetComponent<Image>().fillAmount < 1f)
        {
            GameObject.Find("colaDrink").GetComponent<Image>().fillAmount += DrinksFillingTime;

        }
        else
        {
            GameObject.Find("colaParticles").GetComponent<ParticleSystem>().enableEmission = false;
            GameObject.Find("colaGlass").tag = "Untagged";
            CancelInvoke("ColaDrinkAnimation");
            ColaParticleAnimBool = false;
        }
    }



    /// <summary>
    /// Same start-up for the second drink glass, which fills through FantaDrinkAnimation.
    /// </summary>
    IEnumerator FantaParticleAnimation()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("fantaParticles").GetComponent<ParticleSystem>().enableEmission = true;
        InvokeRepeating("FantaDrinkAnimation", 0.05f, 0.05f);
    }


    /// <summary>
    /// Same cycle as ColaDrinkAnimation, for the second drink's image and glass object.
    /// </summary>
    public void FantaDrinkAnimation()
    {
        if (GameObject.Find("fantaDrink").GetComponent<Image>().fillAmount < 1f)
        {
            GameObject.Find("fantaDrink").GetComponent<Image>().fillAmount += DrinksFillingTime;

        }
        else
        {
            GameObject.Find("fantaParticles").GetComponent<ParticleSystem>().enableEmission = false;
            GameObject.Find("fantaGlass").tag = "Untagged";
            CancelInvoke("FantaDrinkAnimation");
            FantaParticleAnimBool = false;
        }

    }

    /// <summary>
    /// Finish callback attached only by the timer-expiry popup tween.
    /// </summary>
    public void OnFinishedPopup()
    {
    }



    /// <summary>
    /// Called from Update on each unpaused frame while fewer than four customers are in. A spawn
    /// needs the whole-second part of runningTime to exceed that of lastCustomerTimeIn by more than
    /// 5. For example, with lastCustomerTimeIn at 12.7, the next customer may come once runningTime
    /// reaches 18.0. If the drawn slot's customer is already in play, nothing happens and the next
    /// frame draws again.
    /// </summary>
    void CharacterGeneration()
    {
        if (StaticVariables.customerIn < 4)
        {
                if ((int) runningTime > (int) StaticVariables.lastCustomerTimeIn + 5)
                {

                    // Integer Random.Range excludes the upper bound, so this gives 1 to 4.
                    randomCustomer = UnityEngine.Random.Range(1, 5);

                    if (!StaticVariables.customer1Move && randomCustomer == 1)
                    {
                        // RandomPoints marks the chosen point occupied before the customer is
                        // moved onto it.
                        GameObject.Find("Maincharacter1").transform.localPosition = RandomPoints();
                        StaticVariables.customer1Move = true;
                        StaticVariables.customerIn++;

                        // Restarting the spawn clock here creates the gap of more than 5 seconds
                        // between arrivals.
                        StaticVariables.lastCustomerTimeIn = runningTime;
                        // The recipe number runs from 1 to this level's LimitRecipeInLevels value;
                        // the + 1 lets the limit itself be drawn, so a limit of 3 gives recipe 1,
                        // 2 or 3. Its code and number go into slot 0 of CustomerRecipes and
                        // RecipesNo, and the sprite Orders/order-N shows it on child 1.
                        StaticVariables.RecipeOrdered = UnityEngine.Random.Range(1,
                            StaticVariables.LimitRecipeInLevels[StaticVariables.LevelSelect - 1] + 1);
                        StaticVariables.CustomerRecipes[0] = StaticVariables.RecipeCode[StaticVariables.RecipeOrdered - 1];
                        StaticVariables.RecipesNo[0] = StaticVariables.RecipeOrdered;
                        GameObject.Find("Maincharacter1").transform.GetChild(1).GetComponent<Image>().sprite =
                            Resources.Load<Sprite>("Orders/order-" + StaticVariables.RecipeOrdered);


                        // Order size grows with the level: levels 1 to 4 always get one extra
                        // item, 5 to 10 get one or two at random, and 11 onward always get two.
                        // orderServingCount1 starts equal to this size.
                        if (StaticVariables.LevelSelect < 5)
                        {
                            StaticVariables.randOrderQuantity1 = 1;
                        }
                        else if (StaticVariables.LevelSelect >= 5 && StaticVariables.LevelSelect <= 10)
                        {
                            StaticVariables.randOrderQuantity1 = UnityEngine.Random.Range(1, 3); ;
                        }
                        else if (StaticVariables.LevelSelect > 10)
                        {
                            StaticVariables.randOrderQuantity1 = 2;
                        }
                        StaticVariables.orderServingCount1 = StaticVariables.randOrderQuantity1;
                        if (StaticVariables.randOrderQuantity1 == 1)
                        {
                            // Extra items run from 1 to 9 and select OtherOrders/item-N sprites
                            // for child 2 and, in two-item orders, for child 3.
                            OtherRecipeItems1 = UnityEngine.Random.Range(1, 10);
                            GameObject.Find("Maincharacter1").transform.GetChild(2).GetComponent<Image>().sprite =
                                Resources.Load<Sprite>("OtherOrders/item-" + OtherRecipeItems1);
                        }
                        else if (StaticVariables.randOrderQuantity1 == 2)
                        {
                            OtherRecipeItems1 = UnityEngine.Random.Range(1, 10);
                            ThirdRecipeItems1 = UnityEngine.Random.Range(1, 10);
                            GameObject.Find("Maincharacter1").transform.GetChild(2).GetComponent<Image>().sprite =
                                Resources.Load<Sprite>("OtherOrders/item-" + OtherRecipeItems1);
                            GameObject.Find("Maincharacter1").transform.GetChild(3).GetComponent<Image>().sprite =
                                Resources.Load<Sprite>("OtherOrders/item-" + ThirdRecipeItems1);


                        }
                        // OtherItemNo records only the first extra item. The second one stays in
                        // the static ThirdRecipeItems1.
                        StaticVariables.OtherItemNo[0] = OtherRecipeItems1;
                        // The patience countdown starts after 1 s and then ticks every 0.02 s.
                        InvokeRepeating("Character1Duration", 1f, 0.02f);

                    }

                    else if (!StaticVariables.customer2Move && randomCustomer == 2)
                    {
                        // Same spawn steps as customer 1, using index 1 of the shared arrays and
                        // customer 2's statics.
                        GameObject.Find("Maincharacter2").transform.localPosition = RandomPoints();
                        StaticVariables.customer2Move = true;
                        StaticVariables.customerIn++;
                        StaticVariables.lastCustomerTimeIn = runningTime;
                        StaticVariables.RecipeOrdered = UnityEngine.Random.Range(1,
                            StaticVariables.LimitRecipeInLevels[StaticVariables.LevelSelect - 1] + 1);
                        StaticVariables.CustomerRecipes[1] = StaticVariables.RecipeCode[StaticVariables.RecipeOrdered - 1];
                        StaticVariables.RecipesNo[1] = StaticVariables.RecipeOrdered;
                        GameObject.Find("Maincharacter2").transform.GetChild(1).GetComponent<Image>().sprite =
                            Resources.Load<Sprite>("Orders/order-" + StaticVariables.RecipeOrdered);
                        if (StaticVariables.LevelSelect < 5)
                        {
                            StaticVariables.randOrderQuantity2 = 1;
                        }
                        else if (StaticVariables.LevelSelect >= 5 && StaticVariables.LevelSelect <= 10)
                        {
                            StaticVariables.randOrderQuantity2 = UnityEngine.Random.Range(1, 3);
                            ;
                        }
                        else if (StaticVariables.LevelSelect > 10)
                        {
                            StaticVariables.randOrderQuantity2 = 2;
                        }
                        StaticVariables.orderServingCount2 = StaticVariables.randOrderQuantity2;
                        if (StaticVariables.randOrderQuantity2 == 1)
                        {
                            OtherRecipeItems2 = UnityEngine.Random.Range(1, 10);
                            GameObject.Find("Maincharacter2").transform.GetChild(2).GetComponent<Image>().sprite =
                                Resources.Load<Sprite>("OtherOrders/item-" + OtherRecipeItems2);
                        }
                        else if (StaticVariables.randOrderQuantity2 == 2)
                        {
                            OtherRecipeItems2 = UnityEngine.Random.Range(1, 10);
                            ThirdRecipeItems2 = UnityEngine.Random.Range(1, 10);
                            GameObject.Find("Maincharacter2").transform.GetChild(2).GetComponent<Image>().sprite =
                                Resources.Load<Sprite>("OtherOrders/item-" + OtherRecipeItems2);
                            GameObject.Find("Maincharacter2").transform.GetChild(3).GetComponent<Image>().sprite =
                                Resources.Load<Sprite>("OtherOrders/item-" + ThirdRecipeItems2);


                        }
                        StaticVariables.OtherItemNo[1] = OtherRecipeItems2;

                        InvokeRepeating("Character2Duration", 1f, 0.02f);

                    }

                    else if (!StaticVariables.customer3Move && randomCustomer == 3)
                    {
                        // Same spawn steps for customer 3, using index 2.
                        GameObject.Find("Maincharacter3").transform.localPosition = RandomPoints();
                        StaticVariables.customer3Move = true;
                        StaticVariables.customerIn++;
                        StaticVariables.lastCustomerTimeIn = runningTime;

                        StaticVariables.RecipeOrdered = UnityEngine.Random.Range(1,
                            StaticVariables.LimitRecipeInLevels[StaticVariables.LevelSelect - 1] + 1);
                        StaticVariables.CustomerRecipes[2] = StaticVariables.RecipeCode[StaticVariables.RecipeOrdered - 1];
                        StaticVariables.RecipesNo[2] = StaticVariables.RecipeOrdered;
                        GameObject.Find("Maincharacter3").transform.GetChild(1).GetComponent<Image>().sprite =
                            Resources.Load<Sprite>("Orders/order-" + StaticVariables.RecipeOrdered);

                        if (StaticVariables.LevelSelect < 5)
                        {
                            StaticVariables.randOrderQuantity3 = 1;
                        }
                        else if (StaticVariables.LevelSelect >= 5 && StaticVariables.LevelSelect <= 10)
                        {
                            StaticVariables.randOrderQuantity3 = UnityEngine.Random.Range(1, 3);
                            ;
                        }
                        else if (StaticVariables.LevelSelect > 10)
                        {
                            StaticVariables.randOrderQuantity3 = 2;
                        }
                        StaticVariables.orderServingCount3 = StaticVariables.randOrderQuantity3;
                        if (StaticVariables.randOrderQuantity3 == 1)
                        {
                            OtherRecipeItems3 = UnityEngine.Random.Range(1, 10);
                            GameObject.Find("Maincharacter3").transform.GetChild(2).GetComponent<Image>().sprite =
                                Resources.Load<Sprite>("OtherOrders/item-" + OtherRecipeItems3);
                        }
                        else if (StaticVariables.randOrderQuantity3 == 2)
                        {
                            OtherRecipeItems3 = UnityEngine.Random.Range(1, 10);
                            ThirdRecipeItems3 = UnityEngine.Random.Range(1, 10);
                            GameObject.Find("Maincharacter3").transform.GetChild(2).GetComponent<Image>().sprite =
                                Resources.Load<Sprite>("OtherOrders/item-" + OtherRecipeItems3);
                            GameObject.Find("Maincharacter3").transform.GetChild(3).GetComponent<Image>().sprite =
                                Resources.Load<Sprite>("OtherOrders/item-" + ThirdRecipeItems3);


                        }
                        StaticVariables.OtherItemNo[2] = OtherRecipeItems3;
                        InvokeRepeating("Character3Duration", 1f, 0.02f);

                    }
                    else if (!StaticVariables.customer4Move && randomCustomer == 4)
                    {
                        // Same spawn steps for customer 4, using index 3.
                        GameObject.Find("Maincharacter4").transform.localPosition = RandomPoints();
                        StaticVariables.customer4Move = true;
                        StaticVariables.customerIn++;
                        StaticVariables.lastCustomerTimeIn = runningTime;
                        StaticVariables.RecipeOrdered = UnityEngine.Random.Range(1,
                            StaticVariables.LimitRecipeInLevels[StaticVariables.LevelSelect - 1] + 1);
                        StaticVariables.CustomerRecipes[3] = StaticVariables.RecipeCode[StaticVariables.RecipeOrdered - 1];
                        StaticVariables.RecipesNo[3] = StaticVariables.RecipeOrdered;
                        GameObject.Find("Maincharacter4").transform.GetChild(1).GetComponent<Image>().sprite =
                            Resources.Load<Sprite>("Orders/order-" + StaticVariables.RecipeOrdered);


                        if (StaticVariables.LevelSelect < 5)
                        {
                            StaticVariables.randOrderQuantity4 = 1;
                        }
                        else if (StaticVariables.LevelSelect >= 5 && StaticVariables.LevelSelect <= 10)
                        {
                            StaticVariables.randOrderQuantity4 = UnityEngine.Random.Range(1, 3);
                            ;
                        }
                        else if (StaticVariables.LevelSelect > 10)
                        {
                            StaticVariables.randOrderQuantity4 = 2;
                        }
                        StaticVariables.orderServingCount4 = StaticVariables.randOrderQuantity4;
                        if (StaticVariables.randOrderQuantity4 == 1)
                        {
                            OtherRecipeItems4 = UnityEngine.Random.Range(1, 10);
                            GameObject.Find("Maincharacter4").transform.GetChild(2).GetComponent<Image>().sprite =
                                Resources.Load<Sprite>("OtherOrders/item-" + OtherRecipeItems4);
                        }
                        else if (StaticVariables.randOrderQuantity4 == 2)
                        {
                            OtherRecipeItems4 = UnityEngine.Random.Range(1, 10);
                            ThirdRecipeItems4 = UnityEngine.Random.Range(1, 10);
                            GameObject.Find("Maincharacter4").transform.GetChild(2).GetComponent<Image>().sprite =
                                Resources.Load<Sprite>("OtherOrders/item-" + OtherRecipeItems4);
                            GameObject.Find("Maincharacter4").transform.GetChild(3).GetComponent<Image>().sprite =
                                Resources.Load<Sprite>("OtherOrders/item-" + ThirdRecipeItems4);


                        }
                        StaticVariables.OtherItemNo[3] = OtherRecipeItems4;

                        InvokeRepeating("Character4Duration", 1f, 0.02f);

                    }
                }
        }
    }

    /// <summary>
    /// Patience countdown for customer 1. Each unpaused tick removes 0.0005 from the bar on child
    /// 4. The bar turns red at 0.3, after about 1400 ticks (28 s), and times out at 0.01, after
    /// about 1980 ticks (39.6 s). Ticks while paused remove nothing, so time spent behind the task
    /// or pause overlay does not count.
    /// </summary>
    void Character1Duration()
    {

        if (!StaticVariables.PauseCharacterAnimAndTime)
        {

            GameObject.Find("Maincharacter1").transform.GetChild(4).GetComponent<Image>().fillAmount -= 0.0005f;
            if (GameObject.Find("Maincharacter1").transform.GetChild(4).GetComponent<Image>().fillAmount <= 0.9f &&
                GameObject.Find("Maincharacter1").transform.GetChild(4).GetComponent<Image>().fillAmount > 0.7f)
            {
            }
            else if (GameObject.Find("Maincharacter1").transform.GetChild(4).GetComponent<Image>().fillAmount <= 0.7f &&
                GameObject.Find("Maincharacter1").transform.GetChild(4).GetComponent<Image>().fillAmount > 0.4f)
            {
            }
            else if (GameObject.Find("Maincharacter1").transform.GetChild(4).GetComponent<Image>().fillAmount <= 0.3f &&
                GameObject.Find("Maincharacter1").transform.GetChild(4).GetComponent<Image>().fillAmount > 0.1f)
            {
            }

            if (GameObject.Find("Maincharacter1").transform.GetChild(4).GetComponent<Image>().fillAmount <= 0.3f)
            {
                GameObject.Find("Maincharacter1").transform.GetChild(4).GetComponent<Image>().color = Color.red;
            }


            // On timeout, the customer's slot in CustomerRecipes and RecipesNo is cleared, the bar
            // goes back to full and green for the next arrival, and the loss is counted and shown
            // in RedText.
            if (GameObject.Find("Maincharacter1").transform.GetChild(4).GetComponent<Image>().fillAmount <= 0.01f)
            {
                StaticVariables.customer1Move = false;
                StaticVariables.CustomerRecipes[0] = "";
                StaticVariables.RecipesNo[0] = 0;
                GameObject.Find("Maincharacter1").transform.GetChild(4).GetComponent<Image>().color = Color.green;
                // A timeout counts as a departure, so the next arrival is again more than 5 s
                // away.
                StaticVariables.lastCustomerTimeIn = runningTime;
                CancelInvoke("Character1Duration");
                GameObject.Find("Maincharacter1").transform.GetChild(4).GetComponent<Image>().fillAmount = 1f;
                customerNotHandle++;
                GameObject.Find("RedText").GetComponent<Text>().text =
                    string.Format("{0:00}", customerNotHandle);
                // Children 2 and 3 get the trans_60x60 sprite so the old extra-item pictures are
                // not shown on the next visit. All three order images are re-enabled.
                GameObject.Find("Maincharacter1").transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
                GameObject.Find("Maincharacter1").transform.GetChild(2).GetComponent<Image>().sprite =
                    Resources.Load<Sprite>(
                        "game play/orderDisplay/trans_60x60"
                        ); ;
                GameObject.Find("Maincharacter1").transform.GetChild(3).GetComponent<Image>().sprite =
                    Resources.Load<Sprite>(
                        "game play/orderDisplay/trans_60x60"
                        ); ;
                GameObject.Find("Maincharacter1").transform.GetChild(2).gameObject.GetComponent<Image>().enabled = true;
                GameObject.Find("Maincharacter1").transform.GetChild(3).gameObject.GetComponent<Image>().enabled = true;

                // Clears what ItemsSelected recorded as delivered to customer 1.
                _item_Selected.coffeeCollideChar1 = false;
                _item_Selected.fantaCollideChar1 = false;
                _item_Selected.colaCollideChar1 = false;

                _item_Selected.BreadCollideWithCharacter1 = false;
                _item_Selected.BunCollideWithCharacter1 = false;
                OtherRecipeItems1 = 0;
                ThirdRecipeItems1 = 0;

                // The standing point is freed by comparing positions; Unity's Vector3 == treats
                // positions within a tiny tolerance as equal. The customer is then parked at
                // point5.
                StaticVariables.customerIn--;
                if (StaticVariables.point1 == GameObject.Find("Maincharacter1").transform.localPosition)
                {
                    StaticVariables.point1occupy = false;
                }
                else if (StaticVariables.point2 == GameObject.Find("Maincharacter1").transform.localPosition)
                {
                    StaticVariables.point2occupy = false;
                }
                else if (StaticVariables.point3 == GameObject.Find("Maincharacter1").transform.localPosition)
                {
                    StaticVariables.point3occupy = false;
                }
                else if (StaticVariables.point4 == GameObject.Find("Maincharacter1").transform.localPosition)
                {
                    StaticVariables.point4occupy = false;
                }

                GameObject.Find("Maincharacter1").transform.localPosition = StaticVariables.point5;
            }
        }

    }

    /// <summary>
    /// Same countdown and timeout handling as Character1Duration, for customer 2 and array index 1.
    /// </summary>
    void Character2Duration()
    {


        if (!StaticVariables.PauseCharacterAnimAndTime)
        {

            GameObject.Find("Maincharacter2").transform.GetChild(4).GetComponent<Image>().fillAmount -= 0.0005f;
            if (GameObject.Find("Maincharacter2").transform.GetChild(4).GetComponent<Image>().fillAmount <= 0.9f &&
                GameObject.Find("Maincharacter2").transform.GetChild(4).GetComponent<Image>().fillAmount > 0.7f)
            {
            }
            else if (GameObject.Find("Maincharacter2").transform.GetChild(4).GetComponent<Image>().fillAmount <= 0.7f &&
                GameObject.Find("Maincharacter2").transform.GetChild(4).GetComponent<Image>().fillAmount > 0.4f)
            {
            }
            else if (GameObject.Find("Maincharacter2").transform.GetChild(4).GetComponent<Image>().fillAmount <= 0.3f &&
                GameObject.Find("Maincharacter2").transform.GetChild(4).GetComponent<Image>().fillAmount > 0.1f)
            {
            }

            if (GameObject.Find("Maincharacter2").transform.GetChild(4).GetComponent<Image>().fillAmount <= 0.3f)
            {
                GameObject.Find("Maincharacter2").transform.GetChild(4).GetComponent<Image>().color = Color.red;
            }


            if (GameObject.Find("Maincharacter2").transform.GetChild(4).GetComponent<Image>().fillAmount <= 0.01f)
            {
                StaticVariables.customer2Move = false;
                StaticVariables.CustomerRecipes[1] = "";

                StaticVariables.RecipesNo[1] = 0;
                GameObject.Find("Maincharacter2").transform.GetChild(4).GetComponent<Image>().color = Color.green;
                StaticVariables.lastCustomerTimeIn = runningTime;
                CancelInvoke("Character2Duration");
                GameObject.Find("Maincharacter2").transform.GetChild(4).GetComponent<Image>().fillAmount = 1f;
                customerNotHandle++;
                GameObject.Find("RedText").GetComponent<Text>().text =
                    string.Format("{0:00}", customerNotHandle);
                GameObject.Find("Maincharacter2").transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
                GameObject.Find("Maincharacter2").transform.GetChild(2).GetComponent<Image>().sprite =
                    Resources.Load<Sprite>(
                        "game play/orderDisplay/trans_60x60"
                        ); ;
                GameObject.Find("Maincharacter2").transform.GetChild(3).GetComponent<Image>().sprite =
                    Resources.Load<Sprite>(
                        "game play/orderDisplay/trans_60x60"
                        ); ;
                GameObject.Find("Maincharacter2").transform.GetChild(2).gameObject.GetComponent<Image>().enabled = true;
                GameObject.Find("Maincharacter2").transform.GetChild(3).gameObject.GetComponent<Image>().enabled = true;

                _item_Selected.coffeeCollideChar2 = false;
                _item_Selected.fantaCollideChar2 = false;
                _item_Selected.colaCollideChar2 = false;
                _item_Selected.BreadCollideWithCharacter2 = false;
                _item_Selected.BunCollideWithCharacter2 = false;

                StaticVariables.customerIn--;
                if (StaticVariables.point1 == GameObject.Find("Maincharacter2").transform.localPosition)
                {
                    StaticVariables.point1occupy = false;
                }
                else if (StaticVariables.point2 == GameObject.Find("Maincharacter2").transform.localPosition)
                {
                    StaticVariables.point2occupy = false;
                }
                else if (StaticVariables.point3 == GameObject.Find("Maincharacter2").transform.localPosition)
                {
                    StaticVariables.point3occupy = false;
                }
                else if (StaticVariables.point4 == GameObject.Find("Maincharacter2").transform.localPosition)
                {
                    StaticVariables.point4occupy = false;

                }

                OtherRecipeItems2 = 0;
                ThirdRecipeItems2 = 0;

                GameObject.Find("Maincharacter2").transform.localPosition = StaticVariables.point5;
            }
        }

    }

    /// <summary>
    /// Same countdown and timeout handling for customer 3 and array index 2.
    /// </summary>
    void Character3Duration()
    {

        if (!StaticVariables.PauseCharacterAnimAndTime)
        {

            GameObject.Find("Maincharacter3").transform.GetChild(4).GetComponent<Image>().fillAmount -= 0.0005f;
            if (GameObject.Find("Maincharacter3").transform.GetChild(4).GetComponent<Image>().fillAmount <= 0.9f &&
                GameObject.Find("Maincharacter3").transform.GetChild(4).GetComponent<Image>().fillAmount > 0.7f)
            {
            }
            else if (GameObject.Find("Maincharacter3").transform.GetChild(4).GetComponent<Image>().fillAmount <= 0.7f &&
                GameObject.Find("Maincharacter3").transform.GetChild(4).GetComponent<Image>().fillAmount > 0.4f)
            {
            }
            else if (GameObject.Find("Maincharacter3").transform.GetChild(4).GetComponent<Image>().fillAmount <= 0.3f &&
                GameObject.Find("Maincharacter3").transform.GetChild(4).GetComponent<Image>().fillAmount > 0.1f)
            {
            }

            if (GameObject.Find("Maincharacter3").transform.GetChild(4).GetComponent<Image>().fillAmount <= 0.3f)
            {
                GameObject.Find("Maincharacter3").transform.GetChild(4).GetComponent<Image>().color = Color.red;
            }


            if (GameObject.Find("Maincharacter3").transform.GetChild(4).GetComponent<Image>().fillAmount <= 0.01f)
            {
                StaticVariables.customer3Move = false;
                StaticVariables.CustomerRecipes[2] = "";
                StaticVariables.RecipesNo[2] = 0;
                GameObject.Find("Maincharacter3").transform.GetChild(4).GetComponent<Image>().color = Color.green;
                StaticVariables.lastCustomerTimeIn = runningTime;
                CancelInvoke("Character3Duration");
                GameObject.Find("Maincharacter3").transform.GetChild(4).GetComponent<Image>().fillAmount = 1f;
                customerNotHandle++;
                GameObject.Find("RedText").GetComponent<Text>().text =
                    string.Format("{0:00}", customerNotHandle);
                GameObject.Find("Maincharacter3").transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
                GameObject.Find("Maincharacter3").transform.GetChild(2).GetComponent<Image>().sprite =
                    Resources.Load<Sprite>(
                        "game play/orderDisplay/trans_60x60"
                        ); ;
                GameObject.Find("Maincharacter3").transform.GetChild(3).GetComponent<Image>().sprite =
                    Resources.Load<Sprite>(
                        "game play/orderDisplay/trans_60x60"
                        ); ;
                GameObject.Find("Maincharacter3").transform.GetChild(2).gameObject.GetComponent<Image>().enabled = true;
                GameObject.Find("Maincharacter3").transform.GetChild(3).gameObject.GetComponent<Image>().enabled = true;

                _item_Selected.coffeeCollideChar3 = false;
                _item_Selected.fantaCollideChar3 = false;
                _item_Selected.colaCollideChar3 = false;

                _item_Selected.BreadCollideWithCharacter3 = false;
                _item_Selected.BunCollideWithCharacter3 = false;

                StaticVariables.customerIn--;
                if (StaticVariables.point1 == GameObject.Find("Maincharacter3").transform.localPosition)
                {
                    StaticVariables.point1occupy = false;
                }
                else if (StaticVariables.point2 == GameObject.Find("Maincharacter3").transform.localPosition)
                {
                    StaticVariables.point2occupy = false;
                }
                else if (StaticVariables.point3 == GameObject.Find("Maincharacter3").transform.localPosition)
                {
                    StaticVariables.point3occupy = false;
                }
                else if (StaticVariables.point4 == GameObject.Find("Maincharacter3").transform.localPosition)
                {
                    StaticVariables.point4occupy = false;

                }

                OtherRecipeItems3 = 0;
                ThirdRecipeItems3 = 0;

                GameObject.Find("Maincharacter3").transform.localPosition = StaticVariables.point5;
            }
        }
    }

    /// <summary>
    /// Same countdown and timeout handling for customer 4 and array index 3.
    /// </summary>
    void Character4Duration()
    {

        if (!StaticVariables.PauseCharacterAnimAndTime)
        {

            GameObject.Find("Maincharacter4").transform.GetChild(4).GetComponent<Image>().fillAmount -= 0.0005f;
            if (GameObject.Find("Maincharacter4").transform.GetChild(4).GetComponent<Image>().fillAmount <= 0.9f &&
                GameObject.Find("Maincharacter4").transform.GetChild(4).GetComponent<Image>().fillAmount > 0.7f)
            {
            }
            else if (GameObject.Find("Maincharacter4").transform.GetChild(4).GetComponent<Image>().fillAmount <= 0.7f &&
                GameObject.Find("Maincharacter4").transform.GetChild(4).GetComponent<Image>().fillAmount > 0.4f)
            {
            }
            else if (GameObject.Find("Maincharacter4").transform.GetChild(4).GetComponent<Image>().fillAmount <= 0.3f &&
                GameObject.Find("Maincharacter4").transform.GetChild(4).GetComponent<Image>().fillAmount > 0.1f)
            {
            }

            if (GameObject.Find("Maincharacter4").transform.GetChild(4).GetComponent<Image>().fillAmount <= 0.3f)
            {
                GameObject.Find("Maincharacter4").transform.GetChild(4).GetComponent<Image>().color = Color.red;
            }


            if (GameObject.Find("Maincharacter4").transform.GetChild(4).GetComponent<Image>().fillAmount <= 0.01f)
            {
                StaticVariables.customer4Move = false;
                StaticVariables.CustomerRecipes[3] = "";
                StaticVariables.RecipesNo[3] = 0;
                GameObject.Find("Maincharacter4").transform.GetChild(4).GetComponent<Image>().color = Color.green;
                StaticVariables.lastCustomerTimeIn = runningTime;
                CancelInvoke("Character4Duration");
                GameObject.Find("Maincharacter4").transform.GetChild(4).GetComponent<Image>().fillAmount = 1f;
                customerNotHandle++;
                GameObject.Find("RedText").GetComponent<Text>().text =
                    string.Format("{0:00}", customerNotHandle);

                GameObject.Find("Maincharacter4").transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
                GameObject.Find("Maincharacter4").transform.GetChild(2).GetComponent<Image>().sprite =
                    Resources.Load<Sprite>(
                        "game play/orderDisplay/trans_60x60"
                        ); ;
                GameObject.Find("Maincharacter4").transform.GetChild(3).GetComponent<Image>().sprite =
                    Resources.Load<Sprite>(
                        "game play/orderDisplay/trans_60x60"
                        ); ;
                GameObject.Find("Maincharacter4").transform.GetChild(2).gameObject.GetComponent<Image>().enabled = true;
                GameObject.Find("Maincharacter4").transform.GetChild(3).gameObject.GetComponent<Image>().enabled = true;

                _item_Selected.coffeeCollideChar4 = false;
                _item_Selected.fantaCollideChar4 = false;
                _item_Selected.colaCollideChar4 = false;
                _item_Selected.BreadCollideWithCharacter4 = false;
                _item_Selected.BunCollideWithCharacter4 = false;
                StaticVariables.customerIn--;
                if (StaticVariables.point1 == GameObject.Find("Maincharacter4").transform.localPosition)
                {
                    StaticVariables.point1occupy = false;
                }
                else if (StaticVariables.point2 == GameObject.Find("Maincharacter4").transform.localPosition)
                {
                    StaticVariables.point2occupy = false;
                }
                else if (StaticVariables.point3 == GameObject.Find("Maincharacter4").transform.localPosition)
                {
                    StaticVariables.point3occupy = false;
                }
                else if (StaticVariables.point4 == GameObject.Find("Maincharacter4").transform.localPosition)
                {
                    StaticVariables.point4occupy = false;

                }
                OtherRecipeItems4 = 0;
                ThirdRecipeItems4 = 0;

                GameObject.Find("Maincharacter4").transform.localPosition = StaticVariables.point5;
            }
        }
    }


    /// <summary>
    /// Draws a point number from 1 to 4. If that point is free, it marks it occupied and stores it
    /// in NewCustomerPoint. If the point is taken, it calls itself again; the inner call's return
    /// value is dropped, but the inner call writes NewCustomerPoint, so the outer return hands back
    /// the same point. CharacterGeneration calls it only while customerIn is below 4.
    /// </summary>
    Vector3 RandomPoints()
    {

        NewCustomer = UnityEngine.Random.Range(1, 5);
        if (NewCustomer == 1 && !StaticVariables.point1occupy)
        {
            NewCustomerPoint = StaticVariables.point1;
            StaticVariables.point1occupy = true;
        }
        else if (NewCustomer == 2 && !StaticVariables.point2occupy)
        {
            NewCustomerPoint = StaticVariables.point2;
            StaticVariables.point2occupy = true;
        }
        else if (NewCustomer == 3 && !StaticVariables.point3occupy)
        {
            NewCustomerPoint = StaticVariables.point3;
            StaticVariables.point3occupy = true;
        }
        else if (NewCustomer == 4 && !StaticVariables.point4occupy)
        {
            NewCustomerPoint = StaticVariables.point4;
            StaticVariables.point4occupy = true;
        }
        else
        {
            RandomPoints();
        }

        return NewCustomerPoint;
    }

    /// <summary>
    /// Collects a coin. It plays the coin particles at the coin's x and y with z forced to -170,
    /// plays sound 2, destroys the coin, and schedules CoinsAdded one second later. It then frees
    /// the standing point whose x matches the coin's, counts one customer gone, and moves the spawn
    /// clock a second ahead, so the next arrival waits at least a second longer than usual.
    /// </summary>
    public void CoinsClickFunction(GameObject Coin)
    {

        coinsParticle.transform.localPosition = Coin.transform.localPosition;
        coinsParticle.transform.localPosition = new Vector3(Coin.transform.localPosition.x,
            Coin.transform.localPosition.y,
            -170);
        MSState.audioClipSound(2, 0f);
        coinsParticle.GetComponent<ParticleSystem>().Play();
        Invoke("CoinsAdded", 1f);
        Destroy(Coin);
        // Destroy takes effect at the end of the frame, so the coin's transform can still be read
        // here.
        Vector3 CoinsPosition = Coin.transform.localPosition;
        print("CoinsPosition : " + CoinsPosition);

        // Only the x coordinate is compared here, unlike the full-position checks elsewhere.
        if (StaticVariables.point1.x == CoinsPosition.x)
        {
            StaticVariables.point1occupy = false;
        }
        else if (StaticVariables.point2.x == CoinsPosition.x)
        {
            StaticVariables.point2occupy = false;
        }
        else if (StaticVariables.point3.x == CoinsPosition.x)
        {
            StaticVariables.point3occupy = false;
        }
        else if (StaticVariables.point4.x == CoinsPosition.x)
        {
            StaticVariables.point4occupy = false;
        }
        StaticVariables.customerIn--;
        StaticVariables.lastCustomerTimeIn = runningTime + 1;
    }

    /// <summary>
    /// Adds CoinsEarned plus a flat 10 to both the saved total and this level's coins, so an order
    /// worth 25 adds 35. CoinsEarned is then zeroed so the next coin starts from nothing.
    /// </summary>
    void CoinsAdded()
    {

        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + _item_Selected.CoinsEarned + 10);
        StaticVariables.CoinsEarnedInLevel += _item_Selected.CoinsEarned + 10;
        GameObject.Find("RedText").GetComponent<Text>().text =
            string.Format("{0:00}", customerNotHandle);
        GameObject.Find("AccCoins").GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
        GameObject.Find("levelCoins").GetComponent<Text>().text = string.Format("{0:00}", StaticVariables.CoinsEarnedInLevel);
        _item_Selected.CoinsEarned = 0;


    }


    /// <summary>
    /// Shakes the dustbin 3.5 units vertically on a looping 0.15 s tween. StopDustbinAnimation
    /// disables the tween after 1.2 s, and later calls reuse the same component.
    /// </summary>
    public void StartDustbinAnimation()
    {
        if (dustbin.GetComponent<TweenPosition>() == null) dustbin.AddComponent<TweenPosition>();
        dustbin.GetComponent<TweenPosition>().from = new Vector3(-469.4f, -301.5f, 0);
       
        dustbin.GetComponent<TweenPosition>().to = new Vector3(-469.4f,-305f, 0);
        dustbin.GetComponent<TweenPosition>().style = UITweener.Style.Loop;
        dustbin.GetComponent<TweenPosition>().duration = 0.15f;
        dustbin.GetComponent<TweenPosition>().enabled = true;
        StartCoroutine("StopDustbinAnimation");
    }

    /// <summary>
    /// Started by name from StartDustbinAnimation. A second call within 1.2 s starts another
    /// coroutine, so each one switches the tween off on its own schedule.
    /// </summary>
    IEnumerator StopDustbinAnimation()
    {

        yield return new WaitForSeconds(1.2f);
        dustbin.GetComponent<TweenPosition>().enabled = false;
    }
    /// <summary>
    /// Releases the standing point the clicked customer stands on (RandomPoints gave it).
    /// </summary>
    public void characterClicked(RectTransform image)
    {

        if (StaticVariables.point1 == image.transform.localPosition)
        {
            StaticVariables.point1occupy = false;
        }
        else if (StaticVariables.point2 == image.transform.localPosition)
        {
            StaticVariables.point2occupy = false;
        }
        else if (StaticVariables.point3 == image.transform.localPosition)
        {
            StaticVariables.point3occupy = false;
        }
        else if (StaticVariables.point4 == image.transform.localPosition)
        {
            StaticVariables.point4occupy = false;
        }
        // The object's name decides which customer's move flag is cleared. Every named customer is
        // parked at point5.
        if (image.name == "Maincharacter1")
        {
            StaticVariables.customer1Move = false;
            image.transform.localPosition = StaticVariables.point5;
        }
        else if (image.name == "Maincharacter2")
        {
            StaticVariables.customer2Move = false;
            image.transform.localPosition = StaticVariables.point5;
        }
        else if (image.name == "Maincharacter3")
        {
            StaticVariables.customer3Move = false;
            image.transform.localPosition = StaticVariables.point5;
        }
        else if (image.name == "Maincharacter4")
        {
            StaticVariables.customer4Move = false;
            image.transform.localPosition = StaticVariables.point5;
        }
        // Counts one customer gone and, as in CoinsClickFunction, moves the spawn clock a second
        // ahead.
        StaticVariables.customerIn--;


        StaticVariables.lastCustomerTimeIn = runningTime + 1;
    }

    /// <summary>
    /// Toggles the settings fan-out. Opening activates the three buttons and slides them to their
    /// offsets over 0.2 s. Closing slides them back to the origin, and AnimFinish hides them once
    /// that 0.2 s slide has ended.
    /// </summary>
    public void SettingButton(GameObject obj)
    {
        settingHomeBtn.SetActive(true);
        MusicBtn.SetActive(true);
        SoundBtn.SetActive(true);

        if (!SettingBool)
        {

            iTween.MoveTo(settingHomeBtn, iTween.Hash("position", new Vector3(80, 0, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));

            iTween.MoveTo(MusicBtn, iTween.Hash("position", new Vector3(-10, -65, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(SoundBtn, iTween.Hash("position", new Vector3(60, -65, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
            SettingBool = true;
        }
        else
        {
            iTween.MoveTo(settingHomeBtn, iTween.Hash("position", new Vector3(0, 0, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));

            iTween.MoveTo(MusicBtn, iTween.Hash("position", new Vector3(0, 0, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(SoundBtn, iTween.Hash("position", new Vector3(0, 0, 0), "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
            SettingBool = false;
            StartCoroutine("AnimFinish");
        }
    }

    /// <summary>
    /// Deactivates the buttons only after the closing slide has had its 0.2 s to finish.
    /// </summary>
    IEnumerator AnimFinish()
    {
        yield return new WaitForSeconds(0.2f);

        settingHomeBtn.SetActive(false);
        MusicBtn.SetActive(false);
        SoundBtn.SetActive(false);
    }

    /// <summary>
    /// Starts play after the task popup. LevelFreezeVar only ever grows, so it keeps the highest
    /// level started; replaying level 4 after reaching 7 leaves it at 7.
    /// </summary>
    public void TaskOKButton()
    {
        if (StaticVariables.LevelSelect > PlayerPrefs.GetInt("LevelFreezeVar"))
        {
            PlayerPrefs.SetInt("LevelFreezeVar", StaticVariables.LevelSelect);
        }


        MSState.audioClipSound(1, 0f);


        GameObject.Find("TransBg").GetComponent<Image>().enabled = false;

        StaticVariables.PauseCharacterAnimAndTime = false;
        // Restarting the spawn clock here makes the first customer wait the full gap after the
        // popup closes, so time spent reading the popup does not count toward it.
        StaticVariables.lastCustomerTimeIn = runningTime;
        TaskPopup.SetActive(false);
        // Each fill cycle starts only if its flag is clear, so repeated calls do not stack
        // InvokeRepeating loops.
        if (!FantaParticleAnimBool)
        {
            FantaParticleAnimBool = true;
            StartCoroutine("FantaParticleAnimation");
        }
        if (!ColaParticleAnimBool)
        {
            ColaParticleAnimBool = true;
            StartCoroutine("ColaParticleAnimation");
        }
        if (!CoffeeParticleAnimBool)
        {
            CoffeeParticleAnimBool = true;
            StartCoroutine("CoffeeParticleAnimation");
        }
    }

    /// <summary>
    /// Makes the settings button clickable again and removes the TweenPosition components from the
    /// home, music and sound buttons.
    /// </summary>
    public void settigAnimFinish()
    {
        GameObject.Find("SettingButton").GetComponent<Button>().interactable = true;


        Destroy(GameObject.Find("HomeButtonN").GetComponent<TweenPosition>());
        Destroy(GameObject.Find("MusicButton").GetComponent<TweenPosition>());
        Destroy(GameObject.Find("SoundButton").GetComponent<TweenPosition>());
    }
    /// <summary>
    /// Flips the Music preference between 0 (on) and 1 (off), pausing or playing the background
    /// track and swapping the icon to match.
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
    /// Flips the Sound preference between 0 and 1 and swaps the icon. The click sound is requested
    /// before the preference changes.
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
    /// Leaves for the selection scene. It stops Exit's coroutine, resets shared level state and
    /// this level's loss count, shows the loading screen, and switches off all three particle
    /// emitters before LoadNewScene runs.
    /// </summary>
    public void HomeButtonClick()
    {
        print("Home");
        exit.StopIEnum();
        MSState.audioClipSound(0, 0f);

        StaticVariables.ResetVariables();
        customerNotHandle = 0;
        StaticVariables.tvPopupReset();
        LoadingScreen.SetActive(true);
        GameObject.Find("colaParticles").GetComponent<ParticleSystem>().enableEmission = false;
        GameObject.Find("coffeeParticles").GetComponent<ParticleSystem>().enableEmission = false;
        GameObject.Find("fantaParticles").GetComponent<ParticleSystem>().enableEmission = false;

        StartCoroutine(LoadNewScene());
    }

    /// <summary>
    /// Waits 1.5 s with the loading screen up, then loads SelectionScene2 asynchronously, yielding
    /// one frame at a time until the load reports done.
    /// </summary>
    IEnumerator LoadNewScene()
    {
        yield return new WaitForSeconds(1.5f);
        AsyncOperation async = Application.LoadLevelAsync("SelectionScene2");
        while (!async.isDone)
        {
            yield return null;
        }
        FlurryAnalyticsCheck.EndSessionFlurry();
    }

    /// <summary>
    /// Records progress before incrementing LevelSelect, then resets shared state, pauses and
    /// reloads the current scene. Start in the reloaded scene reads the new level number. From
    /// level 5, LevelFreezeVar becomes at least 5 and the scene reloads as level 6.
    /// </summary>
    public void NextLevel()
    {
        if (StaticVariables.LevelSelect > PlayerPrefs.GetInt("LevelFreezeVar"))
        {
            PlayerPrefs.SetInt("LevelFreezeVar", StaticVariables.LevelSelect);
        }
        exit.StopIEnum();
        MSState.audioClipSound(1, 0f);
        StaticVariables.LevelSelect++;

        StaticVariables.ResetVariables();
        StaticVariables.tvPopupReset();
        StaticVariables.PauseCharacterAnimAndTime = true;
        customerNotHandle = 0;
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Same as NextLevel without the increment, so the same level reloads.
    /// </summary>
    public void ReplayButtonClick()
    {
        if (StaticVariables.LevelSelect > PlayerPrefs.GetInt("LevelFreezeVar"))
        {
            PlayerPrefs.SetInt("LevelFreezeVar", StaticVariables.LevelSelect);
        }
        exit.StopIEnum();
        MSState.audioClipSound(1, 0f);
        StaticVariables.ResetVariables();
        StaticVariables.tvPopupReset();
        StaticVariables.PauseCharacterAnimAndTime = true;

        customerNotHandle = 0;
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Pauses spawning, countdowns and the timer, swaps the pause icon for the play icon, and shows
    /// TransBg at full alpha at once (duration 0). It then notifies the ads controller.
    /// </summary>
    public void pauseButtonClick(RectTransform image)
    {

        MSState.audioClipSound(1, 0f);
        StaticVariables.PauseCharacterAnimAndTime = true;
        image.GetComponent<Image>().enabled = false;
        GameObject.Find("PlayButton").GetComponent<Image>().enabled = true;
        GameObject.Find("TransBg").GetComponent<Image>().enabled = true;
        GameObject.Find("TransBg").GetComponent<Image>().CrossFadeAlpha(1f, 0f, true);
        AdsController._AdsController.ON_PAUSE();
    }


    /// <summary>
    /// Reverses pauseButtonClick. The timer and countdowns resume on their next scheduled tick.
    /// </summary>
    public void PlayButtonClick(RectTransform image)
    {
        MSState.audioClipSound(1, 0f);
        StaticVariables.PauseCharacterAnimAndTime = false;
        image.GetComponent<Image>().enabled = false;
        GameObject.Find("PauseButton").GetComponent<Image>().enabled = true;
        GameObject.Find("TransBg").GetComponent<Image>().enabled = false;
        
        GameObject.Find("TransBg").GetComponent<Image>().CrossFadeAlpha(1f, 0f, true);
    }

    /// <summary>
    /// Runs only when unpaused. It starts four coroutines that fire after 0.5, 1, 1.5 and 2 s, one
    /// per customer, and each one swaps which of children 5 and 6 is visible. Two calls return each
    /// pair to its first state.
    /// </summary>
    public void EyeCloseAnimDelay()
    {

        if (!StaticVariables.PauseCharacterAnimAndTime)
        {
            StartCoroutine("EyeCloseAnim1");
            StartCoroutine("EyeCloseAnim2");
            StartCoroutine("EyeCloseAnim3");
            StartCoroutine("EyeCloseAnim4");
        }
    }
    /// <summary>
    /// Swaps the visibility of customer 1's children 5 and 6, whatever their current state.
    /// </summary>
    IEnumerator EyeCloseAnim1()
    {
        yield return new WaitForSeconds(0.5f);
        if (GameObject.Find("Maincharacter1").transform.GetChild(5).GetComponent<Image>().enabled)
        {
            GameObject.Find("Maincharacter1").transform.GetChild(5).GetComponent<Image>().enabled = false;
            GameObject.Find("Maincharacter1").transform.GetChild(6).GetComponent<Image>().enabled = true;
        }
        else
        {
            GameObject.Find("Maincharacter1").transform.GetChild(5).GetComponent<Image>().enabled = true;
            GameObject.Find("Maincharacter1").transform.GetChild(6).GetComponent<Image>().enabled = false;
        }
    }
    /// <summary>
    /// Same swap for customer 2, after 1 s.
    /// </summary>
    IEnumerator EyeCloseAnim2()
    {
        yield return new WaitForSeconds(1f);
        if (GameObject.Find("Maincharacter2").transform.GetChild(5).GetComponent<Image>().enabled)
        {
            GameObject.Find("Maincharacter2").transform.GetChild(5).GetComponent<Image>().enabled = false;
            GameObject.Find("Maincharacter2").transform.GetChild(6).GetComponent<Image>().enabled = true;
        }
        else
        {
            GameObject.Find("Maincharacter2").transform.GetChild(5).GetComponent<Image>().enabled = true;
            GameObject.Find("Maincharacter2").transform.GetChild(6).GetComponent<Image>().enabled = false;
        }
    }
    /// <summary>
    /// Same swap for customer 3, after 1.5 s.
    /// </summary>
    IEnumerator EyeCloseAnim3()
    {
        yield return new WaitForSeconds(1.5f);
        if (GameObject.Find("Maincharacter3").transform.GetChild(5).GetComponent<Image>().enabled)
        {
            GameObject.Find("Maincharacter3").transform.GetChild(5).GetComponent<Image>().enabled = false;
            GameObject.Find("Maincharacter3").transform.GetChild(6).GetComponent<Image>().enabled = true;
        }
        else
        {
            GameObject.Find("Maincharacter3").transform.GetChild(5).GetComponent<Image>().enabled = true;
            GameObject.Find("Maincharacter3").transform.GetChild(6).GetComponent<Image>().enabled = false;
        }
    }
    /// <summary>
    /// Same swap for customer 4, after 2 s.
    /// </summary>
    IEnumerator EyeCloseAnim4()
    {
        yield return new WaitForSeconds(2f);
        if (GameObject.Find("Maincharacter4").transform.GetChild(5).GetComponent<Image>().enabled)
        {
            GameObject.Find("Maincharacter4").transform.GetChild(5).GetComponent<Image>().enabled = false;
            GameObject.Find("Maincharacter4").transform.GetChild(6).GetComponent<Image>().enabled = true;
        }
        else
        {
            GameObject.Find("Maincharacter4").transform.GetChild(5).GetComponent<Image>().enabled = true;
            GameObject.Find("Maincharacter4").transform.GetChild(6).GetComponent<Image>().enabled = false;
        }
    }


    #region MoreIngredientss
    /// <summary>
    /// Buys an ingredient unlock. The check is strictly greater than the price, so exactly 300
    /// coins is refused, while 450 succeeds and leaves 150. On refusal, play pauses, TransBg is
    /// enabled, and NotEnoughCoinsPopup slides to x 0 in 0.3 s, ignoring time scale.
    /// </summary>
    public void Patty2Lock1(GameObject obj)
    {

        if (PlayerPrefs.GetInt("TotalCoins") > 300)
        {
            obj.SetActive(false);
            PlayerPrefs.SetInt("Patty2Unlock", 1);
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 300);
            GameObject.Find("AccCoins").GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
        }
        else
        {

            StaticVariables.PauseCharacterAnimAndTime = true;
            GameObject.Find("TransBg").GetComponent<Image>().enabled = true;
            iTween.MoveTo(NotEnoughCoinsPopup.gameObject, iTween.Hash("x", 0, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true, "ignoretimescale", true));

        }
    }
    /// <summary>
    /// Same purchase flow at 500 coins, setting Patty3Unlock.
    /// </summary>
    public void Patty3Lock2(GameObject obj)
    {

        if (PlayerPrefs.GetInt("TotalCoins") > 500)
        {
            obj.SetActive(false);
            PlayerPrefs.SetInt("Patty3Unlock", 1);
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 500);
            GameObject.Find("AccCoins").GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
        }
        else
        {

            StaticVariables.PauseCharacterAnimAndTime = true;
            GameObject.Find("TransBg").GetComponent<Image>().enabled = true;
            iTween.MoveTo(NotEnoughCoinsPopup.gameObject, iTween.Hash("x", 0, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true, "ignoretimescale", true));

        }
    }
    /// <summary>
    /// Same purchase flow at 500 coins, setting Bread2Unlock.
    /// </summary>
    public void Bread2Lock3(GameObject obj)
    {

        if (PlayerPrefs.GetInt("TotalCoins") > 500)
        {
            obj.SetActive(false);
            PlayerPrefs.SetInt("Bread2Unlock", 1);
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 500);
            GameObject.Find("AccCoins").GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
        }
        else
        {

            StaticVariables.PauseCharacterAnimAndTime = true;
            GameObject.Find("TransBg").GetComponent<Image>().enabled = true;
            iTween.MoveTo(NotEnoughCoinsPopup.gameObject, iTween.Hash("x", 0, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true, "ignoretimescale", true));

        }
    }
    /// <summary>
    /// Same purchase flow at 500 coins, setting Bread3Unlock.
    /// </summary>
    public void Bread3Lock4(GameObject obj)
    {

        if (PlayerPrefs.GetInt("TotalCoins") > 500)
        {
            obj.SetActive(false);
            PlayerPrefs.SetInt("Bread3Unlock", 1);
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 500);
            GameObject.Find("AccCoins").GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
        }
        else
        {

            StaticVariables.PauseCharacterAnimAndTime = true;
            GameObject.Find("TransBg").GetComponent<Image>().enabled = true;
            iTween.MoveTo(NotEnoughCoinsPopup.gameObject, iTween.Hash("x", 0, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true, "ignoretimescale", true));

        }
    }
    /// <summary>
    /// Same purchase flow at 500 coins, setting Bun2Unlock.
    /// </summary>
    public void Bun2Lock5(GameObject obj)
    {

        if (PlayerPrefs.GetInt("TotalCoins") > 500)
        {
            obj.SetActive(false);
            PlayerPrefs.SetInt("Bun2Unlock", 1);
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 500);
            GameObject.Find("AccCoins").GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
        }
        else
        {

            StaticVariables.PauseCharacterAnimAndTime = true;
            GameObject.Find("TransBg").GetComponent<Image>().enabled = true;
            iTween.MoveTo(NotEnoughCoinsPopup.gameObject, iTween.Hash("x", 0, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true, "ignoretimescale", true));

        }
    }
    /// <summary>
    /// Same purchase flow at 500 coins, setting Bun3Unlock.
    /// </summary>
    public void Bun3Lock6(GameObject obj)
    {

        if (PlayerPrefs.GetInt("TotalCoins") > 500)
        {
            obj.SetActive(false);
            PlayerPrefs.SetInt("Bun3Unlock", 1);
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 500);
            GameObject.Find("AccCoins").GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
        }
        else
        {

            StaticVariables.PauseCharacterAnimAndTime = true;
            GameObject.Find("TransBg").GetComponent<Image>().enabled = true;
            iTween.MoveTo(NotEnoughCoinsPopup.gameObject, iTween.Hash("x", 0, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true, "ignoretimescale", true));

        }
    }
    #endregion

    #region MoreItems
    /// <summary>
    /// Same purchase flow at 200 coins, and it also opens ChickenItemMenu. It writes
    /// ChickenItemLock, the key Start reads to hide this lock cover.
    /// </summary>
    public void ChickenItem2Lock7(GameObject obj)
    {

        if (PlayerPrefs.GetInt("TotalCoins") > 200)
        {
            obj.SetActive(false);
            PlayerPrefs.SetInt("ChickenItemLock", 1);
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 200);
            GameObject.Find("AccCoins").GetComponent<Text>().text = string.Format("{0:00}", PlayerPrefs.GetInt("TotalCoins"));
            ChickenItemMenu.SetActive(true);
        }
        else
        {

            StaticVariables.PauseCharacterAnimAndTime = true;
            GameObject.Find("TransBg").GetComponent<Image>().enabled = true;
            iTween.MoveTo(NotEnoughCoinsPopup.gameObject, iTween.Hash("x", 0, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true, "ignoretimescale", true));

        }
    }
    #endregion

    /// <summary>
    /// Swaps the popups. NotEnoughCoinsPopup slides out to x 1500 while StorePopup waits 0.3 s and
    /// then slides to x 0, so the second slide begins as the first ends. Both tweens ignore time
    /// scale, and the pause set by the refused purchase stays in place.
    /// </summary>
    public void BuyCoinsButton()
    {
        iTween.MoveTo(NotEnoughCoinsPopup.gameObject, iTween.Hash("x", 1500, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true, "ignoretimescale", true));
        iTween.MoveTo(StorePopup.gameObject, iTween.Hash("delay",0.3f,"x", 0, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true, "ignoretimescale", true));
    }

}
