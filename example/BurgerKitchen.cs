// The burger kitchen scene, built as the scene file would hold it: every object the burger scripts
// look up or hold, with blank placeholder art, and the buttons and drags wired to their handlers.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Host;

public static class BurgerKitchen
{
    /// <summary>
    /// Builds the scene in dependency order: every object first, then the scripts attached to
    /// GameManager and DropScripts with their fields assigned, then taps and drags, and Host.Screen
    /// last. The GameObject.Find lookups below rely on the named objects already existing and being
    /// active, because Find skips inactive objects.
    /// </summary>
    public static void Build()
    {
        GameObject canvas = Obj("Canvas", null);
        GameObject manager = Obj("GameManager", canvas);
        GameObject drops = Obj("DropScripts", canvas);

        // Customers wait at the counter; parked off it when absent.
        GameObject customers = Obj("Customers", canvas);
        // Four customers named 1 to 4 all start at StaticVariables.point5, the spot Show treats as
        // off the counter. Show reads their children by index (order 1, side slots 2 and 3,
        // patience 4), so the order of the Picture calls below must not change.
        for (int i = 1; i <= 4; i++)
        {
            GameObject c = Picture("Maincharacter" + i, customers, StaticVariables.point5.x, StaticVariables.point5.y);
            // The customer's collider is a trigger on layer Character (8), the same layer the
            // pizza kitchen gives its customers.
            Box(c, 150, 200, Character, true);
            Picture("body" + i, c);
            Picture("order" + i, c);
            // Both side slots start with the trans_60x60 sprite, which Side reports as "-" rather
            // than as an item.
            Picture("side" + i + "a", c).GetComponent<Image>().sprite = Sprite("game play/orderDisplay/trans_60x60");
            Picture("side" + i + "b", c).GetComponent<Image>().sprite = Sprite("game play/orderDisplay/trans_60x60");
            Picture("patience" + i, c).GetComponent<Image>().color = Color.green;
            Picture("eyesOpen" + i, c);
            // The closed-eyes picture starts hidden (shown false) but active, so its Image can be
            // switched on without activating anything.
            Picture("eyesClosed" + i, c, 0, 0, false);
        }

        // The shared screens are built from the Canvas here; their popups, buttons and texts are
        // handed to the scripts further down through the ui fields.
        var ui = new Screens(canvas, 8);

        // Grill
        GameObject grill = Obj("Grill", canvas, -400, -200);
        GameObject pattyIcon = Picture("pattyIcon", grill, 0, -120);
        // Each of the three patties is active but hidden, tagged NotMove (Item then reports it as
        // "(not ready)"), and given a 40 by 30 collider on the default layer.
        var patties = new GameObject[3];
        Vector3[] pattyHomes = { new Vector3(31, -59, 0), new Vector3(15, -1, 0), new Vector3(-3, 55, 0) };
        for (int i = 0; i < 3; i++)
        {
            patties[i] = Picture("pattyItem" + (i + 1), grill, pattyHomes[i].x, pattyHomes[i].y, false);
            patties[i].tag = "NotMove";
            Box(patties[i], 40, 30);
            // A patty has no children yet, so CastEnds adds pattyItemNEnd0, End1 and End2 at x -5,
            // 5 and -5.
            CastEnds(patties[i], 3);
            // The timer starts at fill 0, so Describe prints "fill 0.00" for it until a script
            // raises it to 1.
            Picture("timer" + (i + 1), grill, 0, 0, false).GetComponent<Image>().fillAmount = 0;
            Picture("timerBack" + (i + 1), grill, 0, 0, false);
            Particles("PattySmokeParticles" + (i + 1), grill);
            Particles("pattyCookingParticles" + (i + 1), grill);
        }
        // The second and third patty locks sit on the grill as tappable pictures; their taps are
        // wired to the game's unlock handlers near the end.
        GameObject patty2Lock = Picture("Patty2Lock", grill, 60, 0);
        GameObject patty3Lock = Picture("Patty3Lock", grill, 60, 55);

        // Plates: bread (sandwich) and bun (burger); children 0..5 are the layers, 6 and 7 cast ends.
        GameObject breadPlates = Obj("BreadPlates", canvas, -150, -300);
        GameObject bunPlates = Obj("BunPlates", canvas, 0, -300);
        GameObject breadIcon = Picture("BreadIcon", breadPlates, -60, -60);
        GameObject bunIcon = Picture("BunIcon", bunPlates, 120, -60);
        // Plate homes are local to their plate groups; breadItem1 at (42, 2) under BreadPlates at
        // (-150, -300) lands at (-108, -298) on the Canvas.
        Vector3[] breadHomes = { new Vector3(42, 2, 0), new Vector3(38.7f, 61.7f, 0), new Vector3(35.4f, 119.7f, 0) };
        Vector3[] bunHomes = { new Vector3(65, 1, 0), new Vector3(64.2f, 61, 0), new Vector3(64.4f, 125, 0) };
        // Each Plate builds its layers and cast ends and comes back inactive, so plates stay out
        // of GameObject.Find and out of Show until a script activates them.
        GameObject[] breads = Enumerable.Range(0, 3).Select(i => Plate("breadItem" + (i + 1), breadPlates, breadHomes[i])).ToArray();
        GameObject[] buns = Enumerable.Range(0, 3).Select(i => Plate("bunItem" + (i + 1), bunPlates, bunHomes[i])).ToArray();
        GameObject bread2Lock = Picture("Bread2Lock", breadPlates, -60, 60);
        GameObject bread3Lock = Picture("Bread3Lock", breadPlates, -60, 120);
        GameObject bun2Lock = Picture("Bun2Lock", bunPlates, 120, 60);
        GameObject bun3Lock = Picture("Bun3Lock", bunPlates, 120, 120);

        // Cheese and salad: the icons stay, their copies are dragged.
        GameObject toppings = Obj("Toppings", canvas, -200, 100);
        // The cheese and salad icons hang directly on the Canvas, not under Toppings; only the
        // moving copies sit under Toppings.
        GameObject cheeseIcon = Picture("CheeseIcon", canvas, -250, -420);
        GameObject saladIcon = Picture("SaladIcon", canvas, -320, -420);
        // Both moving copies start hidden at the same local spot (216, -154); under Toppings at
        // (-200, 100) that is (16, -54) on the Canvas.
        GameObject movingCheese = Picture("movingCheese", toppings, 216, -154, false);
        GameObject movingSalid = Picture("movingSalid", toppings, 216, -154, false);
        // Two cast ends per copy: End0 at x -5 and End1 at x 5.
        CastEnds(movingCheese, 2);
        CastEnds(movingSalid, 2);

        // Chicken
        GameObject chickenIcon = Picture("ChickenIcon", canvas, 250, -420);
        // The chicken menu is created inactive, so its three cut icons are skipped by
        // GameObject.Find and Tap reports them as not on screen until the menu is activated.
        GameObject chickenMenu = Obj("ChickenItemMenu", canvas, 250, -380, false);
        GameObject[] cuts = { Picture("ChickenFullIcon", chickenMenu), Picture("ChickenLegIcon", chickenMenu), Picture("WingsIcon", chickenMenu) };
        GameObject steakItems = Obj("SteakItems", canvas, 250, -200);
        Vector3[] steakHomes = { new Vector3(-58.5f, -27, 0), new Vector3(-79.8f, 30, 0) };
        var steaks = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // The steaks are shown but inactive, so they cannot be found, tapped or dragged until
            // a script activates them. Item finds them regardless and reports "empty" while they
            // stay inactive.
            steaks[i] = Picture("steakItem" + (i + 1), steakItems, steakHomes[i].x, steakHomes[i].y, true, false);
            steaks[i].tag = "NotMove";
            Box(steaks[i], 40, 30);
            CastEnds(steaks[i], 2);
            // The inner timer starts at fill 0; the outer steak timer picture starts hidden.
            Picture("steakInnerTimer" + (i + 1), steakItems, 0, 0, false).GetComponent<Image>().fillAmount = 0;
            Picture("steakTimer" + (i + 1), steakItems, 0, 0, false);
            Particles("SteakSmokeParticles" + (i + 1), steakItems);
            Particles("ChickenParticles" + (i + 1), steakItems);
        }
        GameObject chickenLock = Picture("ChickenLock", canvas, 300, -420);

