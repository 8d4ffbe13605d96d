// The pizza kitchen scene, built as the scene file would hold it: every object the pizza scripts
// look up or hold, with blank placeholder art, and the buttons and drags wired to their handlers.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Host;

public static class PizzaKitchen
{
    // Children 0..5 of every pizza are its toppings, in this order.
    static readonly string[] toppings = { "ketchup", "cheese", "peproni", "olives", "capricum", "Meat" };

    public static void Build()
    {
        GameObject canvas = Obj("Canvas", null);
        GameObject manager = Obj("GameManager", canvas);
        // The shared screens are built right after the GameManager, before any kitchen object.
        var ui = new Screens(canvas, 7);

        // Customers: child 0 is the order bubble, whose child 3 is the patience bar.
        GameObject customers = Obj("Customers", canvas);
        var bars = new GameObject[4];
        for (int i = 1; i <= 4; i++)
        {
            // As in the burger kitchen, customers start at the parking spot point5, which Show
            // skips.
            GameObject c = Picture("Maincharacter" + i, customers, StaticVariables2.point5.x, StaticVariables2.point5.y);
            Box(c, 150, 200, Character, true);
            GameObject bubble = Picture("cutomerPopup" + i, c, 0, 80);
            // The bubble is scaled to 0, so Touchable rejects it and everything under it until a
            // script scales it up. It stays active, so its children are still found by name.
            bubble.transform.localScale = new Vector3(0, 0, 0);
            // All three order images start with the trans_60x60 sprite. Only Image2 and Image3 go
            // through Side, which shows that sprite as "-".
            for (int k = 1; k <= 3; k++) Picture("order" + i + "Image" + k, bubble).GetComponent<Image>().sprite = Sprite("game play/orderDisplay/trans_60x60");
            // The patience bar is the bubble's fourth child, index 3, and is also kept for the
            // game scripts' Bar fields.
            bars[i - 1] = Picture("Bar" + i, bubble);
            bars[i - 1].GetComponent<Image>().color = Color.green;
            // Body and closed eyes come after the bubble, as children 1 and 2.
            Picture("body" + i, c);
            Picture("eyeClose" + i, c, 0, 0, false);
        }

        // Pizza makers on their trays, with their second makers' locks.
        GameObject circleIcon = Picture("circulaPizzaIcon", canvas, 0, -420);
        GameObject squareIcon = Picture("squarePizzaIcon", canvas, 80, -420);
        // Each tray object is made here and passed straight to Pizza; its raw pizza has 8 children
        // and no baked overlays.
        string[] trays = { "circularTray1", "circularTray2", "squareTray1", "squareTray2" };
        Vector3[] trayPlaces = { new Vector3(40, -180, 0), new Vector3(140, -180, 0), new Vector3(40, -280, 0), new Vector3(140, -280, 0) };
        Vector3[] trayHomes = { new Vector3(0.3f, 3.4f, 0), new Vector3(0.3f, 3.4f, 0), new Vector3(8, 5, 0), new Vector3(2, 6, 0) };
        string[] rawNames = { "circularPizza1", "circularPizza2", "squarePizza1", "squarePizza2" };
        var raw = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Raw pizzas are shown but inactive, so Show skips them until a script activates one.
            raw[i] = Pizza(rawNames[i], Obj(trays[i], canvas, trayPlaces[i].x, trayPlaces[i].y), trayHomes[i], 8);
            // Raw pizzas get 60 by 60 colliders on layer BreadAndBun (9).
            Box(raw[i], 60, 60, BreadAndBun);
        }
        // Each lock sits on exactly the same spot as the second tray it covers: (140, -180) and
        // (140, -280).
        GameObject circleLock = Picture("CircularPizza2Lock", canvas, 140, -180);
        GameObject squareLock = Picture("SquarePizza2Lock", canvas, 140, -280);

