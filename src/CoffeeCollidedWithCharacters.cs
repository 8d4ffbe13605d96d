/*
 * Serves a dragged coffee cup to one of four characters and then refills the cup. When the left
 * mouse button is released, a 2D linecast between two children of the cup looks for an object on
 * the Character layer. If that character's order still includes the "D3" item and it has not had
 * coffee yet, the cup is tagged NotMove and hidden, coins are added and the character's serving
 * count goes down. Named coroutines then run side by side: a served check and a health refill
 * after 0.5 s, and a cup reset after 0.2 s that leads into a timed fill animation. State is shared
 * through ItemsSelected flags and static fields on StaticVariables and GamePlayScript.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CoffeeCollidedWithCharacters : MonoBehaviour
{
	/// <summary>
	/// Found once in Start. Its per-character coffeeCollideCharN flags stop the same character from
	/// being served coffee twice, and CharacterServed clears its bread and bun flags when a
	/// character finishes.
	/// </summary>
	ItemsSelected _item_Selected;
	/// <summary>
	/// Sprites swapped onto CoffeeCup: the empty one when a serve starts the refill, the ready one
	/// when the fill animation reaches its limit.
	/// </summary>
	public Sprite CoffeeCupEmpty;
	public Sprite CoffeeCupReady;
	/// <summary>
	/// The refill steps reset this object's sprite, child 0 fill and tag. They act on this field,
	/// not on the object passed to RayCasting.
	/// </summary>
	public GameObject CoffeeCup;
    /// <summary>
    /// Static, so other classes can read it. It holds whether the last coffee-cup linecast hit
    /// anything on the Character layer and keeps that value until the next release.
    /// </summary>
    public static bool spotted;

    // Use this for initialization
    void Start()
    {
        // This must run before any release is handled, because RayCasting dereferences the field.
        // FindObjectOfType returns the first active instance, or null if there is none.
        _item_Selected = FindObjectOfType<ItemsSelected>();
    }

    // Update is called once per frame
    void Update()
    {
        // Fires once, on the frame the left button is released, and only while
        // TouchTools.imageToMove refers to a live object (Unity's object-to-bool conversion).
        // Releasing with nothing dragged does nothing.
        if (Input.GetMouseButtonUp(0) && TouchTools.imageToMove)
        {
            RayCasting(TouchTools.imageToMove);
        }
    }
    /// <summary>
    /// Only an object named exactly "coffeeCup" is handled. Its children 1 and 2 mark the ends of
    /// the line, so the cup's hierarchy must keep them at those indices.
    /// </summary>
    public void RayCasting(GameObject obj)
    {
        if (obj.name.Equals("coffeeCup"))
        {
            Debug.DrawLine(obj.transform.GetChild(1).position,obj.transform.GetChild(2).position, Color.black);
            // Raycasting
            RaycastHit2D hit = Physics2D.Linecast(obj.transform.GetChild(1).position, obj.transform.GetChild(2).position, 1 << LayerMask.NameToLayer("Character"));
            // Runs the same cast again and turns it into a bool through RaycastHit2D's implicit
            // conversion, which is true when a collider was hit.
            spotted = Physics2D.Linecast(obj.transform.GetChild(1).position, obj.transform.GetChild(2).position, 1 << LayerMask.NameToLayer("Character"));

            if (spotted)
            {
                print("CollidedWith == " + hit.transform.name);
                if (hit)
                {
                    // Character 1 qualifies only if it has not been served coffee and its order
                    // quantity is above zero. The name must match the scene object exactly, and a
                    // hit on any other name matches no branch and is ignored.
                    if (hit.transform.name.Equals("Maincharacter1") && !_item_Selected.coffeeCollideChar1 && StaticVariables.randOrderQuantity1 > 0)
                    {
                        // GamePlayScript indexes are one-based, hence the -1: a value of 3 reads
                        // RecipeOtherItems[2]. The first slot is tested first; if it lacks "D3",
                        // the third slot is tried only when the order quantity is 2.
                        if (StaticVariables.RecipeOtherItems[GamePlayScript.OtherRecipeItems1 - 1].Contains("D3"))
                        {
                            // The flag and the tag together make the serve one-shot: the flag
                            // blocks a repeat serve to this character, and the tag marks the cup
                            // NotMove until CoffeeDrinkAnimation retags CoffeeCup.
                            obj.tag = "NotMove";
                            _item_Selected.coffeeCollideChar1 = true;
                            obj.GetComponent<Image>().enabled = false;
                            // Hides the character's child 2 image, which goes with the first
                            // recipe slot. The third-slot branches hide child 3 instead.
                            hit.transform.GetChild(2).GetComponent<Image>().enabled = false;
                            obj.transform.GetChild(0).GetComponent<Image>().enabled = false;
                            // Moves the hidden cup to local position (14, 32), so it reappears
                            // there when CoffeeGlassReposition re-enables it 0.2 s later.
                            obj.GetComponent<Image>().transform.localPosition = new Vector2(14, 32);
                            // Sets the drink level to 0.2 so the fill animation has a fixed start.
                            // At 0.005 per 0.05 s tick, reaching 0.75 takes about 110 ticks,
                            // roughly 5.5 s.
                            GameObject.Find("coffeeDrink").GetComponent<Image>().fillAmount = 0.2f;
                            _item_Selected.CoinsEarned += 30;
                            // CharacterServed reads this count 0.5 s later and treats -1 as a
                            // finished order. For example, a count of 0 becomes -1 here and ends
                            // the order.
                            StaticVariables.orderServingCount1 -= 1;
                            // These coroutines are started by name, so the strings must match the
                            // method names exactly; a rename still compiles but the coroutine then
                            // fails to start at runtime. The three run at once: the cup returns at
                            // 0.2 s, and the served check and health refill run at 0.5 s.
                            StartCoroutine("CharacterServed", hit.transform.gameObject);
                            StartCoroutine("HealthRefill", hit.transform.gameObject);
                            StartCoroutine("CoffeeGlassReposition", obj.gameObject);
                        }
                        else if (StaticVariables.randOrderQuantity1 == 2)
                        {
                            if (StaticVariables.RecipeOtherItems[GamePlayScript.ThirdRecipeItems1 - 1].Contains("D3"))
                            {
                                obj.tag = "NotMove";
                                _item_Selected.coffeeCollideChar1 = true;
                                obj.GetComponent<Image>().enabled = false;
                                hit.transform.GetChild(3).GetComponent<Image>().enabled = false;
                                obj.transform.GetChild(0).GetComponent<Image>().enabled = false;
                                obj.GetComponent<Image>().transform.localPosition = new Vector2(14, 32);
                                GameObject.Find("coffeeDrink").GetComponent<Image>().fillAmount = 0.2f;
                                _item_Selected.CoinsEarned += 30;
                                StaticVariables.orderServingCount1 -= 1;
                                StartCoroutine("CharacterServed", hit.transform.gameObject);
                                StartCoroutine("HealthRefill", hit.transform.gameObject);
                                StartCoroutine("CoffeeGlassReposition", obj.gameObject);
                            }
                        }
                    }
                    else if (hit.transform.name.Equals("Maincharacter2") && !_item_Selected.coffeeCollideChar2 && StaticVariables.randOrderQuantity2 > 0)
                    {
                        if (StaticVariables.RecipeOtherItems[GamePlayScript.OtherRecipeItems2 - 1].Contains("D3"))
                        {
                            obj.tag = "NotMove";
                            _item_Selected.coffeeCollideChar2 = true;
                            obj.GetComponent<Image>().enabled = false;
                            hit.transform.GetChild(2).GetComponent<Image>().enabled = false;
                            obj.transform.GetChild(0).GetComponent<Image>().enabled = false;
                            obj.GetComponent<Image>().transform.localPosition = new Vector2(14, 32);
                            GameObject.Find("coffeeDrink").GetComponent<Image>().fillAmount = 0.2f;
                            _item_Selected.CoinsEarned += 30;
                            StaticVariables.orderServingCount2 -= 1;
                            StartCoroutine("CharacterServed", hit.transform.gameObject);
                            StartCoroutine("HealthRefill", hit.transform.gameObject);
                            StartCoroutine("CoffeeGlassReposition", obj.gameObject);
                        }
                        else if (StaticVariables.randOrderQuantity2 == 2)
                        {
                            if (StaticVariables.RecipeOtherItems[GamePlayScript.ThirdRecipeItems2 - 1].Contains("D3"))
                            {
                                obj.tag = "NotMove";
                                _item_Selected.coffeeCollideChar2 = true;
                                obj.GetComponent<Image>().enabled = false;
                                hit.transform.GetChild(3).GetComponent<Image>().enabled = false;
                                obj.transform.GetChild(0).GetComponent<Image>().enabled = false;
                                obj.GetComponent<Image>().transform.localPosition = new Vector2(14, 32);
                                GameObject.Find("coffeeDrink").GetComponent<Image>().fillAmount = 0.2f;
                                _item_Selected.CoinsEarned += 30;
                                StaticVariables.orderServingCount2 -= 1;
                                StartCoroutine("CharacterServed", hit.transform.gameObject);
                                StartCoroutine("HealthRefill", hit.transform.gameObject);
                                StartCoroutine("CoffeeGlassReposition", obj.gameObject);
                            }
                        }
                    }
                    else if (hit.transform.name.Equals("Maincharacter3") && !_item_Selected.coffeeCollideChar3 && StaticVariables.randOrderQuantity3 > 0)
                    {
                        if (StaticVariables.RecipeOtherItems[GamePlayScript.OtherRecipeItems3 - 1].Contains("D3"))
                        {
                            obj.tag = "NotMove";
                            _item_Selected.coffeeCollideChar3 = true;
                            obj.GetComponent<Image>().enabled = false;
                            hit.transform.GetChild(2).GetComponent<Image>().enabled = false;
                            obj.transform.GetChild(0).GetComponent<Image>().enabled = false;
                            obj.GetComponent<Image>().transform.localPosition = new Vector2(14, 32);
                            GameObject.Find("coffeeDrink").GetComponent<Image>().fillAmount = 0.2f;
                            _item_Selected.CoinsEarned += 30;
                            StaticVariables.orderServingCount3 -= 1;
                            StartCoroutine("CharacterServed", hit.transform.gameObject);
                            StartCoroutine("HealthRefill", hit.transform.gameObject);
                            StartCoroutine("CoffeeGlassReposition", obj.gameObject);
                        }
                        else if (StaticVariables.randOrderQuantity3 == 2)
                        {
                            if (StaticVariables.RecipeOtherItems[GamePlayScript.ThirdRecipeItems3 - 1].Contains("D3"))
                            {
                                obj.tag = "NotMove";
                                _item_Selected.coffeeCollideChar3 = true;
                                obj.GetComponent<Image>().enabled = false;
                                hit.transform.GetChild(3).GetComponent<Image>().enabled = false;
                                obj.transform.GetChild(0).GetComponent<Image>().enabled = false;
                                obj.GetComponent<Image>().transform.localPosition = new Vector2(14, 32);
                                GameObject.Find("coffeeDrink").GetComponent<Image>().fillAmount = 0.2f;
                                _item_Selected.CoinsEarned += 30;
                                StaticVariables.orderServingCount3 -= 1;
                                StartCoroutine("CharacterServed", hit.transform.gameObject);
                                StartCoroutine("HealthRefill", hit.transform.gameObject);
                                StartCoroutine("CoffeeGlassReposition", obj.gameObject);
                            }
                        }
                    }
                    else if (hit.transform.name.Equals("Maincharacter4") && !_item_Selected.coffeeCollideChar4 && StaticVariables.randOrderQuantity4 > 0)
                    {
                        if (StaticVariables.RecipeOtherItems[GamePlayScript.OtherRecipeItems4 - 1].Contains("D3"))
                        {
                            obj.tag = "NotMove";
                            _item_Selected.coffeeCollideChar4 = true;
                            obj.GetComponent<Image>().enabled = false;
                            hit.transform.GetChild(2).GetComponent<Image>().enabled = false;
                            obj.transform.GetChild(0).GetComponent<Image>().enabled = false;
                            obj.GetComponent<Image>().transform.localPosition = new Vector2(14, 32);
                            GameObject.Find("coffeeDrink").GetComponent<Image>().fillAmount = 0.2f;
                            _item_Selected.CoinsEarned += 30;
                            StaticVariables.orderServingCount4 -= 1;
                            StartCoroutine("CharacterServed", hit.transform.gameObject);
                            StartCoroutine("HealthRefill", hit.transform.gameObject);
                            StartCoroutine("CoffeeGlassReposition", obj.gameObject);
                        }
                        else if (StaticVariables.randOrderQuantity4 == 2)
                        {
                            if (StaticVariables.RecipeOtherItems[GamePlayScript.ThirdRecipeItems4 - 1].Contains("D3"))
                            {
                                _item_Selected.coffeeCollideChar4 = true;
                                obj.tag = "NotMove";
                                obj.GetComponent<Image>().enabled = false;
                                hit.transform.GetChild(3).GetComponent<Image>().enabled = false;
                                obj.transform.GetChild(0).GetComponent<Image>().enabled = false;
                                obj.GetComponent<Image>().transform.localPosition = new Vector2(14, 32);
                                GameObject.Find("coffeeDrink").GetComponent<Image>().fillAmount = 0.2f;
                                _item_Selected.CoinsEarned += 30;
                                StaticVariables.orderServingCount4 -= 1;
                                StartCoroutine("CharacterServed", hit.transform.gameObject);
                                StartCoroutine("HealthRefill", hit.transform.gameObject);
                                StartCoroutine("CoffeeGlassReposition", obj.gameObject);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Waits 0.5 s, then checks whether the served character's serving count has reached -1. If so,
    /// it clears that character's bread and bun flags and starts CharacterPostionSet for it. Any
    /// other count leaves the character waiting for more items.
    /// </summary>
    IEnumerator CharacterServed(GameObject obj)
    {
        yield return new WaitForSeconds(0.5f);
        if (obj.name == "Maincharacter1")
        {
            if (StaticVariables.orderServingCount1 == -1)
            {
                print("Char 1 Finished");
                _item_Selected.BreadCollideWithCharacter1 = false;
                _item_Selected.BunCollideWithCharacter1 = false;
                StartCoroutine("CharacterPostionSet", GameObject.Find("Maincharacter1"));
            }
        }
        else if (obj.name == "Maincharacter2")
        {
            if (StaticVariables.orderServingCount2 == -1)
            {
                print("Char 2 Finished");
                _item_Selected.BreadCollideWithCharacter2 = false;
                _item_Selected.BunCollideWithCharacter2 = false;
                StartCoroutine("CharacterPostionSet", GameObject.Find("Maincharacter2"));
            }
        }
        else if (obj.name == "Maincharacter3")
        {
            if (StaticVariables.orderServingCount3 == -1)
            {
                print("Char 3 Finished");
                _item_Selected.BreadCollideWithCharacter3 = false;
                _item_Selected.BunCollideWithCharacter3 = false;
                StartCoroutine("CharacterPostionSet", GameObject.Find("Maincharacter3"));
            }
        }
        else if (obj.name == "Maincharacter4")
        {
            if (StaticVariables.orderServingCount4 == -1)
            {
                print("Char 4 Finished");
                _item_Selected.BreadCollideWithCharacter4 = false; ;
                _item_Selected.BunCollideWithCharacter4 = false;
                StartCoroutine("CharacterPostionSet", GameObject.Find("Maincharacter4"));
            }
        }
    }

    /// <summary>
    /// 0.5 s after a serve, the character's child 4 image is set to full fill and coloured green.
    /// </summary>
    IEnumerator HealthRefill(GameObject obj)
    {
        yield return new WaitForSeconds(0.5f);
        obj.transform.GetChild(4).GetComponent<Image>().fillAmount = 1f;
        obj.transform.GetChild(4).GetComponent<Image>().color = Color.green;
    }
    /// <summary>
    /// Runs 0.2 s after a serve. It shows the passed cup and its child 0 again and puts the empty
    /// sprite on CoffeeCup before the particle step starts.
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
    /// Waits 0.1 s, then turns on coffeeParticles emission and polls CoffeeDrinkAnimation every
    /// 0.05 s, with the first call 0.05 s later.
    /// </summary>
    IEnumerator CoffeeParticleAnimation()
    {
        yield return new WaitForSeconds(0.1f);
        GameObject.Find("coffeeParticles").GetComponent<ParticleSystem>().enableEmission = true;
        InvokeRepeating("CoffeeDrinkAnimation", 0.05f, 0.05f);
    }
    /// <summary>
    /// One tick of the refill. Each call searches the scene for coffeeDrink, so that object must be
    /// active and named exactly. Below 0.75 the tick adds 0.005; otherwise it finishes the refill.
    /// </summary>
    public void CoffeeDrinkAnimation()
    {
        if (GameObject.Find("coffeeDrink").GetComponent<Image>().fillAmount < 0.75f)
            GameObject.Find("coffeeDrink").GetComponent<Image>().fillAmount += 0.005f;
        else
        {
            // Finishing turns the particles off, shows the ready sprite, empties CoffeeCup's child
            // 0 fill and sets its tag back to Untagged, so it no longer carries NotMove.
            GameObject.Find("coffeeParticles").GetComponent<ParticleSystem>().enableEmission = false;
            CoffeeCup.GetComponent<Image>().sprite = CoffeeCupReady;
            CoffeeCup.transform.GetChild(0).GetComponent<Image>().fillAmount = 0.0f;
            CoffeeCup.tag = "Untagged";
            // Without this the polling would go on every 0.05 s. CancelInvoke by name stops every
            // pending repeat of this method on this component, including one started by a second
            // serve.
            CancelInvoke("CoffeeDrinkAnimation");
        }
    }
}
