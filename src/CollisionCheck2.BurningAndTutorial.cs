/*
 * Coroutines and callbacks for a pizza-cooking scene. They set the first character's face from the
 * fill of Bar1, list the toppings on a raw pizza as short codes, and time how long a baked pizza
 * can sit before it burns. They also flash the dustbin, retag dragged stock icons and check a
 * recipe string against an order. The last part steps through the tutorial hints. The burn timers
 * share state with StaticVariables2: they read its pause and stop flags and set its collide flags
 * when they finish, and each timer must be started through BurntAnimation so that its repeating
 * invoke exists to be cancelled.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
public partial class CollisionCheck2 : MonoBehaviour
{
    /// <summary>
    /// Waits 0.1 seconds and then sets the face sprites of the object named Maincharacter1 from how
    /// full Bar1 is; any other object is left as it is. Child 5 gets the open-eye sprite and child
    /// 6 the closed-eye sprite of the same mood.
    /// </summary>
    IEnumerator CharacterAnimations(GameObject obj)
    {
        yield return new WaitForSeconds(0.1f);

        if (obj.name == "Maincharacter1")
        {
            // Both bounds are strict, so 0.45 gives the sad face and 0.2 gives the angry face.
            // Exactly 0.3, like anything at 0.6 or above, matches neither test and falls through
            // to the smile.
            if (Bar1.GetComponent<Image>().fillAmount < 0.6f && Bar1.GetComponent<Image>().fillAmount > 0.3f)
            {
                obj.transform.GetChild(5).GetComponent<Image>().sprite = Resources.Load<Sprite>("Burger_character_slicing/Character_1/expression_1/sad_expression");
                obj.transform.GetChild(6).GetComponent<Image>().sprite = Resources.Load<Sprite>("Burger_character_slicing/Character_1/expression_1/sad_eyeclose_expression");
            }
            else if (Bar1.GetComponent<Image>().fillAmount < 0.3f)
            {
                obj.transform.GetChild(5).GetComponent<Image>().sprite = Resources.Load<Sprite>("Burger_character_slicing/Character_1/expression_1/angry_expression");
                obj.transform.GetChild(6).GetComponent<Image>().sprite = Resources.Load<Sprite>("Burger_character_slicing/Character_1/expression_1/angry_eyeclose_expression");
            }
            else
            {
                obj.transform.GetChild(5).GetComponent<Image>().sprite = Resources.Load<Sprite>("Burger_character_slicing/Character_1/expression_1/smile_expression");
                obj.transform.GetChild(6).GetComponent<Image>().sprite = Resources.Load<Sprite>("Burger_character_slicing/Character_1/expression_1/smile_eyeclose_expression");
            }
        }
    }

    /// <summary>
    /// Walks the first six children of the pizza and, for each one whose Image is enabled, writes
    /// that topping's code into order, starting at slot ingrediantsCount. The codes go in child
    /// order, so with only ketchup and olives shown, starting at 0, order gets K1 then O1. The
    /// pizza must have at least six children, and order must have room past the start slot for
    /// every shown topping, or indexing throws.
    /// </summary>
    public void UnbakedPizzaCollide(GameObject pizza, string[] order, int ingrediantsCount)
    {
        for (int i = 0; i <= 5; i++)
        {
            // A topping counts as added only while its Image is enabled; a hidden child adds no
            // code. A child whose name matches none of the six names also adds nothing.
            if (pizza.transform.GetChild(i).GetComponent<Image>().enabled)
            {
                if (pizza.transform.GetChild(i).name == "ketchup")
                {
                    order[ingrediantsCount] = "K1";
                    ingrediantsCount++;
                }

                else if (pizza.transform.GetChild(i).name == "cheese")
                {
                    order[ingrediantsCount] = "C1";
                    ingrediantsCount++;
                }

                else if (pizza.transform.GetChild(i).name == "peproni")
                {
                    order[ingrediantsCount] = "P1";
                    ingrediantsCount++;
                }

                else if (pizza.transform.GetChild(i).name == "olives")
                {
                    order[ingrediantsCount] = "O1";
                    ingrediantsCount++;
                }

                else if (pizza.transform.GetChild(i).name == "capricum")
                {
                    order[ingrediantsCount] = "X1";
                    ingrediantsCount++;
                }

                else if (pizza.transform.GetChild(i).name == "Meat")
                {
                    order[ingrediantsCount] = "M1";
                    ingrediantsCount++;
                }
            }
        }
    }

    /// <summary>
    /// Waits one second, then starts the burn timer that matches the baked pizza's name, ticking
    /// every 0.2 seconds. Names other than the four listed start nothing. InvokeRepeating finds the
    /// method by its name string, so renaming a BurntTimer method breaks the link without any
    /// compile error.
    /// </summary>
    IEnumerator BurntAnimation(GameObject obj)
    {
        yield return new WaitForSeconds(1);

        if (obj.name == "circularPizzaBaked1")
        {
            print("circularPizzaBaked1");
            InvokeRepeating("BurntTimerCirculerBaked1", 0.2f, 0.2f);
        }
        else if (obj.name == "circularPizzaBaked2")
        {
            InvokeRepeating("BurntTimerCirculerBaked2", 0.2f, 0.2f);
        }
        else if (obj.name == "squredPizzaBaked1")
        {
            InvokeRepeating("BurntTimerSquaredBaked1", 0.2f, 0.2f);
        }
        else if (obj.name == "squredPizzaBaked2")
        {
            InvokeRepeating("BurntTimerSquaredBaked2", 0.2f, 0.2f);
        }
    }
    /// <summary>
    /// One tick of the burn timer for the first round pizza. Each unpaused tick adds 0.01, so the
    /// timer needs about 100 ticks, roughly 20 seconds of unpaused time. The tick that reaches 1
    /// shows the burnt image; the tick after that cancels the repeat, resets the timer to 0 and
    /// sets the collide flag. While the pause flag or this pizza's stop flag is set, a tick changes
    /// nothing but the repeat keeps running, so the timer resumes where it stopped.
    /// </summary>
    public void BurntTimerCirculerBaked1()
    {
        print("PauseCharacterAnimAndTime : " + StaticVariables2.PauseCharacterAnimAndTime);
        print("stopBurntCirculerBaked1 : " + StaticVariables2.stopBurntCirculerBaked1);
        if (StaticVariables2.PauseCharacterAnimAndTime == false && StaticVariables2.stopBurntCirculerBaked1 == false)
        {
            print("circulerBakedTimer1 : " + circulerBakedTimer1);
            if (circulerBakedTimer1 < 1f)
            {
                circulerBakedTimer1 += 0.01f;
                print("circulerBakedTimer1 : " + circulerBakedTimer1);
                if (circulerBakedTimer1 >= 1f)
                {
                    print("imageChange1");
                    // GameObject.Find only returns active objects, so BurntImageCircular1 must be
                    // active in the scene and is shown by enabling its Image.
                    GameObject.Find("BurntImageCircular1").GetComponent<Image>().enabled = true;
                }
            }
            else
            {
                // The name passed to CancelInvoke must match the one BurntAnimation gave to
                // InvokeRepeating; resetting to 0 lets the same pizza slot burn again on a later
                // bake.
                CancelInvoke("BurntTimerCirculerBaked1");
                circulerBakedTimer1 = 0;
                StaticVariables2.isCollideBurntCirculerBaked1 = true;
            }
        }
    }
    /// <summary>
    /// Same burn timer as the first round pizza, with its own counter, stop flag, burnt image and
    /// collide flag for the second round pizza.
    /// </summary>
    public void BurntTimerCirculerBaked2()
    {
        if (StaticVariables2.PauseCharacterAnimAndTime == false && StaticVariables2.stopBurntCirculerBaked2 == false)
        {
            print("circulerBakedTimer2 : " + circulerBakedTimer2);
            if (circulerBakedTimer2 < 1f)
            {
                circulerBakedTimer2 += 0.01f;
                print("circulerBakedTimer2 : " + circulerBakedTimer2);
                if (circulerBakedTimer2 >= 1f)
                {
                    print("imageChange2");
                    GameObject.Find("BurntImageCircular2").GetComponent<Image>().enabled = true;
                }
            }
            else
            {
                CancelInvoke("BurntTimerCirculerBaked2");
                circulerBakedTimer2 = 0;
                StaticVariables2.isCollideBurntCirculerBaked2 = true;
            }
        }
    }
    /// <summary>
    /// Same burn timer, for the first square pizza.
    /// </summary>
    public void BurntTimerSquaredBaked1()
    {
        if (StaticVariables2.PauseCharacterAnimAndTime == false && StaticVariables2.stopBurntSquaredBaked1 == false)
        {
            print("squaredBakedTimer1 : " + squaredBakedTimer1);
            if (squaredBakedTimer1 < 1f)
            {
                squaredBakedTimer1 += 0.01f;
                print("squaredBakedTimer1 : " + squaredBakedTimer1);
                if (squaredBakedTimer1 >= 1f)
                {
                    print("imageChange2");
                    GameObject.Find("BurntImageSquared1").GetComponent<Image>().enabled = true;
                }
            }
            else
            {
                CancelInvoke("BurntTimerSquaredBaked1");
                squaredBakedTimer1 = 0;
                StaticVariables2.isCollideBurntSquaredBaked1 = true;
            }
        }
    }
    /// <summary>
    /// Same burn timer, for the second square pizza.
    /// </summary>
    public void BurntTimerSquaredBaked2()
    {
        if (StaticVariables2.PauseCharacterAnimAndTime == false && StaticVariables2.stopBurntSquaredBaked2 == false)
        {
            print("squaredBakedTimer2 : " + squaredBakedTimer2);
            if (squaredBakedTimer2 < 1f)
            {
                squaredBakedTimer2 += 0.01f;
                print("squaredBakedTimer2 : " + squaredBakedTimer2);
                if (squaredBakedTimer2 >= 1f)
                {
                    print("imageChange2");
                    GameObject.Find("BurntImageSquared2").GetComponent<Image>().enabled = true;
                }
            }
            else
            {
                CancelInvoke("BurntTimerSquaredBaked2");
                squaredBakedTimer2 = 0;
                StaticVariables2.isCollideBurntSquaredBaked2 = true;
            }
        }
    }

    /// <summary>
    /// Plays sound 6, shows the open dustbin sprite, then after 0.1 seconds puts back the closed
    /// sprite. The sprites are loaded from Resources each time.
    /// </summary>
    IEnumerator DustBinAnimation(GameObject obj)
    {
        yield return new WaitForSeconds(0.01f);
        MSState.audioClipSound(6, 0);
        obj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Dustbin/open");
        yield return new WaitForSeconds(0.1f);
        obj.GetComponent<Image>().sprite = Resources.Load<Sprite>("Dustbin/close");
    }

    //For Stock Update
    IEnumerator DelayAfterCollision(GameObject obj)
    {
        // After half a second the icon loses its tag. The checks below then look up its stock
        // count by name through the stockN keys into ItemsQuantity.
        yield return new WaitForSeconds(0.5f);
        obj.tag = "Untagged";
        if (obj.name == "cheeseIcon" && StaticVariables2.ItemsQuantity[stock4] > 0)
        {
            obj.tag = "Untagged";
        }
        if (obj.name == "tomatoIcon" && StaticVariables2.ItemsQuantity[stock3] > 0)
        {
            obj.tag = "Untagged";
        }
        if (obj.name == "mushroomIcon" && StaticVariables2.ItemsQuantity[stock7] > 0)
        {
            obj.tag = "Untagged";
        }
        if (obj.name == "oliveIcon" && StaticVariables2.ItemsQuantity[stock6] > 0)
        {
            obj.tag = "Untagged";
        }
        if (obj.name == "CapricumIcon" && StaticVariables2.ItemsQuantity[stock8] > 0)
        {
            obj.tag = "Untagged";
        }
        if (obj.name == "MeatIcon" && StaticVariables2.ItemsQuantity[stock10] > 0)
        {
            obj.tag = "Untagged";
        }
        if (obj.name == "salamiIcon" && StaticVariables2.ItemsQuantity[stock5] > 0)
        {
            obj.tag = "Untagged";
        }
        if (obj.name == "onionIcon" && StaticVariables2.ItemsQuantity[stock9] > 0)
        {
            obj.tag = "Untagged";
        }
    }

    /// <summary>
    /// Static, so a single value is shared by every CollisionCheck2 instance and survives from one
    /// instance to the next.
    /// </summary>
    public static int customerHandle = 0;

    /// <summary>
    /// Recursive check that the toppings in recipe match the order codes. Starting from index,
    /// each code must occur in what is left of recipe. One copy of it is removed before moving to
    /// the next index. It succeeds once recipe is empty and count has run down to zero or below.
    /// </summary>
    bool CheckString(string recipe, int count, int index, string[] order)
    {
        // Example: recipe "K1C1", count 2, order {K1, C1}. K1 is found and removed, leaving "C1",
        // count 1, index 1. C1 is removed, leaving "", count 0, so the call returns true. If
        // toppings are still left once index reaches order.Length, it returns false.
        if (recipe == string.Empty && count <= 0)
            return true;

        if (index < order.Length && recipe.Contains(order[index]))
        {
            // Escaping makes the code match as literal text, and replacing with a limit of 1
            // removes only the first copy. A recipe with two K1 codes therefore needs K1 twice in
            // the order.
            Regex regex = new Regex(Regex.Escape(order[index]));
            recipe = regex.Replace(recipe, string.Empty, 1);
            return CheckString(recipe, count - 1, index + 1, order);
        }
        else
            return false;
    }

    /// <summary>
    /// Each press on the tutorial overlay moves one step through hint1 to hint7. It hides the
    /// current hint, shows the next one and swaps the overlay background. A press while hint7 shows
    /// closes the tutorial and opens the task popup. An overlay tagged NotMove ignores presses, and
    /// if no hint Image is enabled nothing happens.
    /// </summary>
    public void PointerDown(RectTransform image)
    {
        if (image.name == "TransBgTuts" && image.gameObject.tag != "NotMove")
        {
            print("Inhints");
            // The tests run from hint1 upward and only the first enabled hint counts, so only one
            // hint should be enabled at a time. Every hint object must stay active, only its Image
            // toggled, because GameObject.Find does not return inactive objects.
            if (GameObject.Find("hint1").GetComponent<Image>().enabled)
            {
                TransBgTuts.GetComponent<Image>().sprite = Resources.Load<Sprite>("Pizzahints/bg2");
                GameObject.Find("hint1").GetComponent<Image>().enabled = false;
                GameObject.Find("hint2").GetComponent<Image>().enabled = true;
                GameObject.Find("hint3").GetComponent<Image>().enabled = false;
                GameObject.Find("hint4").GetComponent<Image>().enabled = false;
                GameObject.Find("hint5").GetComponent<Image>().enabled = false;
                GameObject.Find("hint6").GetComponent<Image>().enabled = false;
            }
            else if (GameObject.Find("hint2").GetComponent<Image>().enabled)
            {
                TransBgTuts.GetComponent<Image>().sprite = Resources.Load<Sprite>("Pizzahints/bg3");
                GameObject.Find("hint2").GetComponent<Image>().enabled = false;
                GameObject.Find("hint1").GetComponent<Image>().enabled = false;
                GameObject.Find("hint3").GetComponent<Image>().enabled = true;
                GameObject.Find("hint4").GetComponent<Image>().enabled = false;
                GameObject.Find("hint5").GetComponent<Image>().enabled = false;
                GameObject.Find("hint6").GetComponent<Image>().enabled = false;
            }
            else if (GameObject.Find("hint3").GetComponent<Image>().enabled)
            {
                TransBgTuts.GetComponent<Image>().sprite = Resources.Load<Sprite>("Pizzahints/bg4");
                GameObject.Find("hint3").GetComponent<Image>().enabled = false;
                GameObject.Find("hint1").GetComponent<Image>().enabled = false;
                GameObject.Find("hint2").GetComponent<Image>().enabled = false;
                GameObject.Find("hint4").GetComponent<Image>().enabled = true;
                GameObject.Find("hint5").GetComponent<Image>().enabled = false;
                GameObject.Find("hint6").GetComponent<Image>().enabled = false;
            }
            else if (GameObject.Find("hint4").GetComponent<Image>().enabled)
            {
                TransBgTuts.GetComponent<Image>().sprite = Resources.Load<Sprite>("Pizzahints/bg6");
                GameObject.Find("hint4").GetComponent<Image>().enabled = false;
                GameObject.Find("hint1").GetComponent<Image>().enabled = false;
                GameObject.Find("hint2").GetComponent<Image>().enabled = false;
                GameObject.Find("hint3").GetComponent<Image>().enabled = false;
                GameObject.Find("hint5").GetComponent<Image>().enabled = true;
                GameObject.Find("hint6").GetComponent<Image>().enabled = false;
            }
            else if (GameObject.Find("hint5").GetComponent<Image>().enabled)
            {
                TransBgTuts.GetComponent<Image>().sprite = Resources.Load<Sprite>("Hints/candies");
                GameObject.Find("hint5").GetComponent<Image>().enabled = false;
                GameObject.Find("hint1").GetComponent<Image>().enabled = false;
                GameObject.Find("hint2").GetComponent<Image>().enabled = false;
                GameObject.Find("hint3").GetComponent<Image>().enabled = false;
                GameObject.Find("hint4").GetComponent<Image>().enabled = false;
                GameObject.Find("hint6").GetComponent<Image>().enabled = true;
            }
            else if (GameObject.Find("hint6").GetComponent<Image>().enabled)
            {
                TransBgTuts.GetComponent<Image>().sprite = Resources.Load<Sprite>("Hints/Pizza");
                GameObject.Find("hint5").GetComponent<Image>().enabled = false;
                GameObject.Find("hint1").GetComponent<Image>().enabled = false;
                GameObject.Find("hint2").GetComponent<Image>().enabled = false;
                GameObject.Find("hint3").GetComponent<Image>().enabled = false;
                GameObject.Find("hint4").GetComponent<Image>().enabled = false;
                GameObject.Find("hint6").GetComponent<Image>().enabled = false;
                GameObject.Find("hint7").GetComponent<Image>().enabled = true;
            }
            else if (GameObject.Find("hint7").GetComponent<Image>().enabled)
            {
                GameObject.Find("hint5").GetComponent<Image>().enabled = false;
                GameObject.Find("hint1").GetComponent<Image>().enabled = false;
                GameObject.Find("hint2").GetComponent<Image>().enabled = false;
                GameObject.Find("hint3").GetComponent<Image>().enabled = false;
                GameObject.Find("hint4").GetComponent<Image>().enabled = false;
                GameObject.Find("hint6").GetComponent<Image>().enabled = false;
                GameObject.Find("hint7").GetComponent<Image>().enabled = false;
                // Same end state as skipButtonClicked: the task popup scales in through its
                // TweenScale and the dimmed TransBg shows behind it. The overlay is turned off
                // last, after the Find calls that still need the hints.
                TaskPopup.SetActive(true);
                TaskPopup.GetComponent<TweenScale>().enabled = true;
                GameObject.Find("TransBg").GetComponent<Image>().enabled = true;
                TransBgTuts.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Leaves the tutorial at once from any hint. It plays sound 1, turns off the overlay and opens
    /// the task popup over TransBg. TransBg is activated here as well, so this path works even when
    /// TransBg starts inactive.
    /// </summary>
    public void skipButtonClicked()
    {
        MSState.audioClipSound(1, 0);
        TransBgTuts.SetActive(false);
        TransBg.SetActive(true);
        TransBg.GetComponent<Image>().enabled = true;
        TaskPopup.SetActive(true);
        TaskPopup.GetComponent<TweenScale>().enabled = true;
    }
}
