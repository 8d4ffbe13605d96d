/*
 * Handles dropping a dragged bun onto a waiting customer. When the mouse button is released over
 * one of the three buns, a line cast between two of the bun's child points looks for a collider on
 * the Character layer. If one of the four named characters is hit and is not already marked as
 * served, the bun is moved to a fixed spot, and CheckString compares that customer's recipe string
 * with the bun's prepared ingredient array. A match clears the bun's ingredient state in the
 * shared ItemsSelected and StaticVariables fields and counts down that character's serving
 * counter. It then starts coroutines that award coins, release the character once its counter
 * reaches -1, and hide and then deactivate the bun. The twelve character-and-bun branches follow
 * the same steps and differ in which recipe index, prep array, plate counter, ingredient flags and
 * serving counter they use.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Component that checks drops of buns on characters. It relies on an ItemsSelected instance in the
/// scene, the static TouchTools drag state, and the static StaticVariables counters and recipe
/// array.
/// </summary>
public class BunCollidedWithCharacters : MonoBehaviour
{

    /// <summary>
    /// Scene ItemsSelected instance found in Start. RayCasting reads and writes its per-character
    /// BunCollideWithCharacter flags, its per-bun ingredient flags and CoinsEarned, so it must
    /// exist before the first release of a bun.
    /// </summary>
    ItemsSelected _item_Selected;
    public GameObject movingTomato;
    public GameObject movingSalid;
    public GameObject movingCheese;
    /// <summary>
    /// Static result of the most recent line cast from a released bun. It is true when any
    /// Character-layer collider lay between the bun's children 6 and 7. It is shared by all
    /// instances, and other scripts can read it.
    /// </summary>
    public static bool spotted;
    /// <summary>
    /// Receives the CharacterPostionSet message when a character's serving counter reaches -1.
    /// Nothing in this script assigns it, so it must be set in the Inspector before any character
    /// can be released.
    /// </summary>
    public GameObject GameManagerObject;
    // Use this for initialization
    void Start()
    {
        // FindObjectOfType returns the first active ItemsSelected it finds. If there is none, the
        // field stays null and the first successful drop onto a character throws when it reads the
        // flags.
        _item_Selected = FindObjectOfType<ItemsSelected>();
    }

    // Update is called once per frame
    void Update()
    {
        // GetMouseButtonUp(0) is true only on the frame the primary button is released. The drop
        // check therefore runs once per release, not on every frame while the button is held.
        if (Input.GetMouseButtonUp(0))
        {
            // TouchTools.imageToMove holds the object currently being dragged. Unity's object
            // truth test treats both an unset reference and a destroyed object as false, so
            // neither case reaches RayCasting.
            if (TouchTools.imageToMove)
            {
                RayCasting(TouchTools.imageToMove);
            }
        }
    }
    /// <summary>
    /// Resolves one drop. It casts between the bun's children 6 and 7, picks a branch by character
    /// name and bun name, and runs CheckString on the matching recipe and prep array. On a match it
    /// resets that bun's state and starts the serving coroutines. Any object that is not one of the
    /// three buns is ignored.
    /// </summary>
    public void RayCasting(GameObject obj)
    {
        // Only the three bun objects are checked. Any other dragged object falls through, and the
        // method changes nothing, not even checkDrag or spotted.
        if (obj.name == "bunItem1" || obj.name == "bunItem2" || obj.name == "bunItem3")
        {
            // DrawLine draws only in the Scene view, for one frame. It lets the cast segment
            // between the two child points be inspected in the editor.
            Debug.DrawLine(obj.transform.GetChild(6).position, obj.transform.GetChild(7).position, Color.black);
            // Casts from child 6 to child 7 of the bun, masked to the Character layer. The mask 1
            // << NameToLayer sets only that layer's bit, so layer 8 gives 256 and colliders on
            // every other layer are ignored. The returned hit identifies which character was
            // touched.
            RaycastHit2D hit = Physics2D.Linecast(obj.transform.GetChild(6).position, obj.transform.GetChild(7).position, 1 << LayerMask.NameToLayer("Character"));
            // The same cast is run again to set the static flag. RaycastHit2D converts to a bool
            // that is true when a collider was hit, so spotted and hit agree for the same
            // positions.
            spotted = Physics2D.Linecast(obj.transform.GetChild(6).position, obj.transform.GetChild(7).position, 1 << LayerMask.NameToLayer("Character"));
            // Dragging is switched off for every released bun, whether or not a character was
            // under it.
            TouchTools.checkDrag = false;
            // When nothing on the Character layer was crossed, no further work is done. The bun
            // stays where it was dropped, and the click count is not touched.
            if (spotted)
            {

                // Logs all four customer recipes. This indexing needs CustomerRecipes to hold at
                // least four entries, otherwise it throws before any serving logic runs.
                print("Order1 Customer1 Recipe == "+StaticVariables.CustomerRecipes[0]);
                print("Order2 Customer2 Recipe == "+StaticVariables.CustomerRecipes[1]);
                print("Order3 Customer3 Recipe == "+StaticVariables.CustomerRecipes[2]);
                print("Order4 Customer4 Recipe == "+StaticVariables.CustomerRecipes[3]);
                // Logs each slot of the three preparation arrays in turn, OrderPrep1, then
                // OrderPrep2, then OrderPrep3.
                for (int i = 0; i < ItemsSelected.OrderPrep1.Length; i++)
                {
                    print("OrderPrep1 : " + ItemsSelected.OrderPrep1[i]);
                }
                for (int i = 0; i < ItemsSelected.OrderPrep2.Length; i++)
                {
                    print("OrderPrep2 : " + ItemsSelected.OrderPrep2[i]);
                }
                for (int i = 0; i < ItemsSelected.OrderPrep3.Length; i++)
                {
                    print("OrderPrep3 : " + ItemsSelected.OrderPrep3[i]);
                }
                 
                // Logs the four served flags. When a drop seems to be ignored, these show which
                // characters are currently blocked.
                print("Order.BunCollideWithCharacter1" + _item_Selected.BunCollideWithCharacter1);
                print("Order.BunCollideWithCharacter2" + _item_Selected.BunCollideWithCharacter2);
                print("Order.BunCollideWithCharacter3" + _item_Selected.BunCollideWithCharacter3);
                print("Order.BunCollideWithCharacter4" + _item_Selected.BunCollideWithCharacter4);

                // Characters are tested by name in the order 1 to 4. A character whose
                // BunCollideWithCharacter flag is already true skips its branch, and no later
                // branch matches its name, so the drop does nothing until CharacterServed clears
                // the flag.
                if (hit && hit.transform.gameObject.name.Equals("Maincharacter1") && !_item_Selected.BunCollideWithCharacter1)
                {
                    // Character 1 with bun 1: CustomerRecipes[0] is compared against OrderPrep1.
                    // On success, plate counter 1 and the bun-1 ingredient flags are reset.
                    if (obj.name == "bunItem1")
                    {

                        // The bun is moved to a fixed local position and bunClickCount is lowered
                        // before the customer check. Both happen even when no customer is present
                        // or the recipe does not match.
                        obj.transform.localPosition = new Vector3(42, 2, 0);
                        StaticVariables.bunClickCount--;
                        // customerIn must be above zero for any matching to happen. At zero, the
                        // bun is only repositioned.
                        if (StaticVariables.customerIn > 0)
                        {

                            // Logs OrderPrep1 again, just before it is compared with the recipe.
                            for (int i = 0; i < ItemsSelected.OrderPrep1.Length; i++)
                            {
                                print("OrderPrep1 : " + ItemsSelected.OrderPrep1[i]);
                            }
                            // count starts at the full array length and index at 0. Every slot of
                            // OrderPrep1 must therefore be found in the recipe, and the recipe
                            // must be used up exactly, for a match.
                            bool result = CheckString(StaticVariables.CustomerRecipes[0], ItemsSelected.OrderPrep1.Length, 0, ItemsSelected.OrderPrep1);

                            if (result)
                            { //if Customer Order matches item.
                                // Marks character 1 as served. Further drops onto it are refused
                                // until CharacterServed resets this flag.
                                _item_Selected.BunCollideWithCharacter1 = true; //Picked up Order
                                print("Item Match Sand Order 1 served.");
                                // Set on every successful serve, in every branch. Nothing in this
                                // script resets it.
                                StaticVariables.bunPartialComplete = true;
                                //this holds the state of the order. It indicates that item is to be dropped off to the character.

                                hit.transform.GetChild(1).GetComponent<Image>().enabled = false;
                                // The plate counter for bun 1 is zeroed, so the plate counts as
                                // empty while the prep array below is cleared.
                                StaticVariables.NoOfItemInBunPlate1 = 0;

                                // childIndex counts from 1 and stops growing at 5. Whatever the
                                // number of children, the loop hides exactly children 1 to 4. With
                                // 8 children, the first four passes hide 1, 2, 3 and 4, and the
                                // last four do nothing. The bun needs at least five children.
                                int childIndex = 1;
                                foreach (Transform child in obj.transform)
                                {
                                    if (childIndex < 5)
                                    {
                                        obj.transform.GetChild(childIndex).GetComponent<Image>().enabled = false;
                                        childIndex++;
                                    }

                                }

                                // Clears bun 1's salad, cheese and tomato flags in ItemsSelected,
                                // so ingredients can be placed on it again.
                                _item_Selected.SaladCollideWithBun1 = false;
                                _item_Selected.ChesseCollideWithBun1 = false;
                                _item_Selected.TomatoCollideWithBun1 = false;


                                // Empties each slot of OrderPrep1 in place. The array keeps its
                                // length, and later CheckString calls use that length as their
                                // count.
                                for (int i = 0; i < ItemsSelected.OrderPrep1.Length; i++)
                                {
                                    ItemsSelected.OrderPrep1[i] = string.Empty;
                                }
                                // Counts down character 1's remaining servings. CharacterServed
                                // releases the character only when this reaches -1.
                                StaticVariables.orderServingCount1--;
                                // Coroutines are started by name, so these strings must match the
                                // method names exactly. CharacterServed waits 0.2 s before reading
                                // the counters. DisableBun hides the bun's images at once and
                                // deactivates the bun 0.3 s later.
                                StartCoroutine("CharacterServed", hit.transform.gameObject);
                                StartCoroutine("HealthRefill", hit.transform.gameObject);
                                StartCoroutine("DisableBun", obj.transform.gameObject);

                            }
                            else
                            {
                                // On a mismatch nothing is reset: the bun keeps its ingredients
                                // and prep array. It has already been repositioned, though, and
                                // bunClickCount already lowered.
                                print("Dint Match");
                            }

                        }
                    }
                    else if (obj.name == "bunItem2")
                    {
                        // Character 1 with bun 2: the same customer recipe as the bun-1 branch,
                        // compared against OrderPrep2.
                        obj.transform.localPosition = new Vector3(42, 2, 0);
                        StaticVariables.bunClickCount--;
                        if (StaticVariables.customerIn > 0)
                        {
                            print("Order2 Customer1 Recipe == " + StaticVariables.CustomerRecipes[0]);
                            for (int i = 0; i < ItemsSelected.OrderPrep2.Length; i++)
                            {
                                print("OrderPrep2 : " + ItemsSelected.OrderPrep2[i]);
                            }
                            // The match uses CustomerRecipes[0] because the character, not the
                            // bun, chooses the recipe.
                            bool result = CheckString(StaticVariables.CustomerRecipes[0], ItemsSelected.OrderPrep2.Length, 0, ItemsSelected.OrderPrep2);

                            if (result)
                            { //if Customer Order matches item.
                                // Any bun served to character 1 sets the same character-1 flag.
                                _item_Selected.BunCollideWithCharacter1 = true; //Picked up Order
                                print("Item Match Sand Order 1 served.");
                                StaticVariables.bunPartialComplete = true;
                                //this holds the state of the order. It indicates that item is to be dropped off to the character.

                                hit.transform.GetChild(1).GetComponent<Image>().enabled = false;
                                // The plate counter follows the bun, not the character, so bun 2's
                                // counter is zeroed here.
                                StaticVariables.NoOfItemInBunPlate2 = 0;

                                int childIndex = 1;
                                foreach (Transform child in obj.transform)
                                {
                                    if (childIndex < 5)
                                    {
                                        obj.transform.GetChild(childIndex).GetComponent<Image>().enabled = false;
                                        childIndex++;
                                    }

                                }

                                // Resets bun 2's ingredient flags, leaving those of buns 1 and 3
                                // untouched.
                                _item_Selected.SaladCollideWithBun2 = false;
                                _item_Selected.ChesseCollideWithBun2 = false;
                                _item_Selected.TomatoCollideWithBun2 = false;


                                // Clears OrderPrep2, the array this branch just matched.
                                for (int i = 0; i < ItemsSelected.OrderPrep2.Length; i++)
                                {
                                    ItemsSelected.OrderPrep2[i] = string.Empty;
                                }
                                // The serving counter follows the character, so any of the three
                                // buns dropped on character 1 counts down orderServingCount1.
                                StaticVariables.orderServingCount1--;
                                StartCoroutine("CharacterServed", hit.transform.gameObject);
                                StartCoroutine("HealthRefill", hit.transform.gameObject);
                                StartCoroutine("DisableBun", obj.transform.gameObject);
                            }
                            else
                            {
                                print("Dint Match");
                            }

                        }
                    }
                    else if (obj.name == "bunItem3")
                    {
                        // Character 1 with bun 3: CustomerRecipes[0] against OrderPrep3. The reset
                        // steps use plate counter 3 and the bun-3 flags.
                        obj.transform.localPosition = new Vector3(42, 2, 0);
                        StaticVariables.bunClickCount--;
                        if (StaticVariables.customerIn > 0)
                        {
                            print("Order3  Customer1 Recipe == " + StaticVariables.CustomerRecipes[0]);
                            for (int i = 0; i < ItemsSelected.OrderPrep3.Length; i++)
                            {
                                print("OrderPrep3 : " + ItemsSelected.OrderPrep3[i]);
                            }
                            // Compares every slot of OrderPrep3 with customer 1's recipe.
                            bool result = CheckString(StaticVariables.CustomerRecipes[0], ItemsSelected.OrderPrep3.Length, 0, ItemsSelected.OrderPrep3);

                            if (result)
                            { //if Customer Order matches item.
                                _item_Selected.BunCollideWithCharacter1 = true; //Picked up Order
                                print("Item Match Sand Order 1 served.");
                                StaticVariables.bunPartialComplete = true;
                                //this holds the state of the order. It indicates that item is to be dropped off to the character.

                                hit.transform.GetChild(1).GetComponent<Image>().enabled = false;
                                // Zeroes bun 3's plate counter.
                                StaticVariables.NoOfItemInBunPlate3 = 0;

                                int childIndex = 1;
                                foreach (Transform child in obj.transform)
                                {
                                    if (childIndex < 5)
                                    {
                                        obj.transform.GetChild(childIndex).GetComponent<Image>().enabled = false;
                                        childIndex++;
                                    }

                                }

                                // Resets bun 3's ingredient flags.
                                _item_Selected.SaladCollideWithBun3 = false;
                                _item_Selected.ChesseCollideWithBun3 = false;
                                _item_Selected.TomatoCollideWithBun3 = false;


                                // Clears OrderPrep3 in place, keeping its length.
                                for (int i = 0; i < ItemsSelected.OrderPrep3.Length; i++)
                                {
                                    ItemsSelected.OrderPrep3[i] = string.Empty;
                                }
                                // Counts down character 1's remaining servings for a bun-3 serve.
                                StaticVariables.orderServingCount1--;
                                StartCoroutine("CharacterServed", hit.transform.gameObject);
                                StartCoroutine("HealthRefill", hit.transform.gameObject);
                                StartCoroutine("DisableBun", obj.transform.gameObject);
                            }
                            else
                            {
                                print("Dint Match");
                            }

                        }
                    }
                }
                else if (hit && hit.transform.gameObject.name.Equals("Maincharacter2") && !_item_Selected.BunCollideWithCharacter2)
                {
                    print("Raycast Hiting Objcect: 2");
                    // Character 2 with bun 1: customer 2's recipe against OrderPrep1.
                    if (obj.name == "bunItem1")
                    {
                        obj.transform.localPosition = new Vector3(42, 2, 0);
                        StaticVariables.bunClickCount--;
                        if (StaticVariables.customerIn > 0)
                        {
                            print("Order1 Customer2 Recipe == " + StaticVariables.CustomerRecipes[1]);
                            for (int i = 0; i < ItemsSelected.OrderPrep1.Length; i++)
                            {
                                print("OrderPrep1 : " + ItemsSelected.OrderPrep1[i]);
                            }
                            // Uses index 1 of CustomerRecipes, customer 2's recipe.
                            bool result = CheckString(StaticVariables.CustomerRecipes[1], ItemsSelected.OrderPrep1.Length, 0, ItemsSelected.OrderPrep1);

                            if (result)
                            { //if Customer Order matches item.
                                // Blocks further drops onto character 2 until CharacterServed
                                // clears this flag.
                                _item_Selected.BunCollideWithCharacter2 = true; //Picked up Order
                                print("Item Match Sand Order 1 served.");
                                StaticVariables.bunPartialComplete = true;
                                //this holds the state of the order. It indicates that item is to be dropped off to the character.

                                hit.transform.GetChild(1).GetComponent<Image>().enabled = false;
                                // Bun 1's plate counter is zeroed, as in every bun-1 branch.
                                StaticVariables.NoOfItemInBunPlate1 = 0;

                                int childIndex = 1;
                                foreach (Transform child in obj.transform)
                                {
                                    if (childIndex < 5)
                                    {
                                        obj.transform.GetChild(childIndex).GetComponent<Image>().enabled = false;
                                        childIndex++;
                                    }

                                }

                                _item_Selected.SaladCollideWithBun1 = false;
                                _item_Selected.ChesseCollideWithBun1 = false;
                                _item_Selected.TomatoCollideWithBun1 = false;


                                for (int i = 0; i < ItemsSelected.OrderPrep1.Length; i++)
                                {
                                    ItemsSelected.OrderPrep1[i] = string.Empty;
                                }
                                // Serving counter for character 2, checked against -1 in
                                // CharacterServed.
                                StaticVariables.orderServingCount2--;
                                StartCoroutine("CharacterServed", hit.transform.gameObject);
                                StartCoroutine("HealthRefill", hit.transform.gameObject);
                                StartCoroutine("DisableBun", obj.transform.gameObject);
                            }
                            else
                            {
                                print("Dint Match");
                            }

                        }
                    }
                    else if (obj.name == "bunItem2")
                    {
                        // Character 2 with bun 2: customer 2's recipe against OrderPrep2.
                        obj.transform.localPosition = new Vector3(42, 2, 0);
                        StaticVariables.bunClickCount--;
                        if (StaticVariables.customerIn > 0)
                        {
                            print("Order2 Customer2 Recipe == " + StaticVariables.CustomerRecipes[1]);
                            for (int i = 0; i < ItemsSelected.OrderPrep2.Length; i++)
                            {
                                print("OrderPrep2 : " + ItemsSelected.OrderPrep2[i]);
                            }
                            // Matches OrderPrep2 against customer 2's recipe.
                            bool result = CheckString(StaticVariables.CustomerRecipes[1], ItemsSelected.OrderPrep2.Length, 0, ItemsSelected.OrderPrep2);

                            if (result)
                            { //if Customer Order matches item.
                                _item_Selected.BunCollideWithCharacter2 = true; //Picked up Order
                                print("Item Match Sand Order 1 served.");
                                StaticVariables.bunPartialComplete = true;
                                //this holds the state of the order. It indicates that item is to be dropped off to the character.

                                hit.transform.GetChild(1).GetComponent<Image>().enabled = false;
                                // Zeroes bun 2's plate counter.
                                StaticVariables.NoOfItemInBunPlate2 = 0;

                                int childIndex = 1;
                                foreach (Transform child in obj.transform)
                                {
                                    if (childIndex < 5)
                                    {
                                        obj.transform.GetChild(childIndex).GetComponent<Image>().enabled = false;
                                        childIndex++;
                                    }

                                }

                                _item_Selected.SaladCollideWithBun2 = false;
                                _item_Selected.ChesseCollideWithBun2 = false;
                                _item_Selected.TomatoCollideWithBun2 = false;


                                for (int i = 0; i < ItemsSelected.OrderPrep2.Length; i++)
                                {
                                    ItemsSelected.OrderPrep2[i] = string.Empty;
                                }
                                // Counts down character 2's remaining servings.
                                StaticVariables.orderServingCount2--;
                                StartCoroutine("CharacterServed", hit.transform.gameObject);
                                StartCoroutine("HealthRefill", hit.transform.gameObject);
                                StartCoroutine("DisableBun", obj.transform.gameObject);
                            }
                            else
                            {
                                print("Dint Match");
                            }

                        }
                    }
                    else if (obj.name == "bunItem3")
                    {
                        // Character 2 with bun 3: customer 2's recipe against OrderPrep3.
                        obj.transform.localPosition = new Vector3(42, 2, 0);
                        StaticVariables.bunClickCount--;
                        if (StaticVariables.customerIn > 0)
                        {
                            print("Order3 Customer2 Recipe == " + StaticVariables.CustomerRecipes[1]);
                            for (int i = 0; i < ItemsSelected.OrderPrep3.Length; i++)
                            {
                                print("OrderPrep3 : " + ItemsSelected.OrderPrep3[i]);
                            }
                            // Matches OrderPrep3 against customer 2's recipe.
                            bool result = CheckString(StaticVariables.CustomerRecipes[1], ItemsSelected.OrderPrep3.Length, 0, ItemsSelected.OrderPrep3);

                            if (result)
                            { //if Customer Order matches item.
                                _item_Selected.BunCollideWithCharacter2 = true; //Picked up Order
                                print("Item Match Sand Order 1 served.");
                                StaticVariables.bunPartialComplete = true;
                                //this holds the state of the order. It indicates that item is to be dropped off to the character.

                                hit.transform.GetChild(1).GetComponent<Image>().enabled = false;
                                // Zeroes bun 3's plate counter.
                                StaticVariables.NoOfItemInBunPlate3 = 0;

                                int childIndex = 1;
                                foreach (Transform child in obj.transform)
                                {
                                    if (childIndex < 5)
                                    {
                                        obj.transform.GetChild(childIndex).GetComponent<Image>().enabled = false;
                                        childIndex++;
                                    }

                                }

                                _item_Selected.SaladCollideWithBun3 = false;
                                _item_Selected.ChesseCollideWithBun3 = false;
                                _item_Selected.TomatoCollideWithBun3 = false;


                                for (int i = 0; i < ItemsSelected.OrderPrep3.Length; i++)
                                {
                                    ItemsSelected.OrderPrep3[i] = string.Empty;
                                }
                                // Counts down character 2's remaining servings.
                                StaticVariables.orderServingCount2--;
                                StartCoroutine("CharacterServed", hit.transform.gameObject);
                                StartCoroutine("HealthRefill", hit.transform.gameObject);
                                StartCoroutine("DisableBun", obj.transform.gameObject);
                            }
                            else
                            {
                                print("Dint Match");
                            }

                        }
                    }
                }
                else if (hit && hit.transform.gameObject.name.Equals("Maincharacter3") && !_item_Selected.BunCollideWithCharacter3)
                {
                    print("Raycast Hiting Objcect: 3");

                    // Character 3 with bun 1: customer 3's recipe against OrderPrep1.
                    if (obj.name == "bunItem1")
                    {
                        obj.transform.localPosition = new Vector3(42, 2, 0);
                        StaticVariables.bunClickCount--;
                        if (StaticVariables.customerIn > 0)
                        {
                            print("Order1 Customer3 Recipe == " + StaticVariables.CustomerRecipes[2]);
                            for (int i = 0; i < ItemsSelected.OrderPrep1.Length; i++)
                            {
                                print("OrderPrep1 : " + ItemsSelected.OrderPrep1[i]);
                            }
                            // Matches OrderPrep1 against customer 3's recipe.
                            bool result = CheckString(StaticVariables.CustomerRecipes[2], ItemsSelected.OrderPrep1.Length, 0, ItemsSelected.OrderPrep1);

                            if (result)
                            { //if Customer Order matches item.
                                // Blocks further drops onto character 3 until it is released.
                                _item_Selected.BunCollideWithCharacter3 = true; //Picked up Order
                                print("Item Match Sand Order 1 served.");
                                StaticVariables.bunPartialComplete = true;
                                //this holds the state of the order. It indicates that item is to be dropped off to the character.

                                hit.transform.GetChild(1).GetComponent<Image>().enabled = false;
                                StaticVariables.NoOfItemInBunPlate1 = 0;

                                int childIndex = 1;
                                foreach (Transform child in obj.transform)
                                {
                                    if (childIndex < 5)
                                    {
                                        obj.transform.GetChild(childIndex).GetComponent<Image>().enabled = false;
                                        childIndex++;
                                    }

                                }

                                _item_Selected.SaladCollideWithBun1 = false;
                                _item_Selected.ChesseCollideWithBun1 = false;
                                _item_Selected.TomatoCollideWithBun1 = false;


                                for (int i = 0; i < ItemsSelected.OrderPrep1.Length; i++)
                                {
                                    ItemsSelected.OrderPrep1[i] = string.Empty;
                                }
                                // Counts down character 3's remaining servings.
                                StaticVariables.orderServingCount3--;
                                StartCoroutine("CharacterServed", hit.transform.gameObject);
                                StartCoroutine("HealthRefill", hit.transform.gameObject);
                                StartCoroutine("DisableBun", obj.transform.gameObject);
                            }
                            else
                            {
                                print("Dint Match");
                            }

                        }
                    }
                    else if (obj.name == "bunItem2")
                    {

                        // Character 3 with bun 2: customer 3's recipe against OrderPrep2.
                        obj.transform.localPosition = new Vector3(42, 2, 0);
                        StaticVariables.bunClickCount--;
                        if (StaticVariables.customerIn > 0)
                        {
                            print("Order2 Customer3 Recipe == " + StaticVariables.CustomerRecipes[2]);
                            for (int i = 0; i < ItemsSelected.OrderPrep2.Length; i++)
                            {
                                print("OrderPrep2 : " + ItemsSelected.OrderPrep2[i]);
                            }
                            // Matches OrderPrep2 against customer 3's recipe.
                            bool result = CheckString(StaticVariables.CustomerRecipes[2], ItemsSelected.OrderPrep2.Length, 0, ItemsSelected.OrderPrep2);

                            if (result)
                            { //if Customer Order matches item.
                                _item_Selected.BunCollideWithCharacter3 = true; //Picked up Order
                                print("Item Match Sand Order 1 served.");
                                StaticVariables.bunPartialComplete = true;
                                //this holds the state of the order. It indicates that item is to be dropped off to the character.

                                hit.transform.GetChild(1).GetComponent<Image>().enabled = false;
                                StaticVariables.NoOfItemInBunPlate2 = 0;

                                int childIndex = 1;
                                foreach (Transform child in obj.transform)
                                {
                                    if (childIndex < 5)
                                    {
                                        obj.transform.GetChild(childIndex).GetComponent<Image>().enabled = false;
                                        childIndex++;
                                    }

                                }

                                _item_Selected.SaladCollideWithBun2 = false;
                                _item_Selected.ChesseCollideWithBun2 = false;
                                _item_Selected.TomatoCollideWithBun2 = false;


                                for (int i = 0; i < ItemsSelected.OrderPrep2.Length; i++)
                                {
                                    ItemsSelected.OrderPrep2[i] = string.Empty;
                                }
                                // Counts down character 3's remaining servings.
                                StaticVariables.orderServingCount3--;
                                StartCoroutine("CharacterServed", hit.transform.gameObject);
                                StartCoroutine("HealthRefill", hit.transform.gameObject);
                                StartCoroutine("DisableBun", obj.transform.gameObject);
                            }
                            else
                            {
                                print("Dint Match");
                            }

                        }
                    }
                    else if (obj.name == "bunItem3")
                    {
                        // Character 3 with bun 3: customer 3's recipe against OrderPrep3.
                        obj.transform.localPosition = new Vector3(42, 2, 0);
                        StaticVariables.bunClickCount--;
                        if (StaticVariables.customerIn > 0)
                        {
                            print("Order3 Customer3 Recipe == " + StaticVariables.CustomerRecipes[2]);
                            for (int i = 0; i < ItemsSelected.OrderPrep3.Length; i++)
                            {
                                print("OrderPrep3 : " + ItemsSelected.OrderPrep3[i]);
                            }
                            // Matches OrderPrep3 against customer 3's recipe.
                            bool result = CheckString(StaticVariables.CustomerRecipes[2], ItemsSelected.OrderPrep3.Length, 0, ItemsSelected.OrderPrep3);

                            if (result)
                            { //if Customer Order matches item.
                                _item_Selected.BunCollideWithCharacter3 = true; //Picked up Order
                                print("Item Match Sand Order 1 served.");
                                StaticVariables.bunPartialComplete = true;
                                //this holds the state of the order. It indicates that item is to be dropped off to the character.

                                hit.transform.GetChild(1).GetComponent<Image>().enabled = false;
                                StaticVariables.NoOfItemInBunPlate3 = 0;

                                int childIndex = 1;
                                foreach (Transform child in obj.transform)
                                {
                                    if (childIndex < 5)
                                    {
                                        obj.transform.GetChild(childIndex).GetComponent<Image>().enabled = false;
                                        childIndex++;
                                    }

                                }

                                _item_Selected.SaladCollideWithBun3 = false;
                                _item_Selected.ChesseCollideWithBun3 = false;
                                _item_Selected.TomatoCollideWithBun3 = false;


                                for (int i = 0; i < ItemsSelected.OrderPrep3.Length; i++)
                                {
                                    ItemsSelected.OrderPrep3[i] = string.Empty;
                                }
                                // Counts down character 3's remaining servings.
                                StaticVariables.orderServingCount3--;
                                StartCoroutine("CharacterServed", hit.transform.gameObject);
                                StartCoroutine("HealthRefill", hit.transform.gameObject);
                                StartCoroutine("DisableBun", obj.transform.gameObject);
                            }
                            else
                            {
                                print("Dint Match");
                            }

                        }
                    }
                }
                else if (hit && hit.transform.gameObject.name.Equals("Maincharacter4") && !_item_Selected.BunCollideWithCharacter4)
                {
                    print("Raycast Hiting Objcect: 4");
                    // Character 4 with bun 1: customer 4's recipe against OrderPrep1.
                    if (obj.name == "bunItem1")
                    {
                        obj.transform.localPosition = new Vector3(42, 2, 0);
                        StaticVariables.bunClickCount--;
                        if (StaticVariables.customerIn > 0)
                        {
                            print("Order1 Customer4 Recipe == " + StaticVariables.CustomerRecipes[3]);
                            for (int i = 0; i < ItemsSelected.OrderPrep1.Length; i++)
                            {
                                print("OrderPrep1 : " + ItemsSelected.OrderPrep1[i]);
                            }
                            // Uses index 3, the last of the four recipes logged at the top of the
                            // method.
                            bool result = CheckString(StaticVariables.CustomerRecipes[3], ItemsSelected.OrderPrep1.Length, 0, ItemsSelected.OrderPrep1);

                            if (result)
                            { //if Customer Order matches item.
                                // Blocks further drops onto character 4 until it is released.
                                _item_Selected.BunCollideWithCharacter4 = true; //Picked up Order
                                print("Item Match Sand Order 1 served.");
                                StaticVariables.bunPartialComplete = true;
                                //this holds the state of the order. It indicates that item is to be dropped off to the character.

                                hit.transform.GetChild(1).GetComponent<Image>().enabled = false;
                                StaticVariables.NoOfItemInBunPlate1 = 0;

                                int childIndex = 1;
                                foreach (Transform child in obj.transform)
                                {
                                    if (childIndex < 5)
                                    {
                                        obj.transform.GetChild(childIndex).GetComponent<Image>().enabled = false;
                                        childIndex++;
                                    }

                                }

                                _item_Selected.SaladCollideWithBun1 = false;
                                _item_Selected.ChesseCollideWithBun1 = false;
                                _item_Selected.TomatoCollideWithBun1 = false;


                                for (int i = 0; i < ItemsSelected.OrderPrep1.Length; i++)
                                {
                                    ItemsSelected.OrderPrep1[i] = string.Empty;
                                }
                                // Counts down character 4's remaining servings.
                                StaticVariables.orderServingCount4--;
                                StartCoroutine("CharacterServed", hit.transform.gameObject);
                                StartCoroutine("HealthRefill", hit.transform.gameObject);
                                StartCoroutine("DisableBun", obj.transform.gameObject);
                            }
                            else
                            {
                                print("Dint Match");
                            }

                        }
                    }
                    else if (obj.name == "bunItem2")
                    {
                        // Character 4 with bun 2: customer 4's recipe against OrderPrep2.
                        obj.transform.localPosition = new Vector3(42, 2, 0);
                        StaticVariables.bunClickCount--;
                        if (StaticVariables.customerIn > 0)
                        {
                            print("Order2 Customer4 Recipe == " + StaticVariables.CustomerRecipes[3]);
                            for (int i = 0; i < ItemsSelected.OrderPrep2.Length; i++)
                            {
                                print("OrderPrep2 : " + ItemsSelected.OrderPrep2[i]);
                            }
                            // Matches OrderPrep2 against customer 4's recipe.
                            bool result = CheckString(StaticVariables.CustomerRecipes[3], ItemsSelected.OrderPrep2.Length, 0, ItemsSelected.OrderPrep2);

                            if (result)
                            { //if Customer Order matches item.
                                _item_Selected.BunCollideWithCharacter4 = true; //Picked up Order
                                print("Item Match Sand Order 1 served.");
                                StaticVariables.bunPartialComplete = true;
                                //this holds the state of the order. It indicates that item is to be dropped off to the character.

                                hit.transform.GetChild(1).GetComponent<Image>().enabled = false;
                                StaticVariables.NoOfItemInBunPlate2 = 0;

                                int childIndex = 1;
                                foreach (Transform child in obj.transform)
                                {
                                    if (childIndex < 5)
                                    {
                                        obj.transform.GetChild(childIndex).GetComponent<Image>().enabled = false;
                                        childIndex++;
                                    }

                                }

                                _item_Selected.SaladCollideWithBun2 = false;
                                _item_Selected.ChesseCollideWithBun2 = false;
                                _item_Selected.TomatoCollideWithBun2 = false;


                                for (int i = 0; i < ItemsSelected.OrderPrep2.Length; i++)
                                {
                                    ItemsSelected.OrderPrep2[i] = string.Empty;
                                }
                                // Counts down character 4's remaining servings.
                                StaticVariables.orderServingCount4--;
                                StartCoroutine("CharacterServed", hit.transform.gameObject);
                                StartCoroutine("HealthRefill", hit.transform.gameObject);
                                StartCoroutine("DisableBun", obj.transform.gameObject);
                            }
                            else
                            {
                                print("Dint Match");
                            }

                        }
                    }
                    else if (obj.name == "bunItem3")
                    {
                        // Character 4 with bun 3: customer 4's recipe against OrderPrep3.
                        obj.transform.localPosition = new Vector3(42, 2, 0);
                        StaticVariables.bunClickCount--;
                        if (StaticVariables.customerIn > 0)
                        {
                            print("Order3 Customer4 Recipe == " + StaticVariables.CustomerRecipes[3]);
                            for (int i = 0; i < ItemsSelected.OrderPrep3.Length; i++)
                            {
                                print("OrderPrep3 : " + ItemsSelected.OrderPrep3[i]);
                            }
                            // Matches OrderPrep3 against customer 4's recipe.
                            bool result = CheckString(StaticVariables.CustomerRecipes[3], ItemsSelected.OrderPrep3.Length, 0, ItemsSelected.OrderPrep3);

                            if (result)
                            { //if Customer Order matches item.
                                _item_Selected.BunCollideWithCharacter4 = true; //Picked up Order
                                print("Item Match Sand Order 1 served.");
                                StaticVariables.bunPartialComplete = true;
                                //this holds the state of the order. It indicates that item is to be dropped off to the character.

                                hit.transform.GetChild(1).GetComponent<Image>().enabled = false;
                                StaticVariables.NoOfItemInBunPlate3 = 0;

                                int childIndex = 1;
                                foreach (Transform child in obj.transform)
                                {
                                    if (childIndex < 5)
                                    {
                                        obj.transform.GetChild(childIndex).GetComponent<Image>().enabled = false;
                                        childIndex++;
                                    }

                                }

                                _item_Selected.SaladCollideWithBun3 = false;
                                _item_Selected.ChesseCollideWithBun3 = false;
                                _item_Selected.TomatoCollideWithBun3 = false;


                                for (int i = 0; i < ItemsSelected.OrderPrep3.Length; i++)
                                {
                                    ItemsSelected.OrderPrep3[i] = string.Empty;
                                }
                                // Counts down character 4's remaining servings.
                                StaticVariables.orderServingCount4--;
                                StartCoroutine("CharacterServed", hit.transform.gameObject);
                                StartCoroutine("HealthRefill", hit.transform.gameObject);
                                StartCoroutine("DisableBun", obj.transform.gameObject);
                            }
                            else
                            {
                                print("Dint Match");
                            }

                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Recursively tests whether the recipe string is used up by the ingredient strings in order,
    /// in any arrangement. Each step removes the first occurrence of order[index] and recurses with
    /// count one lower and index one higher. Recipe "TSC" with order {"C","T","S"} becomes "TS",
    /// then "S", then "", giving true. Recipe "TSCT" with the same order is left holding "T" at
    /// index 3, giving false.
    /// </summary>
    private bool CheckString(string recipe, int count, int index, string[] order)
    {
        //replace the string
        //search for the character

        //recursively call back for the required number of items.

            if (recipe == string.Empty && count <= 0)
            {
                // Success needs both conditions. An emptied recipe with count still above zero
                // goes to the else branch. A recipe with text left over is rejected once index
                // passes the end of the array.
                return true;
            }
            else
            {
                // The bounds check comes first, and && short-circuits, so order[index] is never
                // read past the end of the array. Contains is a plain substring test, so the
                // ingredient may sit anywhere in the recipe.
                if ((index < order.Length) && (recipe.Contains(order[index])))
                {
                    // Regex.Escape makes the ingredient text match literally, so characters such
                    // as '.' or '+' are not read as pattern syntax.
                    var regex = new Regex(Regex.Escape(order[index]));
                    // The count argument of 1 removes only the first occurrence. A repeated
                    // ingredient must therefore appear in the recipe as often as in the order:
                    // "TT" with {"T","T"} matches, while "T" with {"T","T"} fails at the second
                    // step.
                    recipe = regex.Replace(recipe, string.Empty, 1);
                    // Each level handles one slot, so the recursion depth is at most order.Length
                    // plus one.
                    return CheckString(recipe, count - 1, index + 1, order);
                }
                else
                {
                    // Returns false as soon as one ingredient is missing from the remaining
                    // recipe, without checking the slots after it.
                    return false;
                }
            }
        
    }
    /// <summary>
    /// Runs 0.2 s after a successful serve. It adds 15 coins, then releases the served character
    /// only if that character's serving counter has reached exactly -1. Releasing means clearing
    /// the character's flag and asking GameManagerObject to run CharacterPostionSet on it.
    /// </summary>
    private IEnumerator CharacterServed(GameObject obj)
    {
        yield return new WaitForSeconds(.2f);
        print("Object Name " + obj.name);
        print("Order Serving Count 1 =" + StaticVariables.orderServingCount1);
        print("Order Serving Count 2 =" + StaticVariables.orderServingCount2);
        print("Order Serving Count 3 =" + StaticVariables.orderServingCount3);
        print("Order Serving Count 4 =" + StaticVariables.orderServingCount4);
        // Coins are added before the character check, so every matched serve earns 15 whether or
        // not the character is released.
        _item_Selected.CoinsEarned += 15;

        // The branch is chosen by the name of the object that was hit, the same four names that
        // RayCasting tests.
        if (obj.name == "Maincharacter1")
        {
            // Exact comparison with -1. A counter at 0 before the serve releases the character
            // after one serve; a counter at 1 needs two serves. A counter already below -1 never
            // matches.
            if (StaticVariables.orderServingCount1 == -1)
            {
                print("Char 1 Finished");
                // Clearing the flag lets RayCasting accept drops onto this character again.
                _item_Selected.BunCollideWithCharacter1 = false;
                // The character is looked up again by name, and GameObject.Find only returns
                // active objects. SendMessage calls CharacterPostionSet on scripts attached to
                // GameManagerObject and, by default, logs an error if none defines it.
                GameManagerObject.SendMessage("CharacterPostionSet", GameObject.Find("Maincharacter1"));
            }
        }
        else if (obj.name == "Maincharacter2")
        {
            if (StaticVariables.orderServingCount2 == -1)
            {
                print("Char 2 Finished");
                _item_Selected.BunCollideWithCharacter2 = false;
                GameManagerObject.SendMessage("CharacterPostionSet", GameObject.Find("Maincharacter2"));
            }
        }
        else if (obj.name == "Maincharacter3")
        {
            if (StaticVariables.orderServingCount3 == -1)
            {
                print("Char 3 Finished");
                _item_Selected.BunCollideWithCharacter3 = false;
                GameManagerObject.SendMessage("CharacterPostionSet", GameObject.Find("Maincharacter3"));
            }
        }
        else if (obj.name == "Maincharacter4")
        {
            if (StaticVariables.orderServingCount4 == -1)
            {
                print("Char 4 Finished");
                _item_Selected.BunCollideWithCharacter4 = false;
                GameManagerObject.SendMessage("CharacterPostionSet", GameObject.Find("Maincharacter4"));
            }

        }

    }
    /// <summary>
    /// Hides images on children 0 through 5 at once, so the bun needs at least six children, each
    /// with an Image. After 0.3 s the bun is deactivated, and only children 0 and 5 are switched
    /// back on. When the bun is next activated, it shows those two images without ingredient images
    /// 1 to 4.
    /// </summary>
    private IEnumerator DisableBun(GameObject obj)
    {

        // The <= 5 bound covers six children, indices 0 to 5.
        for (int i = 0; i <= 5; i++)
        {
            obj.transform.GetChild(i).GetComponent<Image>().enabled = false;
        }

        // The delay keeps the emptied bun in place for a moment before it disappears.
        yield return new WaitForSeconds(.3f);
        obj.SetActive(false);
        // These images are re-enabled while the bun is inactive. The change is not visible now but
        // shows when the bun is reactivated.
        obj.transform.GetChild(0).GetComponent<Image>().enabled = true;
        obj.transform.GetChild(5).GetComponent<Image>().enabled = true;

    }

    /// <summary>
    /// Waits half a second and ends. It changes no state, so starting it adds nothing beyond the
    /// delay.
    /// </summary>
    private IEnumerator HealthRefill(GameObject obj)
    {

        yield return new WaitForSeconds(.5f);

    }

}