        // Toppings: the icons stay, their copies are dragged.
        string[] icons = { "tomatoIcon", "cheeseIcon", "PepproniIcon", "oliveIcon", "CapricumIcon", "MeatIcon" };
        string[] copies = { "movingKetchup", "movingCheese", "movingPeproni", "movingOlive", "movingCapricum", "movingChicken" };
        Vector3[] copyHomes = { new Vector3(199, 25, 0), new Vector3(111, -33, 0), new Vector3(118, -90, 0), new Vector3(198, -94, 0), new Vector3(128, -151, 0), new Vector3(214, -150, 0) };
        GameObject copyParent = Obj("ToppingCopies", canvas, -300, -50);
        // The icons form a row 50 apart on the Canvas, from x -300 for tomatoIcon to -50 for
        // MeatIcon, at y -470.
        GameObject[] iconObjects = icons.Select((n, i) => Picture(n, canvas, -300 + 50 * i, -470)).ToArray();
        // The copies start hidden under ToppingCopies at (-300, -50); movingKetchup's (199, 25)
        // lands at (-101, -25) on the Canvas.
        GameObject[] copyObjects = copies.Select((n, i) => Picture(n, copyParent, copyHomes[i].x, copyHomes[i].y, false)).ToArray();
        foreach (GameObject copy in copyObjects) CastEnds(copy, 2);

        // The oven: two slots, each baking one pizza of either shape; burnt pictures; pop-out buttons.
        GameObject oven = Picture("OvenMachine", canvas, 384, -100);
        // Both oven slots are hidden pictures with 70 by 40 non-trigger colliders on layer
        // Character.
        GameObject[] slots = { Picture("slot1", oven, 0, 45, false), Picture("slot2", oven, 0, -45, false) };
        foreach (GameObject slot in slots) Box(slot, 70, 40, Character);
        Vector3[] ovenPlaces = { new Vector3(6, 50, 0), new Vector3(1, -50, 0), new Vector3(-3, 50, 0), new Vector3(-3, -50, 0) };
        string[] bakedNames = { "circularPizzaBaked1", "circularPizzaBaked2", "squredPizzaBaked1", "squredPizzaBaked2" };
        // Baked pizzas have 15 children: toppings 0 to 5, ends 6 and 7, and overlays 8 to 14,
        // named like circularPizzaBaked1Baked8.
        GameObject[] baked = bakedNames.Select((n, i) => Pizza(n, oven, ovenPlaces[i], 15)).ToArray();
        // Tagged NotMove, so Show marks them "(not ready)" until a script changes the tag.
        foreach (GameObject b in baked) b.tag = "NotMove";
        for (int k = 1; k <= 2; k++)
        {
            // Each slot's timer sits at (60, 0) in the oven with fill 0. Its back picture and the
            // two burnt pictures start hidden but active, so Show finds the burnt pictures by
            // name.
            Picture("slot" + k + "Timer", oven, 60, 0, false).GetComponent<Image>().fillAmount = 0;
            Picture("slot" + k + "TimerBack", oven, 60, 0, false);
            Picture("BurntImageCircular" + k, oven, 0, 0, false);
            Picture("BurntImageSquared" + k, oven, 0, 0, false);
        }
        GameObject[] popOuts = { Picture("popOutPizza1", canvas, 480, -55), Picture("popOutPizza2", canvas, 480, -145) };

        // Reserve slots keep a baked pizza warm.
        GameObject[] reserveSlots = { Picture("popOutReservedPizza1", canvas, 360, -265), Picture("popOutReservedPizza2", canvas, 355, -305) };
        foreach (GameObject slot in reserveSlots) Box(slot, 60, 30, Character);
        string[] reservedNames = { "ReservedCircularPizza1", "ReservedCircularPizza2", "ReservedSquaredPizza1", "ReservedSquaredPizza2" };
        // The reserved pizzas all start at the Canvas origin, inactive, with 8 children.
        GameObject[] reserved = reservedNames.Select(n => Pizza(n, canvas, Vector3.zero, 8)).ToArray();
        // These Buttons start non-interactable and have no PointerDown triggers, so a tap reports
        // "does nothing when tapped" until a script enables them.
        foreach (GameObject button in popOuts.Concat(reserveSlots)) button.AddComponent<Button>().interactable = false;

