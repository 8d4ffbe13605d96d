// What both kitchen scenes share: the HUD, the task popup and tutorial, the popups, sound and music.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Host;

/// <summary>
/// Built once per kitchen scene. Store.Build reads storePopup, transBg, taskPopup, candyJar and
/// candyText, so this constructor must run before it.
/// </summary>
public class Screens
{
    public GameObject hud, pauseButton, playButton, settingButton, homeButton, musicButton, soundButton, coinsPlus;
    public GameObject transBg, coinsParticle, taskPopup, taskOk, tuts, skip;
    public GameObject[] taskTexts = new GameObject[3];
    public GameObject failHome, failReplay, doneHome, doneReplay, next, notEnough, buyCoins, storePopup;
    public GameObject music, candyJar, candyText, candyParticles;

    public Screens(GameObject canvas, int hints)
    {
        hud = Obj("HUD", canvas, 0, 300);
        // HudLine reads these labels back by name, and Store.Build finds AccCoins with
        // GameObject.Find, so the names must stay as they are.
        foreach (string name in new[] { "AccCoins", "levelCoins", "TotallevelTarget", "RedText", "GreenText" }) Label(name, hud, "00");
        Picture("loadingbar", hud);
        pauseButton = Picture("PauseButton", hud);
        playButton = Picture("PlayButton", hud, 0, 0, false);
        settingButton = Picture("SettingButton", hud);
        settingButton.AddComponent<Button>();
        homeButton = Picture("HomeButtonN", settingButton, 0, 0, true, false);
        musicButton = Picture("MusicButton", settingButton, 0, 0, true, false);
        soundButton = Picture("SoundButton", settingButton, 0, 0, true, false);
        coinsPlus = Picture("CoinsPlus", hud);
        transBg = Picture("TransBg", canvas, 0, 0, false);
        Obj("TemGameObj", canvas);
        coinsParticle = Particles("coinsParticle", canvas);

        // The task popup scales in; on the first play of level 1 the tutorial comes first.
        taskPopup = Picture("TaskPopup", canvas, 0, 0, true, false);
        // Zero scale keeps the popup invisible until its TweenScale grows it to full size over 0.3
        // s.
        taskPopup.transform.localScale = new Vector3(0, 0, 0);
        Label("TaskLevel", taskPopup);
        for (int t = 0; t < 3; t++)
        {
            taskTexts[t] = Obj("TaskText" + (t + 1), taskPopup, 0, 0, false);
            // The second task row gets three value labels and the others two: TaskText2Value0 to
            // 2, but TaskText1Value0 to 1.
            for (int k = 0; k < (t == 1 ? 3 : 2); k++) Label("TaskText" + (t + 1) + "Value" + k, taskTexts[t]);
        }
        taskOk = Picture("TaskOK", taskPopup);
        var taskScale = taskPopup.AddComponent<TweenScale>();
        taskScale.from = new Vector3(0, 0, 0);
        taskScale.to = Vector3.one;
        taskScale.duration = 0.3f;
        // Disabled so the scale-in does not play while the scene is being built.
        taskScale.enabled = false;
        tuts = Picture("TransBgTuts", canvas);
        // Hints are numbered from 1, so a hints of 0 makes none. Only hint1 gets true as its last
        // argument.
        for (int h = 1; h <= hints; h++) Picture("hint" + h, tuts, 0, 0, h == 1);
        skip = Picture("SkipButton", tuts);

        candyJar = Picture("candyHealthJar", canvas, -480, -220);
        candyText = Label("CandyText", canvas);
        candyParticles = Particles("CandyPartilces", canvas);
        GameObject candy = Picture("Candy", Obj("CandyHolder", canvas), -498, -146, false);
        Box(candy, 40, 40);

        // Popups slide in from the right; stars are children 5 to 7 of the completion popup.
        GameObject fail = Picture("LevelFailPopup", canvas, 1095, -53);
        for (int k = 0; k < 3; k++) Label("LevelFailValue" + k, fail);
        failHome = Picture("FailHome", fail);
        failReplay = Picture("FailReplay", fail);
        GameObject done = Picture("LevelCompletePopup", canvas, 1095, 0);
        for (int k = 0; k < 3; k++) Label("LevelCompleteValue" + k, done);
        doneHome = Picture("DoneHome", done);
        doneReplay = Picture("DoneReplay", done);
        // The stars' child indices follow from this order: three labels, then doneHome and
        // doneReplay. Adding a child before them shifts the stars.
        for (int k = 1; k <= 3; k++) Picture("star" + k, done).transform.localScale = new Vector3(0, 0, 0);
        next = Picture("NextButton", done);
        // These two start further right, at 1500, than the level popups at 1095.
        notEnough = Picture("NotEnoughCoinsPopup", canvas, 1500, 0);
        buyCoins = Picture("BuyCoins", notEnough);
        storePopup = Picture("StorePopup", canvas, 1500, 0);

        GameObject sound = Obj("SoundEffects", canvas);
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundEffects>().audioClips = Enumerable.Range(0, 11).Select(k => new AudioClip { name = "clip" + k }).ToArray();
        music = Obj("GamePlayBG", canvas);
        music.AddComponent<AudioSource>();
    }

