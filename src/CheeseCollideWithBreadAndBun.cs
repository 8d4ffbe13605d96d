/*
 * Finishes a cheese drag: on release, it linecasts between two child points of a dragged object
 * named movingCheese against the BreadAndBun layer. A hit on one of six named bread or bun items
 * that has no cheese yet marks that item in the shared ItemsSelected. It also shows the item's
 * cheese child, adds 13 coins and appends C1 to the matching order array. The CheeseIcon is tagged
 * NotMove, and DelayAfterCollision clears that tag 0.7 s later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CheeseCollideWithBreadAndBun : MonoBehaviour {

	/// <summary>
	/// Found once in Start, it holds the per-item cheese flags and the coin total, so an
	/// ItemsSelected must exist in the scene.
	/// </summary>
	private ItemsSelected _item_Selected;

	bool Check_Collision_Bool;

	public GameObject CheeseIcon;

	private GameObject CollidingObject ;

	// Use this for initialization
	void Start () {
		_item_Selected = FindObjectOfType<ItemsSelected>();
	}

	// Update is called once per frame
	void Update () {
		// Runs on the frame the left button or touch is released while TouchTools.imageToMove
		// refers to a live object. The UnityEngine.Object bool conversion treats a missing or
		// destroyed object as false.
		if(Input.GetMouseButtonUp(0) && TouchTools.imageToMove)
		{
			RayCasting(TouchTools.imageToMove);

		}
	}

	/// <summary>
	/// Static, so it holds the latest linecast result for every instance of this script.
	/// </summary>
	public static bool spotted;

	public void RayCasting(GameObject obj){
		
				if(obj.name.Equals("movingCheese"))
				{
						Debug.DrawLine(obj.transform.GetChild(0).position,obj.transform.GetChild(1).position,Color.black);

						// The line runs from child 0 to child 1, so the drop position decides
						// which item is hit. The mask keeps only colliders on the BreadAndBun
						// layer.
						RaycastHit2D hit = Physics2D.Linecast(obj.transform.GetChild(0).position,obj.transform.GetChild(1).position,1<<LayerMask.NameToLayer("BreadAndBun"));

						spotted = Physics2D.Linecast(obj.transform.GetChild(0).position,obj.transform.GetChild(1).position,1<<LayerMask.NameToLayer("BreadAndBun"));

						if(spotted && hit)
						{
							print("CollidingName == "+hit.transform.name);

							// Each per-item flag blocks a second cheese on the same item, so a
							// repeated drop onto it does nothing.
							if(hit && (hit.transform.name.Equals("breadItem1"))&& !_item_Selected.ChesseCollideWithBread1)
							{
								
									_item_Selected.ChesseCollideWithBread1 = true;
									obj.GetComponent<Image>().enabled = false;
									// The dragged copy is hidden and parked at local (216, -154),
									// while the separate CheeseIcon gets the NotMove tag.
									obj.transform.localPosition = new Vector2(216,-154);
									CheeseIcon.tag = "NotMove";
									hit.transform.GetChild (3).GetComponent<Image> ().enabled = true;
									StartCoroutine("DelayAfterCollision", CheeseIcon.gameObject);
									_item_Selected.CoinsEarned += 13;

									// Writes at the current count and then increments it. With
									// NoOfItemInSandPlate1 at 2, slot 2 becomes C1 and the count
									// becomes 3. The count must stay below the array length.
									ItemsSelected.SandOrderPrep1[StaticVariables.NoOfItemInSandPlate1] = "C1";

									StaticVariables.NoOfItemInSandPlate1++;

									for (int i = 0; i < ItemsSelected.SandOrderPrep1.Length; i++) {
										
										print ("SandOrder1 : " + ItemsSelected.SandOrderPrep1 [i]);

									}

							}
							else if(hit && (hit.transform.name.Equals("breadItem2"))&& !_item_Selected.ChesseCollideWithBread2)
							{
									_item_Selected.ChesseCollideWithBread2 = true;
									obj.GetComponent<Image>().enabled = false;
									obj.transform.localPosition = new Vector2(216,-154);
									CheeseIcon.tag = "NotMove";
									hit.transform.GetChild (3).GetComponent<Image> ().enabled = true;
									StartCoroutine("DelayAfterCollision", CheeseIcon.gameObject);
									_item_Selected.CoinsEarned += 13;

									ItemsSelected.SandOrderPrep2[StaticVariables.NoOfItemInSandPlate2] = "C1";

									StaticVariables.NoOfItemInSandPlate2++;
							}
							else if(hit && (hit.transform.name.Equals("breadItem3"))&& !_item_Selected.ChesseCollideWithBread3)
							{
									_item_Selected.ChesseCollideWithBread3 = true;
									obj.GetComponent<Image>().enabled = false;
									obj.transform.localPosition = new Vector2(216,-154);
									CheeseIcon.tag = "NotMove";
									hit.transform.GetChild (3).GetComponent<Image> ().enabled = true;
									StartCoroutine("DelayAfterCollision", CheeseIcon.gameObject);
									_item_Selected.CoinsEarned += 13;

									ItemsSelected.SandOrderPrep3[StaticVariables.NoOfItemInSandPlate3] = "C1";

									StaticVariables.NoOfItemInSandPlate3++;
							}
							else if(hit && (hit.transform.name.Equals("bunItem1")) && !_item_Selected.ChesseCollideWithBun1)
							{
								
									_item_Selected.ChesseCollideWithBun1 = true;
									obj.GetComponent<Image>().enabled = false;
									obj.transform.localPosition = new Vector2(216,-154);
									CheeseIcon.tag = "NotMove";
									hit.transform.GetChild (3).GetComponent<Image> ().enabled = true;
									StartCoroutine("DelayAfterCollision", CheeseIcon.gameObject);
									_item_Selected.CoinsEarned += 13;

									// Bun targets write into OrderPrep1 to 3 with the bun
									// counters, while bread targets use SandOrderPrep1 to 3 with
									// the sandwich counters.
									ItemsSelected.OrderPrep1[StaticVariables.NoOfItemInBunPlate1] = "C1";

									StaticVariables.NoOfItemInBunPlate1++;
							}
							else if(hit && (hit.transform.name.Equals("bunItem2"))&& !_item_Selected.ChesseCollideWithBun2)
							{
								
									_item_Selected.ChesseCollideWithBun2 = true;
									obj.GetComponent<Image>().enabled = false;
									obj.transform.localPosition = new Vector2(216,-154);
									CheeseIcon.tag = "NotMove";
									hit.transform.GetChild (3).GetComponent<Image> ().enabled = true;
									StartCoroutine("DelayAfterCollision", CheeseIcon.gameObject);
									_item_Selected.CoinsEarned += 13;

									ItemsSelected.OrderPrep2[StaticVariables.NoOfItemInBunPlate2] = "C1";

									StaticVariables.NoOfItemInBunPlate2++;
							}
							else if(hit && (hit.transform.name.Equals("bunItem3"))&& !_item_Selected.ChesseCollideWithBun3)
							{
								
									_item_Selected.ChesseCollideWithBun3 = true;
									obj.GetComponent<Image>().enabled = false;
									obj.transform.localPosition = new Vector2(216,-154);
									CheeseIcon.tag = "NotMove";
									hit.transform.GetChild (3).GetComponent<Image> ().enabled = true;
									StartCoroutine("DelayAfterCollision", CheeseIcon.gameObject);
									_item_Selected.CoinsEarned += 13;

									ItemsSelected.OrderPrep3[StaticVariables.NoOfItemInBunPlate3] = "C1";

									StaticVariables.NoOfItemInBunPlate3++;
							}
						}
		}
	}


	/// <summary>
	/// Started by name from each hit branch. The 0.7 s wait keeps the icon tagged NotMove before it
	/// returns to Untagged.
	/// </summary>
	IEnumerator DelayAfterCollision(GameObject obj){
		yield return new WaitForSeconds (0.7f);
		obj.tag = "Untagged";
	}
}
