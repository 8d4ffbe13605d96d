/*
 * Serves drinks to four waiting characters when a dragged cola glass, fanta glass or coffee cup is
 * released over one of them. On each mouse release the object in TouchTools.imageToMove goes to
 * RayCasting. RayCasting linecasts between two of the object's children against the Character
 * layer. It then compares the drink code (1 cola, 2 fanta, 3 coffee) with the character's two
 * recipe slots, which are static fields of GamePlayScript. A match clears that slot and decrements
 * the character's serving counter in StaticVariables. It then calls the drink's serve method,
 * which pays coins, checks whether the character is finished, and starts coroutines that refill
 * the drink image and let the container be dragged again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LiquidItemCollidedWithCharacters : MonoBehaviour
{

    /// <summary>
    /// Assigned once in Start, so an ItemsSelected must be active in the scene when Start runs. The
    /// serve methods add coins to it, and CharacterServed clears its per-character bread and bun
    /// flags.
    /// </summary>
    ItemsSelected _item_Selected;

    /// <summary>
    /// Shown on CoffeeCup when the cup reappears after a serve; CoffeeCupReady replaces it once the
    /// refill reaches 0.75.
    /// </summary>
    public Sprite CoffeeCupEmpty;
    public Sprite CoffeeCupReady;
    /// <summary>
    /// Used directly by the coffee coroutines, while the cola and fanta animations look up their
    /// glasses by name.
    /// </summary>
    public GameObject CoffeeCup;
    /// <summary>
    /// Receives the CharacterPostionSet message with a character once CharacterServed finds that
    /// character's serving counter at -1.
    /// </summary>
    public GameObject GameManagerObject;

    // Use this for initialization
    void Start()
    {
        _item_Selected = FindObjectOfType<ItemsSelected>();
    }

    // Update is called once per frame
    void Update()
    {
        // GetMouseButtonUp is true only on the frame the button is released, so each drop is
        // tested once.
        if (Input.GetMouseButtonUp(0) && TouchTools.imageToMove != null)
        {
            RayCasting(TouchTools.imageToMove);
        }
    }

    /// <summary>
    /// Turns the hit character's BoxCollider2D off for 0.2 seconds, so Character-layer linecasts
    /// pass through that character meanwhile. RayCasting starts it on every drop onto a character
    /// whose order quantity is above zero, whether or not the drink matches a slot.
    /// </summary>
    IEnumerator ColliderReset(GameObject Character)
    {
        Character.GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(.2f);
        Character.GetComponent<BoxCollider2D>().enabled = true;
    }

    /// <summary>
    /// Holds the result of the latest linecast in RayCasting. It is public and static so other
    /// classes can read it, and it stays unchanged when the dropped object is not one of the three
    /// containers.
    /// </summary>
    public static bool spotted;

    /// <summary>
    /// Serves the dropped container to the first character its linecast hits. Each character branch
    /// needs that character's randOrderQuantity above zero. The OtherRecipeItems slot is tested
    /// before ThirdRecipeItems, so one drop fills at most one slot. Example: colaGlass lands on
    /// Maincharacter2 with OtherRecipeItems2 = 2 and ThirdRecipeItems2 = 1. The first test fails;
    /// the second sets ThirdRecipeItems2 to 0, takes orderServingCount2 from 0 to -1 and calls
    /// ColaFunctionDone(3, ...). If neither slot holds 1, only ColliderReset runs.
    /// </summary>
    public void RayCasting(GameObject obj)
    {
        // Names are compared exactly, so any other name, including an instance with a clone
        // suffix, is ignored.
        if (obj.name.Equals("colaGlass") || obj.name.Equals("fantaGlass") || obj.name.Equals("coffeeCup"))
        {
            Debug.DrawLine(obj.transform.GetChild(1).position, obj.transform.GetChild(2).position, Color.black);
            // The segment runs from the container's child 1 to its child 2, so where those
            // children sit decides which drops count. The mask 1 << layer limits hits to the
            // Character layer, and the first collider along the segment is returned.
            RaycastHit2D hit = Physics2D.Linecast(obj.transform.GetChild(1).position, obj.transform.GetChild(2).position, 1 << LayerMask.NameToLayer("Character"));
            // RaycastHit2D converts to true when it holds a collider, so spotted stores the same
            // test as a bool.
            spotted = Physics2D.Linecast(obj.transform.GetChild(1).position, obj.transform.GetChild(2).position, 1 << LayerMask.NameToLayer("Character"));
            if (spotted)
            {
                print("CollidedWith == " + hit.transform.name); 
                if (obj.name.Equals("colaGlass") && hit)
                {
                    // Characters are told apart by GameObject name, and each of the four has its
                    // own set of static order and slot fields, numbered 1 to 4.
                    if (hit && hit.transform.name.Equals("Maincharacter1") && StaticVariables.randOrderQuantity1 > 0)
                    {
                        StartCoroutine("ColliderReset",hit.transform.gameObject);
                        // Code 1 in a recipe slot means cola; the fanta and coffee branches test 2
                        // and 3 in the same fields.
                        if (GamePlayScript.OtherRecipeItems1 == 1)
                        {
                            GamePlayScript.OtherRecipeItems1 = 0;
                            // Decremented before the serve method runs, because CharacterServed
                            // reads this counter to decide whether the character is finished.
                            StaticVariables.orderServingCount1--;
                            // The index is the child of the character whose Image gets hidden: 2
                            // when the Other slot was cleared, 3 for the Third slot.
                            ColaFunctionDone(2, obj.gameObject, hit.transform.gameObject);
                        }
                        else if (GamePlayScript.ThirdRecipeItems1 == 1)
                        {
                            GamePlayScript.ThirdRecipeItems1 = 0;
                            StaticVariables.orderServingCount1--;
                            ColaFunctionDone(3, obj.gameObject, hit.transform.gameObject);
                        }

                    }
                    else if (hit && hit.transform.name.Equals("Maincharacter2") && StaticVariables.randOrderQuantity2 > 0)
                    {

                        StartCoroutine("ColliderReset", hit.transform.gameObject);
                        if (GamePlayScript.OtherRecipeItems2 == 1)
                        {
                            GamePlayScript.OtherRecipeItems2 = 0;
                            StaticVariables.orderServingCount2--;
                            ColaFunctionDone(2, obj.gameObject, hit.transform.gameObject);
                        }
                        else if (GamePlayScript.ThirdRecipeItems2 == 1)
                        {
                            GamePlayScript.ThirdRecipeItems2 = 0;
                            StaticVariables.orderServingCount2--;
                            ColaFunctionDone(3, obj.gameObject, hit.transform.gameObject);
                        }

                    }
                    else if (hit && hit.transform.name.Equals("Maincharacter3") && StaticVariables.randOrderQuantity3 > 0)
                    {

                        StartCoroutine("ColliderReset", hit.transform.gameObject);
                        if (GamePlayScript.OtherRecipeItems3 == 1)
                        {
                            GamePlayScript.OtherRecipeItems3 = 0;
                            StaticVariables.orderServingCount3--;
                            ColaFunctionDone(2, obj.gameObject, hit.transform.gameObject);
                        }
                        else if (GamePlayScript.ThirdRecipeItems3 == 1)
                        {
                            GamePlayScript.ThirdRecipeItems3 = 0;
                            StaticVariables.orderServingCount3--;
                            ColaFunctionDone(3, obj.gameObject, hit.transform.gameObject);
                        }

                    }
                    else if (hit && hit.transform.name.Equals("Maincharacter4") && StaticVariables.randOrderQuantity4 > 0)
                    {

                        StartCoroutine("ColliderReset", hit.transform.gameObject);
                        if (GamePlayScript.OtherRecipeItems4 == 1)
                        {
                            GamePlayScript.OtherRecipeItems4 = 0;
                            StaticVariables.orderServingCount4--;
                            ColaFunctionDone(2, obj.gameObject, hit.transform.gameObject);
                        }
                        else if (GamePlayScript.ThirdRecipeItems4 == 1)
                        {
                            GamePlayScript.ThirdRecipeItems4 = 0;
                            StaticVariables.orderServingCount4--;
                            ColaFunctionDone(3, obj.gameObject, hit.transform.gameObject);
                        }

                    }

                }
                else if (obj.name.Equals("fantaGlass") && hit)
                {
                    if (hit && hit.transform.name.Equals("Maincharacter1") && StaticVariables.randOrderQuantity1 > 0)
                    {
                        StartCoroutine("ColliderReset", hit.transform.gameObject);
                        // Fanta is code 2 in the slot fields; apart from that, each character
                        // branch follows the cola pattern.
                        if (GamePlayScript.OtherRecipeItems1 == 2)
                        {

                            GamePlayScript.OtherRecipeItems1 = 0;
                            StaticVariables.orderServingCount1--;
                            FantaFunctionDone(2, obj.gameObject, hit.transform.gameObject);
                        }
                        else if (GamePlayScript.ThirdRecipeItems1 == 2)
                        {
                            GamePlayScript.ThirdRecipeItems1 = 0;
                            StaticVariables.orderServingCount1--;
                            FantaFunctionDone(3, obj.gameObject, hit.transform.gameObject);
                        }

                    }
                    else if (hit && hit.transform.name.Equals("Maincharacter2") && StaticVariables.randOrderQuantity2 > 0)                    {
                        StartCoroutine("ColliderReset", hit.transform.gameObject);
                        if (GamePlayScript.OtherRecipeItems2 == 2)
                        {
                            GamePlayScript.OtherRecipeItems2 = 0;
                            StaticVariables.orderServingCount2--;
                            FantaFunctionDone(2, obj.gameObject, hit.transform.gameObject);
                        }
                        else if (GamePlayScript.ThirdRecipeItems2 == 2)
                        {
                            GamePlayScript.ThirdRecipeItems2 = 0;
                            StaticVariables.orderServingCount2--;
                            FantaFunctionDone(3, obj.gameObject, hit.transform.gameObject);
                        }

                    }
                    else if (hit && hit.transform.name.Equals("Maincharacter3") && StaticVariables.randOrderQuantity3 > 0)
                    {
                        StartCoroutine("ColliderReset", hit.transform.gameObject);
                        if (GamePlayScript.OtherRecipeItems3 == 2)
                        {
                            GamePlayScript.OtherRecipeItems3 = 0;
                            StaticVariables.orderServingCount3--;
                            FantaFunctionDone(2, obj.gameObject, hit.transform.gameObject);
                        }
                        else if (GamePlayScript.ThirdRecipeItems3 == 2)
                        {
                            GamePlayScript.ThirdRecipeItems3 = 0;
                            StaticVariables.orderServingCount3--;
                            FantaFunctionDone(3, obj.gameObject, hit.transform.gameObject);
                        }

                    }
                    else if (hit && hit.transform.name.Equals("Maincharacter4") && StaticVariables.randOrderQuantity4 > 0)
                    {
                        StartCoroutine("ColliderReset", hit.transform.gameObject);
                        if (GamePlayScript.OtherRecipeItems4 == 2)
                        {
                            GamePlayScript.OtherRecipeItems4 = 0;
                            StaticVariables.orderServingCount4--;
                            FantaFunctionDone(2, obj.gameObject, hit.transform.gameObject);
                        }
                        else if (GamePlayScript.ThirdRecipeItems4 == 2)
                        {
                            GamePlayScript.ThirdRecipeItems4 = 0;
                            StaticVariables.orderServingCount4--;
                            FantaFunctionDone(3, obj.gameObject, hit.transform.gameObject);
                        }

                    }

                }
                else if (obj.name.Equals("coffeeCup") && hit)
                {
                    if (hit && hit.transform.name.Equals("Maincharacter1") && StaticVariables.randOrderQuantity1 > 0)
                    {
                        StartCoroutine("ColliderReset", hit.transform.gameObject);
                        // Coffee is code 3 in the slot fields, with the same per-character pattern
                        // as cola.
                        if (GamePlayScript.OtherRecipeItems1 == 3)
                        {
                            GamePlayScript.OtherRecipeItems1 = 0;
                            StaticVariables.orderServingCount1--;
                            CoffeeFunctionDone(2, obj.gameObject, hit.transform.gameObject);
                        }
                        else if (GamePlayScript.ThirdRecipeItems1 == 3)
                        {
                            GamePlayScript.ThirdRecipeItems1 = 0;
                            StaticVariables.orderServingCount1--;
                            CoffeeFunctionDone(3, obj.gameObject, hit.transform.gameObject);
                        }

                    }
                    else if (hit && hit.transform.name.Equals("Maincharacter2") && StaticVariables.randOrderQuantity2 > 0)
                    {
                        StartCoroutine("ColliderReset", hit.transform.gameObject);
                        if (GamePlayScript.OtherRecipeItems2 == 3)
                        {
                            GamePlayScript.OtherRecipeItems2 = 0;
                            StaticVariables.orderServingCount2--;
                            CoffeeFunctionDone(2, obj.gameObject, hit.transform.gameObject);
                        }
                        else if (GamePlayScript.ThirdRecipeItems2 == 3)
                        {
                            GamePlayScript.ThirdRecipeItems2 = 0;
                            StaticVariables.orderServingCount2--;
                            CoffeeFunctionDone(3, obj.gameObject, hit.transform.gameObject);
                        }

                    }
                    else if (hit && hit.transform.name.Equals("Maincharacter3") && StaticVariables.randOrderQuantity3 > 0)
                    {
                        StartCoroutine("ColliderReset", hit.transform.gameObject);
                        if (GamePlayScript.OtherRecipeItems3 == 3)
                        {
                            GamePlayScript.OtherRecipeItems3 = 0;
                            StaticVariables.orderServingCount3--;
                            CoffeeFunctionDone(2, obj.gameObject, hit.transform.gameObject);
                        }
                        else if (GamePlayScript.ThirdRecipeItems3 == 3)
                        {
                            GamePlayScript.ThirdRecipeItems3 = 0;
                            StaticVariables.orderServingCount3--;
                            CoffeeFunctionDone(3, obj.gameObject, hit.transform.gameObject);
                        }

                    }
                    else if (hit && hit.transform.name.Equals("Maincharacter4") && StaticVariables.randOrderQuantity4 > 0)
                    {
                        StartCoroutine("ColliderReset", hit.transform.gameObject);
                        if (GamePlayScript.OtherRecipeItems4 == 3)
                        {
                            GamePlayScript.OtherRecipeItems4 = 0;
                            StaticVariables.orderServingCount4--;
                            CoffeeFunctionDone(2, obj.gameObject, hit.transform.gameObject);
                        }
                        else if (GamePlayScript.ThirdRecipeItems4 == 3)
                        {
                            GamePlayScript.ThirdRecipeItems4 = 0;
                            StaticVariables.orderServingCount4--;
                            CoffeeFunctionDone(3, obj.gameObject, hit.transform.gameObject);
                        }

                    }

                }
            }




        }
    }



    /// <summary>
    /// Finishes a cola serve. The glass is tagged "NotMove" and its collider disabled so it cannot
    /// be dragged again until ColaDrinkAnimation tags it "Untagged" and turns the collider back on.
    /// </summary>
    void ColaFunctionDone(int ItemIndex,GameObject obj,GameObject CollidedObj)
    {

       
        obj.tag = "NotMove";
        obj.GetComponent<BoxCollider2D>().enabled = false;
        // Hides the character's child image at ItemIndex, which RayCasting sets to 2 or 3 for the
        // slot it just cleared.
        CollidedObj.transform.GetChild(ItemIndex).GetComponent<Image>().enabled = false;
        // Parks the glass at a fixed local position (86, 23) in its parent's space; the coffee
        // serve uses (14, 32).
        obj.GetComponent<Image>().transform.localPosition = new Vector2(86, 23);
        // Empties the drink image here; ColaDrinkAnimation refills it from this value of 0 and
        // ends the cycle only when it reaches 1.
        GameObject.Find("colaDrink").GetComponent<Image>().fillAmount = 0;
        // Each accepted serve pays a flat 10 coins, whatever the slot or character.
        _item_Selected.CoinsEarned += 10;
        // Three coroutines start in the same frame; CharacterServed and the reposition chain do
        // not wait for each other.
        StartCoroutine("CharacterServed", CollidedObj.transform.gameObject);
        StartCoroutine("HealthRefill", CollidedObj.transform.gameObject);
        StartCoroutine("ColaGlassReposition", obj);
    }

    /// <summary>
    /// Fanta version of ColaFunctionDone with the same steps and coin reward. It empties fantaDrink
    /// and starts the fanta reposition chain.
    /// </summary>
    void FantaFunctionDone(int ItemIndex,GameObject obj, GameObject CollidedObj)
    {
        

        
        obj.tag = "NotMove";
        obj.GetComponent<BoxCollider2D>().enabled = false;
        CollidedObj.transform.GetChild(ItemIndex).GetComponent<Image>().enabled = false;
        obj.GetComponent<Image>().transform.localPosition = new Vector2(86, 23);
        GameObject.Find("fantaDrink").GetComponent<Image>().fillAmount = 0;
        _item_Selected.CoinsEarned += 10;
        StartCoroutine("CharacterServed", CollidedObj.transform.gameObject);
        StartCoroutine("HealthRefill", CollidedObj.transform.gameObject);
        StartCoroutine("FantaGlassReposition", obj);
    }
    /// <summary>
    /// Coffee version with its own parking position. It empties coffeeDrink, which
    /// CoffeeDrinkAnimation refills only to 0.75.
    /// </summary>
    void CoffeeFunctionDone(int ItemIndex, GameObject obj, GameObject CollidedObj)
    {



        obj.tag = "NotMove";
        obj.GetComponent<BoxCollider2D>().enabled = false;
        CollidedObj.transform.GetChild(ItemIndex).GetComponent<Image>().enabled = false;
        obj.GetComponent<Image>().transform.localPosition = new Vector2(14, 32);
        GameObject.Find("coffeeDrink").GetComponent<Image>().fillAmount = 0;
        _item_Selected.CoinsEarned += 10;
        StartCoroutine("CharacterServed", CollidedObj.transform.gameObject);
        StartCoroutine("HealthRefill", CollidedObj.transform.gameObject);
        StartCoroutine("CoffeeGlassReposition", obj);
    }

    /// <summary>
    /// Ends the visit of a served character whose serving counter has reached -1. Example:
    /// orderServingCount1 is 0 before a serve and RayCasting takes it to -1. Here the bread and bun
    /// flags for character 1 are then cleared, and GameManagerObject receives CharacterPostionSet
    /// with Maincharacter1. For any other counter value or name, nothing happens.
    /// </summary>
    IEnumerator CharacterServed(GameObject obj)
    {
        // The counter check runs after this yield, not inside the serve call.
        yield return new WaitForSeconds(0f);
        if (obj.name == "Maincharacter1")
        {
            if (StaticVariables.orderServingCount1 == -1)
            {
                print("Char 1 Finished");
                _item_Selected.BreadCollideWithCharacter1 = false;
                _item_Selected.BunCollideWithCharacter1 = false;

                // SendMessage calls the method of that name on components of GameManagerObject.
                // The character is looked up again with GameObject.Find, which finds only active
                // objects.
                GameManagerObject.SendMessage("CharacterPostionSet", GameObject.Find("Maincharacter1"));

            }

        }
        else if (obj.name == "Maincharacter2")
        {
            if (StaticVariables.orderServingCount2 == -1)
            {
                print("Char 2 Finished");
                _item_Selected.BreadCollideWithCharacter2 = false;
                _item_Selected.BunCollideWithCharacter2 = false;
                GameManagerObject.SendMessage("CharacterPostionSet", GameObject.Find("Maincharacter2"));

            }


        }
        else if (obj.name == "Maincharacter3")
        {
            if (StaticVariables.orderServingCount3 == -1)
            {
                print("Char 3 Finished");
                _item_Selected.BreadCollideWithCharacter3 = false;
                _item_Selected.BunCollideWithCharacter3 = false;
                GameManagerObject.SendMessage("CharacterPostionSet", GameObject.Find("Maincharacter3"));

            }

        }
        else if (obj.name == "Maincharacter4")
        {
            if (StaticVariables.orderServingCount4 == -1)
            {
                print("Char 4 Finished");
                _item_Selected.BreadCollideWithCharacter4 = false;
                _item_Selected.BunCollideWithCharacter4 = false;
                GameManagerObject.SendMessage("CharacterPostionSet", GameObject.Find("Maincharacter4"));

            }

        }

    }

    IEnumerator HealthRefill(GameObject obj)
    {
        
        yield return new WaitForSeconds(0.5f);

    }

    /// <summary>
    /// After 0.2 seconds, turns the glass's Image and its child 0 Image back on, then starts the
    /// particle and refill stage.
    /// </summary>
    IEnumerator ColaGlassReposition(GameObject obj)
    {
		yield return new WaitForSeconds(0.2f);
        obj.GetComponent<Image>().enabled = true;
        obj.transform.GetChild(0).GetComponent<Image>().enabled = true;
        StartCoroutine("ColaParticleAnimation");
    }


    /// <summary>
    /// After another 0.1 seconds, starts colaParticles emitting and schedules ColaDrinkAnimation
    /// every 0.05 seconds, with the first call after 0.05 seconds. The repeat runs until
    /// ColaDrinkAnimation cancels it.
    /// </summary>
    IEnumerator ColaParticleAnimation()
    {
        yield return new WaitForSeconds(.1f);
        GameObject.Find("colaParticles").GetComponent<ParticleSystem>().enableEmission = true;
        InvokeRepeating("ColaDrinkAnimation", 0.05f, 0.05f);
    }
    /// <summary>
    /// Called by InvokeRepeating. Each tick adds 0.005 to colaDrink's fill, so from 0 it takes
    /// about 200 ticks, roughly 10 seconds, to reach 1. At full it stops the particles and cancels
    /// its own repeat, ending the cycle begun by ColaFunctionDone.
    /// </summary>
    public void ColaDrinkAnimation()
    {
        if (GameObject.Find("colaDrink").GetComponent<Image>().fillAmount < 1)
        {
            GameObject.Find("colaDrink").GetComponent<Image>().fillAmount += .005f;
        }

        else
        {
            GameObject.Find("colaParticles").GetComponent<ParticleSystem>().enableEmission = false;
            // The glass is found by name rather than passed in, so it must be active and named
            // exactly colaGlass when the refill ends.
            GameObject.Find("colaGlass").tag = "Untagged";
            CancelInvoke("ColaDrinkAnimation");
            GameObject.Find("colaGlass").GetComponent<BoxCollider2D>().enabled = true;
            return;
        }

    }

    /// <summary>
    /// Uses the same 0.2 second delay and Image re-enabling as the cola chain, for the fanta glass.
    /// </summary>
    IEnumerator FantaGlassReposition(GameObject obj)
    {
		yield return new WaitForSeconds(0.2f);
        obj.GetComponent<Image>().enabled = true;
		obj.transform.GetChild(0).GetComponent<Image>().enabled = true;
        StartCoroutine("FantaParticleAnimation");


    }

    /// <summary>
    /// After 0.1 seconds, starts fantaParticles and schedules FantaDrinkAnimation every 0.05
    /// seconds until it cancels itself.
    /// </summary>
    IEnumerator FantaParticleAnimation()
    {
        yield return new WaitForSeconds(.1f);
        GameObject.Find("fantaParticles").GetComponent<ParticleSystem>().enableEmission = true;
        InvokeRepeating("FantaDrinkAnimation", 0.05f, 0.05f);
    }
    /// <summary>
    /// Refills fantaDrink by 0.005 per tick up to 1, like ColaDrinkAnimation. It acts on
    /// fantaDrink, fantaParticles and fantaGlass, each found by name.
    /// </summary>
    public void FantaDrinkAnimation()
    {
        if (GameObject.Find("fantaDrink").GetComponent<Image>().fillAmount < 1)
        {
            GameObject.Find("fantaDrink").GetComponent<Image>().fillAmount += .005f;
        }

        else
        {
            GameObject.Find("fantaParticles").GetComponent<ParticleSystem>().enableEmission = false;
            GameObject.Find("fantaGlass").tag = "Untagged";
            CancelInvoke("FantaDrinkAnimation");
            GameObject.Find("fantaGlass").GetComponent<BoxCollider2D>().enabled = true;
            return;
        }

    }

    /// <summary>
    /// Besides re-enabling the Images, shows the CoffeeCupEmpty sprite on CoffeeCup while it
    /// refills.
    /// </summary>
    IEnumerator CoffeeGlassReposition(GameObject obj)
    {
        yield return new WaitForSeconds(0.2f);
        obj.GetComponent<Image>().enabled = true;
        obj.transform.GetChild(0).GetComponent<Image>().enabled = true;
        CoffeeCup.GetComponent<Image>().sprite = CoffeeCupEmpty;
        StartCoroutine("CoffeeParticleAnimation");



    }

    /// <summary>
    /// After 0.1 seconds, starts coffeeParticles and schedules CoffeeDrinkAnimation every 0.05
    /// seconds until it cancels itself.
    /// </summary>
    IEnumerator CoffeeParticleAnimation()
    {
        yield return new WaitForSeconds(.1f);
        GameObject.Find("coffeeParticles").GetComponent<ParticleSystem>().enableEmission = true;
        InvokeRepeating("CoffeeDrinkAnimation", 0.05f, 0.05f);
    }
    /// <summary>
    /// Stops at 0.75 rather than 1; from 0 that is about 150 ticks of 0.005, roughly 7.5 seconds.
    /// </summary>
    public void CoffeeDrinkAnimation()
    {
        if (GameObject.Find("coffeeDrink").GetComponent<Image>().fillAmount < .75f)
        {
            GameObject.Find("coffeeDrink").GetComponent<Image>().fillAmount += .005f;
        }

        else
        {
            GameObject.Find("coffeeParticles").GetComponent<ParticleSystem>().enableEmission = false;
            // Works on the CoffeeCup field, not a name lookup. It shows the ready sprite, resets
            // the fill of the cup's child 0 to 0, untags the cup and re-enables its collider.
            CoffeeCup.GetComponent<Image>().sprite = CoffeeCupReady;
            CoffeeCup.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            CoffeeCup.tag = "Untagged";
            CancelInvoke("CoffeeDrinkAnimation");
            CoffeeCup.GetComponent<BoxCollider2D>().enabled = true;
            return;
        }

    }


}