    // What both kitchens wire alike: the candy on each customer, the tutorial's press and skip, and
    // the buttons their managers handle alike.
    public void Wire(int category, System.Action<RectTransform> tutorial, UnityEngine.Events.UnityAction skipTutorial, UnityEngine.Events.UnityAction ok, System.Action<RectTransform> pause, System.Action<RectTransform> play,
        System.Action<GameObject> settings, UnityEngine.Events.UnityAction home, System.Action<RectTransform> musicToggle,
        System.Action<RectTransform> soundToggle, UnityEngine.Events.UnityAction replay, UnityEngine.Events.UnityAction nextLevel,
        UnityEngine.Events.UnityAction buy, StoreScript store)
    {
        // Maincharacter1 to 4 must already exist and be active. GameObject.Find returns null
        // otherwise, and AddComponent on null then throws.
        for (int i = 1; i <= 4; i++)
        {
            // Each call of Wire adds one more CandyIncreaseHealth to every character.
            var candyScript = GameObject.Find("Maincharacter" + i).AddComponent<CandyIncreaseHealth>();
            candyScript.Category = category; candyScript.CandyPartilces = candyParticles; candyScript.CandyJar = candyJar; candyScript.CandyText = candyText;
        }
        OnPress(tuts, () => tutorial((RectTransform)tuts.transform));
        OnTap(skip, skipTutorial);
        OnTap(taskOk, ok);
        OnTap(pauseButton, () => pause((RectTransform)pauseButton.transform));
        OnTap(playButton, () => play((RectTransform)playButton.transform));
        OnTap(settingButton, () => settings(settingButton));
        OnTap(homeButton, home);
        OnTap(musicButton, () => musicToggle((RectTransform)musicButton.transform));
        OnTap(soundButton, () => soundToggle((RectTransform)soundButton.transform));
        OnTap(failHome, home);
        OnTap(failReplay, replay);
        OnTap(doneHome, home);
        OnTap(doneReplay, replay);
        OnTap(next, nextLevel);
        OnTap(buyCoins, buy);
        // store must not be null, since taking store.CoinsPlusButton would throw, so Store.Build
        // runs before Wire.
        OnTap(coinsPlus, store.CoinsPlusButton);
    }

    public static string HudLine()
    {
        return "coins " + TextOf("AccCoins") + " | level coins " + TextOf("levelCoins") + " | target " + TextOf("TotallevelTarget")
            + " | served " + TextOf("GreenText") + " | missed " + TextOf("RedText") + " | time left " + F(FillOf("loadingbar"));
    }
}
