/*
 * On mouse release, this checks whether the dragged image in TouchTools.imageToMove is one of two
 * steak items and casts a line between its first two children to find the character it was dropped
 * on. If the steak isn't burnt and its selected number matches one of that character's pending
 * recipe slots, the slot is cleared, its icon hidden and that character's serving count
 * decremented. ChickenDoneFunction then adds coins and starts coroutines that check whether the
 * order is finished, refill the health bar and return the steak to its tray. State is shared
 * through static fields on GamePlayScript and StaticVariables and the ItemsSelected instance found
 * in Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ChickenItemsCollidedWithCharacters : MonoBehaviour
{
	/// <summary>
	/// Looked up once in Start and read by almost every method, so an ItemsSelected must be in the
	/// scene by then or later accesses throw.
	/// </summary>
	ItemsSelected _item_Selected;
	/// <summary>
	/// Parent that steakItem1 and steakItem2 are reattached to after a serve; the local positions
	/// in ChickenReposition are relative to it.
	/// </summary>
	public GameObject SteakItems;
	/// <summary>
	/// Child index of the icon hidden on the character: 2 goes with the OtherRecipeItems slot, 3
	/// with the ThirdRecipeItems slot.
	/// </summary>
	int Index;
	public static bool spotted;

	/// <summary>
	/// Receives the CharacterPostionSet message once a character's serving count reaches -1.
	/// </summary>
	public GameObject GameManagerObject;

	// Use this for initialization
	void Start ()
	{
		_item_Selected = FindObjectOfType<ItemsSelected> ();
	}

	void Update ()
	{
		// Runs once per drop, on the release frame only; the imageToMove test uses Unity's
		// object-to-bool conversion, which is false for null or destroyed objects.
		if (Input.GetMouseButtonUp (0)) {
			if (TouchTools.imageToMove) {
				RayCasting (TouchTools.imageToMove);
			}
		}
	}

	/// <summary>
	/// While the BoxCollider2D is off for these 0.2 seconds, a Linecast against the Character layer
	/// cannot hit that character.
	/// </summary>
	IEnumerator ColliderReset (GameObject Character)
	{
		Character.GetComponent<BoxCollider2D> ().enabled = false;
		yield return new WaitForSeconds (0.2f);
		Character.GetComponent<BoxCollider2D> ().enabled = true;
	}

	/// <summary>
	/// Names other than steakItem1 and steakItem2 do nothing; the steak needs at least two
	/// children, whose positions are the segment's ends.
	/// </summary>
	public void RayCasting (GameObject obj)

	{
		if (obj.name.Equals ("steakItem1") || obj.name.Equals ("steakItem2")) {

			Debug.DrawLine (obj.transform.GetChild (0).position, obj.transform.GetChild (1).position, Color.black);

			// The mask sets only the Character layer's bit, e.g. layer 8 gives 1 << 8 = 256; the
			// cast returns the first such collider from child 0 toward child 1.
			RaycastHit2D hit = Physics2D.Linecast (
				                          obj.transform.GetChild (0).position,
				                          obj.transform.GetChild (1).position, 1 << LayerMask.NameToLayer ("Character"));

			// spotted is public static, so other scripts read the result of the most recent drop.
			// The same segment and layer mask as hit are used, so the two agree.
			spotted = Physics2D.Linecast (
				obj.transform.GetChild (0).position,
				obj.transform.GetChild (1).position, 1 << LayerMask.NameToLayer ("Character"));
		

			if (spotted) {

				// hit.transform is non-null here because spotted comes from the identical cast and
				// is true.
				print ("CollidedWith == " + hit.transform.name + "Moving   ==" + obj.gameObject.name + "SelectedNo1" + _item_Selected.ChickenSelectedNo1 + "SelectedNo2" + _item_Selected.ChickenSelectedNo2);

				if ((obj.name.Equals ("steakItem1"))) {

					// A burnt steak skips everything below, including StopBurntPatty, so its timer
					// and smoke keep running.
					if (_item_Selected.isCollideBurntChicken1 == false) {

						if (hit &&hit && hit.transform.name.Equals ("Maincharacter1")) {
					
							StartCoroutine ("ColliderReset", hit.transform.gameObject);

							// The Other slot is tested before the Third slot, so one drop serves
							// at most one slot: with OtherRecipeItems1 = 8, ThirdRecipeItems1 = 8
							// and ChickenSelectedNo1 = 8, only OtherRecipeItems1 becomes 0 and the
							// count drops by one.
							if (GamePlayScript.OtherRecipeItems1 == _item_Selected.ChickenSelectedNo1) {

								// Zeroing the slot means a later drop with the same number no
								// longer matches it unless the selected number is itself 0.
								GamePlayScript.OtherRecipeItems1 = 0; 

								Index = 2;
								hit.transform.GetChild (Index).GetComponent<Image> ().enabled = false;
					
								// CharacterServed treats a count of exactly -1 as the order being
								// complete for this character.
								StaticVariables.orderServingCount1--;

								ChickenDoneFunction (1, obj.gameObject, hit.transform.gameObject);

							} else if (GamePlayScript.ThirdRecipeItems1 == _item_Selected.ChickenSelectedNo1) {

								GamePlayScript.ThirdRecipeItems1 = 0;

								Index = 3;
								hit.transform.GetChild (Index).GetComponent<Image> ().enabled = false;

								StaticVariables.orderServingCount1--;

								ChickenDoneFunction (1, obj.gameObject, hit.transform.gameObject);
					
							}



						} else if (hit &&hit && hit.transform.name.Equals ("Maincharacter2")) {
					
							StartCoroutine ("ColliderReset", hit.transform.gameObject);

							if (GamePlayScript.OtherRecipeItems2 == _item_Selected.ChickenSelectedNo1) {

								GamePlayScript.OtherRecipeItems2 = 0; 

								Index = 2;
								hit.transform.GetChild (Index).GetComponent<Image> ().enabled = false;

								StaticVariables.orderServingCount2--;

								ChickenDoneFunction (1, obj.gameObject, hit.transform.gameObject);
							}

							else if (GamePlayScript.ThirdRecipeItems2 == _item_Selected.ChickenSelectedNo1) {


								GamePlayScript.ThirdRecipeItems2 = 0;

								Index = 3;
								hit.transform.GetChild (Index).GetComponent<Image> ().enabled = false;

								StaticVariables.orderServingCount2--;

								ChickenDoneFunction (1, obj.gameObject, hit.transform.gameObject);

							}

						} else if (hit &&hit && hit.transform.name.Equals ("Maincharacter3")) {
					
							StartCoroutine ("ColliderReset", hit.transform.gameObject);

							if (GamePlayScript.OtherRecipeItems3 == _item_Selected.ChickenSelectedNo1) {

								GamePlayScript.OtherRecipeItems3 = 0; 

								Index = 2;
								hit.transform.GetChild (Index).GetComponent<Image> ().enabled = false;
					
								StaticVariables.orderServingCount3--;

								ChickenDoneFunction (1, obj.gameObject, hit.transform.gameObject);

							} else if (GamePlayScript.ThirdRecipeItems3 == _item_Selected.ChickenSelectedNo1) {

								GamePlayScript.ThirdRecipeItems3 = 0;

								Index = 3;
								hit.transform.GetChild (Index).GetComponent<Image> ().enabled = false;
					
								StaticVariables.orderServingCount3--;

								ChickenDoneFunction (1, obj.gameObject, hit.transform.gameObject);

							}


						} else if (hit &&hit && hit.transform.name.Equals ("Maincharacter4")) {
					
							StartCoroutine ("ColliderReset", hit.transform.gameObject);

							if (GamePlayScript.OtherRecipeItems4 == _item_Selected.ChickenSelectedNo1) {

								GamePlayScript.OtherRecipeItems4 = 0; 

								Index = 2;
								hit.transform.GetChild (Index).GetComponent<Image> ().enabled = false;
					
								StaticVariables.orderServingCount4--;

								ChickenDoneFunction (1, obj.gameObject, hit.transform.gameObject);

							} else if (GamePlayScript.ThirdRecipeItems4 == _item_Selected.ChickenSelectedNo1) {

								GamePlayScript.ThirdRecipeItems4 = 0;

								Index = 3;
								hit.transform.GetChild (Index).GetComponent<Image> ().enabled = false;
					
								StaticVariables.orderServingCount4--;

								ChickenDoneFunction (1, obj.gameObject, hit.transform.gameObject);

							}


						}
						// Reached whenever the cast hit something and the steak isn't burnt, even
						// when no recipe slot matched or the hit object has none of the four
						// names.
						StopBurntPatty (obj.gameObject);
					}

				} else if ((obj.name.Equals ("steakItem2"))) {

					// Mirrors the steakItem1 branch with ChickenSelectedNo2 and
					// isCollideBurntChicken2, passing 2 to ChickenDoneFunction so coins are read
					// from the second selection.
					if (_item_Selected.isCollideBurntChicken2 == false) {

						print ("STeak2 == " + _item_Selected.ChickenSelectedNo2);

						if (hit &&hit && hit.transform.name.Equals ("Maincharacter1")) {
					
							StartCoroutine ("ColliderReset", hit.transform.gameObject);

							if (GamePlayScript.OtherRecipeItems1 == _item_Selected.ChickenSelectedNo2) {

								GamePlayScript.OtherRecipeItems1 = 0; 

								Index = 2;
								hit.transform.GetChild (Index).GetComponent<Image> ().enabled = false;
					
								StaticVariables.orderServingCount1--;

								ChickenDoneFunction (2, obj.gameObject, hit.transform.gameObject);

							} else if (GamePlayScript.ThirdRecipeItems1 == _item_Selected.ChickenSelectedNo2) {


								GamePlayScript.ThirdRecipeItems1 = 0;

								Index = 3;
								hit.transform.GetChild (Index).GetComponent<Image> ().enabled = false;
					
								StaticVariables.orderServingCount1--;


								ChickenDoneFunction (2, obj.gameObject, hit.transform.gameObject);
					
							}



						} else if (hit &&hit && hit.transform.name.Equals ("Maincharacter2")) {
					
							StartCoroutine ("ColliderReset", hit.transform.gameObject);

							if (GamePlayScript.OtherRecipeItems2 == _item_Selected.ChickenSelectedNo2) {

								GamePlayScript.OtherRecipeItems2 = 0; 

								Index = 2;
								hit.transform.GetChild (Index).GetComponent<Image> ().enabled = false;

								StaticVariables.orderServingCount2--;

								ChickenDoneFunction (2, obj.gameObject, hit.transform.gameObject);
							}

							else if (GamePlayScript.ThirdRecipeItems2 == _item_Selected.ChickenSelectedNo2) {

								GamePlayScript.ThirdRecipeItems2 = 0;

								Index = 3;
								hit.transform.GetChild (Index).GetComponent<Image> ().enabled = false;

								StaticVariables.orderServingCount2--;

								ChickenDoneFunction (2, obj.gameObject, hit.transform.gameObject);

							}

						} else if (hit &&hit && hit.transform.name.Equals ("Maincharacter3")) {
					
							StartCoroutine ("ColliderReset", hit.transform.gameObject);

							if (GamePlayScript.OtherRecipeItems3 == _item_Selected.ChickenSelectedNo2) {

								GamePlayScript.OtherRecipeItems3 = 0; 

								Index = 2;
								hit.transform.GetChild (Index).GetComponent<Image> ().enabled = false;
					
								StaticVariables.orderServingCount3--;

								ChickenDoneFunction (2, obj.gameObject, hit.transform.gameObject);

							} else if (GamePlayScript.ThirdRecipeItems3 == _item_Selected.ChickenSelectedNo2) {

								GamePlayScript.ThirdRecipeItems3 = 0;

								Index = 3;
					
								hit.transform.GetChild (Index).GetComponent<Image> ().enabled = false;
					
								StaticVariables.orderServingCount3--;

								ChickenDoneFunction (2, obj.gameObject, hit.transform.gameObject);

							}


						} else if (hit &&hit && hit.transform.name.Equals ("Maincharacter4")) {
					
							StartCoroutine ("ColliderReset", hit.transform.gameObject);

							if (GamePlayScript.OtherRecipeItems4 == _item_Selected.ChickenSelectedNo2) {

								GamePlayScript.OtherRecipeItems4 = 0; 

								Index = 2;
								hit.transform.GetChild (Index).GetComponent<Image> ().enabled = false;
					
								StaticVariables.orderServingCount4--;

								ChickenDoneFunction (2, obj.gameObject, hit.transform.gameObject);

							} else if (GamePlayScript.ThirdRecipeItems4 == _item_Selected.ChickenSelectedNo2) {

								GamePlayScript.ThirdRecipeItems4 = 0;

								Index = 3;
								hit.transform.GetChild (Index).GetComponent<Image> ().enabled = false;
					
								StaticVariables.orderServingCount4--;

								ChickenDoneFunction (2, obj.gameObject, hit.transform.gameObject);
					
							}


						}
					StopBurntPatty (obj.gameObject);
						

					}
				}

			}

		}
	
	}

	/// <summary>
	/// Locks and hides the served steak and adds coins by its selected number: 7 adds 15, 8 adds
	/// 10, 9 adds 7, and any other number adds nothing, so a served 8 raises CoinsEarned from 20 to
	/// 30.
	/// </summary>
	void ChickenDoneFunction (int item, GameObject obj, GameObject CollidedObj)
	{
		obj.tag = "NotMove";
		obj.GetComponent<Image> ().enabled = false;

		if (item == 1) {
			if ((_item_Selected.ChickenSelectedNo1 == 7)) {

				_item_Selected.CoinsEarned += 15;

			} else if ((_item_Selected.ChickenSelectedNo1 == 8)) {

				_item_Selected.CoinsEarned += 10;

			} else if ((_item_Selected.ChickenSelectedNo1 == 9)) {

				_item_Selected.CoinsEarned += 7;

			}
		} else if (item == 2) {
		
			if ((_item_Selected.ChickenSelectedNo2 == 7)) {

				_item_Selected.CoinsEarned += 15;

			} else if ((_item_Selected.ChickenSelectedNo2 == 8)) {

				_item_Selected.CoinsEarned += 10;

			} else if ((_item_Selected.ChickenSelectedNo2 == 9)) {

				_item_Selected.CoinsEarned += 7;

			}
		}

		// The coroutines are started by name, so they must stay single-parameter IEnumerator
		// methods of this class; they run side by side, finishing after 0.05, 0.5 and 0.35
		// seconds.
		StartCoroutine ("CharacterServed", CollidedObj.transform.gameObject);
		StartCoroutine ("HealthRefill", CollidedObj.transform.gameObject);
		StartCoroutine ("ChickenReposition", obj.gameObject);


	}

	IEnumerator ChickenReposition (GameObject obj)
	{
		yield return new WaitForSeconds (0.1f);

		// steakItem1 and steakItem2 each have a fixed spot under SteakItems.
		if (obj.name == "steakItem1") {
		
			obj.transform.SetParent (SteakItems.transform);
			obj.transform.localPosition = new Vector2 (-58.5f, -27f);

		} else if (obj.name == "steakItem2") {
		
			obj.transform.SetParent (SteakItems.transform);
			obj.transform.localPosition = new Vector2 (-79.8f, 30f);

		} else if (obj.name == "steakItem3") {
		
			// steakItem3 keeps its current parent and only its local position is set.
			obj.transform.localPosition = new Vector2 (-111.6f, -9.6f);

		}

		yield return new WaitForSeconds (0.25f);

		// The steak is deactivated 0.35 seconds after the serve, counting both waits.
		obj.SetActive (false);
	
	}

	/// <summary>
	/// The 0.05-second wait lets this read the counts after the decrement in RayCasting; any value
	/// other than -1, lower ones included, leaves the character in place.
	/// </summary>
	IEnumerator CharacterServed (GameObject obj)
	{
		yield return new WaitForSeconds (0.05f);
		
		print ("Object Name " + obj.name);
		print ("Order Serving Count 1 =" + StaticVariables.orderServingCount1);
		print ("Order Serving Count 2 =" + StaticVariables.orderServingCount2);
		print ("Order Serving Count 3 =" + StaticVariables.orderServingCount3);			
		print ("Order Serving Count 4 =" + StaticVariables.orderServingCount4);			

		if (obj.name == "Maincharacter1") {

			if (StaticVariables.orderServingCount1 == -1) {
			
				print ("Char 1 Finished");

				// Resetting both collide flags for this character clears its per-order state in
				// ItemsSelected before the game manager repositions it.
				_item_Selected.BreadCollideWithCharacter1 = false;
				_item_Selected.BunCollideWithCharacter1 = false;
				// GameObject.Find searches active objects by name, and SendMessage calls
				// CharacterPostionSet on every script on GameManagerObject that defines it.
				GameManagerObject.SendMessage ("CharacterPostionSet", GameObject.Find ("Maincharacter1"));
			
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

	void StopBurntPatty (GameObject obj)
	{
		// Each steak has its own burnt timer and smoke object, matched by name.
		if (obj.name == "steakItem1") {

			
			_item_Selected.StopBurntTimerSteak1 ();
			// Emission is switched off and the system stopped, so no new particles spawn; both
			// calls need SteakSmokeParticles1 to be active, because Find cannot see inactive
			// objects.
			GameObject.Find ("SteakSmokeParticles1").GetComponent<ParticleSystem> ().enableEmission = false;
			GameObject.Find ("SteakSmokeParticles1").GetComponent<ParticleSystem> ().Stop ();
		} else if (obj.name == "steakItem2") {

			_item_Selected.StopBurntTimerSteak2 ();
			// Reparenting the smoke under steakItem2 makes it follow that steak's transform and
			// active state, including the SetActive(false) in ChickenReposition.
			GameObject.Find ("SteakSmokeParticles2").transform.SetParent (obj.transform);
			GameObject.Find ("SteakSmokeParticles2").GetComponent<ParticleSystem> ().enableEmission = false;
			GameObject.Find ("SteakSmokeParticles2").GetComponent<ParticleSystem> ().Stop ();
		}
	

	}

	/// <summary>
	/// Half a second after the serve, the bar in child 4 is filled to 1 and turned green; the
	/// character needs an Image on its fifth child.
	/// </summary>
	IEnumerator HealthRefill (GameObject obj)
	{
		yield return new WaitForSeconds (0.5f);


		obj.transform.GetChild (4).GetComponent<Image> ().fillAmount = 1f;
		obj.transform.GetChild (4).GetComponent<Image> ().color = Color.green;

	}

}
