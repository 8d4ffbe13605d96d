// The store popup of both kitchen scenes: its tabs, panels and buttons, wired to StoreScript.
using UnityEngine;
using static Host;

/// <summary>
/// Needs a built Screens and at least three fries machines. A shorter array throws
/// IndexOutOfRangeException.
/// </summary>
public static class Store
{
    public static StoreScript Build(Screens ui, GameObject[] friesMachines, bool burger)
    {
        GameObject popup = ui.storePopup;
        var store = popup.AddComponent<StoreScript>();
        store.TransBg = ui.transBg;
        store.StorePopup = popup;
        store.TaskPopup = ui.taskPopup;
        // Found by name, so the HUD's AccCoins label must exist and be active when this runs.
        store.TotalAccCoins = GameObject.Find("AccCoins");
        store.CandyJar = ui.candyJar;
        store.CandyText = ui.candyText;
        store.friesMachine1 = friesMachines[0];
        store.friesMachine2 = friesMachines[1];
        store.friesMachine3 = friesMachines[2];
        store.Rectangle = Picture("Rectangle", popup);
        store.Rectangle1 = Sprite("Rectangle1"); store.Rectangle2 = Sprite("Rectangle2");
        store.Rectangle3 = Sprite("Rectangle3"); store.Rectangle4 = Sprite("Rectangle4");
        store.friesMachineSprite1 = Sprite("friesMachineSprite1"); store.friesMachineSprite2 = Sprite("friesMachineSprite2");
        store.friesMachineSprite3 = Sprite("friesMachineSprite3");
        store.CoinsPurchase = Obj("CoinsPurchase", popup);
        store.UpgradeMachines = Obj("UpgradeMachines", popup, 0, 0, false);
        store.SuppliesMachines = Obj("SuppliesMachines", popup, 0, 0, false);
        store.CandyPurchase = Obj("CandyPurchase", popup, 0, 0, false);

        for (int tab = 1; tab <= 4; tab++)
        {
            GameObject button = Picture("StoreTab" + tab, popup);
            // Copied because the closures share the loop variable tab. Without the copy every tab
            // would see 5 and call StoreButton4.
            int which = tab;
            OnTap(button, () =>
            {
                if (which == 1) store.StoreButton1(button);
                else if (which == 2) store.StoreButton2(button);
                else if (which == 3) store.StoreButton3(button);
                else store.StoreButton4(button);
            });
        }
        OnTap(Picture("StoreClose", popup), store.StoreCloseButton);
        OnTap(Picture("Coins500", store.CoinsPurchase), store.coin1Clicked);
        OnTap(Picture("Coins1500", store.CoinsPurchase), store.coin2Clicked);
        OnTap(Picture("Coins3500", store.CoinsPurchase), store.coin3Clicked);
        OnTap(Picture("FreeCoins", store.CoinsPurchase), store.FreeRewardedCoinsClick);
        // Both kitchens make a FriesUpgrade button, but the burger one calls FriesMachineClicked2.
        if (burger)
        {
            OnTap(Picture("DrinksUpgrade", store.UpgradeMachines), store.DrinksMachineUpdates);
            OnTap(Picture("CoffeeUpgrade", store.UpgradeMachines), store.CoffeeMachineUpdates);
            OnTap(Picture("FriesUpgrade", store.UpgradeMachines), store.FriesMachineClicked2);
        }
        else
        {
            OnTap(Picture("ShakesUpgrade", store.UpgradeMachines), store.ShakesMachineClicked);
            OnTap(Picture("OvenUpgrade", store.UpgradeMachines), store.OvenMachineClicked);
            OnTap(Picture("FriesUpgrade", store.UpgradeMachines), store.FriesMachineClicked);
        }
        // The supply and candy buttons are the same in both kitchens.
        OnTap(Picture("Stock20", store.SuppliesMachines), store.StockPurchase1Clicked);
        OnTap(Picture("Stock20Large", store.SuppliesMachines), store.StockPurchase2Clicked);
        OnTap(Picture("Stock50", store.SuppliesMachines), store.StockPurchase3Clicked);
        OnTap(Picture("Candy1Pack", store.CandyPurchase), store.Candy1Clicked);
        OnTap(Picture("Candy5Pack", store.CandyPurchase), store.Candy2Clicked);
        OnTap(Picture("Candy10Pack", store.CandyPurchase), store.Candy3Clicked);
        // The caller passes this to Screens.Wire for the coins-plus button.
        return store;
    }
}
