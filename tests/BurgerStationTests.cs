using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// The burger kitchen's stations: grill, chicken, fries, plates, drinks, dustbin and candies.
public class BurgerStationTests
{
    /// <summary>
    /// Looks the ItemsSelected instance up in the scene on every read. The plate prep arrays are
    /// static, so tests read those from the type itself.
    /// </summary>
    static ItemsSelected Items { get { return Object.FindObjectOfType<ItemsSelected>(); } }

    [Fact]
    public void APattyGrillsRawThenCookedThenBurntAndABurntPattyGoesInTheBin()
    {
        // The patty is raw at 0.5 s, cooked by 10.5 s and burnt by 32.5 s. It stays tagged NotMove
        // until it is cooked.
        BurgerRunning(1);
        Tap("pattyIcon");
        Wait(0.5f);
        Assert.Equal("PattyRaw", Sprite("pattyItem1"));
        Assert.Equal("NotMove", Find("pattyItem1").tag);
        Wait(10);
        Assert.Equal("PattyCooked", Sprite("pattyItem1"));
        Assert.Equal("Untagged", Find("pattyItem1").tag);
        Wait(22);
        Assert.Equal("PattyBurned", Sprite("pattyItem1"));
        Assert.True(Items.isCollideBurntPatty1);
        Assert.True(Find("PattySmokeParticles1").GetComponent<ParticleSystem>().isPlaying);

        // Binning a burnt patty hides it, stops its smoke, clears the burnt flag and puts it back
        // on its grill spot.
        Drag("pattyItem1", "dustbin");
        Assert.False(Image("pattyItem1").enabled);
        Assert.False(Items.isCollideBurntPatty1);
        Assert.False(Find("PattySmokeParticles1").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(new Vector3(31, -59, 0), Find("pattyItem1").transform.localPosition);
        // The dustbin shows its open sprite just after the drop and is closed again by about 0.65
        // s.
        Wait(0.15f);
        Assert.Equal("Dustbin/open", Sprite("dustbin"));
        Wait(0.5f);
        Assert.Equal("Dustbin/close", Sprite("dustbin"));

        // A patty taken off the grill within a second of cooking starts no burn timer.
        Tap("BreadIcon");
        Tap("pattyIcon");
        while (Find("pattyItem1").tag != "Untagged") Engine.Frame();
        // The loop waits frame by frame for the cook, so this drag lands well within a second of
        // it.
        Drag("pattyItem1", "breadItem1");
        Wait(25);
        Assert.False(Items.isCollideBurntPatty1);
        // Once the patty leaves for the plate, the grill slot shows raw again and no longer tracks
        // burning.
        Assert.Equal("PattyRaw", Sprite("pattyItem1"));
    }

    [Fact]
    public void ChickenIsCookedFromTheMenuAndServedToACustomerWhoOrderedIt()
    {
        BurgerRunning(1);
        int c = NextCustomer(StaticVariables.point5);
        Orders.Burger(c, "Z1P1", 8);
        Tap("ChickenIcon");
        Tap("ChickenLegIcon");
        Assert.Equal("LegPieceRaw", Sprite("steakItem1"));
        // A raw leg dropped on the customer is not taken.
        Drag("steakItem1", "Maincharacter" + c);
        Assert.True(Find("steakItem1"));
        Wait(10);
        Assert.Equal("LegPieceCooked", Sprite("steakItem1"));
        // While paused, 25 s pass without the cooked leg burning, which shows the pause stops the
        // cook timer.
        Tap("PauseButton");
        Wait(25);
        Assert.Equal("LegPieceCooked", Sprite("steakItem1"));
        Tap("PlayButton");
        Drag("steakItem1", "Maincharacter" + c);
        Wait(1);
        Assert.False(Find("steakItem1"));
        Assert.False(Find("Maincharacter" + c).transform.GetChild(2).GetComponent<Image>().enabled);
        Assert.Equal(0, Orders.ServingCount(c));
        Assert.Equal(10, Items.CoinsEarned);
    }

    [Fact]
    public void FriesAreMadeAndServed()
    {
        BurgerRunning(1);
        int c = NextCustomer(StaticVariables.point5);
        Orders.Burger(c, "Z1P1", 5);
        // The fries item exists at once but stays hidden until the 8 s fry is done.
        Tap("friesMachine2");
        Assert.True(Find("friesItem2"));
        Assert.False(Image("friesItem2").enabled);
        Wait(8);
        Assert.True(Image("friesItem2").enabled);
        Drag("friesItem2", "Maincharacter" + c);
        Wait(1);
        Assert.False(Find("friesItem2"));
        Assert.False(Find("Maincharacter" + c).transform.GetChild(2).GetComponent<Image>().enabled);
        Assert.Equal(5, Items.CoinsEarned);
        // After serving, the same machine can start another batch.
        Tap("friesMachine2");
        Assert.True(Find("friesItem2"));
    }

    [Fact]
    public void PlatesOpenAndTakeACookedPattyCheeseAndSaladOnceEach()
    {
        BurgerRunning(1);
        Tap("BreadIcon");
        Tap("BunIcon");
        Assert.True(Find("breadItem1"));
        Assert.True(Find("bunItem1"));
        // A bread plate records Z1 and a bun plate records B1 in slot 0 of their prep arrays. Only
        // one bun plate can be out at a time.
        Assert.Equal("Z1", ItemsSelected.SandOrderPrep1[0]);
        Assert.Equal("B1", ItemsSelected.OrderPrep1[0]);
        Tap("BunIcon");
        Assert.False(Find("bunItem2"));

        Tap("pattyIcon");
        Wait(0.5f);
        // A raw patty is refused by the plate, so the second drag after cooking is the one that
        // counts.
        Drag("pattyItem1", "bunItem1");
        Assert.False(Image("bunItem1_patty").enabled);
        Wait(10);
        Drag("pattyItem1", "bunItem1");
        Drag("CheeseIcon", "bunItem1");
        Drag("SaladIcon", "bunItem1");
        Wait(1);
        Assert.True(Image("bunItem1_patty").enabled);
        Assert.True(Image("bunItem1_cheese").enabled);
        Assert.True(Image("bunItem1_salad").enabled);
        Assert.Equal(new[] { "B1", "P1", "C1", "S1", "" }, ItemsSelected.OrderPrep1);
        // Each topping pays once: 15 + 13 + 5 = 33 coins. The order array fills B1, P1, C1, S1 and
        // leaves the last slot empty.
        Assert.Equal(15 + 13 + 5, Items.CoinsEarned);
        Assert.False(Image("pattyItem1").enabled);
        Assert.False(Image("movingCheese").enabled);

        // A second cheese on the same plate earns nothing, but the other plate still takes cheese.
        Drag("CheeseIcon", "bunItem1");
        Assert.Equal(33, Items.CoinsEarned);
        Drag("CheeseIcon", "breadItem1");
        Assert.True(Image("breadItem1_cheese").enabled);
    }

    [Fact]
    public void APlateThatMatchesTheOrderIsServedAndOneThatDoesNotStays()
    {
        BurgerRunning(1);
        int c = NextCustomer(StaticVariables.point5);
        Orders.Burger(c, "B1P1", 1);
        Tap("BreadIcon");
        Tap("BunIcon");
        Tap("pattyIcon");
        Wait(11);
        Drag("pattyItem1", "breadItem1");
        Wait(0.5f);
        int coins = Items.CoinsEarned;
        // The order asks for a bun, so the bread plate is refused. It goes back to (42, 2, 0),
        // pays nothing, and the serving count stays at 1.
        Drag("breadItem1", "Maincharacter" + c);
        Wait(1);
        Assert.True(Find("breadItem1"));
        Assert.True(Image("breadItem1_patty").enabled);
        Assert.Equal(new Vector3(42, 2, 0), Find("breadItem1").transform.localPosition);
        Assert.Equal(coins, Items.CoinsEarned);
        Assert.Equal(1, Orders.ServingCount(c));

        Tap("pattyIcon");
        Wait(11);
        Drag("pattyItem1", "bunItem1");
        Drag("bunItem1", "Maincharacter" + c);
        Wait(1);
        Assert.False(Find("bunItem1"));
        Assert.False(Find("Maincharacter" + c).transform.GetChild(1).GetComponent<Image>().enabled);
        Assert.Equal(0, Orders.ServingCount(c));
        // The 30 coins cover everything since the snapshot, including the patty put on the bun.
        Assert.Equal(coins + 15 + 15, Items.CoinsEarned);
    }

    [Fact]
    public void ColaFantaAndCoffeeAreServedAndTheGlassRefillsToBeServedAgain()
    {
        BurgerRunning(11);
        Wait(6);
        int c = NextCustomer(StaticVariables.point5);
        // A drink that the customer did not order stays in play.
        Orders.Burger(c, "B1P1", 2);
        int count = Orders.ServingCount(c);
        Drag("colaGlass", "Maincharacter" + c);
        Wait(0.3f);
        Drag("coffeeCup", "Maincharacter" + c);
        Orders.Burger(c, "B1P1", 1, 3);
        Wait(0.3f);
        Drag("fantaGlass", "Maincharacter" + c);
        Wait(0.3f);
        // No drink matched the order at the moment it was dropped, so all three keep their
        // colliders and the serving count is unchanged.
        foreach (string drink in new[] { "colaGlass", "coffeeCup", "fantaGlass" })
            Assert.True(Find(drink).GetComponent<BoxCollider2D>().enabled, drink);
        Assert.Equal(count, Orders.ServingCount(c));
        Drag("colaGlass", "Maincharacter" + c);
        // A served glass is left empty and tagged NotMove. About 11 s later it is full and movable
        // again.
        Assert.Equal("NotMove", Find("colaGlass").tag);
        Assert.Equal(0f, Image("colaDrink").fillAmount);
        Wait(0.3f);
        Drag("coffeeCup", "Maincharacter" + c);
        Wait(1);
        Assert.False(Find("Maincharacter" + c).transform.GetChild(2).GetComponent<Image>().enabled);
        Assert.False(Find("Maincharacter" + c).transform.GetChild(3).GetComponent<Image>().enabled);
        Assert.Equal(0, Orders.ServingCount(c));
        Assert.Equal(20, Items.CoinsEarned);

        int d = NextCustomer(StaticVariables.point5, c);
        Orders.Burger(d, "B1P1", 2, 1);
        // The empty glass is refused, so the serving count stays at 2.
        Drag("colaGlass", "Maincharacter" + d);
        Assert.Equal(2, Orders.ServingCount(d));
        Wait(11);
        Assert.Equal("Untagged", Find("colaGlass").tag);
        Assert.Equal(1f, Image("colaDrink").fillAmount);
        Drag("colaGlass", "Maincharacter" + d);
        Wait(0.3f);
        Drag("fantaGlass", "Maincharacter" + d);
        Assert.Equal(0, Orders.ServingCount(d));
        Assert.Equal(40, Items.CoinsEarned);
    }

    [Fact]
    public void APlateThrownInTheBinIsEmptied()
    {
        BurgerRunning(1);
        Tap("BreadIcon");
        Drag("CheeseIcon", "breadItem1");
        // Binning a plate zeroes its item count and clears its prep slots. The next plate starts
        // empty at (42, 2, 0).
        Drag("breadItem1", "dustbin");
        Assert.False(Find("breadItem1"));
        Assert.Equal(0, StaticVariables.NoOfItemInSandPlate1);
        Assert.Equal("", ItemsSelected.SandOrderPrep1[1]);
        Tap("BreadIcon");
        Assert.False(Image("breadItem1_cheese").enabled);
        Assert.Equal(new Vector3(42, 2, 0), Find("breadItem1").transform.localPosition);
        Wait(1);
        Drag("CheeseIcon", "breadItem1");
        Assert.True(Image("breadItem1_cheese").enabled);
    }

    [Fact]
    public void ACandyOnACustomerRefillsPatienceAndUsesOneCandyWhileThereAreAny()
    {
        // With one candy, patience drops below 0.8 within 10 s and the candy refills it above
        // 0.99. The jar then goes away, later drags fail, and patience drains again.
        BurgerRunning(1, candies: 1);
        int c = NextCustomer(StaticVariables.point5);
        Wait(10);
        Image patience = Find("Maincharacter" + c).transform.GetChild(4).GetComponent<Image>();
        Assert.True(patience.fillAmount < 0.8f);
        Drag("candyHealthJar", "Maincharacter" + c);
        Assert.True(patience.fillAmount > 0.99f);
        Wait(1);
        Assert.Equal(0, PlayerPrefs.GetInt("CandiesCount"));
        Assert.Equal("0", Text("CandyText"));
        Assert.False(Find("candyHealthJar"));
        Wait(10);
        Assert.False(Host.Drag("candyHealthJar", "Maincharacter" + c));
        Assert.True(patience.fillAmount < 0.8f);
    }
}
