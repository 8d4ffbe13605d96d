/*
 * On left mouse release, the dragged image in TouchTools.imageToMove is checked, and only the one
 * named "movingSalid" is handled. A line cast between its first two children against the
 * "BreadAndBun" layer finds the bread or bun item it was dropped on. For each of six named targets
 * not yet marked, it sets that target's flag on the shared ItemsSelected, hides and repositions
 * the dragged image, shows the target's third child image, adds 5 coins and appends "S1" to that
 * plate's order array. SaladIcon is tagged "NotMove" until a coroutine resets it after 0.7
 * seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SaladCollideWithBreadAndBun : MonoBehaviour {

	/// <summary>
	/// Found once in Start, so a drop handled before Start runs would hit a null reference.
	/// </summary>
	private ItemsSelected _item_Selected;
	private bool Check_Collision_Bool =  false;

	public GameObject SaladIcon;
	private GameObject CollidingObject;
	/// <summary>
	/// Static, so any script can read whether the last cast found a target.
	/// </summary>
	public static bool spotted;

	// Use this for initialization
	void Start () {
		_item_Selected = FindObjectOfType (typeof(ItemsSelected)) as ItemsSelected;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp (0)) {
			if (TouchTools.imageToMove) {
				RayCasting (TouchTools.imageToMove);
			}
		}
	}

	/// <summary>
	/// obj needs at least two children, since both line ends come from GetChild(0) and GetChild(1).
	/// </summary>
	public void RayCasting(GameObject obj){
		if (obj.name == "movingSalid") {
			Debug.DrawLine (obj.transform.GetChild (0).position, obj.transform.GetChild (1).position, Color.black);
			// The mask 1 << layer index limits the cast to the "BreadAndBun" layer, and the first
			// collider on the segment wins.
			RaycastHit2D hit = Physics2D.Linecast (obj.transform.GetChild (0).position, obj.transform.GetChild (1).position, 1 << LayerMask.NameToLayer ("BreadAndBun"));
			// RaycastHit2D converts to true when it holds a collider, so this repeats the cast
			// above and gives the same answer.
			spotted = Physics2D.Linecast (obj.transform.GetChild (0).position, obj.transform.GetChild (1).position, 1 << LayerMask.NameToLayer ("BreadAndBun"));

			if (spotted) {
				if (hit) {


					print ("CollidingName == " + hit.transform.name);
					// The flag makes each plate take salad once; a second drop on the same plate
					// matches no branch and changes nothing.
					if (hit.transform.name.Equals ("breadItem1") && !_item_Selected.SaladCollideWithBread1) {
						_item_Selected.SaladCollideWithBread1 = true;
						obj.GetComponent<Image> ().enabled = false;
						// The image is already hidden, so this only returns it to a fixed spot for
						// the next drag.
						obj.transform.localPosition = new Vector2 (216f, -154);
						SaladIcon.tag = "NotMove";
						hit.transform.GetChild (2).GetComponent<Image> ().enabled = true;
						StartCoroutine("DelayAfterCollision",SaladIcon.gameObject);

						_item_Selected.CoinsEarned += 5;

							// The index must be below the array length, or the write throws
							// IndexOutOfRangeException before the count is raised.
							ItemsSelected.SandOrderPrep1[StaticVariables.NoOfItemInSandPlate1] = "S1";
							StaticVariables.NoOfItemInSandPlate1++;
						for (int i = 0; i < ItemsSelected.SandOrderPrep1.Length; i++) {
							print ("SandOrder1 : " + ItemsSelected.SandOrderPrep1 [i]);
						}
					} 



					else if (hit.transform.name.Equals ("breadItem2") && !_item_Selected.SaladCollideWithBread2) {
						_item_Selected.SaladCollideWithBread2 = true;
						obj.GetComponent<Image> ().enabled = false;
						obj.transform.localPosition = new Vector2 (216f, -154);
						SaladIcon.tag = "NotMove";
						hit.transform.GetChild (2).GetComponent<Image> ().enabled = true;
						StartCoroutine("DelayAfterCollision",SaladIcon.gameObject);

						_item_Selected.CoinsEarned += 5;
						ItemsSelected.SandOrderPrep2[StaticVariables.NoOfItemInSandPlate2] = "S1";								
						StaticVariables.NoOfItemInSandPlate2++;
					} else if (hit.transform.name.Equals ("breadItem3") && !_item_Selected.SaladCollideWithBread3) {
						_item_Selected.SaladCollideWithBread3 = true;
						obj.GetComponent<Image> ().enabled = false;
						obj.transform.localPosition = new Vector2 (216f, -154);
						SaladIcon.tag = "NotMove";
						hit.transform.GetChild (2).GetComponent<Image> ().enabled = true;
						StartCoroutine("DelayAfterCollision",SaladIcon.gameObject);
						_item_Selected.CoinsEarned += 5;
						ItemsSelected.SandOrderPrep3[StaticVariables.NoOfItemInSandPlate3] = "S1";
						StaticVariables.NoOfItemInSandPlate3++;
					} else if (hit.transform.name.Equals ("bunItem1") && !_item_Selected.SaladCollideWithBun1) {
						_item_Selected.SaladCollideWithBun1 = true;
						obj.GetComponent<Image> ().enabled = false;
						obj.transform.localPosition = new Vector2 (216f, -154);
						SaladIcon.tag = "NotMove";
						hit.transform.GetChild (2).GetComponent<Image> ().enabled = true;
						StartCoroutine("DelayAfterCollision",SaladIcon.gameObject);

						_item_Selected.CoinsEarned += 5;
						// Bun plates write to the OrderPrep arrays and counters, not the
						// SandOrderPrep ones.
						ItemsSelected.OrderPrep1[StaticVariables.NoOfItemInBunPlate1] = "S1";
						StaticVariables.NoOfItemInBunPlate1++;

					} else if (hit.transform.name.Equals ("bunItem2") && !_item_Selected.SaladCollideWithBun2) {
						_item_Selected.SaladCollideWithBun2 = true;
						obj.GetComponent<Image> ().enabled = false;
						obj.transform.localPosition = new Vector2 (216f, -154);
						SaladIcon.tag = "NotMove";
						hit.transform.GetChild (2).GetComponent<Image> ().enabled = true;
						StartCoroutine("DelayAfterCollision",SaladIcon.gameObject);

						_item_Selected.CoinsEarned += 5;
						ItemsSelected.OrderPrep2[StaticVariables.NoOfItemInBunPlate2] = "S1";
						StaticVariables.NoOfItemInBunPlate2++;
					} else if (hit.transform.name.Equals ("bunItem3") && !_item_Selected.SaladCollideWithBun3) {
						_item_Selected.SaladCollideWithBun3 = true;
						obj.GetComponent<Image> ().enabled = false;
						obj.transform.localPosition = new Vector2 (216f, -154);
						SaladIcon.tag = "NotMove";
						hit.transform.GetChild (2).GetComponent<Image> ().enabled = true;
						StartCoroutine("DelayAfterCollision",SaladIcon.gameObject);

						_item_Selected.CoinsEarned += 5;
						ItemsSelected.OrderPrep3[StaticVariables.NoOfItemInBunPlate3] = "S1";
						StaticVariables.NoOfItemInBunPlate3++;
					}
				}
			}
		}
	}

	/// <summary>
	/// Started by its string name, so renaming this method stops the tag from ever resetting.
	/// </summary>
	IEnumerator DelayAfterCollision(GameObject obj){
		yield return new WaitForSeconds(0.7f);
		// Overlapping runs each reset the tag, so drops at 0 and 0.5 seconds make it "Untagged" at
		// 0.7 seconds.
		obj.tag = "Untagged";
	}
}
