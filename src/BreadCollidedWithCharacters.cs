/*
 * Serves a dragged sandwich to a waiting customer. When the mouse button is released over a
 * dragged bread item, a 2D linecast between two child markers of the bread finds which of four
 * customer characters it overlaps. That customer's recipe string is compared with the ingredient
 * slots recorded for the bread's plate. On a match, the plate's ingredient flags and slots are
 * cleared, counters in StaticVariables change, and three coroutines are started by name.
 * CharacterServed later awards coins and releases the customer once that customer's serving count
 * reaches -1, while DisableBread hides and deactivates the bread. State is shared through
 * StaticVariables, the static ItemsSelected arrays, the ItemsSelected instance located at Start,
 * and TouchTools for the dragged object.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Update polls input, so this component must be on an active object. RayCasting uses a fixed
/// mapping throughout: customer MaincharacterN uses CustomerRecipes[N-1],
/// BreadCollideWithCharacterN and orderServingCountN, and breadItemK uses SandOrderPrepK,
/// NoOfItemInSandPlateK and the three ingredient flags ending in K.
/// </summary>
public class BreadCollidedWithCharacters : MonoBehaviour
{
	/// <summary>
	/// Located once in Start. If the scene has no ItemsSelected, it stays null and every flag
	/// access in RayCasting and CharacterServed throws.
	/// </summary>
	ItemsSelected _item_Selected;
	public GameObject movingTomato;
	public GameObject movingSalid;
	public GameObject movingCheese;
	/// <summary>
	/// Result of the last linecast. The checks after the cast and the coroutine arguments take the
	/// customer from here.
	/// </summary>
	private RaycastHit2D gameObjectCollide;
	/// <summary>
	/// True when the most recent linecast hit a collider on the Character layer. Being static, one
	/// value is shared by every instance of this component.
	/// </summary>
	public static bool spotted;
	/// <summary>
	/// Receiver of the CharacterPostionSet message, sent once a customer's serving count reaches
	/// -1.
	/// </summary>
	public GameObject GameManagerObject;

	void Start()
	{
		// FindObjectOfType returns the first active ItemsSelected it finds, or null if there is
		// none.
		_item_Selected = FindObjectOfType<ItemsSelected>();
	}
	void Update()
	{
		// GetMouseButtonUp is true only on the frame the left button is released, so each drop is
		// handled once. TouchTools.imageToMove must still hold the dragged object on that frame.
		if (Input.GetMouseButtonUp(0) && TouchTools.imageToMove != null)
		{
			// The dragged object is passed in as it is; RayCasting itself decides whether it is a
			// bread item.
			RayCasting(TouchTools.imageToMove);
		}
	}
	public void RayCasting(GameObject obj)
	{
		// Only the three bread objects are cast. Each needs at least eight children, since
		// children 6 and 7 are the two ends of the detection line.
		if(obj.name == "breadItem1" || obj.name == "breadItem2" || obj.name == "breadItem3"){
			// Draws the same segment for one frame, visible only in the Scene view.
			Debug.DrawLine(obj.transform.GetChild(6).position, obj.transform.GetChild(7).position, Color.black);
			// The mask keeps only colliders on the Character layer, so ingredients or other bread
			// between the two markers are ignored. The first hit along the segment is returned.
			gameObjectCollide = Physics2D.Linecast(obj.transform.GetChild(6).position, obj.transform.GetChild(7).position, 1 << LayerMask.NameToLayer("Character"));
			// Repeats the same cast and stores it through RaycastHit2D's implicit bool conversion,
			// which is true when a collider was hit.
			spotted = Physics2D.Linecast(obj.transform.GetChild(6).position, obj.transform.GetChild(7).position, 1 << LayerMask.NameToLayer("Character"));
			// Dragging is marked finished after every bread drop, hit or miss.
			TouchTools.checkDrag = false;
		}
		// Branches first on the hit customer's name, then on the bread's name. A customer whose
		// BreadCollideWithCharacter flag is already true is skipped entirely, so it takes no
		// further sandwich until the flag is cleared again.
		if (spotted && gameObjectCollide)
		{
			//========= C1 ========================
			if (gameObjectCollide.transform.gameObject.name.Equals("Maincharacter1") && !_item_Selected.BreadCollideWithCharacter1)
			{
				// Customer 1 with plate 1: recipe index 0 checked against the SandOrderPrep1
				// slots.
				if (obj.name == "breadItem1")
				{
					// Decremented on every drop onto an eligible customer, before the recipe check
					// and regardless of customerIn or the match result.
					StaticVariables.breadClickCount--;
					// With no customer present, nothing else happens; the drop only lowers the
					// click count above.
					if (StaticVariables.customerIn > 0){
						print("Order1 Customer1 Recipe == " + StaticVariables.CustomerRecipes[0]);

						for(int i = 0; i<ItemsSelected.SandOrderPrep1.Length; i++){
							print("SandOrder1 : " + ItemsSelected.SandOrderPrep1[i]);
						}

						// CheckString is given the full slot count, so every slot is walked, empty
						// ones included. For example, recipe "Tomato" with slots {"Tomato",""}
						// returns true, because the empty slot matches without consuming any text.
						bool check = CheckString(StaticVariables.CustomerRecipes[0], ItemsSelected.SandOrderPrep1.Length, 0, ItemsSelected.SandOrderPrep1);
						if(check){
							// Marks customer 1 as served, so later drops on it are ignored until
							// CharacterServed clears the flag.
							_item_Selected.BreadCollideWithCharacter1 = true;
							print("Item Match Sand Order 1 served.");
							
							// Set on every successful match; nothing in this component resets it.
							StaticVariables.breadPartialComplete = true;
							// Child 1 of the customer is hidden on a match, so the customer object
							// needs at least two children, the second with an Image.
							gameObjectCollide.transform.gameObject.transform.GetChild(1).GetComponent<Image>().enabled = false;

							// Empties plate 1's item counter so its next ingredients count from
							// zero.
							StaticVariables.NoOfItemInSandPlate1 = 0;
							// The foreach only sets how many passes run, one per child. noOfItems
							// indexes children 1 to 4 and stops at 5, so child 0 and children from
							// 5 up keep their state here.
							int noOfItems = 1;
							foreach (Transform child in obj.transform)
							{
								if(noOfItems < 5){
									obj.transform.GetChild(noOfItems).GetComponent<Image>().enabled = false;
									noOfItems ++;
								}
							}
							// Plate 1's ingredient flags are reset together with its slots below,
							// so ItemsSelected matches the hidden ingredient images.
							_item_Selected.SaladCollideWithBread1 = false;
							_item_Selected.ChesseCollideWithBread1 = false;
							_item_Selected.TomatoCollideWithBread1 = false;

							for(int i = 0; i<ItemsSelected.SandOrderPrep1.Length; i++){
								// Slots become empty strings, not null; CheckString treats an
								// empty slot as always matching.
								ItemsSelected.SandOrderPrep1[i] = string.Empty;
							}

							for(int i = 0; i<ItemsSelected.SandOrderPrep1.Length; i++){
								print("OrderSand1 : " + ItemsSelected.SandOrderPrep1[i]);
							}

							// Customer 1's serving count. CharacterServed releases the customer
							// when it reaches -1; for example, 0 before this match gives -1.
							StaticVariables.orderServingCount1 --;

							// Started by name, so each string must match a coroutine method name
							// exactly, or the start fails at run time. CharacterServed and
							// HealthRefill receive the customer, DisableBread the bread.
							StartCoroutine("CharacterServed", gameObjectCollide.transform.gameObject);
							StartCoroutine("HealthRefill", gameObjectCollide.transform.gameObject);
							StartCoroutine("DisableBread", obj.transform.gameObject);
						}
						else{
							// On a mismatch nothing is cleared. The bread keeps its ingredients
							// and slots, and customer 1's flag stays false, so it can still
							// receive a sandwich.
							print("Dint Match");
						}
					}
				}
				else if (obj.name == "breadItem2")
				{
					// Same steps as the plate 1 case, but with plate 2's slots, counter and flags
					// checked against customer 1's recipe.
					print("Ch1 B2");
					StaticVariables.breadClickCount--;
					if (StaticVariables.customerIn > 0){
						print("Order2 Customer1 Recipe == " + StaticVariables.CustomerRecipes[0]);
						
						for(int i = 0; i<ItemsSelected.SandOrderPrep2.Length; i++){
							print("SandOrder2 : " + ItemsSelected.SandOrderPrep2[i]);
						}

						bool check = CheckString(StaticVariables.CustomerRecipes[0], ItemsSelected.SandOrderPrep2.Length, 0, ItemsSelected.SandOrderPrep2);
						if(check){

							_item_Selected.BreadCollideWithCharacter1 = true;
							print("Item Match Sand Order 1 served.");
							StaticVariables.breadPartialComplete = true;
							gameObjectCollide.transform.gameObject.transform.GetChild(1).GetComponent<Image>().enabled = false;

							StaticVariables.NoOfItemInSandPlate2 = 0;
							int noOfItems = 1;
							foreach (Transform child in obj.transform)
							{
								if(noOfItems < 5){
									obj.transform.GetChild(noOfItems).GetComponent<Image>().enabled = false;
									noOfItems ++;
								}
							}
							_item_Selected.SaladCollideWithBread2 = false;
							_item_Selected.ChesseCollideWithBread2 = false;
							_item_Selected.TomatoCollideWithBread2 = false;
							
							for(int i = 0; i<ItemsSelected.SandOrderPrep2.Length; i++){
								ItemsSelected.SandOrderPrep2[i] = string.Empty;
							}
							
							for(int i = 0; i<ItemsSelected.SandOrderPrep2.Length; i++){
								print("OrderSand2 : " + ItemsSelected.SandOrderPrep2[i]);
							}
							
							// Still customer 1's count: the serving counter follows the customer,
							// not the plate.
							StaticVariables.orderServingCount1 --;

							StartCoroutine("CharacterServed", gameObjectCollide.transform.gameObject);
							StartCoroutine("HealthRefill", gameObjectCollide.transform.gameObject);
							StartCoroutine("DisableBread", obj.transform.gameObject);
						}
						else{
							print("Dint Match");
						}
					}
				}
				else if (obj.name == "breadItem3")
				{
					// Plate 3 served to customer 1, with the same steps.
					print("Ch1 B3");
					StaticVariables.breadClickCount--;
					if (StaticVariables.customerIn > 0){
						print("Order3 Customer1 Recipe == " + StaticVariables.CustomerRecipes[0]);
						
						for(int i = 0; i<ItemsSelected.SandOrderPrep3.Length; i++){
							print("SandOrder3 : " + ItemsSelected.SandOrderPrep3[i]);
						}

						bool check = CheckString(StaticVariables.CustomerRecipes[0], ItemsSelected.SandOrderPrep3.Length, 0, ItemsSelected.SandOrderPrep3);
						if(check){
							_item_Selected.BreadCollideWithCharacter1 = true;
							print("Item Match Sand Order 1 served.");
							
							StaticVariables.breadPartialComplete = true;
							gameObjectCollide.transform.gameObject.transform.GetChild(1).GetComponent<Image>().enabled = false;

							// Plate 3's counter, flags and slots follow the bread, not the
							// customer.
							StaticVariables.NoOfItemInSandPlate3 = 0;
							int noOfItems = 1;
							foreach (Transform child in obj.transform)
							{
								if(noOfItems < 5){
									obj.transform.GetChild(noOfItems).GetComponent<Image>().enabled = false;
									noOfItems ++;
								}
							}
							_item_Selected.SaladCollideWithBread3 = false;
							_item_Selected.ChesseCollideWithBread3 = false;
							_item_Selected.TomatoCollideWithBread3 = false;
							
							for(int i = 0; i<ItemsSelected.SandOrderPrep3.Length; i++){
								ItemsSelected.SandOrderPrep3[i] = string.Empty;
							}
							
							for(int i = 0; i<ItemsSelected.SandOrderPrep3.Length; i++){
								print("OrderSand3 : " + ItemsSelected.SandOrderPrep3[i]);
							}
							
							StaticVariables.orderServingCount1 --;

							StartCoroutine("CharacterServed", gameObjectCollide.transform.gameObject);
							StartCoroutine("HealthRefill", gameObjectCollide.transform.gameObject);
							StartCoroutine("DisableBread", obj.transform.gameObject);
						}
						else{
							print("Dint Match");
						}
					}
				}
			}
			//========= C2 ========================
			else if (gameObjectCollide.transform.gameObject.name.Equals("Maincharacter2") && !_item_Selected.BreadCollideWithCharacter2)
			{
				// Customer 2 block: recipe index 1, BreadCollideWithCharacter2 and
				// orderServingCount2, with the same three plate cases.
				print("Raycast Hiting Objcect: 2");
				print("B2" + obj.name);
				if (obj.name == "breadItem1")
				{
					print("Ch2 B1");
					StaticVariables.breadClickCount--;
					if (StaticVariables.customerIn > 0){
						print("Order1 Customer2 Recipe == " + StaticVariables.CustomerRecipes[1]);
						
						for(int i = 0; i<ItemsSelected.SandOrderPrep1.Length; i++){
							print("SandOrder1 : " + ItemsSelected.SandOrderPrep1[i]);
						}
						
						// Index 1 of CustomerRecipes belongs to Maincharacter2. CustomerRecipes
						// needs at least four entries for all four customer blocks.
						bool check = CheckString(StaticVariables.CustomerRecipes[1], ItemsSelected.SandOrderPrep1.Length, 0, ItemsSelected.SandOrderPrep1);
						if(check){
							_item_Selected.BreadCollideWithCharacter2 = true;
							print("Item Match Sand Order 1 served.");
							StaticVariables.breadPartialComplete = true;
							gameObjectCollide.transform.gameObject.transform.GetChild(1).GetComponent<Image>().enabled = false;

							StaticVariables.NoOfItemInSandPlate1 = 0;
							int noOfItems = 1;
							foreach (Transform child in obj.transform)
							{
								if(noOfItems < 5){
									obj.transform.GetChild(noOfItems).GetComponent<Image>().enabled = false;
									noOfItems ++;
								}
							}
							_item_Selected.SaladCollideWithBread1 = false;
							_item_Selected.ChesseCollideWithBread1 = false;
							_item_Selected.TomatoCollideWithBread1 = false;
							
							for(int i = 0; i<ItemsSelected.SandOrderPrep1.Length; i++){
								ItemsSelected.SandOrderPrep1[i] = string.Empty;
							}
							
							for(int i = 0; i<ItemsSelected.SandOrderPrep1.Length; i++){
								print("OrderSand1 : " + ItemsSelected.SandOrderPrep1[i]);
							}
							
							// Counts are per customer: bread from any plate served to customer 2
							// lowers orderServingCount2.
							StaticVariables.orderServingCount2 --;

							StartCoroutine("CharacterServed", gameObjectCollide.transform.gameObject);
							StartCoroutine("HealthRefill", gameObjectCollide.transform.gameObject);
							StartCoroutine("DisableBread", obj.transform.gameObject);
						}
						else{
							print("Dint Match");
						}
					}
				}
				else if (obj.name == "breadItem2")
				{
					print("Ch2 B2");
					StaticVariables.breadClickCount--;
					if (StaticVariables.customerIn > 0){
						print("Order2 Customer2 Recipe == " + StaticVariables.CustomerRecipes[1]);
						
						for(int i = 0; i<ItemsSelected.SandOrderPrep2.Length; i++){
							print("SandOrder2 : " + ItemsSelected.SandOrderPrep2[i]);
						}
						
						bool check = CheckString(StaticVariables.CustomerRecipes[1], ItemsSelected.SandOrderPrep2.Length, 0, ItemsSelected.SandOrderPrep2);
						if(check){
							_item_Selected.BreadCollideWithCharacter2 = true;
							print("Item Match Sand Order 1 served.");
							StaticVariables.breadPartialComplete = true;
							gameObjectCollide.transform.gameObject.transform.GetChild(1).GetComponent<Image>().enabled = false;

							StaticVariables.NoOfItemInSandPlate2 = 0;
							int noOfItems = 1;
							foreach (Transform child in obj.transform)
							{
								if(noOfItems < 5){
									obj.transform.GetChild(noOfItems).GetComponent<Image>().enabled = false;
									noOfItems ++;
								}
							}
							_item_Selected.SaladCollideWithBread2 = false;
							_item_Selected.ChesseCollideWithBread2 = false;
							_item_Selected.TomatoCollideWithBread2 = false;
							
							for(int i = 0; i<ItemsSelected.SandOrderPrep2.Length; i++){
								ItemsSelected.SandOrderPrep2[i] = string.Empty;
							}
							
							for(int i = 0; i<ItemsSelected.SandOrderPrep2.Length; i++){
								print("OrderSand2 : " + ItemsSelected.SandOrderPrep2[i]);
							}
							
							StaticVariables.orderServingCount2 --;

							StartCoroutine("CharacterServed", gameObjectCollide.transform.gameObject);
							StartCoroutine("HealthRefill", gameObjectCollide.transform.gameObject);
							StartCoroutine("DisableBread", obj.transform.gameObject);
						}
						else{
							print("Dint Match");
						}
					}
				}
				else if (obj.name == "breadItem3")
				{
					print("Ch2 B3");
					StaticVariables.breadClickCount--;
					if (StaticVariables.customerIn > 0){
						print("Order3 Customer2 Recipe == " + StaticVariables.CustomerRecipes[1]);
						
						for(int i = 0; i<ItemsSelected.SandOrderPrep3.Length; i++){
							print("SandOrder3 : " + ItemsSelected.SandOrderPrep3[i]);
						}
						
						bool check = CheckString(StaticVariables.CustomerRecipes[1], ItemsSelected.SandOrderPrep3.Length, 0, ItemsSelected.SandOrderPrep3);
						if(check){
							_item_Selected.BreadCollideWithCharacter2 = true;
							print("Item Match Sand Order 1 served.");
							StaticVariables.breadPartialComplete = true;
							gameObjectCollide.transform.gameObject.transform.GetChild(1).GetComponent<Image>().enabled = false;

							StaticVariables.NoOfItemInSandPlate3 = 0;
							int noOfItems = 1;
							foreach (Transform child in obj.transform)
							{
								if(noOfItems < 5){
									obj.transform.GetChild(noOfItems).GetComponent<Image>().enabled = false;
									noOfItems ++;
								}
							}
							_item_Selected.SaladCollideWithBread3 = false;
							_item_Selected.ChesseCollideWithBread3 = false;
							_item_Selected.TomatoCollideWithBread3 = false;
							
							for(int i = 0; i<ItemsSelected.SandOrderPrep3.Length; i++){
								ItemsSelected.SandOrderPrep3[i] = string.Empty;
							}
							
							for(int i = 0; i<ItemsSelected.SandOrderPrep3.Length; i++){
								print("OrderSand3 : " + ItemsSelected.SandOrderPrep3[i]);
							}
							
							StaticVariables.orderServingCount2 --;

							StartCoroutine("CharacterServed", gameObjectCollide.transform.gameObject);
							StartCoroutine("HealthRefill", gameObjectCollide.transform.gameObject);
							StartCoroutine("DisableBread", obj.transform.gameObject);
						}
						else{
							print("Dint Match");
						}
					}
				}
			}
			//========= C3 ========================
			else if (gameObjectCollide.transform.gameObject.name.Equals("Maincharacter3") && !_item_Selected.BreadCollideWithCharacter3)
			{
				// Customer 3 block: recipe index 2, BreadCollideWithCharacter3 and
				// orderServingCount3.
				print("B3" + obj.name);
				print("Raycast Hiting Objcect: 3");
				if (obj.name == "breadItem1")
				{
					print("Ch3 B1");
					StaticVariables.breadClickCount--;
					if (StaticVariables.customerIn > 0){
						print("Order1 Customer3 Recipe == " + StaticVariables.CustomerRecipes[2]);
						
						for(int i = 0; i<ItemsSelected.SandOrderPrep1.Length; i++){
							print("SandOrder1 : " + ItemsSelected.SandOrderPrep1[i]);
						}
						
						bool check = CheckString(StaticVariables.CustomerRecipes[2], ItemsSelected.SandOrderPrep1.Length, 0, ItemsSelected.SandOrderPrep1);
						if(check){
							_item_Selected.BreadCollideWithCharacter3 = true;
							print("Item Match Sand Order 1 served.");
							StaticVariables.breadPartialComplete = true;
							gameObjectCollide.transform.gameObject.transform.GetChild(1).GetComponent<Image>().enabled = false;

							StaticVariables.NoOfItemInSandPlate1 = 0;
							int noOfItems = 1;
							foreach (Transform child in obj.transform)
							{
								if(noOfItems < 5){
									obj.transform.GetChild(noOfItems).GetComponent<Image>().enabled = false;
									noOfItems ++;
								}
							}
							_item_Selected.SaladCollideWithBread1 = false;
							_item_Selected.ChesseCollideWithBread1 = false;
							_item_Selected.TomatoCollideWithBread1 = false;
							
							for(int i = 0; i<ItemsSelected.SandOrderPrep1.Length; i++){
								ItemsSelected.SandOrderPrep1[i] = string.Empty;
							}
							
							for(int i = 0; i<ItemsSelected.SandOrderPrep1.Length; i++){
								print("OrderSand1 : " + ItemsSelected.SandOrderPrep1[i]);
							}
							
							StaticVariables.orderServingCount3 --;

							StartCoroutine("CharacterServed", gameObjectCollide.transform.gameObject);
							StartCoroutine("HealthRefill", gameObjectCollide.transform.gameObject);
							StartCoroutine("DisableBread", obj.transform.gameObject);
						}
						else{
							print("Dint Match");
						}
					}
				}
				else if (obj.name == "breadItem2")
				{
					print("Ch3 B2");
					StaticVariables.breadClickCount--;
					if (StaticVariables.customerIn > 0){
						print("Order2 Customer3 Recipe == " + StaticVariables.CustomerRecipes[2]);
						
						for(int i = 0; i<ItemsSelected.SandOrderPrep2.Length; i++){
							print("SandOrder2 : " + ItemsSelected.SandOrderPrep2[i]);
						}
						
						bool check = CheckString(StaticVariables.CustomerRecipes[2], ItemsSelected.SandOrderPrep2.Length, 0, ItemsSelected.SandOrderPrep2);
						if(check){
							_item_Selected.BreadCollideWithCharacter3 = true;
							print("Item Match Sand Order 1 served.");
							StaticVariables.breadPartialComplete = true;
							gameObjectCollide.transform.gameObject.transform.GetChild(1).GetComponent<Image>().enabled = false;

							StaticVariables.NoOfItemInSandPlate2 = 0;
							int noOfItems = 1;
							foreach (Transform child in obj.transform)
							{
								if(noOfItems < 5){
									obj.transform.GetChild(noOfItems).GetComponent<Image>().enabled = false;
									noOfItems ++;
								}
							}
							_item_Selected.SaladCollideWithBread2 = false;
							_item_Selected.ChesseCollideWithBread2 = false;
							_item_Selected.TomatoCollideWithBread2 = false;
							
							for(int i = 0; i<ItemsSelected.SandOrderPrep2.Length; i++){
								ItemsSelected.SandOrderPrep2[i] = string.Empty;
							}
							
							for(int i = 0; i<ItemsSelected.SandOrderPrep2.Length; i++){
								print("OrderSand2 : " + ItemsSelected.SandOrderPrep2[i]);
							}
							
							StaticVariables.orderServingCount3 --;

							StartCoroutine("CharacterServed", gameObjectCollide.transform.gameObject);
							StartCoroutine("HealthRefill", gameObjectCollide.transform.gameObject);
							StartCoroutine("DisableBread", obj.transform.gameObject);
						}
						else{
							print("Dint Match");
						}
					}
				}
				else if (obj.name == "breadItem3")
				{
					print("Ch3 B3");
					StaticVariables.breadClickCount--;
					if (StaticVariables.customerIn > 0){
						print("Order3 Customer3 Recipe == " + StaticVariables.CustomerRecipes[2]);
						
						for(int i = 0; i<ItemsSelected.SandOrderPrep3.Length; i++){
							print("SandOrder3 : " + ItemsSelected.SandOrderPrep3[i]);
						}
						
						bool check = CheckString(StaticVariables.CustomerRecipes[2], ItemsSelected.SandOrderPrep3.Length, 0, ItemsSelected.SandOrderPrep3);
						if(check){
							_item_Selected.BreadCollideWithCharacter3 = true;
							print("Item Match Sand Order 1 served.");
							StaticVariables.breadPartialComplete = true;
							gameObjectCollide.transform.gameObject.transform.GetChild(1).GetComponent<Image>().enabled = false;

							StaticVariables.NoOfItemInSandPlate3 = 0;
							int noOfItems = 1;
							foreach (Transform child in obj.transform)
							{
								if(noOfItems < 5){
									obj.transform.GetChild(noOfItems).GetComponent<Image>().enabled = false;
									noOfItems ++;
								}
							}
							_item_Selected.SaladCollideWithBread3 = false;
							_item_Selected.ChesseCollideWithBread3 = false;
							_item_Selected.TomatoCollideWithBread3 = false;
							
							for(int i = 0; i<ItemsSelected.SandOrderPrep3.Length; i++){
								ItemsSelected.SandOrderPrep3[i] = string.Empty;
							}
							
							for(int i = 0; i<ItemsSelected.SandOrderPrep3.Length; i++){
								print("OrderSand3 : " + ItemsSelected.SandOrderPrep3[i]);
							}
							
							StaticVariables.orderServingCount3 --;

							StartCoroutine("CharacterServed", gameObjectCollide.transform.gameObject);
							StartCoroutine("HealthRefill", gameObjectCollide.transform.gameObject);
							StartCoroutine("DisableBread", obj.transform.gameObject);
						}
						else{
							print("Dint Match");
						}
					}
				}
			}
			//========= C4 ========================
			else if (gameObjectCollide.transform.gameObject.name.Equals("Maincharacter4") && !_item_Selected.BreadCollideWithCharacter4)
			{
				// Customer 4 block: recipe index 3, BreadCollideWithCharacter4 and
				// orderServingCount4.
				print("B4" + obj.name);
				print("Raycast Hiting Objcect: 4");
				if (obj.name == "breadItem1")
				{
					print("Ch4 B1");
					StaticVariables.breadClickCount--;
					if (StaticVariables.customerIn > 0){
						print("Order1 Customer4 Recipe == " + StaticVariables.CustomerRecipes[3]);
						
						for(int i = 0; i<ItemsSelected.SandOrderPrep1.Length; i++){
							print("SandOrder1 : " + ItemsSelected.SandOrderPrep1[i]);
						}
						
						bool check = CheckString(StaticVariables.CustomerRecipes[3], ItemsSelected.SandOrderPrep1.Length, 0, ItemsSelected.SandOrderPrep1);
						if(check){
							_item_Selected.BreadCollideWithCharacter4 = true;
							print("Item Match Sand Order 1 served.");
							StaticVariables.breadPartialComplete = true;
							gameObjectCollide.transform.gameObject.transform.GetChild(1).GetComponent<Image>().enabled = false;

							StaticVariables.NoOfItemInSandPlate1 = 0;
							int noOfItems = 1;
							foreach (Transform child in obj.transform)
							{
								if(noOfItems < 5){
									obj.transform.GetChild(noOfItems).GetComponent<Image>().enabled = false;
									noOfItems ++;
								}
							}
							_item_Selected.SaladCollideWithBread1 = false;
							_item_Selected.ChesseCollideWithBread1 = false;
							_item_Selected.TomatoCollideWithBread1 = false;
							
							for(int i = 0; i<ItemsSelected.SandOrderPrep1.Length; i++){
								ItemsSelected.SandOrderPrep1[i] = string.Empty;
							}
							
							for(int i = 0; i<ItemsSelected.SandOrderPrep1.Length; i++){
								print("OrderSand1 : " + ItemsSelected.SandOrderPrep1[i]);
							}
							
							StaticVariables.orderServingCount4 --;

							StartCoroutine("CharacterServed", gameObjectCollide.transform.gameObject);
							StartCoroutine("HealthRefill", gameObjectCollide.transform.gameObject);
							StartCoroutine("DisableBread", obj.transform.gameObject);
						}
						else{
							print("Dint Match");
						}
					}
				}
				else if (obj.name == "breadItem2")
				{
					print("Ch4 B2");
					StaticVariables.breadClickCount--;
					if (StaticVariables.customerIn > 0){
						print("Order2 Customer4 Recipe == " + StaticVariables.CustomerRecipes[3]);
						
						for(int i = 0; i<ItemsSelected.SandOrderPrep2.Length; i++){
							print("SandOrder2 : " + ItemsSelected.SandOrderPrep2[i]);
						}
						
						bool check = CheckString(StaticVariables.CustomerRecipes[3], ItemsSelected.SandOrderPrep2.Length, 0, ItemsSelected.SandOrderPrep2);
						if(check){
							_item_Selected.BreadCollideWithCharacter4 = true;
							print("Item Match Sand Order 1 served.");
							StaticVariables.breadPartialComplete = true;
							gameObjectCollide.transform.gameObject.transform.GetChild(1).GetComponent<Image>().enabled = false;

							StaticVariables.NoOfItemInSandPlate2 = 0;
							int noOfItems = 1;
							foreach (Transform child in obj.transform)
							{
								if(noOfItems < 5){
									obj.transform.GetChild(noOfItems).GetComponent<Image>().enabled = false;
									noOfItems ++;
								}
							}
							_item_Selected.SaladCollideWithBread2 = false;
							_item_Selected.ChesseCollideWithBread2 = false;
							_item_Selected.TomatoCollideWithBread2 = false;
							
							for(int i = 0; i<ItemsSelected.SandOrderPrep2.Length; i++){
								ItemsSelected.SandOrderPrep2[i] = string.Empty;
							}
							
							for(int i = 0; i<ItemsSelected.SandOrderPrep2.Length; i++){
								print("OrderSand2 : " + ItemsSelected.SandOrderPrep2[i]);
							}
							
							StaticVariables.orderServingCount4 --;

							StartCoroutine("CharacterServed", gameObjectCollide.transform.gameObject);
							StartCoroutine("HealthRefill", gameObjectCollide.transform.gameObject);
							StartCoroutine("DisableBread", obj.transform.gameObject);
						}
						else{
							print("Dint Match");
						}
					}
				}
				else if (obj.name == "breadItem3")
				{
					print("Ch4 B3");
					StaticVariables.breadClickCount--;
					if (StaticVariables.customerIn > 0){
						print("Order3 Customer4 Recipe == " + StaticVariables.CustomerRecipes[3]);
						
						for(int i = 0; i<ItemsSelected.SandOrderPrep3.Length; i++){
							print("SandOrder3 : " + ItemsSelected.SandOrderPrep3[i]);
						}
						
						bool check = CheckString(StaticVariables.CustomerRecipes[3], ItemsSelected.SandOrderPrep3.Length, 0, ItemsSelected.SandOrderPrep3);
						if(check){
							_item_Selected.BreadCollideWithCharacter4 = true;
							print("Item Match Sand Order 1 served.");
							StaticVariables.breadPartialComplete = true;
							gameObjectCollide.transform.gameObject.transform.GetChild(1).GetComponent<Image>().enabled = false;

							StaticVariables.NoOfItemInSandPlate3 = 0;
							int noOfItems = 1;
							foreach (Transform child in obj.transform)
							{
								if(noOfItems < 5){
									obj.transform.GetChild(noOfItems).GetComponent<Image>().enabled = false;
									noOfItems ++;
								}
							}
							_item_Selected.SaladCollideWithBread3 = false;
							_item_Selected.ChesseCollideWithBread3 = false;
							_item_Selected.TomatoCollideWithBread3 = false;
							
							for(int i = 0; i<ItemsSelected.SandOrderPrep3.Length; i++){
								ItemsSelected.SandOrderPrep3[i] = string.Empty;
							}
							
							for(int i = 0; i<ItemsSelected.SandOrderPrep3.Length; i++){
								print("OrderSand3 : " + ItemsSelected.SandOrderPrep3[i]);
							}
							
							StaticVariables.orderServingCount4 --;

							StartCoroutine("CharacterServed", gameObjectCollide.transform.gameObject);
							StartCoroutine("HealthRefill", gameObjectCollide.transform.gameObject);
							StartCoroutine("DisableBread", obj.transform.gameObject);
						}
						else{
							print("Dint Match");
						}
					}
				}
			}
		}
	}
		
	/// <summary>
	/// Recursive match of a prepared sandwich against a recipe string. Each call removes the first
	/// occurrence of order[index] from recipe and moves to the next slot. The result is true only
	/// when every one of the count slots has been consumed and nothing is left of the recipe.
	/// Example: recipe "TomatoCheese", order {"Cheese","Tomato"}, count 2. Removing "Cheese" leaves
	/// "Tomato" with count 1, removing "Tomato" leaves "" with count 0, so the result is true.
	/// Leftover recipe text, or a slot not found in it, gives false.
	/// </summary>
	bool CheckString(string recipe, int count, int index, string[] order){
		// Success needs both conditions. While count is still positive, an empty recipe keeps
		// recursing, and empty slots can still match it.
		if(recipe == string.Empty && count <= 0){
			return true;
		}
		else{

			// index < order.Length keeps the array access in range when count exceeds the slots. A
			// slot must be non-null, since string.Contains throws on null, while an empty slot is
			// contained in any recipe, even an empty one.
			if(index < order.Length && recipe.Contains(order[index])){
				// Regex.Escape makes the slot match literally, so characters such as '.' or '+' in
				// an ingredient name are not read as pattern syntax.
				Regex regex = new Regex(Regex.Escape(order[index]));
				// The count argument 1 removes only the first occurrence, so recipe "CheeseCheese"
				// needs two "Cheese" slots to reach the empty string. An empty slot removes
				// nothing.
				recipe = regex.Replace(recipe, string.Empty, 1);

				// Recursion depth equals the slot count, one call per slot.
				return CheckString(recipe, count - 1, index + 1, order);
			}
			else{
				return false;
			}
		}
	}

	/// <summary>
	/// Runs after a match. Every match adds 15 coins, and the customer is released only when its
	/// serving count equals exactly -1; otherwise the served flag set in RayCasting is left true
	/// here.
	/// </summary>
	IEnumerator CharacterServed(GameObject obj)
	{
		// Started in the same frame as DisableBread, this resumes after 0.2 s, before
		// DisableBread's 0.3 s deactivation.
		yield return new WaitForSeconds(0.2f);
		print("Object Name "+ obj.name);
		print("Order Serving Count 1 =" + StaticVariables.orderServingCount1);
		print("Order Serving Count 2 =" + StaticVariables.orderServingCount2);
		print("Order Serving Count 3 =" + StaticVariables.orderServingCount3);
		print("Order Serving Count 4 =" + StaticVariables.orderServingCount4);
		// Added before the name checks, so the reward does not depend on the customer being
		// released.
		_item_Selected.CoinsEarned += 15;
		
        // obj is the customer hit in RayCasting. Any name other than the four passes through with
        // only the coins added.
        if (obj.name == "Maincharacter1")
        {
        	print("Char 1 Finished");
            if (StaticVariables.orderServingCount1 == -1)
            {
                print("Char 1 Finished");
                _item_Selected.BreadCollideWithCharacter1 = false;
                // SendMessage calls CharacterPostionSet on components of GameManagerObject and,
                // with default options, logs an error if none has it. GameObject.Find locates
                // active objects only, so the customer must still be active.
                GameManagerObject.SendMessage("CharacterPostionSet", GameObject.Find("Maincharacter1"));
            }
        }
        else if (obj.name == "Maincharacter2")
        {
        	print("Char 2 Finished");
            if (StaticVariables.orderServingCount2 == -1)
            {
            	_item_Selected.BreadCollideWithCharacter2 = false;
                print("Char 2 Finished");
                GameManagerObject.SendMessage("CharacterPostionSet", GameObject.Find("Maincharacter2"));
            }

        }
        else if (obj.name == "Maincharacter3")
        {
        	print("Char 3 Finished");
            if (StaticVariables.orderServingCount3 == -1)
            {
            	_item_Selected.BreadCollideWithCharacter3 = false;
                print("Char 3 Finished");
                GameManagerObject.SendMessage("CharacterPostionSet", GameObject.Find("Maincharacter3"));
            }

        }
        else if (obj.name == "Maincharacter4")
        {
        	print("Char 4 Finished");
            if (StaticVariables.orderServingCount4 == -1)
            {
            	_item_Selected.BreadCollideWithCharacter4 = false;
                print("Char 4 Finished");
                GameManagerObject.SendMessage("CharacterPostionSet", GameObject.Find("Maincharacter4"));
            }

        }
	}

	/// <summary>
	/// Hides the bread at once and deactivates it 0.3 s later. It then restores children 0 and 5,
	/// so only those show when the bread is activated again; children 1 to 4 stay hidden.
	/// </summary>
	IEnumerator DisableBread(GameObject obj)
	{
		// Children 0 to 5 inclusive, six in all, each needing an Image component.
		for(int i = 0; i<=5; i++){
			obj.transform.GetChild(i).GetComponent<Image>().enabled = false;
		}
		// The bread stays active but invisible during this wait.
		yield return new WaitForSeconds(0.3f);
		// Images re-enabled after SetActive(false) are not drawn while the object is inactive;
		// they only take effect on the next activation.
		obj.SetActive(false);
		obj.transform.GetChild(0).GetComponent<Image>().enabled = true;
		obj.transform.GetChild(5).GetComponent<Image>().enabled = true;
	}

	/// <summary>
	/// Only waits half a second and ends; it changes no state.
	/// </summary>
	IEnumerator HealthRefill(GameObject obj)
	{
		yield return new WaitForSeconds(0.5f);
	}
}
