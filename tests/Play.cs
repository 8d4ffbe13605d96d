using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Starts a kitchen as the example does, from a clean world, and plays a player's actions.
static class Play
{
    public static StringWriter Screen;

    public static void Burger(int level, bool firstPlay = false) { Start("burger", level, firstPlay); }
    public static void Pizza(int level, bool firstPlay = false) { Start("pizza", level, firstPlay); }

    static void Start(string kitchen, int level, bool firstPlay)
    {
        Engine.Reset();
        StaticVariables.ResetVariables();
        StaticVariables2.ResetVariables();
        Array.Clear(StaticVariables.Category1Unlock, 1, 19);
        Array.Clear(StaticVariables.Category1Stars, 0, 20);
        Array.Clear(StaticVariables2.Category2Unlock, 1, 19);
        Array.Clear(StaticVariables2.Category2Stars, 0, 20);
        for (int i = 0; i < StaticVariables2.ItemsQuantity.Length; i++) StaticVariables2.ItemsQuantity[i] = 20;
        GamePlayScript.runningTime = GameplayScript2.runningTime = 0;
        TouchTools.imageToMove = TouchTools2.imageToMove = null;
        CollisionCheck2.LevelDone = false;
        CollisionCheck2.CoinsEarned = CollisionCheck2.customerHandle = 0;
        if (!firstPlay) { PlayerPrefs.SetInt("BurgerOnce", 1); PlayerPrefs.SetInt("PizzaOnce", 1); }
        Screen = new StringWriter();
        Host.Out = Screen;
        Host.RegisterScenes();
        UnityEngine.Random.InitState(1);
        Host.Start(kitchen, level);
    }

    // Past the task popup: OK, and the level runs.
    public static void BurgerRunning(int level) { Burger(level); Wait(1.2f); Tap("TaskOK"); }
    public static void PizzaRunning(int level) { Pizza(level); Wait(1.2f); Tap("TaskOK"); }

    public static void Tap(string name) { Assert.True(Host.Tap(name), Screen.ToString()); }
    public static void Drag(string name, string target) { Assert.True(Host.Drag(name, target), Screen.ToString()); }
    public static void Wait(float seconds) { Engine.Run(seconds); }

    public static GameObject Find(string name) { return GameObject.Find(name); }
    public static Image Image(string name) { return Find(name).GetComponent<Image>(); }
    public static string Text(string name) { return Find(name).GetComponent<Text>().text; }
    public static string Sprite(string name) { return Image(name).sprite.name; }
    public static bool Up(string name) { return Host.IsUp(Find(name)); }

    // Waits for the next customer to take a place at the counter and gives their number.
    public static int NextCustomer(Vector3 parking, int after = 0)
    {
        for (int frame = 0; frame < 1000; frame++)
        {
            for (int i = after + 1; i <= 4; i++)
                if (Find("Maincharacter" + i).transform.localPosition != parking) return i;
            Engine.Frame();
        }
        throw new Exception("no customer came");
    }
}