        // Fries: a machine each, the fries are the machine's ready item.
        GameObject friesTray = Obj("FriesTray", canvas, 350, -320);
        Vector3[] friesHomes = { new Vector3(49, -20, 0), new Vector3(-37, -19, 0), new Vector3(-111.6f, -9.6f, 0) };
        var friesMachines = new GameObject[3];
        var fries = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Each fries machine sits 60 units below its fries spot, e.g. machine 1 at (49, -80)
            // under fries at (49, -20).
            friesMachines[i] = Picture("friesMachine" + (i + 1), friesTray, friesHomes[i].x, friesHomes[i].y - 60);
            Particles("friesSmoke" + (i + 1), friesMachines[i]);
            // The fries are hidden and inactive, and their collider starts disabled, so they take
            // no drag and no collision until made ready.
            fries[i] = Picture("friesItem" + (i + 1), friesTray, friesHomes[i].x, friesHomes[i].y, false, false);
            Box(fries[i], 30, 30).enabled = false;
            CastEnds(fries[i], 3);
            Picture("friesTimer" + (i + 1), friesTray, 0, 0, false).GetComponent<Image>().fillAmount = 0;
            Picture("friesTimerBack" + (i + 1), friesTray, 0, 0, false);
        }

        // Drinks: each glass fills at its own dispenser.
        GameObject cola = Glass("colaGlass", Obj("ColaDispenser", canvas, -250, -460), new Vector3(86, 23, 0));
        GameObject fanta = Glass("fantaGlass", Obj("FantaDispenser", canvas, -150, -460), new Vector3(86, 23, 0));
        GameObject coffeeMachine = Picture("CoffeeMachine", canvas, 50, -460);
        GameObject coffeeCup = Glass("coffeeCup", coffeeMachine, new Vector3(14, 32, 0));
        GameObject drinksMachine = Picture("DrinksMachine", canvas, -200, -500);
        // The three drink fills start at 0 and stay active, so Show's FillOf finds them by name.
        foreach (string name in new[] { "colaDrink", "fantaDrink", "coffeeDrink" }) Picture(name, drinksMachine).GetComponent<Image>().fillAmount = 0;
        foreach (string name in new[] { "colaParticles", "fantaParticles", "coffeeParticles" }) Particles(name, drinksMachine);

        // Dustbin; the loading screen's letters hop
        GameObject dustbin = Picture("dustbin", canvas, 480, -150);
        // The dustbin's 80 by 80 collider is a trigger on the default layer 0.
        Box(dustbin, 80, 80, 0, true);
        // The loading screen is shown but inactive. Its six letters are spaced 40 apart, from x
        // -100 for letter1 to x 100 for letter6.
        GameObject loading = Picture("LoadingScreen", canvas, 0, 0, true, false);
        var letters = new GameObject[6];
        for (int k = 0; k < letters.Length; k++) letters[k] = Picture("letter" + (k + 1), loading, -100 + 40 * k, 0);
        loading.AddComponent<LoadingScreenAnimations>().letters = letters;

        // The store
        StoreScript store = Store.Build(ui, friesMachines, true);
        store.CoffeeMachine = coffeeMachine;
        store.DrinksMachine = drinksMachine;
        store.NewCoffeeMachine = Sprite("NewCoffeeMachine");
        store.NewDrinksMachine = Sprite("NewDrinksMachine");

        // The scripts
        var items = manager.AddComponent<ItemsSelected>();
        // Each Sprite call makes a new sprite that carries only its name. The names are what
        // Describe and Show print when a script swaps sprites.
        items.PattyRaw = Sprite("PattyRaw"); items.PattyCooked = Sprite("PattyCooked"); items.PattyBurned = Sprite("PattyBurned");
        items.chickenRaw = Sprite("chickenRaw"); items.LegPieceRaw = Sprite("LegPieceRaw"); items.WingsPieceRaw = Sprite("WingsPieceRaw");
        items.ChickenCooked = Sprite("ChickenCooked"); items.ChickenBurned = Sprite("ChickenBurned");
        items.LegPieceCooked = Sprite("LegPieceCooked"); items.LegPieceBurned = Sprite("LegPieceBurned");
        items.WingsCooked = Sprite("WingsCooked"); items.WingsBurned = Sprite("WingsBurned");
        items.PattyItem1 = patties[0]; items.PattyItem2 = patties[1]; items.PattyItem3 = patties[2];
        // The particle objects are found by name, which works only because Particles creates them
        // active. If they were inactive, these fields would be left null.
        items.pattyCookingParticles1 = GameObject.Find("pattyCookingParticles1");
        items.pattyCookingParticles2 = GameObject.Find("pattyCookingParticles2");
        items.pattyCookingParticles3 = GameObject.Find("pattyCookingParticles3");
        items.ChickenItemSteak1 = steaks[0]; items.ChickenItemSteak2 = steaks[1];
        items.ChickenMenu = chickenMenu;
        items.ChickenParticles1 = GameObject.Find("ChickenParticles1"); items.ChickenParticles2 = GameObject.Find("ChickenParticles2");
        items.FriesReady1 = fries[0]; items.FriesReady2 = fries[1]; items.FriesReady3 = fries[2];
        items.FriesMachine1 = friesMachines[0]; items.FriesMachine2 = friesMachines[1]; items.FriesMachine3 = friesMachines[2];
        items.breadItem1 = breads[0]; items.breadItem2 = breads[1]; items.breadItem3 = breads[2];
        items.bunItem1 = buns[0]; items.bunItem2 = buns[1]; items.bunItem3 = buns[2];
        items.coinsParticle = ui.coinsParticle;

        var game = manager.AddComponent<GamePlayScript>();
        game.dustbin = dustbin; game.TaskPopup = ui.taskPopup; game.TransBgTuts = ui.tuts;
        game.TaskText1 = ui.taskTexts[0]; game.TaskText2 = ui.taskTexts[1]; game.TaskText3 = ui.taskTexts[2];
        game.coinsParticle = ui.coinsParticle; game.GamePlayBG = ui.music;
        game.CandyText = ui.candyText; game.CandyJar = ui.candyJar;
        // The patty lock fields take the second and third patty locks, and the next three take the
        // bread and bun locks, in the numbering the field names carry.
        game.Patty2LockImage1 = patty2Lock; game.Patty2LockImage2 = patty3Lock; game.Bread2LockImage3 = bread2Lock; game.Bread3LockImage4 = bread3Lock;
        game.Bun2LockImage5 = bun2Lock; game.Bun3LockImage6 = bun3Lock; game.ChickenItem2LockImage7 = chickenLock;
        game.CoffeeCupReady = Sprite("CoffeeCupReady"); game.CoffeeCupEmpty = Sprite("CoffeeCupEmpty"); game.CoffeeCup = coffeeCup;
        game.settingHomeBtn = ui.homeButton; game.MusicBtn = ui.musicButton; game.SoundBtn = ui.soundButton; game.TransBg = ui.transBg;
        game.musicOn = Sprite("musicOn"); game.musicOff = Sprite("musicOff"); game.soundOn = Sprite("soundOn"); game.soundOff = Sprite("soundOff");
        game.LoadingScreen = loading; game.NotEnoughCoinsPopup = ui.notEnough; game.ChickenItemMenu = chickenMenu; game.StorePopup = ui.storePopup;

        var tutorial = manager.AddComponent<CollisionCheck>();
        tutorial.TransBg = ui.transBg; tutorial.TransBgTuts = ui.tuts; tutorial.TaskPopup = ui.taskPopup;
        var touch = manager.AddComponent<TouchTools>();
        touch.movingCheese = movingCheese; touch.movingSalid = movingSalid;
        manager.AddComponent<Exit>();
        // ClipEvent's default interval makes EyeCloseAnimDelay run once for every 3 seconds of
        // accumulated frame time.
        manager.AddComponent<ClipEvent>().call = game.EyeCloseAnimDelay;

        // The drop scripts share one DropScripts object. Most take the GameManager object, and the
        // bread and bun scripts also hold the moving cheese and salad copies.
        var bread = drops.AddComponent<BreadCollidedWithCharacters>();
        bread.GameManagerObject = manager; bread.movingCheese = movingCheese; bread.movingSalid = movingSalid;
        var bun = drops.AddComponent<BunCollidedWithCharacters>();
        bun.GameManagerObject = manager; bun.movingCheese = movingCheese; bun.movingSalid = movingSalid;
        drops.AddComponent<CheeseCollideWithBreadAndBun>().CheeseIcon = cheeseIcon;
        drops.AddComponent<SaladCollideWithBreadAndBun>().SaladIcon = saladIcon;
        drops.AddComponent<PattyCollideWithBreadAndBun>();
        var chicken = drops.AddComponent<ChickenItemsCollidedWithCharacters>();
        chicken.SteakItems = steakItems; chicken.GameManagerObject = manager;
        drops.AddComponent<FriesCollidedWithCharacters>().GameManagerObject = manager;
        var liquid = drops.AddComponent<LiquidItemCollidedWithCharacters>();
        liquid.CoffeeCup = coffeeCup; liquid.GameManagerObject = manager;
        liquid.CoffeeCupEmpty = game.CoffeeCupEmpty; liquid.CoffeeCupReady = game.CoffeeCupReady;
        // The dustbin's script sits on the dustbin itself and gets the steak group and the moving
        // copies.
        var bin = dustbin.AddComponent<DustbinCollision>();
        bin.SteakItems = steakItems; bin.movingCheese = movingCheese; bin.movingSalid = movingSalid;

        // Buttons, as the scene wires them
        ui.Wire(1, tutorial.PointerDown, tutorial.skipButtonClicked, game.TaskOKButton, game.pauseButtonClick, game.PlayButtonClick, game.SettingButton, game.HomeButtonClick,
            game.musicButton, game.SoundButton, game.ReplayButtonClick, game.NextLevel, game.BuyCoinsButton, store);
        // Each lambda captures its own lock object and passes it to the unlock handler.
        OnTap(patty2Lock, () => game.Patty2Lock1(patty2Lock));
        OnTap(patty3Lock, () => game.Patty3Lock2(patty3Lock));
        OnTap(bread2Lock, () => game.Bread2Lock3(bread2Lock));
        OnTap(bread3Lock, () => game.Bread3Lock4(bread3Lock));
        OnTap(bun2Lock, () => game.Bun2Lock5(bun2Lock));
        OnTap(bun3Lock, () => game.Bun3Lock6(bun3Lock));
        OnTap(chickenLock, () => game.ChickenItem2Lock7(chickenLock));
        OnTap(pattyIcon, () => items.PattySelected(pattyIcon));
        OnTap(breadIcon, () => items.BreadIconSelected(breadIcon));
        OnTap(bunIcon, () => items.BurgerIconSelected(bunIcon));
        // A tap on the chicken icon calls ChickenItemMenu directly, with no object argument.
        OnTap(chickenIcon, items.ChickenItemMenu);
        // Each foreach iteration has its own variable, so every cut icon and fries machine passes
        // itself to its handler.
        foreach (GameObject cut in cuts) OnTap(cut, () => items.ChickenItemsSelected(cut));
        foreach (GameObject machine in friesMachines) OnTap(machine, () => items.FriesIconSelected(machine));

        // Drags, as the scene wires them
        foreach (GameObject go in patties.Concat(steaks).Concat(breads).Concat(buns).Concat(fries)
            .Concat(new[] { cola, fanta, coffeeCup, cheeseIcon, saladIcon, ui.candyJar }))
            OnDrag(go, touch.BeginDrag, touch.Drag, touch.EndDeag);

        // Registered last, so a "show" command only prints this kitchen once the whole scene
        // exists. The lambda keeps the customers group for Show.
        Screen = o => Show(o, customers);
    }

    /// <summary>
    /// A plate is shown but inactive, with a 50 by 50 collider on layer BreadAndBun (9). Its six
    /// layer children are added first, and only base (k 0) and top (k 5) start visible. CastEnds
    /// then finds 6 children and adds only End6 and End7 at x -5 and 5.
    /// </summary>
    static GameObject Plate(string name, GameObject parent, Vector3 home)
    {
        GameObject plate = Picture(name, parent, home.x, home.y, true, false);
        Box(plate, 50, 50, BreadAndBun);
        string[] layers = { "base", "patty", "salad", "cheese", "tomato", "top" };
        for (int k = 0; k < layers.Length; k++) Picture(name + "_" + layers[k], plate, 0, 0, k == 0 || k == 5);
        CastEnds(plate, 8);
        return plate;
    }

    /// <summary>
    /// A glass is active and tagged NotMove. Its first child is the fill at 0, so CastEnds(glass,
    /// 3) starts at index 1 and adds End1 at x 5 and End2 at x -5.
    /// </summary>
    static GameObject Glass(string name, GameObject parent, Vector3 home)
    {
        GameObject glass = Picture(name, parent, home.x, home.y);
        glass.tag = "NotMove";
        Box(glass, 30, 40);
        Picture(name + "Fill", glass).GetComponent<Image>().fillAmount = 0;
        CastEnds(glass, 3);
        return glass;
    }

    /// <summary>
    /// Prints the HUD line, the open popups, each customer at the counter, then the grill, chicken,
    /// fries, drinks and every active plate.
    /// </summary>
    static void Show(TextWriter o, GameObject customers)
    {
        o.WriteLine(Screens.HudLine());
        Popups(o, "TransBgTuts", "TaskPopup", "LevelFailPopup", "LevelCompletePopup", "NotEnoughCoinsPopup", "StorePopup", "LoadingScreen");
        foreach (Transform c in customers.transform)
        {
            // A customer still parked at point5 is not at the counter and is left out.
            if (c.localPosition == StaticVariables.point5) continue;
            // Child 1 is the order picture; its Image being switched off is reported as "served".
            Image order = c.GetChild(1).GetComponent<Image>();
            o.WriteLine(c.name + ": order " + (order.enabled ? order.sprite.name : "served")
                + ", sides " + Side(c.GetChild(2)) + " / " + Side(c.GetChild(3)) + ", patience " + F(c.GetChild(4).GetComponent<Image>().fillAmount));
        }
        // Item finds the patties, steaks and fries even while inactive, reporting those as
        // "empty".
        o.WriteLine("grill: " + string.Join("; ", new[] { 1, 2, 3 }.Select(i => Item("pattyItem" + i))));
        o.WriteLine("chicken: " + string.Join("; ", new[] { 1, 2 }.Select(i => Item("steakItem" + i))));
        o.WriteLine("fries: " + string.Join("; ", new[] { 1, 2, 3 }.Select(i => Item("friesItem" + i))));
        // FillOf returns 0 for a drink it cannot find, so a missing fill prints "0.00".
        o.WriteLine("drinks: cola " + F(FillOf("colaDrink")) + ", fanta " + F(FillOf("fantaDrink")) + ", coffee " + F(FillOf("coffeeDrink")));
        foreach (string plate in new[] { "breadItem1", "breadItem2", "breadItem3", "bunItem1", "bunItem2", "bunItem3" })
        {
            // Plates are inactive until used, so Find returns null and the plate is skipped.
            GameObject p = GameObject.Find(plate);
            if (p == null) continue;
            // Only children 1 to 3 are checked, mapped to patty, salad and cheese; tomato and top
            // are never listed. For example, with children 1 and 3 enabled the line reads "patty,
            // cheese".
            var layers = new[] { 1, 2, 3 }.Where(k => p.transform.GetChild(k).GetComponent<Image>().enabled).Select(k => new[] { "", "patty", "salad", "cheese" }[k]);
            o.WriteLine("plate " + plate + ": " + (layers.Any() ? string.Join(", ", layers) : "empty"));
        }
    }

    /// <summary>
    /// A disabled side slot prints "served". A missing sprite or the trans_60x60 placeholder prints
    /// "-". Anything else prints the sprite's name.
    /// </summary>
    static string Side(Transform slot)
    {
        Image image = slot.GetComponent<Image>();
        return !image.enabled ? "served" : image.sprite == null || image.sprite.name.EndsWith("trans_60x60") ? "-" : image.sprite.name;
    }

    /// <summary>
    /// Takes the first object with the name from Engine.AllObjects, then checks activeInHierarchy
    /// and the Image itself. An absent, inactive or hidden item is "empty". Otherwise the item's
    /// sprite name is printed, with "(not ready)" while it is tagged NotMove.
    /// </summary>
    static string Item(string name)
    {
        GameObject go = Engine.AllObjects().FirstOrDefault(g => g.name == name);
        if (go == null || !go.activeInHierarchy || !go.GetComponent<Image>().enabled) return name + " empty";
        return name + " " + go.GetComponent<Image>().sprite.name + (go.tag == "NotMove" ? " (not ready)" : "");
    }
}
