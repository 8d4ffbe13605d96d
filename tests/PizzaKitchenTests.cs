/*
 * Drives the pizza kitchen through the Play helpers as a player would. Each test starts a level
 * from reset state, taps and drags named scene objects, and moves the simulated clock forward with
 * Wait. It then checks scene objects, PlayerPrefs and the static game variables. Orders.Pizza
 * overwrites a customer's order, so a test knows which recipe and sides to serve. Steps depend on
 * their order and on the waits between them, because bake, fries and patience timers all run on
 * that clock.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// The pizza kitchen: level, makers, toppings, oven, serving, reserve, dustbin, sides and progress.
public class PizzaKitchenTests
{
    /// <summary>
    /// Looked up afresh on each use because every test rebuilds the scene; the serving tests read
    /// its per-customer coin fields by reflection.
    /// </summary>
    static CollisionCheck2 Kitchen { get { return UnityEngine.Object.FindObjectOfType<CollisionCheck2>(); } }
    /// <summary>
    /// point5 is the parking position; this waits for the first of the four customers who has moved
    /// off it.
    /// </summary>
    static int Customer() { return NextCustomer(StaticVariables2.point5); }
    /// <summary>
    /// The patience bar image of customer c, whose fillAmount the tests watch drain or refill.
    /// </summary>
    static Image Bar(int c) { return Image("Bar" + c); }

    [Fact]
    public void ALevelStartsBehindItsTaskPopupAndTheFirstPlayTeachesStepByStepUntilSkipped()
    {
        // Level 3 without firstPlay, so Start has marked the tutorial as seen and the task popup
        // comes up after the 1.2 second lead-in.
        Pizza(3);
        Wait(1.2f);
        Assert.True(Up("TaskPopup"));
        Assert.Equal("Level 03", Text("TaskLevel"));
        Assert.Equal("35", Text("TaskText2Value0"));
        Assert.Equal("05", Text("TaskText2Value1"));
        Assert.Equal("2", Text("TaskText2Value2"));
        Tap("TaskOK");
        // Dismissing the popup must clear the pause flag that the fail and coin popups set.
        Assert.False(StaticVariables2.PauseCharacterAnimAndTime);

        // firstPlay leaves PizzaOnce unset, so no task popup shows; the tutorial overlay runs
        // first.
        Pizza(1, firstPlay: true);
        Wait(1.2f);
        Assert.False(Find("TaskPopup"));
        // One tap moves the tutorial on to its second hint and background.
        Tap("TransBgTuts");
        Assert.True(Image("hint2").enabled);
        Assert.Equal("Pizzahints/bg2", Sprite("TransBgTuts"));
        // Skipping removes the tutorial overlay and brings up the task popup it held back.
        Tap("SkipButton");
        Wait(0.5f);
        Assert.False(Find("TransBgTuts"));
        Assert.True(Up("TaskPopup"));
        Tap("TaskOK");
        Assert.False(StaticVariables2.PauseCharacterAnimAndTime);
    }

    [Fact]
    public void CustomersArriveWithAPizzaOrderAndSidesAndOnAMissLimitLevelOneMissFails()
    {
        // Level 17 is the miss-limit case the name refers to: a single customer left unserved
        // fails it.
        PizzaRunning(17);
        int c = Customer();
        Assert.StartsWith("PizzaGameplay/Orders/order-", Sprite("order" + c + "Image1"));
        Assert.StartsWith("PizzaGameplay/OtherOrders/item-", Sprite("order" + c + "Image2"));
        Assert.StartsWith("PizzaGameplay/OtherOrders/item-", Sprite("order" + c + "Image3"));
        // The customer's recipe must appear within the kitchen's RecipeCode string.
        Assert.Contains(StaticVariables2.CustomerRecipes[c - 1], StaticVariables2.RecipeCode);
        Wait(1);
        Assert.Equal(Vector3.one, Find("cutomerPopup" + c).transform.localScale);
        // After 41 more seconds the unserved customer is back at the parking spot and the miss
        // counter reads 01.
        Wait(41);
        Assert.Equal(StaticVariables2.point5, Find("Maincharacter" + c).transform.localPosition);
        Assert.Equal("01", Text("RedText"));
        // The fail popup follows a second later and sets the pause flag.
        Wait(1);
        Assert.True(Up("LevelFailPopup"));
        Assert.True(StaticVariables2.PauseCharacterAnimAndTime);
        // While paused, the bar of any customer at the counter must hold still across two seconds.
        float bar = Bar(NextCustomer(StaticVariables2.point5)).fillAmount;
        Wait(2);
        Assert.Equal(bar, Bar(NextCustomer(StaticVariables2.point5)).fillAmount);
    }

    [Fact]
    public void WhenTheLevelTimeRunsOutTheFailPopupShows()
    {
        PizzaRunning(1, coins: 12);
        Wait(118);
        // No popup at 118 seconds but one by 122 brackets when the level clock runs out.
        Assert.False(Up("LevelFailPopup"));
        Wait(4);
        Assert.True(Up("LevelFailPopup"));
        Assert.Equal("21", Text("LevelFailValue0"));
        // Shows the 12 coins passed to PizzaRunning.
        Assert.Equal("12", Text("LevelFailValue2"));
    }

    [Fact]
    public void MakersAppearOnTheirTraysAndTheSecondOfEachShapeIsBoughtWithCoins()
    {
        // 400 coins: the second circular maker brings the total down to 100, which is too little
        // for the second square maker.
        PizzaRunning(1, coins: 400);
        Tap("circulaPizzaIcon");
        Tap("squarePizzaIcon");
        Assert.True(Find("circularPizza1"));
        Assert.True(Find("squarePizza1"));
        // While its lock is in place, a second tap adds no second circular maker.
        Tap("circulaPizzaIcon");
        Assert.False(Find("circularPizza2"));
        Tap("CircularPizza2Lock");
        Assert.False(Find("CircularPizza2Lock"));
        Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));
        Tap("circulaPizzaIcon");
        Assert.True(Find("circularPizza2"));
        Tap("SquarePizza2Lock");
        // The failed purchase keeps the lock, opens the not-enough-coins popup and sets the pause
        // flag.
        Wait(0.5f);
        Assert.True(Find("SquarePizza2Lock"));
        Assert.True(Up("NotEnoughCoinsPopup"));
        Assert.True(StaticVariables2.PauseCharacterAnimAndTime);
    }

    [Fact]
    public void ToppingsGoOnARawPizzaOnceEachWhileThereIsStock()
    {
        PizzaRunning(1);
        Tap("circulaPizzaIcon");
        Drag("oliveIcon", "circularPizza1");
        Assert.True(Image("olives").enabled);
        // Stock starts at 20 from Start; one olive leaves 19 in the slot this drag draws from.
        Assert.Equal(19, StaticVariables2.ItemsQuantity[5]);
        Assert.False(Image("movingOlive").enabled);
        Wait(1);
        // A second olive on the same pizza is refused and takes no stock.
        Drag("oliveIcon", "circularPizza1");
        Assert.Equal(19, StaticVariables2.ItemsQuantity[5]);

        // With that stock at 0, the meat drag leaves the maker's layer at child 5 disabled.
        StaticVariables2.ItemsQuantity[9] = 0;
        Drag("MeatIcon", "circularPizza1");
        Assert.False(Find("circularPizza1").transform.GetChild(5).GetComponent<Image>().enabled);
    }

    [Fact]
    public void ARawPizzaBakesInItsOvenPopsOutAndBurnsIfLeftIn()
    {
        PizzaRunning(1);
        Tap("circulaPizzaIcon");
        Drag("tomatoIcon", "circularPizza1");
        // Dropping on oven slot 1 swaps the raw maker for a baked pizza that keeps the tomato
        // layer as child 0.
        Drag("circularPizza1", "slot1");
        Assert.False(Find("circularPizza1"));
        Assert.True(Find("circularPizzaBaked1"));
        Assert.True(Find("circularPizzaBaked1").transform.GetChild(0).GetComponent<Image>().enabled);
        Wait(3);
        // The slot timer is past 0.3 at 3 seconds; by 6 seconds the pop-out button is usable.
        Assert.True(Image("slot1Timer").fillAmount > 0.3f);
        Wait(3);
        Assert.True(Find("popOutPizza1").GetComponent<Button>().interactable);
        // NotMove pins the pizza in the oven; popping it out untags it and moves it under the
        // Canvas so it can be dragged.
        Assert.Equal("NotMove", Find("circularPizzaBaked1").tag);
        Tap("popOutPizza1");
        Wait(0.5f);
        Assert.Equal("Untagged", Find("circularPizzaBaked1").tag);
        Assert.Equal("Canvas", Find("circularPizzaBaked1").transform.parent.name);

        // While slot 1 holds a baked pizza, neither a circular nor a square maker goes in; binning
        // the baked pizza frees the slot.
        Tap("circulaPizzaIcon");
        Drag("circularPizza1", "slot1");
        Assert.True(Find("circularPizza1"));
        Tap("squarePizzaIcon");
        Drag("squarePizza1", "slot1");
        Assert.True(Find("squarePizza1"));
        Drag("circularPizzaBaked1", "dustbin");
        Drag("squarePizza1", "slot1");
        Assert.True(Find("squredPizzaBaked1"));
        // Left in, the square pizza shows burnt after 23 seconds and its burnt flag is set.
        Wait(23);
        Assert.True(Image("BurntImageSquared1").enabled);
        Assert.True(StaticVariables2.isCollideBurntSquaredBaked1);
    }

    [Fact]
    public void ABakedPizzaMatchingTheOrderIsServedAndOneThatDoesNotStays()
    {
        PizzaRunning(1);
        int c = Customer();
        // Gives the customer a recipe other than the ketchup-and-cheese pizza being made, plus
        // side item 1.
        Orders.Pizza(c, "K1C1P1", 1);
        Tap("circulaPizzaIcon");
        Drag("tomatoIcon", "circularPizza1");
        Drag("cheeseIcon", "circularPizza1");
        Drag("circularPizza1", "slot1");
        // While it bakes, the same maker tops a pizza that is binned and then one like it.
        Wait(0.5f);
        Tap("circulaPizzaIcon");
        Drag("tomatoIcon", "circularPizza1");
        Drag("circularPizza1", "dustbin");
        Wait(0.5f);
        Tap("circulaPizzaIcon");
        Drag("tomatoIcon", "circularPizza1");
        Drag("cheeseIcon", "circularPizza1");
        Wait(5);
        Tap("popOutPizza1");
        Wait(0.5f);
        // The mismatched pizza stays on the board and the serving count is unchanged at 1.
        Drag("circularPizzaBaked1", "Maincharacter" + c);
        Assert.True(Find("circularPizzaBaked1"));
        Assert.Equal(1, Orders.PizzaServingCount(c));
        Wait(0.5f);

        // The same two codes in the other order are accepted.
        Orders.Pizza(c, "C1K1", 1);
        Drag("circularPizzaBaked1", "Maincharacter" + c);
        Wait(0.5f);
        Assert.False(Find("circularPizzaBaked1"));
        // Serving clears the order image, the recipe and one from the count, and records 10 + 5
        // coins for this customer.
        Assert.False(Image("order" + c + "Image1").enabled);
        Assert.Equal("", StaticVariables2.CustomerRecipes[c - 1]);
        Assert.Equal(0, Orders.PizzaServingCount(c));
        Assert.Equal(10 + 5, (int)typeof(CollisionCheck2).GetField("CoinsForCustomer" + c).GetValue(Kitchen));

        // Another customer gets the second pizza, topped during the first bake; it earns the same
        // coins, so the binned pizza in between did not spoil it.
        int d = NextCustomer(StaticVariables2.point5, c);
        Orders.Pizza(d, "K1C1", 1);
        Drag("circularPizza1", "slot1");
        Wait(6);
        Tap("popOutPizza1");
        Wait(0.5f);
        Drag("circularPizzaBaked1", "Maincharacter" + d);
        Wait(0.5f);
        Assert.Equal(10 + 5, (int)typeof(CollisionCheck2).GetField("CoinsForCustomer" + d).GetValue(Kitchen));
    }

    [Fact]
    public void ABakedPizzaWaitsInTheReserveSlotAndIsServedFromThere()
    {
        PizzaRunning(1);
        int c = Customer();
        Orders.Pizza(c, "K1C1", 1);
        Orders.BakeKetchupCheese();
        // Dropping on the reserve button moves the pizza into a reserve copy that is pinned with
        // NotMove and keeps the tomato layer.
        Drag("circularPizzaBaked1", "popOutReservedPizza1");
        Assert.False(Find("circularPizzaBaked1"));
        Assert.True(Find("ReservedCircularPizza1"));
        Assert.Equal("NotMove", Find("ReservedCircularPizza1").tag);
        Assert.True(Find("ReservedCircularPizza1").transform.GetChild(0).GetComponent<Image>().enabled);
        // Tapping the reserve button frees the pizza for serving; serving it brings the count to
        // 0.
        Tap("popOutReservedPizza1");
        Wait(0.5f);
        Drag("ReservedCircularPizza1", "Maincharacter" + c);
        Wait(0.5f);
        Assert.False(Find("ReservedCircularPizza1"));
        Assert.Equal(0, Orders.PizzaServingCount(c));
    }

    [Fact]
    public void RawBakedAndReservedPizzasGoInTheDustbin()
    {
        PizzaRunning(1);
        Tap("circulaPizzaIcon");
        Drag("tomatoIcon", "circularPizza1");
        Drag("circularPizza1", "dustbin");
        Assert.False(Find("circularPizza1"));
        Wait(0.05f);
        // The lid shows open a moment after the drop.
        Assert.Equal("Dustbin/open", Sprite("dustbin"));
        Tap("circulaPizzaIcon");
        // A new maker starts without the binned pizza's ketchup.
        Assert.False(Image("ketchup").enabled);

        // Baked and reserved pizzas are removed by the bin as raw ones are.
        Orders.BakeKetchupCheese();
        Drag("circularPizzaBaked1", "dustbin");
        Assert.False(Find("circularPizzaBaked1"));

        Orders.BakeKetchupCheese();
        Drag("circularPizzaBaked1", "popOutReservedPizza1");
        Tap("popOutReservedPizza1");
        Wait(0.5f);
        Drag("ReservedCircularPizza1", "dustbin");
        Assert.False(Find("ReservedCircularPizza1"));
    }

    [Fact]
    public void AShakeIsMixedWithItsButtonAndServedAndFriesAreMadeAndServed()
    {
        // Level 11, where the serving tests find sides in play; the order gets side 2 and third
        // item 6, a count of 2.
        PizzaRunning(11);
        Wait(6);
        int c = Customer();
        Orders.Pizza(c, "K1C1", 2, 6);
        // A glass that has not been mixed is refused: the count stays 2.
        Drag("shakeGlass2", "Maincharacter" + c);
        Assert.Equal(2, Orders.PizzaServingCount(c));
        // Mixing takes four seconds and draws one from the shake stock, 20 down to 19.
        Tap("shakeButton2");
        Wait(4);
        Assert.Equal("Shakes/Chocolate/8", Sprite("shakeGlass2"));
        Assert.Equal("19", Text("shake2Count"));
        // Once served, the glass is pinned with NotMove and the count drops to 1.
        Drag("shakeGlass2", "Maincharacter" + c);
        Assert.Equal(1, Orders.PizzaServingCount(c));
        Assert.False(Image("order" + c + "Image2").enabled);
        Assert.Equal("NotMove", Find("shakeGlass2").tag);

        // Fries take seven seconds here; serving them brings the count to 0 and leaves 15 coins
        // for the customer.
        Tap("friesMachine3");
        Wait(7);
        Assert.True(Image("friesItem3").enabled);
        Drag("friesItem3", "Maincharacter" + c);
        Wait(1);
        Assert.False(Find("friesItem3"));
        Assert.Equal(0, Orders.PizzaServingCount(c));
        Assert.False(Image("order" + c + "Image3").enabled);
        Assert.Equal(15, (int)typeof(CollisionCheck2).GetField("CoinsForCustomer" + c).GetValue(Kitchen));
    }

    // Ketchup and cheese and fries, twice on a two-side order, to the next customer.
    static void ServeNextCustomer()
    {
        int c = Customer();
        // A count of 2 means two items are owed, so the third item is set to 5 as a second fries
        // portion; both machines start before the bake so the fries are ready when the pizza is
        // served.
        bool two = Orders.PizzaServingCount(c) == 2;
        Orders.Pizza(c, "K1C1", 4, two ? 5 : 0);
        Tap("friesMachine1");
        Tap("friesMachine2");
        Orders.BakeKetchupCheese();
        Drag("circularPizzaBaked1", "Maincharacter" + c);
        Wait(1);
        Drag("friesItem1", "Maincharacter" + c);
        if (two)
        {
            Wait(0.5f);
            Drag("friesItem2", "Maincharacter" + c);
        }
        // Gives the customer time to pay and leave before the next call looks for a customer.
        Wait(2.5f);
    }

    [Fact]
    public void FullyServedCustomersPayUntilTheTargetCompletesTheLevelAndOpensTheNext()
    {
        PizzaRunning(1);
        // Each full serve adds one to the green counter and pays 10 into TotalCoins; three serves
        // reach level 1's target of 30.
        ServeNextCustomer();
        Assert.Equal("01", Text("GreenText"));
        Assert.Equal(10, PlayerPrefs.GetInt("TotalCoins"));
        ServeNextCustomer();
        ServeNextCustomer();
        Wait(2);
        Assert.True(Up("LevelCompletePopup"));
        Assert.Equal("30", Text("LevelCompleteValue1"));
        Assert.True(Find("NextButton"));
        // Completing level 1 unlocks index 1 and saves the unlock and star arrays as
        // comma-separated strings.
        Assert.Equal(1, StaticVariables2.Category2Unlock[1]);
        Assert.StartsWith("1,1,0", PlayerPrefs.GetString("Catergory2Unlock"));
        Assert.True(StaticVariables2.Category2Stars[0] > 0);
        Assert.StartsWith(StaticVariables2.Category2Stars[0] + ",", PlayerPrefs.GetString("Catergory2Stars"));
    }

    [Fact]
    public void TheLastLevelIsWonOnItsOwnCoinsAndHasNoNextLevel()
    {
        PizzaRunning(20);
        StaticVariables.LevelSelect = 1;
        // 195 coins already earned, so a single serve completes level 20.
        StaticVariables2.CoinsEarnedInLevel = 195;
        ServeNextCustomer();
        Wait(2);
        Assert.True(Up("LevelCompletePopup"));
        Assert.False(Find("NextButton"));
    }

    [Fact]
    public void StockBoughtInTheStoreReachesEveryItemWhenTheLevelIsReplayed()
    {
        // 200 coins buy Stock20. Waiting 50 seconds lets level 17 fail on a miss, and the replay
        // then applies the stock: every item reaches 40 and StockValue is back to 0.
        PizzaRunning(17, coins: 200);
        Tap("CoinsPlus");
        Wait(0.3f);
        Tap("StoreTab3");
        Tap("Stock20");
        Tap("StoreClose");
        Wait(50);
        Tap("FailReplay");
        Wait(1.2f);
        Assert.All(StaticVariables2.ItemsQuantity, count => Assert.Equal(40, count));
        Assert.Equal(0, PlayerPrefs.GetInt("StockValue"));
        Assert.Equal("40", Text("shake3Count"));
    }

    [Fact]
    public void ACandyOnACustomerRefillsThePatienceBarInTheOrderBubble()
    {
        // Three candies; after ten seconds of waiting, one dropped on the customer refills the bar
        // and leaves 2 in CandiesCount.
        PizzaRunning(1, candies: 3);
        int c = Customer();
        Wait(10);
        Assert.True(Bar(c).fillAmount < 0.8f);
        Drag("candyHealthJar", "Maincharacter" + c);
        Assert.True(Bar(c).fillAmount > 0.99f);
        Wait(1);
        Assert.Equal(2, PlayerPrefs.GetInt("CandiesCount"));
    }

    [Fact]
    public void PauseMusicSoundHomeNextAndReplayWork()
    {
        PizzaRunning(13);
        int c = Customer();
        // Pausing freezes the patience bar; PlayButton lets it drain again.
        Tap("PauseButton");
        float bar = Bar(c).fillAmount;
        Wait(3);
        Assert.Equal(bar, Bar(c).fillAmount);
        Tap("PlayButton");
        Wait(1);
        Assert.True(Bar(c).fillAmount < bar);
        Tap("SettingButton");
        Wait(0.5f);
        Tap("MusicButton");
        // Music off stops the background audio source; the sound toggle stores 1 under Sound.
        Assert.False(Find("GamePlayBG").GetComponent<AudioSource>().isPlaying);
        Tap("SoundButton");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));

        // 95 coins preset so one serve completes level 13; replay keeps level 13 and clears
        // LevelDone.
        StaticVariables2.CoinsEarnedInLevel = 95;
        ServeNextCustomer();
        Assert.True(CollisionCheck2.LevelDone);
        Tap("DoneReplay");
        Wait(1.2f);
        Assert.Equal(13, StaticVariables2.LevelSelect);
        Assert.False(CollisionCheck2.LevelDone);
        Assert.True(Up("TaskPopup"));
        Tap("TaskOK");
        StaticVariables2.CoinsEarnedInLevel = 95;
        ServeNextCustomer();
        // Next moves to level 14, and HomeButtonN loads SelectionScene2.
        Tap("NextButton");
        Wait(1.2f);
        Assert.Equal(14, StaticVariables2.LevelSelect);
        Assert.Equal("Level 14", Text("TaskLevel"));
        Tap("TaskOK");
        Tap("SettingButton");
        Wait(0.5f);
        Tap("HomeButtonN");
        Wait(0.1f);
        Assert.Equal("SelectionScene2", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheStoreSellsTheOvenShakesAndFriesUpgradesWhosePicturesShowAtTheNextStart()
    {
        // 7000 coins buy all three upgrades for 6000 in total, leaving 1000; a second shakes
        // purchase takes nothing more.
        PizzaRunning(17, coins: 7000);
        Tap("CoinsPlus");
        Wait(0.3f);
        Tap("StoreTab2");
        Tap("OvenUpgrade");
        Tap("ShakesUpgrade");
        Tap("FriesUpgrade");
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoins"));
        // Only the oven picture changes at once; the others, and fries ready in 5.7 seconds
        // instead of 7, show after the replay.
        Assert.Equal("NewOvenMachine", Sprite("OvenMachine"));
        Tap("ShakesUpgrade");
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoins"));
        Tap("StoreClose");
        Wait(50);
        Tap("FailReplay");
        Wait(1.2f);
        Assert.Equal("NewOvenMachine", Sprite("OvenMachine"));
        Assert.Equal("NewShakeMachine", Sprite("shakesMachine"));
        Assert.Equal("friesMachineSprite1", Sprite("friesMachine1"));
        Tap("TaskOK");
        Tap("friesMachine1");
        Wait(5.7f);
        Assert.True(Image("friesItem1").enabled);
    }
}
