/*
 * Handles dropping a dragged fries item onto one of four customer characters. On the frame the
 * mouse button is released, Update passes TouchTools.imageToMove to RayCasting. RayCasting casts a
 * line between two child markers of the item against the Character layer. If the line hits a
 * character whose pending order slot holds the value paired with that fries item (4, 5 or 6 for
 * friesItem1, 2, 3), it clears the slot, hides that order's icon and decrements the character's
 * serving count. FriesDoneFunction then awards coins and starts timed coroutines that return the
 * item and check whether the character's order is finished. Order state is shared through static
 * fields on GamePlayScript and StaticVariables rather than stored here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


    public class FriesCollidedWithCharacters : MonoBehaviour {

	/// <summary>
	/// Found once in Start. FriesDoneFunction and CharacterServed write coins and collision flags
	/// through it, so the scene needs an ItemsSelected instance before any fries item is served.
	/// </summary>
	private ItemsSelected _item_Selected;
	int Index;
	/// <summary>
	/// Static, so every instance shares it. It is overwritten on each fries drop with whether the
	/// linecast hit anything on the Character layer.
	/// </summary>
	public static bool spotted;
    /// <summary>
    /// This class never assigns it. It must reference the object that receives the
    /// CharacterPostionSet message once a character's order is complete.
    /// </summary>
    public GameObject GameManagerObject;
	void Start () {
		_item_Selected = FindObjectOfType<ItemsSelected> ();
	}
	/// <summary>
	/// Runs only on the frame the left button is released, and only while a dragged object is set.
	/// A Unity object in a condition is false when null or destroyed.
	/// </summary>
	void Update () {
		if (Input.GetMouseButtonUp (0) && TouchTools.imageToMove) {
			RayCasting (TouchTools.imageToMove);
		}
	}
	/// <summary>
	/// Turns the hit character's BoxCollider2D off for 0.2 seconds so further linecasts in that
	/// window cannot hit it. The character must have a BoxCollider2D, or GetComponent returns null
	/// and the access throws.
	/// </summary>
	IEnumerator ColliderReset(GameObject Character)
	{
		Character.GetComponent<BoxCollider2D> ().enabled = false;
		yield return new WaitForSeconds (0.2f);
		Character.GetComponent<BoxCollider2D> ().enabled = true;
	}
	/// <summary>
	/// Objects whose name is not one of the three fries items are ignored. For fries items,
	/// children 1 and 2 are the line's start and end points, so each item needs at least three
	/// children.
	/// </summary>
	public void RayCasting (GameObject obj) {
		if (obj.name.Equals ("friesItem1") || obj.name.Equals ("friesItem2") || obj.name.Equals ("friesItem3"))
		{
			Debug.DrawLine (obj.transform.GetChild (1).position, obj.transform.GetChild (2).position, Color.black);
			// The mask has only the Character layer's bit set; if that layer were index 8 the mask
			// would be 1<<8 = 256. The hit reports the first collider on the line, and converting
			// it to bool on the next line gives true only when a collider was hit.
			RaycastHit2D hit = Physics2D.Linecast (obj.transform.GetChild (1).position, obj.transform.GetChild (2).position, 1<<LayerMask.NameToLayer("Character"));
			spotted = Physics2D.Linecast (obj.transform.GetChild (1).position, obj.transform.GetChild (2).position, 1<<LayerMask.NameToLayer("Character"));
			if (spotted)
			{
				// Safe to read hit.transform here because spotted guarantees a collider was hit.
				print ("CollidedWith == " + hit.transform.name);
				// The four character branches share one shape, each using its own numbered slot
				// and count fields. A hit on a Character-layer object with another name changes
				// nothing.
				if (hit && hit && hit.transform.name.Equals ("Maincharacter1")) {
					
					// The collider reset starts whenever the item name matches, even if no slot
					// matches. The Other slot is checked before the Third slot, so when both hold
					// the same value only one is cleared per drop. Example: friesItem2 on
					// Maincharacter1 with OtherRecipeItems1 = 4 and ThirdRecipeItems1 = 5 fails
					// the first check, clears the Third slot and hides child 3.
					if (obj.name.Equals ("friesItem1")) {
						StartCoroutine ("ColliderReset", hit.transform.gameObject);
						if (GamePlayScript.OtherRecipeItems1 == 4)
						{
							GamePlayScript.OtherRecipeItems1 = 0;
							// Child 2's Image belongs to the Other slot and child 3's Image to the
							// Third slot. Every branch keeps this pairing.
							hit.transform.GetChild (2).GetComponent<Image> ().enabled = false;

							// Each matched serve lowers the character's count by one.
							// CharacterServed treats exactly -1 as order complete.
							StaticVariables.orderServingCount1--;

							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);
						} else if (GamePlayScript.ThirdRecipeItems1 == 4) {
							GamePlayScript.ThirdRecipeItems1 = 0;
							hit.transform.GetChild (3).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount1--;
							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						}
					} else if (obj.name.Equals ("friesItem2")) {
						StartCoroutine ("ColliderReset", hit.transform.gameObject);

						if (GamePlayScript.OtherRecipeItems1 == 5) {
							GamePlayScript.OtherRecipeItems1 = 0;
							hit.transform.GetChild (2).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount1--;
							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						} else if (GamePlayScript.ThirdRecipeItems1 == 5) {
							GamePlayScript.ThirdRecipeItems1 = 0;
							hit.transform.GetChild (3).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount1--;
							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						}
					} else if (obj.name.Equals ("friesItem3")) {
						StartCoroutine ("ColliderReset", hit.transform.gameObject);

						if (GamePlayScript.OtherRecipeItems1 == 6) {
							GamePlayScript.OtherRecipeItems1 = 0;
							hit.transform.GetChild (2).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount1--;
							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						} else if (GamePlayScript.ThirdRecipeItems1 == 6) {
							GamePlayScript.ThirdRecipeItems1 = 0;
							hit.transform.GetChild (3).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount1--;
							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						}
					}

				} else if (hit && hit && hit.transform.name.Equals ("Maincharacter2")) {
					if (obj.name.Equals ("friesItem1")) {
						StartCoroutine ("ColliderReset", hit.transform.gameObject);
						if (GamePlayScript.OtherRecipeItems2 == 4) {
							GamePlayScript.OtherRecipeItems2 = 0;
							hit.transform.GetChild (2).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount2--;
							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						} else if (GamePlayScript.ThirdRecipeItems2 == 4) {
							GamePlayScript.ThirdRecipeItems2 = 0;
							hit.transform.GetChild (3).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount2--;
							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						}
					} else if (obj.name.Equals ("friesItem2")) {
						StartCoroutine ("ColliderReset", hit.transform.gameObject);
						if (GamePlayScript.OtherRecipeItems2 == 5) {
							GamePlayScript.OtherRecipeItems2 = 0;
							hit.transform.GetChild (2).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount2--;
							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						} else if (GamePlayScript.ThirdRecipeItems2 == 5) {
							GamePlayScript.ThirdRecipeItems2 = 0;
							hit.transform.GetChild (3).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount2--;
							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						}
					} else if (obj.name.Equals ("friesItem3")) {
						StartCoroutine ("ColliderReset", hit.transform.gameObject);
						if (GamePlayScript.OtherRecipeItems2 == 6) {
							GamePlayScript.OtherRecipeItems2 = 0;
							hit.transform.GetChild (2).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount2--;
							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						} else if (GamePlayScript.ThirdRecipeItems2 == 6) {
							GamePlayScript.ThirdRecipeItems2 = 0;
							hit.transform.GetChild (3).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount2--;
							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						}

					}

				} else if (hit && hit && hit.transform.name.Equals ("Maincharacter3")) {
					if (obj.name.Equals ("friesItem1")) {
						StartCoroutine ("ColliderReset", hit.transform.gameObject);
						if (GamePlayScript.OtherRecipeItems3 == 4) {
							GamePlayScript.OtherRecipeItems3 = 0;
							hit.transform.GetChild (2).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount3--;
							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						} else if (GamePlayScript.ThirdRecipeItems3 == 4) {
							GamePlayScript.ThirdRecipeItems3 = 0;
							hit.transform.GetChild (3).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount3--;
							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						}
					} else if (obj.name.Equals ("friesItem2")) {
						StartCoroutine ("ColliderReset", hit.transform.gameObject);
						if (GamePlayScript.OtherRecipeItems3 == 5) {
							GamePlayScript.OtherRecipeItems3 = 0;
							hit.transform.GetChild (2).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount3--;

							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						} else if (GamePlayScript.ThirdRecipeItems3 == 5) {
							GamePlayScript.ThirdRecipeItems3 = 0;
							hit.transform.GetChild (3).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount3--;

							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						}
					} else if (obj.name.Equals ("friesItem3")) {
						StartCoroutine ("ColliderReset", hit.transform.gameObject);
						if (GamePlayScript.OtherRecipeItems3 == 6) {
							GamePlayScript.OtherRecipeItems3 = 0;
							hit.transform.GetChild (2).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount3--;

							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						} else if (GamePlayScript.ThirdRecipeItems3 == 6) {
							GamePlayScript.ThirdRecipeItems3 = 0;
							hit.transform.GetChild (3).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount3--;

							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						}

					}

				} else if (hit && hit && hit.transform.name.Equals ("Maincharacter4")) {
					if (obj.name.Equals ("friesItem1")) {
						StartCoroutine ("ColliderReset", hit.transform.gameObject);
						if (GamePlayScript.OtherRecipeItems4 == 4) {
							GamePlayScript.OtherRecipeItems4 = 0;
							hit.transform.GetChild (2).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount4--;

							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						} else if (GamePlayScript.ThirdRecipeItems4 == 4) {
							GamePlayScript.ThirdRecipeItems4 = 0;
							hit.transform.GetChild (3).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount4--;
							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						}
					} else if (obj.name.Equals ("friesItem2")) {
						StartCoroutine ("ColliderReset", hit.transform.gameObject);
						if (GamePlayScript.OtherRecipeItems4 == 5) {
							GamePlayScript.OtherRecipeItems4 = 0;
							hit.transform.GetChild (2).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount4--;
							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						} else if (GamePlayScript.ThirdRecipeItems4 == 5) {
							GamePlayScript.ThirdRecipeItems4 = 0;
							hit.transform.GetChild (3).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount4--;
							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						}
					} else if (obj.name.Equals ("friesItem3")) {
						StartCoroutine ("ColliderReset", hit.transform.gameObject);
						if (GamePlayScript.OtherRecipeItems4 == 6) {
							GamePlayScript.OtherRecipeItems4 = 0;
							hit.transform.GetChild (2).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount4--;
							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						} else if (GamePlayScript.ThirdRecipeItems4 == 6) {
							GamePlayScript.ThirdRecipeItems4 = 0;
							hit.transform.GetChild (3).GetComponent<Image> ().enabled = false;

							StaticVariables.orderServingCount4--;
							FriesDoneFunction (obj.gameObject, hit.transform.gameObject);

						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Called only after a slot match. The three coroutines are started by string name, so renaming
	/// those methods breaks them silently. Their delays run in this order: reposition at 0.01
	/// seconds, completion check at 0.05 seconds, deactivation about 0.26 seconds after the call.
	/// </summary>
	void FriesDoneFunction(GameObject obj, GameObject CollidedObj){
		// Stays tagged NotMove only until FriesReposition resets the tag to Untagged 0.01 seconds
		// later.
		obj.tag = "NotMove";
		obj.GetComponent<Image> ().enabled = false;
		// Adds a flat 5 coins per matched serve, whichever fries item or character was involved.
		_item_Selected.CoinsEarned += 5;
		StartCoroutine ("CharacterServed", CollidedObj.transform.gameObject);
		StartCoroutine ("HealthRefill", CollidedObj.transform.gameObject);
		StartCoroutine ("FriesReposition", obj.gameObject);
	}
	/// <summary>
	/// Restores the served item's tag and local position relative to its parent, then deactivates
	/// it 0.25 seconds later. An unrecognised name skips the move but is still deactivated.
	/// </summary>
	IEnumerator FriesReposition(GameObject obj)
	{
		yield return new WaitForSeconds (0.01f);
		obj.tag = "Untagged";

		if (obj.name == "friesItem1") {
			// Each fries item has its own fixed home position.
			obj.transform.localPosition = new Vector2 (49f, -20f);
		} else if (obj.name == "friesItem2") {
			obj.transform.localPosition = new Vector2 (-37f, -19f);
		} else if (obj.name == "friesItem3") {
			obj.transform.localPosition = new Vector2 (-111.6f, -9.6f);
		}
		yield return new WaitForSeconds (0.25f);
		obj.SetActive (false);
	}
	/// <summary>
	/// Runs 0.05 seconds after the serve and tests the served character's count. Example: a count
	/// of 1 needs two matched serves (1 to 0 to -1) before the completion branch runs.
	/// </summary>
	IEnumerator CharacterServed(GameObject obj)
	{
		yield return new WaitForSeconds(0.05f);
		print ("Object Name " + obj.name);
		print ("Order Serving Count 1 =" + StaticVariables.orderServingCount1);
		print ("Order Serving Count 2 =" + StaticVariables.orderServingCount2);
		print ("Order Serving Count 3 =" + StaticVariables.orderServingCount3);
		print ("Order Serving Count 4 =" + StaticVariables.orderServingCount4);
		if (obj.name == "Maincharacter1") {
			if (StaticVariables.orderServingCount1 == -1) {
				print ("Char 1 Finished");
				// Clears both collision flags for this character on ItemsSelected before the game
				// manager is told the order is done.
				_item_Selected.BreadCollideWithCharacter1 = false;
				_item_Selected.BunCollideWithCharacter1 = false;

                // GameObject.Find looks up an active object by name. SendMessage with the default
                // options logs an error if no component on GameManagerObject has a
                // CharacterPostionSet method.
                GameManagerObject.SendMessage("CharacterPostionSet", GameObject.Find ("Maincharacter1"));
            }
		} else if (obj.name == "Maincharacter2") {
			if (StaticVariables.orderServingCount2 == -1) {
				print ("Char 2 Finished");
				_item_Selected.BreadCollideWithCharacter2 = false;
				_item_Selected.BunCollideWithCharacter2 = false;
            GameManagerObject.SendMessage ("CharacterPostionSet", GameObject.Find ("Maincharacter2"));
			}
		} else if (obj.name == "Maincharacter3") {
			if (StaticVariables.orderServingCount3 == -1) {
				print ("Char 3 Finished");
				_item_Selected.BreadCollideWithCharacter3 = false;
				_item_Selected.BunCollideWithCharacter3 = false;
                GameManagerObject.SendMessage ("CharacterPostionSet", GameObject.Find ("Maincharacter3"));
            }
 		} else if (obj.name == "Maincharacter4") {
			if (StaticVariables.orderServingCount4 == -1) {
				print ("Char 4 Finished");
				_item_Selected.BreadCollideWithCharacter4 = false;
				_item_Selected.BunCollideWithCharacter4 = false;
                GameManagerObject.SendMessage ("CharacterPostionSet", GameObject.Find ("Maincharacter4"));
            }
		}
	}
	/// <summary>
	/// Waits 0.5 seconds and ends without changing any state.
	/// </summary>
	IEnumerator HealthRefill(GameObject obj)
	{
		yield return new WaitForSeconds (0.5f);
	}

}
