using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// The burger kitchen's level: start, customers, patience, time.
public class BurgerLevelTests
{
    [Fact]
    public void ALevelStartsBehindItsTaskPopupAndOkStartsIt()
    {
        Burger(3);
        Wait(1.2f);
        Assert.True(Up("TaskPopup"));
        Assert.Equal("Level 03", Text("TaskLevel"));
        Assert.Equal("50", Text("TaskText2Value0"));
        Assert.Equal("05", Text("TaskText2Value1"));
        Assert.Equal("2", Text("TaskText2Value2"));
        Wait(10);
        Assert.Equal(0f, Image("colaDrink").fillAmount);
        Assert.Equal(1f, Image("loadingbar").fillAmount);

        Tap("TaskOK");
        Wait(2);
        Assert.False(Find("TaskPopup"));
        Assert.True(Image("colaDrink").fillAmount > 0f);
        Assert.True(Image("coffeeDrink").fillAmount > 0f);
        Assert.True(Image("loadingbar").fillAmount < 1f);
    }

    [Fact]
    public void TheFirstPlayOfLevelOneTeachesStepByStepAndSkipOpensTheTask()
    {
        Burger(1, firstPlay: true);
        Wait(1.2f);
        Assert.False(Find("TaskPopup"));
        Assert.True(Image("hint1").enabled);
        Tap("TransBgTuts");
        Assert.False(Image("hint1").enabled);
        Assert.True(Image("hint2").enabled);
        Assert.Equal("Hints/2", Sprite("TransBgTuts"));
        Tap("SkipButton");
        Wait(0.5f);
        Assert.False(Find("TransBgTuts"));
        Assert.True(Up("TaskPopup"));
        Assert.Equal(1, PlayerPrefs.GetInt("BurgerOnce"));
    }

    [Fact]
    public void CustomersArriveAtFreePlacesWithAnOrderAndASideItem()
    {
        BurgerRunning(5);
        Wait(25);
        int present = 0;
        var places = new System.Collections.Generic.HashSet<float>();
        for (int i = 1; i <= 4; i++)
        {
            Transform c = Find("Maincharacter" + i).transform;
            if (c.localPosition == StaticVariables.point5) continue;
            present++;
            Assert.True(places.Add(c.localPosition.x));
            Assert.StartsWith("Orders/order-", c.GetChild(1).GetComponent<Image>().sprite.name);
            Assert.StartsWith("OtherOrders/item-", c.GetChild(2).GetComponent<Image>().sprite.name);
            Assert.Contains(StaticVariables.CustomerRecipes[i - 1], StaticVariables.RecipeCode);
        }
        Assert.True(present >= 3);
        Assert.Equal(present, StaticVariables.customerIn);
    }

    [Fact]
    public void ACustomerWhosePatienceRunsOutLeavesAndOnAMissLimitLevelTheLevelFails()
    {
        BurgerRunning(17);
        int first = NextCustomer(StaticVariables.point5);
        Image patience = Find("Maincharacter" + first).transform.GetChild(4).GetComponent<Image>();
        Wait(30);
        Assert.Equal(Color.red, patience.color);
        Assert.False(Up("LevelFailPopup"));
        Wait(11);
        Assert.Equal(StaticVariables.point5, Find("Maincharacter" + first).transform.localPosition);
        Assert.Equal("", StaticVariables.CustomerRecipes[first - 1]);
        Assert.Equal(1f, patience.fillAmount);
        Assert.Equal("01", Text("RedText"));
        Wait(1);
        Assert.True(Up("LevelFailPopup"));
        Assert.True(StaticVariables.PauseCharacterAnimAndTime);
    }

    [Fact]
    public void WhenTheLevelTimeRunsOutTheFailPopupShowsTargetLevelCoinsAndTotal()
    {
        BurgerRunning(1, coins: 77);
        Wait(118);
        Assert.False(Up("LevelFailPopup"));
        Wait(4);
        Assert.True(Up("LevelFailPopup"));
        Assert.Equal("30", Text("LevelFailValue0"));
        Assert.Equal("00", Text("LevelFailValue1"));
        Assert.Equal("77", Text("LevelFailValue2"));
    }
}
