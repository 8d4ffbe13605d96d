/*
 * Resets the engine, PlayerPrefs and the static game state, then starts a kitchen and wraps host
 * input and the engine clock in helpers. Actions the host rejects fail the test, using the
 * captured screen output as the message. Each start seeds Unity's random generator with 1, so
 * customer arrivals and orders repeat from run to run. Orders then rewrites a customer's order
 * through reflection on the kitchen managers' static fields.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Starts a kitchen as the example does, from a clean world, and plays a player's actions.
static class Play
{
    /// <summary>
    /// Holds the host's output for the current test; Tap and Drag use it as the assertion message.
    /// </summary>
    public static StringWriter Screen;

    public static void Burger(int level, bool firstPlay = false, int coins = 0, int candies = 0) { Start("burger", level, firstPlay, coins, candies); }
    public static void Pizza(int level, bool firstPlay = false, int coins = 0, int candies = 0) { Start("pizza", level, firstPlay, coins, candies); }

    static void Start(string kitchen, int level, bool firstPlay, int coins, int candies)
    {
        // The engine and stored values are reset before scenes are registered and the level
        // starts, so the kitchen loads the clean values.
        Engine.Reset();
        PlayerPrefs.SetInt("TotalCoins", coins);
        PlayerPrefs.SetInt("CandiesCount", candies);
        StaticVariables.ResetVariables();
        StaticVariables2.ResetVariables();
        // Unlock flags from index 1 to 19 are cleared and all 20 star entries zeroed, so only the
        // first level of each kitchen stays open.
        Array.Clear(StaticVariables.Category1Unlock, 1, 19);
        Array.Clear(StaticVariables.Category1Stars, 0, 20);
        Array.Clear(StaticVariables2.Category2Unlock, 1, 19);
        Array.Clear(StaticVariables2.Category2Stars, 0, 20);
        // Every stock count starts at 20; one use leaves 19, as the tests expect.
        for (int i = 0; i < StaticVariables2.ItemsQuantity.Length; i++) StaticVariables2.ItemsQuantity[i] = 20;
        GamePlayScript.runningTime = GameplayScript2.runningTime = 0;
        TouchTools.imageToMove = TouchTools2.imageToMove = null;
        CollisionCheck2.LevelDone = false;
        CollisionCheck2.CoinsEarned = CollisionCheck2.customerHandle = 0;
        // The pizza kitchen's miss count is static and only reset on leaving the level.
        typeof(GameplayScript2).GetField("customerNotHandle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0);
        // Marking both tutorials as seen skips them; with firstPlay both keys stay unset.
        if (!firstPlay) { PlayerPrefs.SetInt("BurgerOnce", 1); PlayerPrefs.SetInt("PizzaOnce", 1); }
        Screen = new StringWriter();
        Host.Out = Screen;
        Host.RegisterScenes();
        UnityEngine.Random.InitState(1);
        Host.Start(kitchen, level);
    }

    // Past the task popup: OK, and the level runs.
    public static void BurgerRunning(int level, int coins = 0, int candies = 0) { Burger(level, false, coins, candies); Wait(1.2f); Tap("TaskOK"); }
    public static void PizzaRunning(int level, int coins = 0, int candies = 0) { Pizza(level, false, coins, candies); Wait(1.2f); Tap("TaskOK"); }

    /// <summary>
    /// A false result from the host fails the test with the output captured so far.
    /// </summary>
    public static void Tap(string name) { Assert.True(Host.Tap(name), Screen.ToString()); }
    public static void Drag(string name, string target) { Assert.True(Host.Drag(name, target), Screen.ToString()); }
    /// <summary>
    /// Runs the simulated clock; the tests' timings are in these seconds.
    /// </summary>
    public static void Wait(float seconds) { Engine.Run(seconds); }

    public static GameObject Find(string name) { return GameObject.Find(name); }
    public static Image Image(string name) { return Find(name).GetComponent<Image>(); }
    public static string Text(string name) { return Find(name).GetComponent<Text>().text; }
    public static string Sprite(string name) { return Image(name).sprite.name; }
    public static bool Up(string name) { return Host.IsUp(Find(name)); }

    // Waits for the next customer to take a place at the counter and gives their number.
    public static int NextCustomer(Vector3 parking, int except = 0)
    {
        // Checks the four customers once per frame, for at most 1000 frames, skipping except. For
        // example, with except 2 and customer 1 still parked, customer 3 off the spot gives 3.
        for (int frame = 0; frame < 1000; frame++)
        {
            for (int i = 1; i <= 4; i++)
                if (i != except && Find("Maincharacter" + i).transform.localPosition != parking) return i;
            Engine.Frame();
        }
        throw new Exception("no customer came");
    }
}

static class Orders
{
    // Gives a customer who has arrived a known order: a recipe and side items (burger: 1 cola,
    // 2 fanta, 3 coffee, 4-6 fries, 7-9 chicken; pizza: 1-3 shakes, 4-6 fries).
    public static void Burger(int customer, string recipe, int side, int third = 0) { Set(typeof(GamePlayScript), StaticVariables.CustomerRecipes, customer, recipe, side, third); }
    public static void Pizza(int customer, string recipe, int side, int third = 0) { Set(typeof(GameplayScript2), StaticVariables2.CustomerRecipes, customer, recipe, side, third); }

    static void Set(Type manager, string[] recipes, int customer, string recipe, int side, int third)
    {
        // customer is 1-based: customer 1 writes recipes[0].
        recipes[customer - 1] = recipe;
        // The item fields are public statics named by customer number, so GetField finds them with
        // default binding flags and SetValue takes a null target.
        manager.GetField("OtherRecipeItems" + customer).SetValue(null, side);
        manager.GetField("ThirdRecipeItems" + customer).SetValue(null, third);
    }

    public static int ServingCount(int customer) { return Count(typeof(StaticVariables), customer); }
    public static int PizzaServingCount(int customer) { return Count(typeof(StaticVariables2), customer); }
    /// <summary>
    /// Reads the static orderServingCount field for the customer in the same way.
    /// </summary>
    static int Count(Type statics, int customer) { return (int)statics.GetField("orderServingCount" + customer).GetValue(null); }

    // Ketchup and cheese on the circular maker, baked in oven slot 1 and popped out.
    public static void BakeKetchupCheese()
    {
        Play.Tap("circulaPizzaIcon");
        Play.Drag("tomatoIcon", "circularPizza1");
        Play.Drag("cheeseIcon", "circularPizza1");
        Play.Drag("circularPizza1", "slot1");
        // At six seconds the pop-out button is usable, as the oven test shows.
        Play.Wait(6);
        Play.Tap("popOutPizza1");
        Play.Wait(0.5f);
    }
}
