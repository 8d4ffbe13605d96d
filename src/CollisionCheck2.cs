/*
 * Turns the release of a dragged kitchen item into game actions. Update passes the item that
 * TouchTools2 holds to RayCasting, which picks a handler by what the item is. Each handler calls
 * DropTarget to find what lies under the item, then updates shared state in StaticVariables2 and
 * GameplayScript2 and starts coroutines by name. A pizza moves from maker to oven:
 * SlotAnimationStart starts a repeating slot timer that fades the toppings into baked overlays
 * and, once full, enables the pop-out button. A pizza that matches a customer's recipe earns coins
 * through that lane's serve coroutine. Start must run before any drop, because it builds the lane
 * arrays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CollisionCheck2 : MonoBehaviour {

	// The pizza kitchen's drop handling: the one script that reacts when the player lets go of a
	// dragged topping, pizza, shake or fries (TouchTools2.imageToMove).

	public static int CoinsEarned;
	public static bool LevelDone;
	/// <summary>
	/// Every DropTarget call sets this to whether its line cast hit anything, so it holds only the
	/// latest result.
	/// </summary>
	public static bool spotted;

	/// <summary>
	/// Found in Start; SlotAnimationStart plays clip 8 through it when a bake begins.
	/// </summary>
	private SoundEffects MSState;
	private GameplayScript2 _gameManagerScript;

	// Raw pizza makers, the pizzas in the two oven slots and in the two reserve slots.
	public GameObject circularPizza1;
	public GameObject circularPizza2;
	public GameObject squaredPizza1;
	public GameObject squaredPizza2;
	public GameObject circularPizzaBaked1;
	public GameObject circularPizzaBaked2;
	public GameObject squaredPizzaBaked1;
	public GameObject squaredPizzaBaked2;
	public GameObject ReservedCircularPizza1;
	public GameObject ReservedCircularPizza2;
	public GameObject ReservedSquaredPizza1;
	public GameObject ReservedSquaredPizza2;

	public GameObject FriesMachine1;
	public GameObject FriesMachine2;
	public GameObject FriesMachine3;
	public GameObject FriesReady1;
	public GameObject FriesReady2;
	public GameObject FriesReady3;
	/// <summary>
	/// FriesReposition makes this the last sibling, so it draws over the fries item moving home.
	/// </summary>
	public GameObject friesCounter;
	/// <summary>
	/// ShakeGlassNReposition makes the matching button interactable again 0.2 s after that glass is
	/// served.
	/// </summary>
	public GameObject shakeButton1;
	public GameObject shakeButton2;
	public GameObject shakeButton3;
	public GameObject shakeGlas1;
	public GameObject shakeGlas2;
	public GameObject shakeGlas3;
	public GameObject coinsParticle;
	public GameObject Bar1;
	public GameObject TransBg;
	public GameObject TransBgTuts;
	public GameObject TaskPopup;

	// Coins built up per customer, and the value of the pizza a lane serves (5 a topping).
	public int CoinsForCustomer1;
	public int CoinsForCustomer2;
	public int CoinsForCustomer3;
	public int CoinsForCustomer4;
	/// <summary>
	/// ServePizza sets this to 5 per topping, and the lane's serve coroutine moves it into the
	/// customer's total and sets it back to 0; with three toppings that is 15, and the customer
	/// gets 15 + 5 = 20.
	/// </summary>
	public int CoinsCircular1;
	public int CoinsCircular2;
	public int CoinsSquare1;
	public int CoinsSquare2;
	public int GetStarsFactor;
	int NoOFSTars=0;

	/// <summary>
	/// ResetBurn sets the matching lane's timer back to 0, in the order of lanes 0..3 given here.
	/// </summary>
	public float circulerBakedTimer1=0;
	public float circulerBakedTimer2=0;
	public float squaredBakedTimer1=0;
	public float squaredBakedTimer2=0;

	int friesClickCount=0;
	bool friesTimerBool1;
	bool friesTimerBool2;
	bool friesTimerBool3;
	/// <summary>
	/// Start raises this to 0.015 when the "FriesMachine" pref is 1.
	/// </summary>
	private float FriesCookingTime=0.0125f;

	// Indexes into StaticVariables2.ItemsQuantity: stock N is entry N-1 (fries are entry 10).
	private int stock3=2;
	private int stock4=3;
	private int stock5=4;
	private int stock6=5;
	private int stock7=6;
	private int stock8=7;
	private int stock9=8;
	private int stock10=9;
	private int stock12=11;
	private int stock13=12;
	private int stock14=13;

	// A pizza keeps to its lane from maker to serve: circular 1, circular 2, square 1, square 2.
	// Lanes 1 use oven and reserve slot 1, lanes 2 slot 2.
	GameObject[] rawPizzas, bakedPizzas, reservedPizzas;
	Transform[] ovenParents;
	/// <summary>
	/// These are names of the tray objects that RawPizzaDropped looks up with GameObject.Find to
	/// re-parent a used maker; trayHomes holds the local positions under those trays.
	/// </summary>
	string[] trays={"circularTray1","circularTray2","squareTray1","squareTray2"};
	Vector3[] trayHomes={new Vector3(0.3f,3.4f,0f),new Vector3(0.3f,3.4f,0f),new Vector3(8f,5f,0f),new Vector3(2f,6f,0f)};
	// Where a pizza enters the oven and the reserve slot: where slotPopOutAnimation slides it from.
	Vector3[] ovenPlaces={new Vector3(6,50,0),new Vector3(1,-50,0),new Vector3(-3,50,0),new Vector3(-3,-50,0)};
	Vector3[] reservePlaces={new Vector3(359,-264,0),new Vector3(352,-299,0),new Vector3(362,-259,0),new Vector3(354,-296,0)};
	/// <summary>
	/// These are coroutine names started by string, so each one must match a method name exactly;
	/// the order follows the lanes.
	/// </summary>
	string[] serveRoutines={"CircularPizza1Serve","CircularPizza2Serve","SquarePizza1Serve","SquarePizza2Serve"};
	/// <summary>
	/// burntTimers holds method names for CancelInvoke, and burntImages holds names that ResetBurn
	/// looks up, both in lane order.
	/// </summary>
	string[] burntTimers={"BurntTimerCirculerBaked1","BurntTimerCirculerBaked2","BurntTimerSquaredBaked1","BurntTimerSquaredBaked2"};
	string[] burntImages={"BurntImageCircular1","BurntImageCircular2","BurntImageSquared1","BurntImageSquared2"};

	// The topping copies TouchTools2 drags, in the order of the pizzas' topping children 0..5,
	// with their icons and resting places.
	string[] toppingCopies={"movingKetchup","movingCheese","movingPeproni","movingOlive","movingCapricum","movingChicken"};
	string[] toppingIcons={"tomatoIcon","cheeseIcon","PepproniIcon","oliveIcon","CapricumIcon","MeatIcon"};
	Vector3[] toppingHomes={new Vector3(199,25,0),new Vector3(111,-33,0),new Vector3(118,-90,0),new Vector3(198,-94,0),new Vector3(128,-151,0),new Vector3(214,-150,0)};

	// Shakes 1..3 and fries 1..3 are the side items 1..6 that customers order.
	string[] glassRoutines={"ShakeGlass1Reposition","ShakeGlass2Reposition","ShakeGlass3Reposition"};
	Vector3[] glassHomes={new Vector3(-37,83,0),new Vector3(25,83,0),new Vector3(87,83,0)};

	/// <summary>
	/// Adds the bought stock, shows the shake counts and builds the lane tables, all before Update
	/// can hand over a drop.
	/// </summary>
	void Start () {
		MSState = GameObject.Find ("SoundEffects").GetComponent<SoundEffects> ();
		_gameManagerScript = FindObjectOfType<GameplayScript2> ();
		// The pizza kitchen's fries upgrade from the store cooks faster.
		if (PlayerPrefs.GetInt ("FriesMachine") == 1) {
			FriesCookingTime = 0.015f;
		}
		// The stock bought in the store ("StockValue") is delivered to every item once, here.
		for (int i = 0; i < StaticVariables2.ItemsQuantity.Length; i++) {
			// The pref is set to 0 right after the loop, so a later scene load does not add the
			// same stock again.
			StaticVariables2.ItemsQuantity [i] += PlayerPrefs.GetInt ("StockValue");
		}
		PlayerPrefs.SetInt ("StockValue", 0);
		for (int i = 0; i < 3; i++) {
			// The "{0:00}" format pads a count to two digits, so 7 shows as "07".
			GameObject.Find ("shake" + (i + 1) + "Count").GetComponent<Text> ().text = string.Format ("{0:00}", StaticVariables2.ItemsQuantity [stock12 + i]);
		}
		rawPizzas = new GameObject[]{ circularPizza1, circularPizza2, squaredPizza1, squaredPizza2 };
		bakedPizzas = new GameObject[]{ circularPizzaBaked1, circularPizzaBaked2, squaredPizzaBaked1, squaredPizzaBaked2 };
		reservedPizzas = new GameObject[]{ ReservedCircularPizza1, ReservedCircularPizza2, ReservedSquaredPizza1, ReservedSquaredPizza2 };
		// A popped-out pizza moves to the Canvas, so each bake puts it back under its oven.
		ovenParents = new Transform[4];
		// The parents are read here, before any pizza has been popped out, so each entry is that
		// pizza's oven.
		for (int i = 0; i < 4; i++) {
			ovenParents [i] = bakedPizzas [i].transform.parent;
		}
		// The topping flags outlive the scene; the baked overlays only show once baked.
		ResetBools ();
		FadeOutBakedItems ();
	}

	void Update () {
		// A drop counts only on the frame the left button goes up while TouchTools2 holds an item;
		// a release with nothing dragged is ignored.
		if (Input.GetMouseButtonUp (0) && TouchTools2.imageToMove) {
			RayCasting (TouchTools2.imageToMove);
		}
	}

	/// <summary>
	/// Acts on what the released item was dropped on, found by a line cast between two of its
	/// children. An item that is hidden away or locked ("NotMove") is not a drop.
	/// </summary>
	public void RayCasting(GameObject obj){
		if (!obj.activeInHierarchy || obj.tag == "NotMove")
			return;
		// Topping copies and side items are recognised by name, and pizzas by object identity; an
		// object that matches none of these is ignored.
		if (System.Array.IndexOf (toppingCopies, obj.name) >= 0) {
			ToppingDropped (obj);
		} else if (System.Array.IndexOf (rawPizzas, obj) >= 0) {
			RawPizzaDropped (obj, System.Array.IndexOf (rawPizzas, obj));
		} else if (System.Array.IndexOf (bakedPizzas, obj) >= 0) {
			BakedPizzaDropped (obj, System.Array.IndexOf (bakedPizzas, obj));
		} else if (System.Array.IndexOf (reservedPizzas, obj) >= 0) {
			ReservedPizzaDropped (obj, System.Array.IndexOf (reservedPizzas, obj));
		} else if (obj.name.StartsWith ("shakeGlass") || obj.name.StartsWith ("friesItem")) {
			SideItemDropped (obj);
		}
	}

	/// <summary>
	/// Casts a 2D line from child `from` to child `to` of the dragged object, against only the
	/// named layer, and returns the first collider's transform or null. The caller's choice of
	/// children sets the line's end points.
	/// </summary>
	Transform DropTarget(GameObject obj, int from, int to, string layer){
		// This draws the line only in the editor, as a visual aid; it has no effect on the hit.
		Debug.DrawLine (obj.transform.GetChild (from).position, obj.transform.GetChild (to).position, Color.green);
		RaycastHit2D hit = Physics2D.Linecast (obj.transform.GetChild (from).position, obj.transform.GetChild (to).position, 1 << LayerMask.NameToLayer (layer));
		// RaycastHit2D converts to true only when a collider was hit.
		spotted = hit;
		return hit ? hit.transform : null;
	}

	/// <summary>
	/// A topping copy on a raw pizza: the topping shows and its stock is spent. Each topping goes
	/// on a pizza once, and only while there is stock.
	/// </summary>
	void ToppingDropped(GameObject copy){
		int topping = System.Array.IndexOf (toppingCopies, copy.name);
		// This maps the topping number to its stock index; for example, topping 4 (capricum) gives
		// stock8, which is ItemsQuantity entry 7.
		int[] stocks = { stock3, stock4, stock5, stock6, stock8, stock10 };
		Transform pizza = DropTarget (copy, 0, 1, "BreadAndBun");
		// A copy whose image is off is still being returned, so it does nothing. With no stock
		// left, the drop is refused and nothing is spent.
		if (pizza == null || !copy.GetComponent<Image> ().enabled || StaticVariables2.ItemsQuantity [stocks [topping]] <= 0)
			return;
		// The hit must be one of the four raw pizza makers; anything else on the BreadAndBun layer
		// gives -1 and ends the drop.
		int lane = System.Array.IndexOf (rawPizzas, pizza.gameObject);
		// A topping that is already on the pizza is refused before any stock is spent.
		if (lane < 0 || ToppingFlag (lane, topping))
			return;
		ToppingFlag (lane, topping) = true;
		// Child `topping` of the maker is that topping's picture, in the same 0..5 order.
		pizza.GetChild (topping).GetComponent<Image> ().enabled = true;
		copy.GetComponent<Image> ().enabled = false;
		copy.transform.localPosition = toppingHomes [topping];
		GameObject icon = GameObject.Find (toppingIcons [topping]);
		// RayCasting ignores NotMove items, so the icon takes no drops while DelayAfterCollision
		// runs.
		icon.tag = "NotMove";
		StartCoroutine ("DelayAfterCollision", icon);
		// The stock is spent only after every check has passed.
		StaticVariables2.ItemsQuantity [stocks [topping]]--;
	}

	/// <summary>
	/// A raw pizza into its oven slot, when that slot is free: it bakes there. Into the dustbin:
	/// its toppings are thrown away. Either way the maker goes back to its tray, hidden.
	/// </summary>
	void RawPizzaDropped(GameObject raw, int lane){
		// Pizzas cast between their children 6 and 7 on the Character layer, where slots, the
		// dustbin and customers are all found.
		Transform target = DropTarget (raw, 6, 7, "Character");
		if (target == null)
			return;
		// Lanes 0 and 2 use slot1 and lanes 1 and 3 use slot2. The slot is free only when neither
		// the circular nor the square baked pizza of that slot is active; for lane 3, that means
		// bakedPizzas[1] and bakedPizzas[3].
		if (target.name == "slot" + (lane % 2 + 1) && !bakedPizzas [lane % 2].activeSelf && !bakedPizzas [lane % 2 + 2].activeSelf) {
			GameObject baked = bakedPizzas [lane];
			// Re-parenting undoes the move to the Canvas from an earlier pop-out, so the pizza
			// sits in its oven again.
			baked.transform.parent = ovenParents [lane];
			baked.transform.localPosition = ovenPlaces [lane];
			// While tagged NotMove, RayCasting ignores drops of the baking pizza.
			baked.tag = "NotMove";
			baked.SetActive (true);
			PizzaPlacementAndReseting (raw, baked);
			// Clears any burn left in this lane by the previous pizza before the new bake starts
			// its own.
			ResetBurn (lane);
			StartCoroutine ("SlotAnimationStart", target.gameObject);
			StartCoroutine ("BurntAnimation", baked);
		} else if (target.name == "dustbin") {
			DustbinCollisionBeforeBaked (raw);
			StartCoroutine ("DustBinAnimation", target.gameObject);
		} else {
			return;
		}
		// The flags are cleared after either outcome, so the lane's next pizza takes every topping
		// again.
		for (int i = 0; i <= 5; i++) {
			ToppingFlag (lane, i) = false;
		}
		raw.transform.parent = GameObject.Find (trays [lane]).transform;
		raw.transform.localPosition = trayHomes [lane];
		raw.SetActive (false);
	}

	/// <summary>
	/// A popped-out pizza to a customer, into its reserve slot (when free), or into the dustbin. A
	/// burnt pizza can only be thrown away.
	/// </summary>
	void BakedPizzaDropped(GameObject baked, int lane){
		Transform target = DropTarget (baked, 6, 7, "Character");
		if (target == null)
			return;
		// The dustbin is checked before the burn, so a burnt pizza can still be thrown away.
		if (target.name == "dustbin") {
			ResetBurn (lane);
			DustbinCollisionAfterBaked (baked);
			StartCoroutine ("DustBinAnimation", target.gameObject);
			baked.SetActive (false);
		} else if (IsBurnt (lane)) {
			return;
		} else if (target.name.StartsWith ("Maincharacter")) {
			// The pizza is cleared and hidden only when the serve went through; a pizza that does
			// not match stays where it is.
			if (ServePizza (baked, lane, target.gameObject)) {
				DustbinCollisionAfterBaked (baked);
				baked.SetActive (false);
			}
		} else if (target.name == "popOutReservedPizza" + (lane % 2 + 1) && !reservedPizzas [lane % 2].activeSelf && !reservedPizzas [lane % 2 + 2].activeSelf) {
			GameObject reserved = reservedPizzas [lane];
			reserved.transform.parent = GameObject.Find ("Canvas").transform;
			reserved.transform.localPosition = reservePlaces [lane];
			// Sibling index 16 sets where the reserved pizza draws among the Canvas children.
			reserved.transform.SetSiblingIndex (16);
			reserved.tag = "NotMove";
			reserved.SetActive (true);
			// Slot 1 lanes use one routine that copies, clears, restores alpha and hides the
			// overlays. Slot 2 lanes copy and clear first, so DustbinCollisionAfterBaked then
			// finds no toppings enabled and only its overlay loop acts.
			if (lane % 2 == 0) {
				ReservedPizzaPlacementAndReseting (baked, reserved);
			} else {
				Reserved2PizzaPlacementAndReseting (baked, reserved);
				DustbinCollisionAfterBaked (baked);
			}
			// The reserve slot's button becomes interactable once it holds a pizza.
			target.GetComponent<Button> ().interactable = true;
			baked.SetActive (false);
		}
	}

	/// <summary>
	/// Handles a reserved pizza: into the dustbin, or to a customer whose recipe it matches. Both
	/// cases reach the clear-and-hide at the end. A drop on anything else, or on a customer it does
	/// not match, leaves it as it is. Its lane is its index in reservedPizzas, which follows the
	/// same lane order.
	/// </summary>
	void ReservedPizzaDropped(GameObject reserved, int lane){
		Transform target = DropTarget (reserved, 6, 7, "Character");
		if (target == null)
			return;
		if (target.name == "dustbin") {
			StartCoroutine ("DustBinAnimation", target.gameObject);
		} else if (!target.name.StartsWith ("Maincharacter") || !ServePizza (reserved, lane, target.gameObject)) {
			return;
		}
		DustbinCollisionAfterReserved (reserved);
		reserved.SetActive (false);
	}

	/// <summary>
	/// Serves a pizza whose toppings match the customer's order: the order is taken off and the
	/// lane's serve pays the customer this pizza's value. A pizza that does not match stays.
	/// </summary>
	bool ServePizza(GameObject pizza, int lane, GameObject customer){
		// The seat is the number after "Maincharacter", so "Maincharacter3" gives 3, which is used
		// as index 2 into CustomerRecipes; int.Parse throws if the suffix is not a number.
		int seat = int.Parse (customer.name.Substring ("Maincharacter".Length));
		string recipe = StaticVariables2.CustomerRecipes [seat - 1];
		// Six empty codes are filled from the pizza by UnbakedPizzaCollide, one entry per topping
		// slot.
		string[] order = { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
		UnbakedPizzaCollide (pizza, order, 0);
		// A seat with an empty recipe gets no pizza, and print writes "Dint Match" to the log.
		if (string.IsNullOrEmpty (recipe) || !CheckString (recipe, order.Length, 0, order)) {
			print ("Dint Match");
			return false;
		}
		// Clearing the recipe makes a second pizza for the same seat fail the empty-recipe check.
		StaticVariables2.CustomerRecipes [seat - 1] = string.Empty;
		GameObject.Find ("order" + seat + "Image1").GetComponent<Image> ().enabled = false;
		// The value is 5 for each non-empty code, so three toppings give 15, which the serve
		// coroutine pays out plus 5.
		PizzaCoins (lane) = 5 * System.Array.FindAll (order, code => code != string.Empty).Length;
		StartCoroutine (serveRoutines [lane], customer);
		return true;
	}

	/// <summary>
	/// A shake (side items 1..3) or fries (4..6) to a customer who ordered it: that order slot is
	/// cleared, the customer is worth 10 (shake) or 5 (fries) more, and the glass or fries go back.
	/// </summary>
	void SideItemDropped(GameObject item){
		// The code is the name's last digit, plus 3 for fries: "shakeGlass2" gives 2 and
		// "friesItem2" gives 5.
		int code = int.Parse (item.name.Substring (item.name.Length - 1)) + (item.name.StartsWith ("friesItem") ? 3 : 0);
		// Side items cast between children 1 and 2, not the 6 and 7 that pizzas use.
		Transform customer = DropTarget (item, 1, 2, "Character");
		// An item whose image is off has already been served and is on its way back.
		if (customer == null || !customer.name.StartsWith ("Maincharacter") || !item.GetComponent<Image> ().enabled)
			return;
		int seat = int.Parse (customer.name.Substring ("Maincharacter".Length));
		string slot;
		// The first side item is matched first, and the second only on a two-item order; with both
		// items coded 4, the first drop clears the first item and the next drop clears the second.
		if (OtherItem (seat, false) == code) {
			// Setting the item to 0 marks it served, since no item code (1..6) matches 0.
			OtherItem (seat, false) = 0;
			slot = "Image2";
		} else if (OrderQuantity (seat) == 2 && OtherItem (seat, true) == code) {
			OtherItem (seat, true) = 0;
			slot = "Image3";
		} else {
			return;
		}
		// A side item lowers the serving count here directly, while a pizza lowers it inside its
		// serve coroutine.
		OrderServingCount (seat)--;
		CustomerCoins (seat) += code <= 3 ? 10 : 5;
		GameObject.Find ("order" + seat + slot).GetComponent<Image> ().enabled = false;
		// A shake glass goes home hidden and locked, and its coroutine shows it and re-enables its
		// button after 0.2 s. Fries are hidden, locked and sent home through FriesReposition.
		if (code <= 3) {
			item.tag = "NotMove";
			item.GetComponent<Image> ().enabled = false;
			item.transform.localPosition = glassHomes [code - 1];
			StartCoroutine (glassRoutines [code - 1], item);
		} else {
			FriesDone (item.GetComponent<RectTransform> ());
			FriesDoneFunction (item);
			StartCoroutine ("FriesReposition", item);
		}
		StartCoroutine ("CharacterServed", customer.gameObject);
		StartCoroutine ("HealthRefill", customer.gameObject);
	}

	// The burn of the pizza in a lane's oven is over: timer, flags and burnt picture.
	void ResetBurn(int lane){
		// CancelInvoke stops every pending Invoke of this lane's burn timer method on this
		// component.
		CancelInvoke (burntTimers [lane]);
		// GameObject.Find returns only active objects, so this burnt image's object has to stay
		// active for the lookup to work.
		GameObject.Find (burntImages [lane]).GetComponent<Image> ().enabled = false;
		if (lane == 0) {
			// The chained assignment sets both of the lane's burn flags to false.
			StaticVariables2.isCollideBurntCirculerBaked1 = StaticVariables2.stopBurntCirculerBaked1 = false;
			circulerBakedTimer1 = 0;
		} else if (lane == 1) {
			StaticVariables2.isCollideBurntCirculerBaked2 = StaticVariables2.stopBurntCirculerBaked2 = false;
			circulerBakedTimer2 = 0;
		} else if (lane == 2) {
			StaticVariables2.isCollideBurntSquaredBaked1 = StaticVariables2.stopBurntSquaredBaked1 = false;
			squaredBakedTimer1 = 0;
		} else {
			StaticVariables2.isCollideBurntSquaredBaked2 = StaticVariables2.stopBurntSquaredBaked2 = false;
			squaredBakedTimer2 = 0;
		}
	}

	/// <summary>
	/// Lane 3, or any value not 0..2, reads the square 2 flag.
	/// </summary>
	bool IsBurnt(int lane){
		return lane == 0 ? StaticVariables2.isCollideBurntCirculerBaked1 : lane == 1 ? StaticVariables2.isCollideBurntCirculerBaked2 : lane == 2 ? StaticVariables2.isCollideBurntSquaredBaked1 : StaticVariables2.isCollideBurntSquaredBaked2;
	}

	/// <summary>
	/// Returns a reference so callers can assign to the lane's field; any lane other than 0..2
	/// gives CoinsSquare2.
	/// </summary>
	ref int PizzaCoins(int lane){
		if (lane == 0) return ref CoinsCircular1;
		if (lane == 1) return ref CoinsCircular2;
		if (lane == 2) return ref CoinsSquare1;
		return ref CoinsSquare2;
	}

	/// <summary>
	/// Any seat other than 1..3 gives customer 4's field.
	/// </summary>
	ref int CustomerCoins(int seat){
		if (seat == 1) return ref CoinsForCustomer1;
		if (seat == 2) return ref CoinsForCustomer2;
		if (seat == 3) return ref CoinsForCustomer3;
		return ref CoinsForCustomer4;
	}

	// A customer's first side item, or the second one (third) on a two-item order.
	ref int OtherItem(int seat, bool third){
		// Each line picks between the seat's two GameplayScript2 fields and returns a reference,
		// so SideItemDropped can clear the one that matched.
		if (seat == 1) return ref third ? ref GameplayScript2.ThirdRecipeItems1 : ref GameplayScript2.OtherRecipeItems1;
		if (seat == 2) return ref third ? ref GameplayScript2.ThirdRecipeItems2 : ref GameplayScript2.OtherRecipeItems2;
		if (seat == 3) return ref third ? ref GameplayScript2.ThirdRecipeItems3 : ref GameplayScript2.OtherRecipeItems3;
		return ref third ? ref GameplayScript2.ThirdRecipeItems4 : ref GameplayScript2.OtherRecipeItems4;
	}

	/// <summary>
	/// SideItemDropped compares this with 2 to decide whether the second side item may be matched.
	/// </summary>
	int OrderQuantity(int seat){
		return seat == 1 ? StaticVariables2.randOrderQuantity1 : seat == 2 ? StaticVariables2.randOrderQuantity2 : seat == 3 ? StaticVariables2.randOrderQuantity3 : StaticVariables2.randOrderQuantity4;
	}

	/// <summary>
	/// Any seat other than 1..3 gives seat 4's count.
	/// </summary>
	ref int OrderServingCount(int seat){
		if (seat == 1) return ref StaticVariables2.orderServingCount1;
		if (seat == 2) return ref StaticVariables2.orderServingCount2;
		if (seat == 3) return ref StaticVariables2.orderServingCount3;
		return ref StaticVariables2.orderServingCount4;
	}

	// Whether a lane's pizza already has a topping (0 ketchup, 1 cheese, 2 peproni, 3 olives,
	// 4 capricum, 5 meat).
	ref bool ToppingFlag(int lane, int topping){
		// The key is lane * 6 + topping; lane 2 with topping 3 gives 15, which is
		// squarePizzaOliveBool1, and any key from 23 up gives the last flag.
		switch (lane * 6 + topping) {
		case 0: return ref StaticVariables2.circularPizzaKetchupBool1;
		case 1: return ref StaticVariables2.circularPizzaCheeseBool1;
		case 2: return ref StaticVariables2.circularPizzaPeproniBool1;
		case 3: return ref StaticVariables2.circularPizzaOliveBool1;
		case 4: return ref StaticVariables2.circularPizzaCapricumBool1;
		case 5: return ref StaticVariables2.circularPizzaChickenBool1;
		case 6: return ref StaticVariables2.circularPizzaKetchupBool2;
		case 7: return ref StaticVariables2.circularPizzaCheeseBool2;
		case 8: return ref StaticVariables2.circularPizzaPeproniBool2;
		case 9: return ref StaticVariables2.circularPizzaOliveBool2;
		case 10: return ref StaticVariables2.circularPizzaCapricumBool2;
		case 11: return ref StaticVariables2.circularPizzaChickenBool2;
		case 12: return ref StaticVariables2.squarePizzaKetchupBool1;
		case 13: return ref StaticVariables2.squarePizzaCheeseBool1;
		case 14: return ref StaticVariables2.squarePizzaPeproniBool1;
		case 15: return ref StaticVariables2.squarePizzaOliveBool1;
		case 16: return ref StaticVariables2.squarePizzaCapricumBool1;
		case 17: return ref StaticVariables2.squarePizzaChickenBool1;
		case 18: return ref StaticVariables2.squarePizzaKetchupBool2;
		case 19: return ref StaticVariables2.squarePizzaCheeseBool2;
		case 20: return ref StaticVariables2.squarePizzaPeproniBool2;
		case 21: return ref StaticVariables2.squarePizzaOliveBool2;
		case 22: return ref StaticVariables2.squarePizzaCapricumBool2;
		default: return ref StaticVariables2.squarePizzaChickenBool2;
		}
	}

	/// <summary>
	/// Waits one frame, then pays the customer whose name matches: the lane's pizza value plus 5,
	/// with the lane value set back to 0 and that seat's serving count lowered. Any other name gets
	/// no coins, but CharacterServed and HealthRefill still start. The three routines after this
	/// one differ only in which lane field they pay out.
	/// </summary>
	IEnumerator CircularPizza1Serve(GameObject obj){

		yield return new WaitForSeconds(0f);

		if (obj.transform.gameObject.name == "Maincharacter1") {

			CoinsForCustomer1+=CoinsCircular1;
			CoinsCircular1 = 0;
			CoinsForCustomer1+=5;
			StaticVariables2.orderServingCount1--;
		}
		else if (obj.transform.gameObject.name == "Maincharacter2") {
			CoinsForCustomer2+=CoinsCircular1;
			CoinsCircular1 = 0;
			CoinsForCustomer2+=5;
			StaticVariables2.orderServingCount2--;
		}

		else if (obj.transform.gameObject.name == "Maincharacter3") {
			StaticVariables2.orderServingCount3--;
			CoinsForCustomer3+=CoinsCircular1;
			CoinsCircular1 = 0;
			CoinsForCustomer3+=5;
		}

		else if (obj.transform.gameObject.name == "Maincharacter4") {
			StaticVariables2.orderServingCount4--;
			CoinsForCustomer4+=CoinsCircular1;
			CoinsCircular1 = 0;
			CoinsForCustomer4+=5;
		}

		StartCoroutine ("CharacterServed", obj.transform.gameObject);
		StartCoroutine ("HealthRefill", obj.transform.gameObject);

	}

	/// <summary>
	/// Pays from CoinsCircular2 in the same way as CircularPizza1Serve.
	/// </summary>
	IEnumerator CircularPizza2Serve(GameObject obj){

		yield return new WaitForSeconds(0f);

		if (obj.transform.gameObject.name == "Maincharacter1") {

			CoinsForCustomer1+=CoinsCircular2;
			CoinsCircular2 = 0;
			CoinsForCustomer1+=5;
			StaticVariables2.orderServingCount1--;
		}
		else if (obj.transform.gameObject.name == "Maincharacter2") {
			CoinsForCustomer2+=CoinsCircular2;
			CoinsCircular2 = 0;
			CoinsForCustomer2+=5;
			StaticVariables2.orderServingCount2--;
		}

		else if (obj.transform.gameObject.name == "Maincharacter3") {
			StaticVariables2.orderServingCount3--;
			CoinsForCustomer3+=CoinsCircular2;
			CoinsCircular2 = 0;
			CoinsForCustomer3+=5;
		}

		else if (obj.transform.gameObject.name == "Maincharacter4") {
			StaticVariables2.orderServingCount4--;
			CoinsForCustomer4+=CoinsCircular2;
			CoinsCircular2 = 0;
			CoinsForCustomer4+=5;
		}
		StartCoroutine ("CharacterServed", obj.transform.gameObject);
		StartCoroutine ("HealthRefill", obj.transform.gameObject);
	}

	/// <summary>
	/// Pays from CoinsSquare1 in the same way as CircularPizza1Serve.
	/// </summary>
	IEnumerator SquarePizza1Serve(GameObject obj){

		yield return new WaitForSeconds(0f);

		if (obj.transform.gameObject.name == "Maincharacter1") {

			CoinsForCustomer1+=CoinsSquare1;
			CoinsSquare1 = 0;
			CoinsForCustomer1+=5;
			StaticVariables2.orderServingCount1--;
		}
		else if (obj.transform.gameObject.name == "Maincharacter2") {
			CoinsForCustomer2+=CoinsSquare1;
			CoinsSquare1 = 0;
			CoinsForCustomer2+=5;
			StaticVariables2.orderServingCount2--;
		}

		else if (obj.transform.gameObject.name == "Maincharacter3") {
			StaticVariables2.orderServingCount3--;
			CoinsForCustomer3+=CoinsSquare1;
			CoinsSquare1 = 0;
			CoinsForCustomer3+=5;
		}

		else if (obj.transform.gameObject.name == "Maincharacter4") {
			StaticVariables2.orderServingCount4--;
			CoinsForCustomer4+=CoinsSquare1;
			CoinsSquare1 = 0;
			CoinsForCustomer4+=5;
		}

		StartCoroutine ("CharacterServed", obj.transform.gameObject);
		StartCoroutine ("HealthRefill", obj.transform.gameObject);
	}

	/// <summary>
	/// Pays from CoinsSquare2 in the same way as CircularPizza1Serve.
	/// </summary>
	IEnumerator SquarePizza2Serve(GameObject obj){

		yield return new WaitForSeconds(0f);

		if (obj.transform.gameObject.name == "Maincharacter1") {

			CoinsForCustomer1+=CoinsSquare2;
			CoinsSquare2 = 0;
			CoinsForCustomer1+=5;
			StaticVariables2.orderServingCount1--;
		}
		else if (obj.transform.gameObject.name == "Maincharacter2") {
			CoinsForCustomer2+=CoinsSquare2;
			CoinsSquare2 = 0;
			CoinsForCustomer2+=5;
			StaticVariables2.orderServingCount2--;
		}

		else if (obj.transform.gameObject.name == "Maincharacter3") {
			StaticVariables2.orderServingCount3--;
			CoinsForCustomer3+=CoinsSquare2;
			CoinsSquare2 = 0;
			CoinsForCustomer3+=5;
		}

		else if (obj.transform.gameObject.name == "Maincharacter4") {
			StaticVariables2.orderServingCount4--;
			CoinsForCustomer4+=CoinsSquare2;
			CoinsSquare2 = 0;
			CoinsForCustomer4+=5;
		}

		StartCoroutine ("CharacterServed", obj.transform.gameObject);
		StartCoroutine ("HealthRefill", obj.transform.gameObject);
	}

	/// <summary>
	/// Hides a served fries item and tags it NotMove, so RayCasting ignores it until
	/// FriesReposition untags it.
	/// </summary>
	void FriesDoneFunction(GameObject obj){

		obj.tag = "NotMove";
		obj.GetComponent<Image> ().enabled = false;
	}

	/// <summary>
	/// Runs 0.2 s after its shake is served; the glass stays tagged NotMove here, since only its
	/// image and button are turned back on.
	/// </summary>
	IEnumerator ShakeGlass1Reposition(GameObject obj){

		yield return new WaitForSeconds(0.2f);
		obj.GetComponent<Image>().enabled = true;
		shakeButton1.GetComponent<Button>().interactable = true;

	}

	IEnumerator ShakeGlass2Reposition(GameObject obj){

		yield return new WaitForSeconds(0.2f);
		obj.GetComponent<Image>().enabled = true;
		shakeButton2.GetComponent<Button>().interactable = true;

	}

	IEnumerator ShakeGlass3Reposition(GameObject obj){

		yield return new WaitForSeconds(0.2f);
		obj.GetComponent<Image>().enabled = true;
		shakeButton3.GetComponent<Button>().interactable = true;

	}

	/// <summary>
	/// Lifts the fries counter to the top, then after 0.1 s untags the item and moves it home by
	/// name. After another 0.5 s the item is deactivated. A name other than friesItem1..3 is not
	/// moved.
	/// </summary>
	IEnumerator FriesReposition(GameObject obj){

		friesCounter.transform.SetAsLastSibling();
		yield return new WaitForSeconds(0.1f);
		obj.tag = "Untagged";
		if (obj.name == "friesItem1")
			obj.transform.localPosition = new Vector2(-276, -148.0f);
		else if (obj.name == "friesItem2")
			obj.transform.localPosition = new Vector2(-358, -149.0f);
		else if (obj.name == "friesItem3")
			obj.transform.localPosition = new Vector2(-433, -148.0f);

		yield return new WaitForSeconds(0.5f);
		obj.SetActive (false);
	}

	/// <summary>
	/// Moves each enabled topping image (children 0..5) from fromPizza to toPizza; a topping
	/// already on toPizza stays enabled.
	/// </summary>
	public void PizzaPlacementAndReseting(GameObject fromPizza, GameObject toPizza){

		// The copy runs before the clear. Clearing first would lose which of children 0..5 were
		// enabled, and nothing would transfer to toPizza.
		for (var i = 0; i <= 5; i++){
			if(fromPizza.transform.GetChild(i).GetComponent<Image>().enabled){
				toPizza.transform.GetChild(i).GetComponent<Image>().enabled = true;
			}
		}

		// This checks fromPizza again, so only the toppings that were just copied get disabled.
		for (var i = 0; i <= 5; i++){
			if(fromPizza.transform.GetChild(i).GetComponent<Image>().enabled){
				fromPizza.transform.GetChild(i).GetComponent<Image>().enabled = false;
			}
		}
	}

	/// <summary>
	/// Moves the toppings as PizzaPlacementAndReseting does, but also puts each cleared topping's
	/// alpha back to 1, which undoes the slot timer's fade. It also sets each enabled baked overlay
	/// (children 9..14) to alpha 0. CrossFadeAlpha with a duration of 0 applies at once.
	/// </summary>
	public void ReservedPizzaPlacementAndReseting(GameObject fromPizza, GameObject toPizza){


		for (var i = 0; i <= 5; i++){
			if(fromPizza.transform.GetChild(i).GetComponent<Image>().enabled){
				toPizza.transform.GetChild(i).GetComponent<Image>().enabled = true;
			}
		}

		for (var i = 0; i <= 5; i++){
			if(fromPizza.transform.GetChild(i).GetComponent<Image>().enabled){
				fromPizza.transform.GetChild(i).GetComponent<Image>().enabled = false;
				fromPizza.transform.GetChild(i).GetComponent<Image>().CrossFadeAlpha(1.0f, 0.0f, true);
			}
		}

		for (var i = 9; i <= 14; i++){
			if(fromPizza.transform.GetChild(i).GetComponent<Image>().enabled){
				fromPizza.transform.GetChild(i).GetComponent<Image>().CrossFadeAlpha(0.0f, 0.0f, true);
			}
		}
	}

	/// <summary>
	/// Hides a raw pizza's toppings; the slot timers fade only baked pizzas, so no alpha needs
	/// restoring.
	/// </summary>
	public void DustbinCollisionBeforeBaked(GameObject pizza){


		for (var i = 0; i <= 5; i++){
			if(pizza.transform.GetChild(i).GetComponent<Image>().enabled){
				pizza.transform.GetChild(i).GetComponent<Image>().enabled = false;
			}
		}
	}

	/// <summary>
	/// Clears a baked pizza without copying: toppings hidden at alpha 1, enabled overlays 9..14 at
	/// alpha 0. It serves the dustbin, a served pizza and the slot 2 reserve path.
	/// </summary>
	public void DustbinCollisionAfterBaked(GameObject pizza){

		for (var i = 0; i <= 5; i++){
			if(pizza.transform.GetChild(i).GetComponent<Image>().enabled){
				pizza.transform.GetChild(i).GetComponent<Image>().enabled = false;
				pizza.transform.GetChild(i).GetComponent<Image>().CrossFadeAlpha(1.0f, 0.0f, true);
			}
		}

		for (var i = 9; i <= 14; i++){
			if(pizza.transform.GetChild(i).GetComponent<Image>().enabled){
				pizza.transform.GetChild(i).GetComponent<Image>().CrossFadeAlpha(0.0f, 0.0f, true);
			}
		}
	}

	/// <summary>
	/// Hides only the reserved pizza's toppings (children 0..5) and leaves its other children as
	/// they are.
	/// </summary>
	public void DustbinCollisionAfterReserved(GameObject pizza){



		for (var i = 0; i <= 5; i++){
			if(pizza.transform.GetChild(i).GetComponent<Image>().enabled){
				pizza.transform.GetChild(i).GetComponent<Image>().enabled = false;
			}
		}
	}



	/// <summary>
	/// Copies and clears children 0..5 like PizzaPlacementAndReseting; BakedPizzaDropped follows it
	/// with DustbinCollisionAfterBaked.
	/// </summary>
	public void Reserved2PizzaPlacementAndReseting(GameObject fromPizza, GameObject toPizza){


			for (var i = 0; i <= 5; i++){
				if(fromPizza.transform.GetChild(i).GetComponent<Image>().enabled){
					toPizza.transform.GetChild(i).GetComponent<Image>().enabled = true;
				}
			}

			for (var i = 0; i <= 5; i++){
				if(fromPizza.transform.GetChild(i).GetComponent<Image>().enabled){
					fromPizza.transform.GetChild(i).GetComponent<Image>().enabled = false;
				}
			}
	}

	/// <summary>
	/// After 0.5 s this plays the sound and shows the slot image, then ticks the slot timer every
	/// 0.1 s; any slot name other than "slot1" drives slot 2.
	/// </summary>
	IEnumerator SlotAnimationStart(GameObject obj){

		yield return new WaitForSeconds (0.5f);
		MSState.audioClipSound (8, 0.0f);
		obj.transform.GetComponent<Image> ().enabled = true;
		if(obj.name == "slot1")
			InvokeRepeating ("StartSlot1TimerAnimation", 0.1f, 0.1f);
		else
			InvokeRepeating ("StartSlot2TimerAnimation", 0.1f, 0.1f);
	}


	/// <summary>
	/// Each unpaused tick adds 0.02 to the fill, so a bake takes about 50 ticks (some 5 s at the
	/// 0.1 s repeat). While paused, the tick does nothing but keeps repeating, so the bake resumes
	/// where it left off.
	/// </summary>
	public void StartSlot1TimerAnimation(){
		if (!StaticVariables2.PauseCharacterAnimAndTime) {
			
			GameObject.Find ("slot1TimerBack").GetComponent<Image> ().enabled = true;
			if (GameObject.Find ("slot1Timer").GetComponent<Image> ().fillAmount < 1.0f) {
				GameObject.Find ("slot1Timer").GetComponent<Image> ().fillAmount += 0.02f;
			
				// Fade-in rises from 0 as fade-out falls from 1, and the full branch resets them
				// to those values for the next bake.
				StaticVariables2.fadeInBakedSlot1 += 0.02f;
				StaticVariables2.fadeOutBakedSlot1 -= 0.02f;

				// Only one of slot 1's pizzas can be active, since RawPizzaDropped bakes into a
				// slot only when both are inactive. Child 10 fades in whether or not its topping
				// is on.
				if (circularPizzaBaked1.activeSelf) {
					circularPizzaBaked1.transform.GetChild (10).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeInBakedSlot1, 0.0f, true);
				} else if (squaredPizzaBaked1.activeSelf) {
					squaredPizzaBaked1.transform.GetChild (10).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeInBakedSlot1, 0.0f, true);
				}

				for (var i = 0; i <= 5; i++) {
					if (circularPizzaBaked1.activeSelf) {
						if (circularPizzaBaked1.transform.GetChild (i).GetComponent<Image> ().enabled) {
							circularPizzaBaked1.transform.GetChild (i).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeOutBakedSlot1, 0.0f, true);
						}
					} else if (squaredPizzaBaked1.activeSelf) {
						if (squaredPizzaBaked1.transform.GetChild (i).GetComponent<Image> ().enabled) {
							squaredPizzaBaked1.transform.GetChild (i).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeOutBakedSlot1, 0.0f, true);
						}
					}
				}


				// Overlay 9 + k belongs to topping k, so topping 3 (olive) fades in child 12.
				int j = 9;
				int k = 0;
				for (var i = j; i <= 14; i++, k++) {
					if (circularPizzaBaked1.activeSelf) {
						if (circularPizzaBaked1.transform.GetChild (k).GetComponent<Image> ().enabled) {
							circularPizzaBaked1.transform.GetChild (i).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeInBakedSlot1, 0.0f, true);
						}
					} else if (squaredPizzaBaked1.activeSelf) {
						if (squaredPizzaBaked1.transform.GetChild (k).GetComponent<Image> ().enabled) {
							squaredPizzaBaked1.transform.GetChild (i).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeInBakedSlot1, 0.0f, true);
						}
					}
				}
				
			} else {
				// Once the fill is full, the repeat stops, the timer hides and resets to 0, and
				// popOutPizza1 becomes clickable.
				CancelInvoke ("StartSlot1TimerAnimation");
				GameObject.Find ("slot1TimerBack").GetComponent<Image> ().enabled = false;
				GameObject.Find ("slot1Timer").GetComponent<Image> ().fillAmount = 0;
				GameObject.Find ("popOutPizza1").GetComponent<Button> ().interactable = true;

				StaticVariables2.fadeInBakedSlot1 = 0.0f;
				StaticVariables2.fadeOutBakedSlot1 = 1.0f;


			}
		}
	}

	/// <summary>
	/// Works as StartSlot1TimerAnimation does, for slot 2's pizzas, timer and popOutPizza2.
	/// </summary>
	public void StartSlot2TimerAnimation(){
		if (!StaticVariables2.PauseCharacterAnimAndTime) {
			GameObject.Find ("slot2TimerBack").GetComponent<Image> ().enabled = true;
			if (GameObject.Find ("slot2Timer").GetComponent<Image> ().fillAmount < 1.0f) {
				GameObject.Find ("slot2Timer").GetComponent<Image> ().fillAmount += 0.02f;
				StaticVariables2.fadeInBakedSlot2 += 0.02f;
				StaticVariables2.fadeOutBakedSlot2 -= 0.02f;


				if (circularPizzaBaked2.activeSelf) {
					circularPizzaBaked2.transform.GetChild (10).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeInBakedSlot2, 0.0f, true);
				} else if (squaredPizzaBaked2.activeSelf) {
					squaredPizzaBaked2.transform.GetChild (10).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeInBakedSlot2, 0.0f, true);
				}


				for (var i = 0; i <= 5; i++) {
					if (circularPizzaBaked2.activeSelf) {
						if (circularPizzaBaked2.transform.GetChild (i).GetComponent<Image> ().enabled) {
							circularPizzaBaked2.transform.GetChild (i).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeOutBakedSlot2, 0.0f, true);
						}
					} else if (squaredPizzaBaked2.activeSelf) {
						if (squaredPizzaBaked2.transform.GetChild (i).GetComponent<Image> ().enabled) {
							squaredPizzaBaked2.transform.GetChild (i).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeOutBakedSlot2, 0.0f, true);
						}
					}
				}

				int j = 9;
				int k = 0;
				for (var i = j; i <= 14; i++, k++) {
					if (circularPizzaBaked2.activeSelf) {
						if (circularPizzaBaked2.transform.GetChild (k).GetComponent<Image> ().enabled) {
							circularPizzaBaked2.transform.GetChild (i).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeInBakedSlot2, 0.0f, true);
						}
					} else if (squaredPizzaBaked2.activeSelf) {
						if (squaredPizzaBaked2.transform.GetChild (k).GetComponent<Image> ().enabled) {
							squaredPizzaBaked2.transform.GetChild (i).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeInBakedSlot2, 0.0f, true);
						}
					}
				}

			} else {
				CancelInvoke ("StartSlot2TimerAnimation");
				GameObject.Find ("slot2TimerBack").GetComponent<Image> ().enabled = false;
				GameObject.Find ("slot2Timer").GetComponent<Image> ().fillAmount = 0;
				GameObject.Find ("popOutPizza2").GetComponent<Button> ().interactable = true;
				StaticVariables2.fadeInBakedSlot2 = 0.0f;
				StaticVariables2.fadeOutBakedSlot2 = 1.0f;
			}
		}
	}

	public void slotClicked(GameObject image){
		
	}
}
