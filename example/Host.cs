// The host's part that Unity and the scene files play for the scripts: it builds objects, wires
// their buttons and drags, feeds a player's actions and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Every message from taps, drags, errors and dumps goes to this writer, which defaults to the
    /// console.
    /// </summary>
    public static TextWriter Out = Console.Out;
    // What `show` prints for the kitchen on screen.
    public static Action<TextWriter> Screen;

    /// <summary>
    /// Layer numbers handed to Box for customer and plate colliders.
    /// </summary>
    public const int Character = 8, BreadAndBun = 9;
    // The size of the layout the scenes use, centred on the Canvas; what lies beyond it is off screen.
    public const float Width = 1280, Height = 960;

    // Builds the scenes the game loads by name, in build order.
    public static void RegisterScenes()
    {
        // The level-select scene builds no objects; it only sets what "show" prints.
        Engine.RegisterScene("SelectionScene2", () => { Screen = o => o.WriteLine("the level-select screen is up; it is not part of this program"); });
        Engine.RegisterScene("BurgerKitchen", BurgerKitchen.Build);
        Engine.RegisterScene("PizzaKitchen", PizzaKitchen.Build);
    }

    // ---- building a scene ----

    public static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, bool active = true)
    {
        // SetParent with false keeps the local values, and localPosition is set after parenting,
        // so x and y are always relative to the parent.
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// "shown" sets only Image.enabled, while "active" sets the GameObject. A hidden but active
    /// picture is still found by GameObject.Find, but Touchable rejects it.
    /// </summary>
    public static GameObject Picture(string name, GameObject parent, float x = 0, float y = 0, bool shown = true, bool active = true)
    {
        GameObject go = Obj(name, parent, x, y, active);
        Image image = go.AddComponent<Image>();
        image.sprite = Sprite(name);
        image.enabled = shown;
        return go;
    }

    public static GameObject Label(string name, GameObject parent, string text = "")
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Text>().text = text;
        return go;
    }

    public static GameObject Particles(string name, GameObject parent)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<ParticleSystem>();
        return go;
    }

    /// <summary>
    /// Every call returns a new Sprite, so two sprites with the same name are still different
    /// objects.
    /// </summary>
    public static Sprite Sprite(string name) { return new Sprite { name = name }; }

    /// <summary>
    /// Also overwrites the object's layer, with default layer 0, and returns the collider so
    /// callers can disable it.
    /// </summary>
    public static BoxCollider2D Box(GameObject go, float width, float height, int layer = 0, bool trigger = false)
    {
        go.layer = layer;
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    // Empty children that line casts run between, left and right of the object.
    public static void CastEnds(GameObject go, int count)
    {
        // Counts from the existing child count, so an object that already has children only gets
        // ends up to the total. Ends alternate x -5 for even i and 5 for odd i. With one child and
        // count 3, it adds End1 at 5 and End2 at -5.
        for (int i = go.transform.childCount; i < count; i++) Obj(go.name + "End" + i, go, i % 2 == 0 ? -5 : 5, 0);
    }

    // ---- wiring, as the scene would ----

    public static void OnTap(GameObject go, UnityAction action)
    {
        // Reuses an existing Button, so repeated calls add more listeners, and one tap then runs
        // all of them.
        Button button = go.GetComponent<Button>() ?? go.AddComponent<Button>();
        button.onClick.AddListener(action);
    }

    public static void OnPress(GameObject go, UnityAction action) { Trigger(go, EventTriggerType.PointerDown, action); }

    /// <summary>
    /// The transform must be a RectTransform or the cast throws. The same rect is passed to all
    /// three handlers.
    /// </summary>
    public static void OnDrag(GameObject go, Action<RectTransform> begin, Action<RectTransform> drag, Action<RectTransform> end)
    {
        var rect = (RectTransform)go.transform;
        Trigger(go, EventTriggerType.BeginDrag, () => begin(rect));
        Trigger(go, EventTriggerType.Drag, () => drag(rect));
        Trigger(go, EventTriggerType.EndDrag, () => end(rect));
    }

    static void Trigger(GameObject go, EventTriggerType type, UnityAction action)
    {
        // One EventTrigger per object; every call appends another entry.
        EventTrigger trigger = go.GetComponent<EventTrigger>() ?? go.AddComponent<EventTrigger>();
        var entry = new EventTrigger.Entry { eventID = type };
        entry.callback.AddListener(action);
        trigger.triggers.Add(entry);
    }

    /// <summary>
    /// Returns false when the object has no trigger, is inactive in the hierarchy, or has no entry
    /// of the type. The entries are copied to a list first, so a handler that adds triggers does
    /// not break the loop.
    /// </summary>
    static bool Fire(GameObject go, EventTriggerType type)
    {
        EventTrigger trigger = go.GetComponent<EventTrigger>();
        if (trigger == null || !go.activeInHierarchy) return false;
        bool any = false;
        foreach (EventTrigger.Entry entry in trigger.triggers.Where(e => e.eventID == type).ToList())
        {
            entry.callback.Invoke();
            any = true;
        }
        return any;
    }

    // A handler that an animation clip would call, on a repeat.
    public class ClipEvent : MonoBehaviour
    {
        /// <summary>
        /// The action run each time the interval passes; it must be set before the first Update
        /// that reaches the interval.
        /// </summary>
        public Action call;
        public float every = 3f;
        float time;

        void Update()
        {
            // The timer resets to 0 rather than subtracting the interval, so any overshoot is
            // dropped. With deltaTime 0.5 and every 3, the sixth update reaches 3.0 and calls.
            time += Time.deltaTime;
            if (time < every) return;
            time = 0;
            call();
        }
    }

    // ---- a player's actions ----

    // A hidden picture, or what lies off screen or under a popup scaled to 0, takes no tap or drag.
    static bool Touchable(GameObject go)
    {
        // Uses the world position, so a child of an off-screen parent counts as off screen. With
        // the 1280 by 960 layout, an object at x 700 is beyond 640 and cannot be touched. An
        // object with no Image passes the image check.
        Image image = go.GetComponent<Image>();
        Vector3 at = go.transform.position;
        if ((image != null && !image.enabled) || Math.Abs(at.x) > Width / 2 || Math.Abs(at.y) > Height / 2) return false;
        // Walks up through every ancestor, so a customer's order bubble at scale 0 hides
        // everything inside it.
        for (Transform t = go.transform; t != null; t = t.parent) if (t.localScale.x < 0.01f) return false;
        return true;
    }

    public static bool Tap(string name)
    {
        // GameObject.Find skips inactive objects, so an inactive object is reported as not on
        // screen.
        GameObject go = GameObject.Find(name);
        if (go == null || !Touchable(go)) { Out.WriteLine("no object named " + name + " on screen"); return false; }
        Button button = go.GetComponent<Button>();
        // An interactable Button wins. A Button that is not interactable falls through to any
        // PointerDown entries, and then to "does nothing".
        if (button != null && button.interactable) { button.onClick.Invoke(); return true; }
        if (Fire(go, EventTriggerType.PointerDown)) return true;
        Out.WriteLine(name + " does nothing when tapped");
        return false;
    }

    // Press on the object, move the pointer over some frames to the target, release.
    public static bool Drag(string name, string targetName)
    {
        // Only the dragged object must be touchable; the target just needs to be found, so a
        // hidden target still gives a position.
        GameObject go = GameObject.Find(name), target = GameObject.Find(targetName);
        bool found = go != null && Touchable(go);
        if (!found || target == null) { Out.WriteLine("no object named " + (found ? targetName : name) + " on screen"); return false; }
        // OnDrag adds the EventTrigger, so an object without one was never wired for dragging.
        if (go.GetComponent<EventTrigger>() == null) { Out.WriteLine(name + " cannot be dragged"); return false; }
        Vector3 from = go.transform.position, to = target.transform.position;
        Engine.SetInput(from, false);
        Fire(go, EventTriggerType.BeginDrag);
        Engine.Frame();
        // Six intermediate moves put the pointer at from plus i/6 of the way. From (0, 0) to (120,
        // 0) that is 20, 40 and so on up to 120, each followed by a frame.
        const int steps = 6;
        for (int i = 1; i <= steps; i++)
        {
            Engine.SetInput(from + (to - from) * (i / (float)steps), false);
            Fire(go, EventTriggerType.Drag);
            Engine.Frame();
        }
        // Only this last input carries true, at the target, followed by one frame for the scripts
        // to see it.
        Engine.SetInput(to, true);
        Engine.Frame();
        // The event system sends the end of the drag after the scripts' updates of the release frame.
        Fire(go, EventTriggerType.EndDrag);
        // Returns true whenever the drag was carried out, whatever the scripts did with the drop.
        return true;
    }

    public static void Wait(float seconds) { Engine.Run(seconds); }

    public static void Execute(string line)
    {
        // A null separator splits on any whitespace, and empty entries are dropped.
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        try
        {
            // Each command needs its exact word count. "wait" parses with the invariant culture,
            // so "0.5" works in any locale, and a number that fails to parse falls to "unknown
            // command".
            if (words[0] == "tap" && words.Length == 2) Tap(words[1]);
            else if (words[0] == "drag" && words.Length == 3) Drag(words[1], words[2]);
            else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s)) Wait(s);
            else if (words[0] == "show" && words.Length == 1) Screen?.Invoke(Out);
            else if (words[0] == "show" && words.Length == 2) Show(words[1]);
            else Out.WriteLine("unknown command: " + line.Trim());
        }
        catch (Exception e)
        {
            // The error is printed and the loop goes on, so a failing command does not end the
            // session.
            Out.WriteLine("error in '" + line.Trim() + "': " + e.GetType().Name + ": " + e.Message);
        }
    }

    // ---- the screen as text ----

    public static void Show(string name)
    {
        // GameObject.Find finds only active objects, so inactive ones are looked up in
        // Engine.AllObjects.
        GameObject go = GameObject.Find(name) ?? Engine.AllObjects().FirstOrDefault(o => o.name == name);
        if (go == null) { Out.WriteLine("no object named " + name); return; }
        Dump(go, "");
    }

    static void Dump(GameObject go, string indent)
    {
        Out.WriteLine(indent + Describe(go));
        // Each level of children is indented two more spaces.
        foreach (Transform child in go.transform) Dump(child.gameObject, indent + "  ");
    }

    public static string Describe(GameObject go)
    {
        // The position is local to the parent, as Obj set it.
        var parts = new List<string> { go.name + (go.activeSelf ? "" : " (inactive)"), "at " + go.transform.localPosition };
        Image image = go.GetComponent<Image>();
        if (image != null)
        {
            parts.Add((image.enabled ? "shows " : "hidden ") + (image.sprite ? image.sprite.name : "-"));
            // Fill is listed only below 1, so a full picture shows no fill.
            if (image.fillAmount < 1f) parts.Add("fill " + F(image.fillAmount));
        }
        Text text = go.GetComponent<Text>();
        if (text != null) parts.Add("text \"" + text.text + "\"");
        // Scale and tag are listed only when they differ from one and Untagged.
        if (go.transform.localScale != Vector3.one) parts.Add("scale " + go.transform.localScale);
        if (go.tag != "Untagged") parts.Add("tag " + go.tag);
        return string.Join(", ", parts);
    }

    /// <summary>
    /// Two decimals in the invariant culture; 0.5 prints as "0.50".
    /// </summary>
    public static string F(float value) { return value.ToString("0.00", CultureInfo.InvariantCulture); }

    /// <summary>
    /// Both helpers give a default ("-" or 0) when the object is not found among active objects.
    /// </summary>
    public static string TextOf(string name) { GameObject go = GameObject.Find(name); return go ? go.GetComponent<Text>().text : "-"; }
    public static float FillOf(string name) { GameObject go = GameObject.Find(name); return go ? go.GetComponent<Image>().fillAmount : 0f; }

    // A popup is up when it is shown and slid or scaled into view.
    public static bool IsUp(GameObject popup)
    {
        // A null popup is not up. A popup slid to x 1200, or scaled to 0, is not up.
        return popup && popup.activeInHierarchy && Math.Abs(popup.transform.localPosition.x) < 1f && popup.transform.localScale.x > 0.01f;
    }

    public static void Popups(TextWriter o, params string[] names)
    {
        // Looks the names up among all objects, since popups may be inactive. Names that are not
        // found fail IsUp, and the open ones print in the order given.
        var up = names.Select(n => Engine.AllObjects().FirstOrDefault(g => g.name == n)).Where(IsUp).Select(g => g.name).ToList();
        o.WriteLine("popups: " + (up.Count == 0 ? "none" : string.Join(", ", up)));
    }

    public static void Main(string[] args)
    {
        // Defaults to the burger kitchen at level 1. A level that is not a number, or lies outside
        // 1 to 20, becomes 1 without a message.
        string kitchen = args.Length > 0 ? args[0] : "burger";
        int level = args.Length > 1 && int.TryParse(args[1], out int l) && l >= 1 && l <= 20 ? l : 1;
        if (kitchen != "burger" && kitchen != "pizza")
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- burger|pizza [LEVEL 1-20]");
            // Any kitchen other than burger or pizza ends the program with exit code 2 before a
            // scene is built.
            Environment.Exit(2);
        }
        RegisterScenes();
        // A fixed seed, so that the same input plays the same customers.
        UnityEngine.Random.InitState(1);
        Start(kitchen, level);
        // Commands are read until standard input ends.
        string line;
        while ((line = Console.ReadLine()) != null) Execute(line);
    }

    // As the level-select screen would: the kitchen's category and level, then its scene.
    public static void Start(string kitchen, int level)
    {
        // The burger kitchen sets category 1 and StaticVariables.LevelSelect; the pizza kitchen
        // sets category 2 and StaticVariables2.LevelSelect. Both are set before the scene loads.
        if (kitchen == "burger")
        {
            StaticVariables.CatergorySelect = 1;
            StaticVariables.LevelSelect = level;
            Engine.LoadScene("BurgerKitchen");
        }
        else
        {
            StaticVariables.CatergorySelect = 2;
            StaticVariables2.LevelSelect = level;
            Engine.LoadScene("PizzaKitchen");
        }
        // One frame runs after loading, before the first command.
        Engine.Frame();
    }
}
