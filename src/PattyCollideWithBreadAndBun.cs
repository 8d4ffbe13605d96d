/*
 * On left mouse release, checks the image held in TouchTools.imageToMove and, if it is one of
 * three patties, casts a line between two of its child points against the BreadAndBun layer.
 * Placement needs a hit on one of six bread or bun plates that has no patty yet, and the patty's
 * isCollideBurntPatty flag must be false. The patty's plate flag is then set, the patty is hidden,
 * retagged and moved to a fixed local spot, the plate's patty image is shown, 15 coins are added,
 * and its burn timer and smoke are stopped. Finally "P1" is written into that plate's static order
 * array at its StaticVariables counter, and the counter is incremented.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PattyCollideWithBreadAndBun : MonoBehaviour
{
    /// <summary>
    /// Static, so any script can read it. It is set to the linecast result only when RayCasting
    /// receives a patty; for any other object it keeps its previous value.
    /// </summary>
    public static bool spotted;
    /// <summary>
    /// The one ItemsSelected instance that holds every plate flag, the coin total and the burn
    /// timers this script reads and writes.
    /// </summary>
    ItemsSelected _item_Selected;
    bool Check_Collision_Bool;
    GameObject CollidingObject;

    void Start()
    {

        // Looked up once, so an active ItemsSelected must already be in the scene when Start runs;
        // RayCasting reads its fields without a null check.
        _item_Selected = FindObjectOfType<ItemsSelected>();

    }

    void Update()
    {

        // GetMouseButtonUp is true only on the frame the button is released, so each drop is
        // checked once rather than every frame of a drag.
        if (Input.GetMouseButtonUp(0))
        {
            // Unity's object truth test is false both for null and for a destroyed object, so a
            // release with nothing dragged does nothing.
            if (TouchTools.imageToMove)
            {
                RayCasting(TouchTools.imageToMove);
            }
        }

    }

    /// <summary>
    /// Decides whether a dropped patty landed on a free plate. It handles at most one plate per
    /// call, because the first matching branch in each else-if chain ends the search.
    /// </summary>
    public void RayCasting(GameObject obj)
    { //start of outer if - 1

        print("object" + obj.name);
        // Only these three exact names pass; every other dragged object returns without a cast and
        // leaves spotted unchanged.
        if (obj.name.Equals("pattyItem1") || obj.name.Equals("pattyItem2") || obj.name.Equals("pattyItem3"))
        {
            // Draws the segment in the Scene view for one frame, for debugging only; it has no
            // effect on the game.
            Debug.DrawLine(obj.transform.GetChild(1).position, obj.transform.GetChild(2).position, Color.black);
            // The patty needs at least three children: the segment runs from child 1 to child 2,
            // and child 0 is not used. The mask 1 << layer index limits the cast to the
            // BreadAndBun layer, and the first collider along the segment is returned.
            RaycastHit2D hit = Physics2D.Linecast(obj.transform.GetChild(1).position, obj.transform.GetChild(2).position, 1 << LayerMask.NameToLayer("BreadAndBun"));
            // The same cast again, stored as a bool: a RaycastHit2D converts to true when its
            // collider is not null, so spotted always matches hit here.
            spotted = Physics2D.Linecast(obj.transform.GetChild(1).position, obj.transform.GetChild(2).position, 1 << LayerMask.NameToLayer("BreadAndBun"));
            //start of if - spotted
            if (spotted == true)
            {
                // Patty 1 branch. If the plate that was hit already has a patty, no later name can
                // match, so the patty is neither hidden nor moved.
                if (obj.name.Equals("pattyItem1") && hit && !_item_Selected.isCollideBurntPatty1)
                {
                    print("CollidingName == " + hit.transform.name);
                    // Plates are chosen by the exact name of the hit object. The flag test means a
                    // plate accepts one patty, even if different patties are dropped on it.
                    if (hit && (hit.transform.name.Equals("breadItem1")) && !_item_Selected.PattyCollideWithBread1)
                    {

                        // The flag is set before anything else, so a later drop of any patty on
                        // bread 1 fails this test.
                        _item_Selected.PattyCollideWithBread1 = true;
                        // Only the Image component is disabled; the patty object stays active and
                        // keeps its children.
                        obj.GetComponent<Image>().enabled = false;
                        obj.tag = "NotMove";
                        // The patty goes back to its own grill spot: pattyItem1 (31, -59),
                        // pattyItem2 (15, -1), pattyItem3 (-3, 55), as the dustbin puts them.
                        obj.transform.localPosition = new Vector2(31f, -59f);
                        // Child index 1 of the plate holds the patty image, so every plate must
                        // have at least two children.
                        hit.transform.GetChild(1).GetComponent<Image>().enabled = true;

                        // Each placement adds 15, for example 30 coins becomes 45.
                        _item_Selected.CoinsEarned = _item_Selected.CoinsEarned + 15;
                        // obj.gameObject is obj itself; StopBurntPatty picks the timer and smoke
                        // by the patty's name.
                        StopBurntPatty(obj.gameObject);

                        // Writes into the slot given by the plate's count. For example, with a
                        // count of 1, slot 1 becomes "P1" and the count becomes 2. The count must
                        // stay below the array length or this index throws.
                        ItemsSelected.SandOrderPrep1[StaticVariables.NoOfItemInSandPlate1] = "P1";

                        // Logs every slot of the bread 1 order after the write.
                        for (int i = 0; i < ItemsSelected.SandOrderPrep1.Length; i++)
                        {
                            print("SandOrder1 : " + ItemsSelected.SandOrderPrep1[i]);
                        }
                        // Increments after the write, so the next item on bread 1 goes into the
                        // following slot.
                        ++StaticVariables.NoOfItemInSandPlate1;

                    }
                    else if (hit && (hit.transform.name.Equals("breadItem2")) && !_item_Selected.PattyCollideWithBread2)
                    {
                        // Bread 2 keeps its own flag, SandOrderPrep2 array and
                        // NoOfItemInSandPlate2 counter, separate from bread 1.
                        _item_Selected.PattyCollideWithBread2 = true;

                        obj.GetComponent<Image>().enabled = false;
                        obj.tag = "NotMove";
                        obj.transform.localPosition = new Vector2(31f, -59f);
                        hit.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        _item_Selected.CoinsEarned = _item_Selected.CoinsEarned + 15;
                        StopBurntPatty(obj.gameObject);

                        ItemsSelected.SandOrderPrep2[StaticVariables.NoOfItemInSandPlate2] = "P1";

                        ++StaticVariables.NoOfItemInSandPlate2;
                    }
                    else if (hit && (hit.transform.name.Equals("breadItem3")) && !_item_Selected.PattyCollideWithBread3)
                    {
                        // Bread 3 follows the same steps with its own flag, array and counter.
                        _item_Selected.PattyCollideWithBread3 = true;
                        obj.GetComponent<Image>().enabled = false;

                        obj.tag = "NotMove";
                        obj.transform.localPosition = new Vector2(31f, -59f);
                        hit.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        _item_Selected.CoinsEarned = _item_Selected.CoinsEarned + 15;
                        StopBurntPatty(obj.gameObject);

                        ItemsSelected.SandOrderPrep3[StaticVariables.NoOfItemInSandPlate3] = "P1";

                        ++StaticVariables.NoOfItemInSandPlate3;

                    }
                    else if (hit && (hit.transform.name.Equals("bunItem1")) && !_item_Selected.PattyCollideWithBun1)
                    {
                        // Bun plates record into OrderPrep arrays with NoOfItemInBunPlate
                        // counters, not the SandOrderPrep arrays the bread plates use.
                        _item_Selected.PattyCollideWithBun1 = true;
                        obj.GetComponent<Image>().enabled = false;
                        obj.tag = "NotMove";
                        obj.transform.localPosition = new Vector2(31f, -59f);
                        hit.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        _item_Selected.CoinsEarned = _item_Selected.CoinsEarned + 15;
                        StopBurntPatty(obj.gameObject);

                        ItemsSelected.OrderPrep1[StaticVariables.NoOfItemInBunPlate1] = "P1";

                        ++StaticVariables.NoOfItemInBunPlate1;

                    }
                    else if (hit && (hit.transform.name.Equals("bunItem2")) && !_item_Selected.PattyCollideWithBun2)
                    {
                        // Bun 2 uses OrderPrep2 and NoOfItemInBunPlate2.
                        _item_Selected.PattyCollideWithBun2 = true;
                        obj.GetComponent<Image>().enabled = false;
                        obj.tag = "NotMove";
                        obj.transform.localPosition = new Vector2(31f, -59f);
                        hit.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        _item_Selected.CoinsEarned = _item_Selected.CoinsEarned + 15;
                        StopBurntPatty(obj.gameObject);

                        ItemsSelected.OrderPrep2[StaticVariables.NoOfItemInBunPlate2] = "P1";

                        ++StaticVariables.NoOfItemInBunPlate2;
                    }
                    else if (hit && (hit.transform.name.Equals("bunItem3")) && !_item_Selected.PattyCollideWithBun3)
                    {
                        // Bun 3 uses OrderPrep3 and NoOfItemInBunPlate3.
                        _item_Selected.PattyCollideWithBun3 = true;
                        obj.GetComponent<Image>().enabled = false;
                        obj.tag = "NotMove";
                        obj.transform.localPosition = new Vector2(31f, -59f);
                        hit.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        _item_Selected.CoinsEarned = _item_Selected.CoinsEarned + 15;
                        StopBurntPatty(obj.gameObject);
                        ItemsSelected.OrderPrep3[StaticVariables.NoOfItemInBunPlate3] = "P1";

                        ++StaticVariables.NoOfItemInBunPlate3;
                    }

                }

                else if (obj.name.Equals("pattyItem2") && hit && !_item_Selected.isCollideBurntPatty2)
                {//start of sec if

                    // Patty 2 branch, reached only when obj is pattyItem2 and isCollideBurntPatty2
                    // is false. It checks the same six plates in the same order and differs from
                    // patty 1 only in the position it moves to.
                    if (hit && (hit.transform.name.Equals("breadItem1")) && !_item_Selected.PattyCollideWithBread1)
                    {

                        _item_Selected.PattyCollideWithBread1 = true;

                        obj.GetComponent<Image>().enabled = false;

                        obj.tag = "NotMove";
                        // Patty 2 always goes to (15, -1), whichever plate it landed on.
                        obj.transform.localPosition = new Vector2(15f, -1f);
                        hit.transform.GetChild(1).GetComponent<Image>().enabled = true;

                        _item_Selected.CoinsEarned = _item_Selected.CoinsEarned + 15;

                        StopBurntPatty(obj.gameObject);

                        ItemsSelected.SandOrderPrep1[StaticVariables.NoOfItemInSandPlate1] = "P1";
                        // Reads back the slot just written, before the counter moves on, so the
                        // log shows the stored "P1" and its index.
                        print("Bread 1 Recipe Array Index" + StaticVariables.NoOfItemInSandPlate1 + " || " + ItemsSelected.SandOrderPrep1[StaticVariables.NoOfItemInSandPlate1]);

                        ++StaticVariables.NoOfItemInSandPlate1;

                    }
                    else if (hit && (hit.transform.name.Equals("breadItem2")) && !_item_Selected.PattyCollideWithBread2)
                    {
                        // The plate flags are shared by all patties, so a bread 2 already filled
                        // by patty 1 refuses patty 2.
                        _item_Selected.PattyCollideWithBread2 = true;

                        obj.GetComponent<Image>().enabled = false;
                        obj.tag = "NotMove";
                        obj.transform.localPosition = new Vector2(15f, -1f);
                        hit.transform.GetChild(1).GetComponent<Image>().enabled = true;

                        _item_Selected.CoinsEarned = _item_Selected.CoinsEarned + 15;

                        StopBurntPatty(obj.gameObject);

                        ItemsSelected.SandOrderPrep2[StaticVariables.NoOfItemInSandPlate2] = "P1";

                        ++StaticVariables.NoOfItemInSandPlate2;

                    }
                    else if (hit && (hit.transform.name.Equals("breadItem3")) && !_item_Selected.PattyCollideWithBread3)
                    {
                        _item_Selected.PattyCollideWithBread3 = true;

                        obj.GetComponent<Image>().enabled = false;

                        obj.tag = "NotMove";
                        obj.transform.localPosition = new Vector2(15f, -1f);
                        hit.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        _item_Selected.CoinsEarned = _item_Selected.CoinsEarned + 15;

                        StopBurntPatty(obj.gameObject);

                        ItemsSelected.SandOrderPrep3[StaticVariables.NoOfItemInSandPlate3] = "P1";

                        ++StaticVariables.NoOfItemInSandPlate3;
                    }
                    else if (hit && (hit.transform.name.Equals("bunItem1")) && !_item_Selected.PattyCollideWithBun1)
                    {
                        // The bun 1 counter is shared with the other patties' bun 1 branches, so
                        // orders accumulate across patties.
                        _item_Selected.PattyCollideWithBun1 = true;

                        obj.GetComponent<Image>().enabled = false;
                        obj.tag = "NotMove";
                        obj.transform.localPosition = new Vector2(15f, -1f);
                        hit.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        _item_Selected.CoinsEarned = _item_Selected.CoinsEarned + 15;

                        StopBurntPatty(obj.gameObject);

                        ItemsSelected.OrderPrep1[StaticVariables.NoOfItemInBunPlate1] = "P1";

                        ++StaticVariables.NoOfItemInBunPlate1;
                    }
                    else if (hit && (hit.transform.name.Equals("bunItem2")) && !_item_Selected.PattyCollideWithBun2)
                    {
                        // Same steps as the other plates: flag, hide, retag, move, show, coins,
                        // stop the burn, then record.
                        _item_Selected.PattyCollideWithBun2 = true;
                        obj.GetComponent<Image>().enabled = false;
                        obj.tag = "NotMove";
                        obj.transform.localPosition = new Vector2(15f, -1f);
                        hit.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        _item_Selected.CoinsEarned = _item_Selected.CoinsEarned + 15;
                        StopBurntPatty(obj.gameObject);

                        ItemsSelected.OrderPrep2[StaticVariables.NoOfItemInBunPlate2] = "P1";

                        ++StaticVariables.NoOfItemInBunPlate2;
                    }
                    else if (hit && (hit.transform.name.Equals("bunItem3")) && !_item_Selected.PattyCollideWithBun3)
                    {
                        // Bun 3 for patty 2. The flag check is the only guard against a second
                        // patty on this plate.
                        _item_Selected.PattyCollideWithBun3 = true;
                        obj.GetComponent<Image>().enabled = false;
                        obj.tag = "NotMove";
                        obj.transform.localPosition = new Vector2(15f, -1f);
                        hit.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        _item_Selected.CoinsEarned = _item_Selected.CoinsEarned + 15;

                        StopBurntPatty(obj.gameObject);

                        ItemsSelected.OrderPrep3[StaticVariables.NoOfItemInBunPlate3] = "P1";

                        ++StaticVariables.NoOfItemInBunPlate3;
                    }

                } //end of sec if

                else if (obj.name.Equals("pattyItem3") && hit && !_item_Selected.isCollideBurntPatty3)
                {//start of sec if

                    if (hit && (hit.transform.name.Equals("breadItem1")) && !_item_Selected.PattyCollideWithBread1)
                    {

                        _item_Selected.PattyCollideWithBread1 = true;

                        obj.GetComponent<Image>().enabled = false;

                        obj.tag = "NotMove";
                        // The patty 3 position is the same for every plate.
                        obj.transform.localPosition = new Vector2(-3f, 55f);
                        hit.transform.GetChild(1).GetComponent<Image>().enabled = true;

                        _item_Selected.CoinsEarned = _item_Selected.CoinsEarned + 15;

                        StopBurntPatty(obj.gameObject);

                        ItemsSelected.SandOrderPrep1[StaticVariables.NoOfItemInSandPlate1] = "P1";
                        // Logs the index and the stored value before the increment.
                        print("Bread 1 Recipe Array Index" + StaticVariables.NoOfItemInSandPlate1 + " || " + ItemsSelected.SandOrderPrep1[StaticVariables.NoOfItemInSandPlate1]);

                        ++StaticVariables.NoOfItemInSandPlate1;


                    }
                    else if (hit && (hit.transform.name.Equals("breadItem2")) && !_item_Selected.PattyCollideWithBread2)
                    {
                        // Bread 2 accepts patty 3 only while PattyCollideWithBread2 is still
                        // false.
                        _item_Selected.PattyCollideWithBread2 = true;
                        obj.GetComponent<Image>().enabled = false;
                        obj.tag = "NotMove";
                        obj.transform.localPosition = new Vector2(-3f, 55f);
                        hit.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        _item_Selected.CoinsEarned = _item_Selected.CoinsEarned + 15;

                        StopBurntPatty(obj.gameObject);

                        ItemsSelected.SandOrderPrep2[StaticVariables.NoOfItemInSandPlate2] = "P1";

                        ++StaticVariables.NoOfItemInSandPlate2;

                    }
                    else if (hit && (hit.transform.name.Equals("breadItem3")) && !_item_Selected.PattyCollideWithBread3)
                    {
                        _item_Selected.PattyCollideWithBread3 = true;
                        obj.GetComponent<Image>().enabled = false;
                        obj.tag = "NotMove";
                        obj.transform.localPosition = new Vector2(-3f, 55f);
                        hit.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        _item_Selected.CoinsEarned = _item_Selected.CoinsEarned + 15;

                        StopBurntPatty(obj.gameObject);

                        ItemsSelected.SandOrderPrep3[StaticVariables.NoOfItemInSandPlate3] = "P1";

                        ++StaticVariables.NoOfItemInSandPlate3;
                    }
                    else if (hit && (hit.transform.name.Equals("bunItem1")) && !_item_Selected.PattyCollideWithBun1)
                    {
                        // Patty 3 on bun 1 writes "P1", like the other patties; the order records
                        // only that a patty was added, not which one.
                        _item_Selected.PattyCollideWithBun1 = true;
                        obj.GetComponent<Image>().enabled = false;
                        obj.tag = "NotMove";
                        obj.transform.localPosition = new Vector2(-3f, 55f);
                        hit.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        _item_Selected.CoinsEarned = _item_Selected.CoinsEarned + 15;

                        StopBurntPatty(obj.gameObject);

                        ItemsSelected.OrderPrep1[StaticVariables.NoOfItemInBunPlate1] = "P1";

                        ++StaticVariables.NoOfItemInBunPlate1;
                    }
                    else if (hit && (hit.transform.name.Equals("bunItem2")) && !_item_Selected.PattyCollideWithBun2)
                    {
                        // Bun 2 receives the same coin reward and records into OrderPrep2.
                        _item_Selected.PattyCollideWithBun2 = true;
                        obj.GetComponent<Image>().enabled = false;
                        obj.tag = "NotMove";
                        obj.transform.localPosition = new Vector2(-3f, 55f);
                        hit.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        _item_Selected.CoinsEarned = _item_Selected.CoinsEarned + 15;

                        StopBurntPatty(obj.gameObject);

                        ItemsSelected.OrderPrep2[StaticVariables.NoOfItemInBunPlate2] = "P1";

                        ++StaticVariables.NoOfItemInBunPlate2;
                    }
                    else if (hit && (hit.transform.name.Equals("bunItem3")) && !_item_Selected.PattyCollideWithBun3)
                    {
                        // Last plate checked for patty 3; if none of the six names match, the call
                        // ends with no change beyond spotted.
                        _item_Selected.PattyCollideWithBun3 = true;
                        obj.GetComponent<Image>().enabled = false;
                        obj.tag = "NotMove";
                        obj.transform.localPosition = new Vector2(-3f, 55f);
                        hit.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        _item_Selected.CoinsEarned = _item_Selected.CoinsEarned + 15;

                        StopBurntPatty(obj.gameObject);

                        ItemsSelected.OrderPrep3[StaticVariables.NoOfItemInBunPlate3] = "P1";

                        ++StaticVariables.NoOfItemInBunPlate3;
                    }

                } //end of sec if

            }//end of if - spotted 

        }//end of outer if - 1

    }//end of RAy

    /// <summary>
    /// Maps the patty's name to its burn timer and its smoke object, so each patty has a matching
    /// PattySmokeParticles object.
    /// </summary>
    void StopBurntPatty(GameObject obj)
    {
        print("BurntPatty  == " + obj.name);
        if (obj.name == "pattyItem1")
        {
            // Stops this patty's burn timer on the shared ItemsSelected.
            _item_Selected.StopBurntTimerPatty1();
            // GameObject.Find searches only active objects by name, so the smoke object must be
            // active or GetComponent is called on null. It is looked up again on every call rather
            // than cached.
            GameObject.Find("PattySmokeParticles1").GetComponent<ParticleSystem>().enableEmission = false;
            // Emission is turned off and the system is stopped; by default, Stop lets particles
            // already emitted live out their lifetime.
            GameObject.Find("PattySmokeParticles1").GetComponent<ParticleSystem>().Stop();
        }
        else if (obj.name == "pattyItem2")
        {
            // The patty 2 timer and smoke are handled the same way as patty 1.
            _item_Selected.StopBurntTimerPatty2();
            GameObject.Find("PattySmokeParticles2").GetComponent<ParticleSystem>().enableEmission = false;
            GameObject.Find("PattySmokeParticles2").GetComponent<ParticleSystem>().Stop();
        }
        else if (obj.name == "pattyItem3")
        {
            // The patty 3 timer and smoke are handled the same way as patty 1.
            _item_Selected.StopBurntTimerPatty3();
            GameObject.Find("PattySmokeParticles3").GetComponent<ParticleSystem>().enableEmission = false;
            GameObject.Find("PattySmokeParticles3").GetComponent<ParticleSystem>().Stop();
        }

    }

    /// <summary>
    /// A coroutine, so it must be started with StartCoroutine. It waits 0.7 seconds of scaled game
    /// time, so it waits longer when the game is slowed and never finishes while timeScale is 0.
    /// </summary>
    IEnumerator DelayAfterCollision(GameObject obj)
    {
        yield return new WaitForSeconds(0.7f);
        // After the wait, the tag is reset to Untagged, replacing any tag set in the meantime,
        // such as NotMove.
        obj.tag = "Untagged";
    }


}