        // Shakes and fries
        GameObject shakes = Picture("shakesMachine", canvas, -200, -380);
        Vector3[] glassHomes = { new Vector3(-37, 83, 0), new Vector3(25, 83, 0), new Vector3(87, 83, 0) };
        var glasses = new GameObject[3];
        var shakeButtons = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // The glasses are active and tagged NotMove. Having no children yet, each gets End0,
            // End1 and End2.
            glasses[i] = Picture("shakeGlass" + (i + 1), shakes, glassHomes[i].x, glassHomes[i].y);
            glasses[i].tag = "NotMove";
            CastEnds(glasses[i], 3);
            // Each shake button shares its glass's x at y 0.
            shakeButtons[i] = Picture("shakeButton" + (i + 1), shakes, glassHomes[i].x, 0);
            Particles("shakeParticles" + (i + 1), shakes);
            // The count labels start with empty text.
            Label("shake" + (i + 1) + "Count", shakes);
        }
        GameObject fryer = Obj("Fries", canvas, 0, -200);
        Vector3[] friesHomes = { new Vector3(-276, -148, 0), new Vector3(-358, -149, 0), new Vector3(-433, -148, 0) };
        var friesMachines = new GameObject[3];
        var fries = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            friesMachines[i] = Picture("friesMachine" + (i + 1), fryer, friesHomes[i].x, friesHomes[i].y - 60);
            Particles("friesSmoke" + (i + 1), friesMachines[i]);
            // The fries are hidden and inactive, and unlike the burger kitchen they get no
            // collider.
            fries[i] = Picture("friesItem" + (i + 1), fryer, friesHomes[i].x, friesHomes[i].y, false, false);
            CastEnds(fries[i], 3);
            Picture("friesTimer" + (i + 1), fryer, 0, 0, false).GetComponent<Image>().fillAmount = 0;
            // The timer back is hidden and has its own hidden Fill picture as its only child.
            Picture("friesTimerBack" + (i + 1) + "Fill", Picture("friesTimerBack" + (i + 1), fryer, 0, 0, false), 0, 0, false);
        }
        GameObject friesCounter = Picture("friesCounter", fryer);

        GameObject dustbin = Picture("dustbin", canvas, 480, -400);
        // The dustbin's collider is on layer Character and is not a trigger, unlike the burger
        // kitchen's layer 0 trigger.
        Box(dustbin, 80, 80, Character);

        // The same store builder as the burger kitchen, with false in place of true; the pizza
        // kitchen then adds its shake and oven machines.
        StoreScript store = Store.Build(ui, friesMachines, false);
        store.shakesMachine = shakes;
        store.OvenMachine = oven;
        store.NewShakeMachine = Sprite("NewShakeMachine");
        store.NewOvenMachine = Sprite("NewOvenMachine");

        // The scripts
        var game = manager.AddComponent<GameplayScript2>();
        game.dustbin = dustbin; game.coinsParticle = ui.coinsParticle;
        game.Bar1 = bars[0]; game.Bar2 = bars[1]; game.Bar3 = bars[2]; game.Bar4 = bars[3];
        game.TransBgTuts = ui.tuts; game.TaskPopup = ui.taskPopup; game.TransBg = ui.transBg;
        game.TaskText1 = ui.taskTexts[0]; game.TaskText2 = ui.taskTexts[1]; game.TaskText3 = ui.taskTexts[2];
        game.GamePlayBG = ui.music; game.CandyText = ui.candyText; game.CandyJar = ui.candyJar;
        game.StorePopup = ui.storePopup; game.NotEnoughCoinsPopup = ui.notEnough;
        game.CircularPizza2Lock1 = circleLock; game.SquarePizza2Lock2 = squareLock;
        game.settingHomeBtn = ui.homeButton; game.MusicBtn = ui.musicButton; game.SoundBtn = ui.soundButton;
        game.musicOn = Sprite("musicOn"); game.musicOff = Sprite("musicOff"); game.soundOn = Sprite("soundOn"); game.soundOff = Sprite("soundOff");

        var kitchen = manager.AddComponent<CollisionCheck2>();
        // The kitchen script holds every pizza state: raw on trays, baked in the oven, and
        // reserved.
        kitchen.circularPizza1 = raw[0]; kitchen.circularPizza2 = raw[1]; kitchen.squaredPizza1 = raw[2]; kitchen.squaredPizza2 = raw[3];
        kitchen.circularPizzaBaked1 = baked[0]; kitchen.circularPizzaBaked2 = baked[1]; kitchen.squaredPizzaBaked1 = baked[2]; kitchen.squaredPizzaBaked2 = baked[3];
        kitchen.ReservedCircularPizza1 = reserved[0]; kitchen.ReservedCircularPizza2 = reserved[1];
        kitchen.ReservedSquaredPizza1 = reserved[2]; kitchen.ReservedSquaredPizza2 = reserved[3];
        kitchen.FriesMachine1 = friesMachines[0]; kitchen.FriesMachine2 = friesMachines[1]; kitchen.FriesMachine3 = friesMachines[2];
        kitchen.FriesReady1 = fries[0]; kitchen.FriesReady2 = fries[1]; kitchen.FriesReady3 = fries[2];
        kitchen.friesCounter = friesCounter;
        kitchen.shakeButton1 = shakeButtons[0]; kitchen.shakeButton2 = shakeButtons[1]; kitchen.shakeButton3 = shakeButtons[2];
        kitchen.shakeGlas1 = glasses[0]; kitchen.shakeGlas2 = glasses[1]; kitchen.shakeGlas3 = glasses[2];
        kitchen.coinsParticle = ui.coinsParticle; kitchen.Bar1 = bars[0];
        kitchen.TransBg = ui.transBg; kitchen.TransBgTuts = ui.tuts; kitchen.TaskPopup = ui.taskPopup;

        var touch = manager.AddComponent<TouchTools2>();
        touch.movingKetchup = copyObjects[0]; touch.movingCheese = copyObjects[1]; touch.movingPeproni = copyObjects[2];
        touch.movingOlive = copyObjects[3]; touch.movingCapricum = copyObjects[4]; touch.movingChicken = copyObjects[5];
        touch.friesCounter = friesCounter;
        manager.AddComponent<Exit>();
        // Each blink gets its own ClipEvent with the default 3 second interval, so all four run
        // once per 3 seconds.
        var blinks = new System.Action[] { game.eyeCloseAnimation1, game.eyeCloseAnimation2, game.eyeCloseAnimation3, game.eyeCloseAnimation4 };
        foreach (System.Action blink in blinks) manager.AddComponent<ClipEvent>().call = blink;

        // Buttons, as the scene wires them
        ui.Wire(2, kitchen.PointerDown, kitchen.skipButtonClicked, game.TaskOKButton, game.pauseButtonClick, game.PlayButtonClick, game.SettingButton, game.HomeButtonClick,
            game.musicButton, game.SoundButton, game.ReplayButtonClick, game.NextLevel, game.BuyCoinsButton, store);
        OnTap(circleLock, () => game.CircularPizza2Lock(circleLock));
        OnTap(squareLock, () => game.SquarePizza2Lock(squareLock));
        // Fries machines and both pizza icons share IconsClicked, each passing its own transform,
        // which must be a RectTransform.
        foreach (GameObject icon in friesMachines.Concat(new[] { circleIcon, squareIcon })) OnTap(icon, () => kitchen.IconsClicked((RectTransform)icon.transform));
        foreach (GameObject button in popOuts.Concat(reserveSlots)) OnTap(button, () => kitchen.slotPopOutAnimation(button));
        for (int i = 0; i < 3; i++)
        {
            // The for variable is shared across iterations, so it is copied first. Without the
            // copy, every button would call shakeButtonClicked(4), i's final value plus one.
            int shake = i + 1;
            OnTap(shakeButtons[i], () => kitchen.shakeButtonClicked(shake));
        }

        // Drags, as the scene wires them
        foreach (GameObject go in raw.Concat(baked).Concat(reserved).Concat(glasses).Concat(fries).Concat(iconObjects).Concat(new[] { ui.candyJar }))
            OnDrag(go, touch.BeginDrag, touch.Drag, touch.EndDeag);

        // Registered last, as in the burger kitchen, so "show" prints this kitchen's state.
        Screen = o => Show(o, customers);
    }

    // A pizza: toppings 0..5, line-cast ends 6 and 7, and on a baked pizza its baked overlays 8..14.
    static GameObject Pizza(string name, GameObject parent, Vector3 place, int children)
    {
        // Shown but inactive. The topping pictures come first and start hidden.
        GameObject pizza = Picture(name, parent, place.x, place.y, true, false);
        foreach (string topping in toppings) Picture(topping, pizza, 0, 0, false);
        // With 6 topping children, CastEnds adds only End6 and End7.
        CastEnds(pizza, 8);
        // Children 8 adds nothing; children 15 adds the overlays Baked8 to Baked14.
        for (int k = 8; k < children; k++) Picture(name + "Baked" + k, pizza);
        return pizza;
    }

    /// <summary>
    /// Unlike the burger kitchen, the loading screen is not among the popups listed.
    /// </summary>
    static void Show(TextWriter o, GameObject customers)
    {
        o.WriteLine(Screens.HudLine());
        Popups(o, "TransBgTuts", "TaskPopup", "LevelFailPopup", "LevelCompletePopup", "NotEnoughCoinsPopup", "StorePopup");
        foreach (Transform c in customers.transform)
        {
            if (c.localPosition == StaticVariables2.point5) continue;
            // The customer number is the last character of the name, "Maincharacter3" giving "3".
            string n = c.name.Substring(c.name.Length - 1);
            // The order image is found even under the scaled-to-zero bubble, because the bubble is
            // active. A missing image throws, and Execute prints that as an error.
            Image order = GameObject.Find("order" + n + "Image1").GetComponent<Image>();
            o.WriteLine(c.name + ": order " + (order.enabled ? order.sprite.name : "served") + ", sides " + Side("order" + n + "Image2")
                + " / " + Side("order" + n + "Image3") + ", patience " + F(FillOf("Bar" + n)));
        }
        foreach (string name in new[] { "circularPizza1", "circularPizza2", "squarePizza1", "squarePizza2", "circularPizzaBaked1", "circularPizzaBaked2",
            "squredPizzaBaked1", "squredPizzaBaked2", "ReservedCircularPizza1", "ReservedCircularPizza2", "ReservedSquaredPizza1", "ReservedSquaredPizza2" })
        {
            GameObject p = GameObject.Find(name);
            if (p == null) continue;
            // The index overload pairs topping k with child k; a raw pizza with children 0 and 1
            // enabled prints "ketchup, cheese".
            var on = toppings.Where((t, k) => p.transform.GetChild(k).GetComponent<Image>().enabled);
            o.WriteLine("pizza " + name + ": " + (on.Any() ? string.Join(", ", on) : "no toppings") + (p.tag == "NotMove" ? " (not ready)" : ""));
        }
        // Adds the name of every burnt picture that is showing after the two slot timer fills.
        o.WriteLine("oven: slot 1 " + F(FillOf("slot1Timer")) + ", slot 2 " + F(FillOf("slot2Timer"))
            + string.Concat(new[] { "BurntImageCircular1", "BurntImageCircular2", "BurntImageSquared1", "BurntImageSquared2" }
                .Where(b => GameObject.Find(b).GetComponent<Image>().enabled).Select(b => ", " + b)));
        o.WriteLine("shakes: " + string.Join("; ", new[] { 1, 2, 3 }.Select(i => Describe(GameObject.Find("shakeGlass" + i)))));
        // The fries are inactive until ready; Find then returns null and they are filtered out.
        o.WriteLine("fries: " + string.Join("; ", new[] { 1, 2, 3 }.Select(i => GameObject.Find("friesItem" + i)).Where(f => f != null).Select(Describe)));
        // The shared stock array is printed space-separated, one number per item.
        o.WriteLine("stock: " + string.Join(" ", StaticVariables2.ItemsQuantity));
    }

    static string Side(string name)
    {
        Image image = GameObject.Find(name).GetComponent<Image>();
        // The placeholder sprites, those ending in trans_60x60 or 60x94, print as "-". A disabled
        // image prints "served".
        return !image.enabled ? "served" : image.sprite.name.EndsWith("trans_60x60") || image.sprite.name.EndsWith("60x94") ? "-" : image.sprite.name;
    }
}
