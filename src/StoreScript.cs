/*
 * Runs the in-game store popup. Opening it pauses the game and slides the panel in, four tab
 * buttons show one purchase panel at a time, and closing resumes play and slides it out. Machine
 * upgrades, stock and candies are paid for with a coin balance kept in PlayerPrefs under
 * "TotalCoins". Each purchase reads that balance, writes the reduced value back and refreshes the
 * coin label. Coin packs go through GSSInAppPurchases, which reports back to PurchaseSuccessful or
 * PurchaseFailed on this object. Start re-applies upgraded machine sprites from the stored flags
 * so earlier purchases still show after a scene load.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Implements IGSSInAppPurchases so that this component can be passed as the callback target to
/// GSSInAppPurchases.PurchaseItem.
/// </summary>
public class StoreScript : MonoBehaviour, IGSSInAppPurchases
{
	// Initial Store Playground Objects
	public GameObject TransBg;
	public GameObject StorePopup;

	public GameObject TaskPopup;

	/// <summary>
	/// Tab header image; its sprite is swapped to Rectangle1 through Rectangle4 to mark the
	/// selected store tab.
	/// </summary>
	public GameObject Rectangle;
	public Sprite Rectangle1;
	public Sprite Rectangle2;
	public Sprite Rectangle3;
	public Sprite Rectangle4;

	/// <summary>
	/// Tab content panels; each StoreButton method activates one of these four and deactivates the
	/// other three.
	/// </summary>
	public GameObject CoinsPurchase;
	public GameObject CandyPurchase;
	public GameObject UpgradeMachines;
	public GameObject SuppliesMachines;

	// Accumulated Coins in this scene
	public GameObject TotalAccCoins;

    // Upgradable Machines for Object1 
    public GameObject shakesMachine;
	public GameObject OvenMachine;
	/// <summary>
	/// Three fries machine objects that are upgraded together; both fries purchase paths and Start
	/// set all three sprites at once.
	/// </summary>
	public GameObject friesMachine1;
	public GameObject friesMachine2;
	public GameObject friesMachine3;
	public Sprite NewShakeMachine;
	public Sprite friesMachineSprite1;
	public Sprite friesMachineSprite2;
	public Sprite friesMachineSprite3;
	public Sprite NewOvenMachine;

	// Upgradable Machines for Object2
	public GameObject CoffeeMachine;
	public Sprite NewCoffeeMachine ;
	public GameObject DrinksMachine;
	public Sprite NewDrinksMachine;

    /// <summary>
    /// CandyText shows the stored "CandiesCount", and CandyJar is activated after any successful
    /// candy purchase.
    /// </summary>
    public GameObject CandyText;
    public GameObject CandyJar;

	private bool CallBackBool = false;


	/// <summary>
	/// Reads the persisted upgrade flags, which are 0 when a key is missing, and swaps in the
	/// upgraded sprite for each flag equal to 1. Only the machines of the current category are
	/// touched.
	/// </summary>
	void Start ()
	{
		// Category 1 restores the drinks, coffee and fries upgrades. Fries here reads the
		// "FriesMachine2" flag, which is the one FriesMachineClicked2 sets.
		if (StaticVariables.CatergorySelect == 1) {
			if (PlayerPrefs.GetInt ("DrinksMachine") == 1) {
				DrinksMachine.GetComponent<Image> ().sprite = NewDrinksMachine;
			}
			if (PlayerPrefs.GetInt ("CoffeeMachine") == 1) {
				CoffeeMachine.GetComponent<Image> ().sprite = NewCoffeeMachine;
			}

			if (PlayerPrefs.GetInt ("FriesMachine2") == 1) {
				friesMachine1.GetComponent<Image> ().sprite = friesMachineSprite1;
				friesMachine2.GetComponent<Image> ().sprite = friesMachineSprite2;
				friesMachine3.GetComponent<Image> ().sprite = friesMachineSprite3;
			}



		} else if (StaticVariables.CatergorySelect == 2) {

			// Category 2 restores the oven, shakes and fries upgrades. Fries here reads the
			// separate "FriesMachine" flag, so a fries upgrade bought in one category does not
			// appear in the other.
			if (PlayerPrefs.GetInt ("OvenMachine") == 1) {

				OvenMachine.GetComponent<Image> ().sprite = NewOvenMachine;
			}

			if (PlayerPrefs.GetInt ("ShakesMachine") == 1) {

				shakesMachine.GetComponent<Image> ().sprite = NewShakeMachine;
			}

			if (PlayerPrefs.GetInt ("FriesMachine") == 1) {

				friesMachine1.GetComponent<Image> ().sprite = friesMachineSprite1;
				friesMachine2.GetComponent<Image> ().sprite = friesMachineSprite2;
				friesMachine3.GetComponent<Image> ().sprite = friesMachineSprite3;
			}



		}



	}

	void Update ()
	{

	}


	public void CoinsPlusButton ()
	{

		// Setting timeScale to 0 is why the tween below passes ignoretimescale; without it the
		// slide would not advance while the game is paused. The popup moves to local x 0 over 0.3
		// seconds.
		Time.timeScale = 0;
		TransBg.SetActive (true);
		TransBg.GetComponent<Image> ().enabled = true;
		iTween.MoveTo (StorePopup.gameObject, iTween.Hash ("x", 0, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true, "ignoretimescale", true));
	


	}

	public void StoreCloseButton ()
	{

		// Restores normal time and clears both pause flags. The dim background image stays on
		// while the task popup is still open, so closing the store does not uncover that popup.
		// The store then slides back to local x 1500.
		Time.timeScale = 1;
		if (TaskPopup.activeInHierarchy == false) {
			TransBg.GetComponent<Image> ().enabled = false;
		}

		StaticVariables.PauseCharacterAnimAndTime = false;
		StaticVariables2.PauseCharacterAnimAndTime = false;
		iTween.MoveTo (StorePopup.gameObject, iTween.Hash ("x", 1500, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true, "ignoretimescale", true));



	}

	/// <summary>
	/// Each tab method sets the header sprite and activates its own panel while deactivating the
	/// other three, keeping exactly one panel visible.
	/// </summary>
	public void StoreButton1 (GameObject obj)
	{

		Rectangle.GetComponent<Image> ().sprite = Rectangle1;
		CoinsPurchase.SetActive (true);

		UpgradeMachines.SetActive (false);
		SuppliesMachines.SetActive (false);
		CandyPurchase.SetActive (false);


	}

	public void StoreButton2 (GameObject obj)
	{


		Rectangle.GetComponent<Image> ().sprite = Rectangle2;
		UpgradeMachines.SetActive (true);

		CoinsPurchase.SetActive (false);
		SuppliesMachines.SetActive (false);
		CandyPurchase.SetActive (false);


	}

	public void StoreButton3 (GameObject obj)
	{


		Rectangle.GetComponent<Image> ().sprite = Rectangle3;
		SuppliesMachines.SetActive (true);

		UpgradeMachines.SetActive (false);
		CoinsPurchase.SetActive (false);
		CandyPurchase.SetActive (false);

	}

	public void StoreButton4 (GameObject obj)
	{


		Rectangle.GetComponent<Image> ().sprite = Rectangle4;
		CandyPurchase.SetActive (true);
		SuppliesMachines.SetActive (false);
		UpgradeMachines.SetActive (false);
		CoinsPurchase.SetActive (false);

	}



	/// <summary>
	/// Starts the 500-coin store purchase only while "isPurchased500Coins" reads 0. Coins are not
	/// granted here; they are added later in PurchaseSuccessful.
	/// </summary>
	public void coin1Clicked ()
	{



		if (PlayerPrefs.GetInt ("isPurchased500Coins") == 0) {
			GSSInAppPurchases.PurchaseItem("com.syrinia.master.kitchen.cooking.game.500coins",this);
		}


	}

	public void coin2Clicked ()
	{
		if (PlayerPrefs.GetInt ("isPurchased1500Coins") == 0) {

			GSSInAppPurchases.PurchaseItem("com.syrinia.master.kitchen.cooking.game.1500coins",this);


		}
	}

	public void coin3Clicked ()
	{
		if (PlayerPrefs.GetInt ("isPurchased3500Coins") == 0) {
			GSSInAppPurchases.PurchaseItem("com.syrinia.master.kitchen.cooking.game.3500coins",this);
		}

	}


	/// <summary>
	/// Coin upgrades share one pattern. The balance must be at least the price and the flag must be
	/// 0; then the flag is set to 1, the price is subtracted, the label is refreshed and the sprite
	/// is swapped. Example: with 1200 coins this costs 1000 and leaves 200, and a second click only
	/// logs the message because the flag is now 1.
	/// </summary>
	public void ShakesMachineClicked ()
	{
		int Coins = PlayerPrefs.GetInt ("TotalCoins");

		if (Coins >= 1000 && PlayerPrefs.GetInt ("ShakesMachine") == 0) {
			PlayerPrefs.SetInt ("ShakesMachine", 1);
			PlayerPrefs.SetInt ("TotalCoins", Coins - 1000);
			TotalAccCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			shakesMachine.GetComponent<Image> ().sprite = NewShakeMachine;
		} else {
			print (" You dont have Enough Coins Or You Have Already Purchased");

		}

	}


	/// <summary>
	/// Costs 2000 and uses the "OvenMachine" flag, which Start reads in category 2.
	/// </summary>
	public void OvenMachineClicked ()
	{
		int Coins = PlayerPrefs.GetInt ("TotalCoins");
		if (Coins >= 2000 && PlayerPrefs.GetInt ("OvenMachine") == 0) {
			PlayerPrefs.SetInt ("OvenMachine", 1);
			PlayerPrefs.SetInt ("TotalCoins", Coins - 2000);
			TotalAccCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			OvenMachine.GetComponent<Image> ().sprite = NewOvenMachine;
		} else {
			print (" You dont have Enough Coins Or You Have Already Purchased");

		}
	}

	/// <summary>
	/// Fries upgrade for category 1: it costs 3000 and uses the "FriesMachine2" flag.
	/// </summary>
	public void FriesMachineClicked2 ()
	{
		int Coins = PlayerPrefs.GetInt ("TotalCoins");
		if (Coins >= 3000 && PlayerPrefs.GetInt ("FriesMachine2") == 0) {
			PlayerPrefs.SetInt ("FriesMachine2", 1);
			PlayerPrefs.SetInt ("TotalCoins", Coins - 3000);
			TotalAccCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			friesMachine1.GetComponent<Image> ().sprite = friesMachineSprite1;
			friesMachine2.GetComponent<Image> ().sprite = friesMachineSprite2;
			friesMachine3.GetComponent<Image> ().sprite = friesMachineSprite3;
		} else {
			print (" You dont have Enough Coins Or You Have Already Purchased");

		}
	}


	/// <summary>
	/// Same 3000 price and the same three sprites as FriesMachineClicked2, but it uses the
	/// "FriesMachine" flag that category 2 reads.
	/// </summary>
	public void FriesMachineClicked ()
	{
		int Coins = PlayerPrefs.GetInt ("TotalCoins");
		if (Coins >= 3000 && PlayerPrefs.GetInt ("FriesMachine") == 0) {
			PlayerPrefs.SetInt ("FriesMachine", 1);
			PlayerPrefs.SetInt ("TotalCoins", Coins - 3000);
			TotalAccCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			friesMachine1.GetComponent<Image> ().sprite = friesMachineSprite1;
			friesMachine2.GetComponent<Image> ().sprite = friesMachineSprite2;
			friesMachine3.GetComponent<Image> ().sprite = friesMachineSprite3;
		} else {
			print (" You dont have Enough Coins Or You Have Already Purchased");

		}
	}




	/// <summary>
	/// Costs 2000 and uses the "CoffeeMachine" flag, which Start reads in category 1.
	/// </summary>
	public void CoffeeMachineUpdates ()
	{
		int Coins = PlayerPrefs.GetInt ("TotalCoins");
		if (Coins >= 2000 && PlayerPrefs.GetInt ("CoffeeMachine") == 0) {
			PlayerPrefs.SetInt ("CoffeeMachine", 1);
			PlayerPrefs.SetInt ("TotalCoins", Coins - 2000);
			TotalAccCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			CoffeeMachine.GetComponent<Image> ().sprite = NewCoffeeMachine;
		} else {
			print (" You dont have Enough Coins Or You Have Already Purchased");

		}

	}

	/// <summary>
	/// Costs 1000 and uses the "DrinksMachine" flag, which Start reads in category 1.
	/// </summary>
	public void DrinksMachineUpdates ()
	{
		int Coins = PlayerPrefs.GetInt ("TotalCoins");
		if (Coins >= 1000 && PlayerPrefs.GetInt ("DrinksMachine") == 0) {
			PlayerPrefs.SetInt ("DrinksMachine", 1);
			PlayerPrefs.SetInt ("TotalCoins", Coins - 1000);
			TotalAccCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			DrinksMachine.GetComponent<Image> ().sprite = NewDrinksMachine;
		} else {
			print (" You dont have Enough Coins Or You Have Already Purchased");

		}

	}


	/// <summary>
	/// Stock purchases check the current "StockValue" against a cap before adding to it. This one
	/// spends 200 coins to add 20 when stock is at most 45, so a stock of 45 becomes 65 while a
	/// stock of 46 is refused. Nothing is logged when a purchase is refused.
	/// </summary>
	public void StockPurchase1Clicked ()
	{
		int Coins = PlayerPrefs.GetInt ("TotalCoins");

		if (Coins >= 200 && PlayerPrefs.GetInt ("StockValue") <= 45) {


			PlayerPrefs.SetInt ("TotalCoins", Coins - 200);
			TotalAccCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			PlayerPrefs.SetInt ("StockValue", PlayerPrefs.GetInt ("StockValue") + 20);
		}
	}
	public void StockPurchase2Clicked ()
	{
		int Coins = PlayerPrefs.GetInt ("TotalCoins");
		// Spends 800 coins to add 20, and only while stock is at most 30; for example, 30 becomes
		// 50.
		if (Coins >= 800 && PlayerPrefs.GetInt ("StockValue") <= 30) {
			PlayerPrefs.SetInt ("TotalCoins", Coins - 800);
			TotalAccCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			PlayerPrefs.SetInt ("StockValue", PlayerPrefs.GetInt ("StockValue") + 20);
		}

	}

	public void StockPurchase3Clicked ()
	{
		int Coins = PlayerPrefs.GetInt ("TotalCoins");
		// Spends 2000 coins to add 50, and only when stock is 0 or below.
		if (Coins >= 2000 && PlayerPrefs.GetInt ("StockValue") <= 0) {
			PlayerPrefs.SetInt ("TotalCoins", Coins - 2000);
			TotalAccCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			PlayerPrefs.SetInt ("StockValue", PlayerPrefs.GetInt ("StockValue") + 50);
		}
	}

	/// <summary>
	/// Candy packs have no stock cap: 200 coins buy 1, 1000 buy 5 and 2000 buy 10. Example: with
	/// 2500 coins the 10-pack leaves 500 coins and adds 10 to "CandiesCount", and the jar object is
	/// then shown.
	/// </summary>
	public void Candy1Clicked ()
	{

		int Coins = PlayerPrefs.GetInt ("TotalCoins");
		if (Coins >= 200) {
			PlayerPrefs.SetInt ("TotalCoins", Coins - 200);
			TotalAccCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			PlayerPrefs.SetInt ("CandiesCount", PlayerPrefs.GetInt ("CandiesCount") + 1);
			CandyText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("CandiesCount").ToString ();
            CandyJar.SetActive(true);
		}


	}

	public void Candy2Clicked ()
	{
		int Coins = PlayerPrefs.GetInt ("TotalCoins");
		if (Coins >= 1000) {
			PlayerPrefs.SetInt ("TotalCoins", Coins - 1000);
			TotalAccCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			PlayerPrefs.SetInt ("CandiesCount", PlayerPrefs.GetInt ("CandiesCount") + 5);
			CandyText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("CandiesCount").ToString ();
            CandyJar.SetActive(true);
		}

	}

	public void Candy3Clicked ()
	{
		int Coins = PlayerPrefs.GetInt ("TotalCoins");
		if (Coins >= 2000) {
			PlayerPrefs.SetInt ("TotalCoins", Coins - 2000);
			TotalAccCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			PlayerPrefs.SetInt ("CandiesCount", PlayerPrefs.GetInt ("CandiesCount") + 10);
			CandyText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("CandiesCount").ToString ();
            CandyJar.SetActive(true);
		}

	}

	// IAP
	// Order delivered: give something to the customer


	public void PurchaseSuccessful(string SKU)
	{
		// Matches the SKU against the three pack ids, adds 500, 1500 or 3500 to the stored balance
		// and sets "InAppDoneOnce" to 1. Any other SKU is only logged.
		print ("Successfull Inapp Purchase" + SKU);
		if (SKU == "com.syrinia.master.kitchen.cooking.game.500coins") {

			int coin1 = PlayerPrefs.GetInt ("TotalCoins");
			PlayerPrefs.SetInt ("TotalCoins", coin1 + 500);
			TotalAccCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			PlayerPrefs.SetInt ("InAppDoneOnce", 1);

		} else if (SKU == "com.syrinia.master.kitchen.cooking.game.1500coins") {

			int coin2 = PlayerPrefs.GetInt ("TotalCoins");
			PlayerPrefs.SetInt ("TotalCoins", coin2 + 1500);
			TotalAccCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			PlayerPrefs.SetInt ("InAppDoneOnce", 1);

		} else if (SKU == "com.syrinia.master.kitchen.cooking.game.3500coins") {

			int coin3 = PlayerPrefs.GetInt ("TotalCoins");
			PlayerPrefs.SetInt ("TotalCoins", coin3 + 3500);
			TotalAccCoins.GetComponent<Text> ().text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			PlayerPrefs.SetInt ("InAppDoneOnce", 1);

		}
	}



	public void PurchaseFailed(string sku)
	{
		// A failed or cancelled purchase changes no state; only the SKU is logged.
		Debug.Log("Purchase Cancelled with SKU::" + sku);
	}
		


	IEnumerator FlurrySessionEnds ()
	{
		// WaitForSeconds uses scaled time, so this two-second wait stalls while the store has
		// timeScale set to 0.
		yield return new WaitForSeconds (2f);
		FlurryAnalyticsCheck.EndSessionFlurry ();
	}

	public void FreeRewardedCoinsClick(){
		
		// Hands off to the ads controller's rewarded video; this method itself adds no coins.
		AdsController._AdsController.REWARDED_VIDEO ();

	}


}
