/*
 * Handles the taps that move baked and reserved pizzas out of their slots, start pizza makers and
 * fries machines, and run the fries cooking timers, as one part of CollisionCheck2. A pop-out
 * slides a pizza with a short position tween, and a delayed coroutine later removes the tween; for
 * baked pizzas the same coroutine also moves the pizza under the Canvas. Fries work in three
 * steps: a click handler that uses up stock and reserves a tray slot, coroutines that stop
 * particles after a delay, and repeating invokes that fill a timer image every 0.08 seconds until
 * it is full. Shared state lives in StaticVariables2, in PlayerPrefs unlock keys and in the
 * friesTimerBool and friesClickCount fields.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public partial class CollisionCheck2 : MonoBehaviour
{
	/// <summary>
	/// Picks a branch by comparing the tapped object's name with the name of each pop-out found in
	/// the scene, so the first match wins. Within a slot the circular pizza is checked before the
	/// square one, and nothing moves when neither is active.
	/// </summary>
	public void slotPopOutAnimation(GameObject image)
	{
		print("NAme="+image.name);
		// Disabling the tapped button first means later taps on it do nothing until other code
		// makes it interactable again.
		image.GetComponent<Button>().interactable = false;
		if (image.name == GameObject.Find("popOutPizza1").name)
		{
			// The slot image is hidden even when no pizza in that slot is active.
			GameObject.Find("slot1").GetComponent<Image>().enabled = false;
			if (circularPizzaBaked1.activeSelf)
			{
				// Clearing the tag means anything that looks the pizza up by its former tag no
				// longer matches it from here on.
				circularPizzaBaked1.tag = "Untagged";
				// The tween is added and then configured through GetComponent. It slides the pizza
				// 10 units, here from y 50 to 40, over 0.3 seconds, and SetIndexOfBakedPizza
				// removes it just after that.
				circularPizzaBaked1.AddComponent<TweenPosition>();
				circularPizzaBaked1.GetComponent<TweenPosition>().from = new Vector2(6, 50);
				circularPizzaBaked1.GetComponent<TweenPosition>().to = new Vector2(6, 40);
				circularPizzaBaked1.GetComponent<TweenPosition>().duration = 0.3f;
				circularPizzaBaked1.GetComponent<TweenPosition>().enabled = true;
				StartCoroutine("SetIndexOfBakedPizza", circularPizzaBaked1.gameObject);
				// When the burnt flag is not set, the repeating BurntTimerCirculerBaked1 invoke
				// stops and its timer goes back to 0 once the pizza leaves the slot.
				if (!StaticVariables2.isCollideBurntCirculerBaked1)
				{
					StaticVariables2.isCollideBurntCirculerBaked1 = false;
					CancelInvoke("BurntTimerCirculerBaked1");
					circulerBakedTimer1 = 0f;
				}
			}
			else if (squaredPizzaBaked1.activeSelf)
			{
				squaredPizzaBaked1.tag = "Untagged";
				squaredPizzaBaked1.AddComponent<TweenPosition>();
				squaredPizzaBaked1.GetComponent<TweenPosition>().from = new Vector2(-3, 50);
				squaredPizzaBaked1.GetComponent<TweenPosition>().to = new Vector2(-3, 40);
				squaredPizzaBaked1.GetComponent<TweenPosition>().duration = 0.3f;
				squaredPizzaBaked1.GetComponent<TweenPosition>().enabled = true;
				StartCoroutine("SetIndexOfBakedPizza", squaredPizzaBaked1.gameObject);
				print("isCollideBurntSquaredBaked1" + StaticVariables2.isCollideBurntSquaredBaked1);
				if (!StaticVariables2.isCollideBurntSquaredBaked1)
				{
					print("EVTAVIO");
					StaticVariables2.isCollideBurntSquaredBaked1 = false;
					CancelInvoke("BurntTimerSquaredBaked1");
					// The square slot 1 path is the only one that also raises
					// stopBurntSquaredBaked1 alongside cancelling its invoke.
					StaticVariables2.stopBurntSquaredBaked1 = true;
					squaredBakedTimer1 = 0f;
				}
				else
				{
					StaticVariables2.isCollideBurntSquaredBaked1 = true;
				}
			}
		}
		else if (image.name == GameObject.Find("popOutPizza2").name)
		{
			// Slot 2 mirrors slot 1 with negative y, so for example the circular pizza moves from
			// y -50 to -40.
			GameObject.Find("slot2").GetComponent<Image>().enabled = false;
			if (circularPizzaBaked2.activeSelf)
			{
				circularPizzaBaked2.tag = "Untagged";
				circularPizzaBaked2.AddComponent<TweenPosition>();
				circularPizzaBaked2.GetComponent<TweenPosition>().from = new Vector2(1, -50);
				circularPizzaBaked2.GetComponent<TweenPosition>().to = new Vector2(1, -40);
				circularPizzaBaked2.GetComponent<TweenPosition>().duration = 0.3f;
				circularPizzaBaked2.GetComponent<TweenPosition>().enabled = true;
				StartCoroutine("SetIndexOfBakedPizza", circularPizzaBaked2.gameObject);
				if (!StaticVariables2.isCollideBurntCirculerBaked2)
				{
					StaticVariables2.isCollideBurntCirculerBaked2 = false;
					CancelInvoke("BurntTimerCirculerBaked2");
					circulerBakedTimer2 = 0f;
				}
			}
			else if (squaredPizzaBaked2.activeSelf)
			{
				squaredPizzaBaked2.tag = "Untagged";
				squaredPizzaBaked2.AddComponent<TweenPosition>();
				squaredPizzaBaked2.GetComponent<TweenPosition>().from = new Vector2(-3, -50);
				squaredPizzaBaked2.GetComponent<TweenPosition>().to = new Vector2(-3, -40);
				squaredPizzaBaked2.GetComponent<TweenPosition>().duration = 0.3f;
				squaredPizzaBaked2.GetComponent<TweenPosition>().enabled = true;
				StartCoroutine("SetIndexOfBakedPizza", squaredPizzaBaked2.gameObject);
				if (!StaticVariables2.isCollideBurntSquaredBaked2)
				{
					StaticVariables2.isCollideBurntSquaredBaked2 = false;
					CancelInvoke("BurntTimerSquaredBaked2");
					squaredBakedTimer2 = 0f;
				}
			}
		}
		else if (image.name == GameObject.Find("popOutReservedPizza1").name)
		{
			// Reserved pizzas have their own tween coordinates and move under the Canvas at once,
			// before the tween finishes, while baked pizzas are reparented only after the delay.
			if (ReservedCircularPizza1.activeSelf)
			{
				ReservedCircularPizza1.tag = "Untagged";
				ReservedCircularPizza1.AddComponent<TweenPosition>();
				ReservedCircularPizza1.GetComponent<TweenPosition>().from = new Vector2(359, -264);
				ReservedCircularPizza1.GetComponent<TweenPosition>().to = new Vector2(370, -272);
				ReservedCircularPizza1.GetComponent<TweenPosition>().duration = 0.3f;
				ReservedCircularPizza1.GetComponent<TweenPosition>().enabled = true;
				ReservedCircularPizza1.transform.parent = GameObject.Find("Canvas").transform;
				// Sibling index 16 sets the draw order inside the Canvas, where children later in
				// the list are drawn over earlier ones.
				ReservedCircularPizza1.transform.SetSiblingIndex(16);
				StartCoroutine("SetIndexOfReservedPizza", ReservedCircularPizza1.gameObject);
			}
			else if (ReservedSquaredPizza1.activeSelf)
			{
				ReservedSquaredPizza1.tag = "Untagged";
				ReservedSquaredPizza1.AddComponent<TweenPosition>();
				ReservedSquaredPizza1.GetComponent<TweenPosition>().from = new Vector2(362, -259);
				ReservedSquaredPizza1.GetComponent<TweenPosition>().to = new Vector2(373, -272);
				ReservedSquaredPizza1.GetComponent<TweenPosition>().duration = 0.3f;
				ReservedSquaredPizza1.GetComponent<TweenPosition>().enabled = true;
				ReservedSquaredPizza1.transform.parent = GameObject.Find("Canvas").transform;
				ReservedSquaredPizza1.transform.SetSiblingIndex(16);
				StartCoroutine("SetIndexOfReservedPizza", ReservedSquaredPizza1.gameObject);
			}
		}
		else if (image.name == GameObject.Find("popOutReservedPizza2").name)
		{
			if (ReservedCircularPizza2.activeSelf)
			{
				ReservedCircularPizza2.tag = "Untagged";
				ReservedCircularPizza2.AddComponent<TweenPosition>();
				ReservedCircularPizza2.GetComponent<TweenPosition>().from = new Vector2(352, -299);
				ReservedCircularPizza2.GetComponent<TweenPosition>().to = new Vector2(365, -317);
				ReservedCircularPizza2.GetComponent<TweenPosition>().duration = 0.3f;
				ReservedCircularPizza2.GetComponent<TweenPosition>().enabled = true;
				ReservedCircularPizza2.transform.parent = GameObject.Find("Canvas").transform;
				ReservedCircularPizza2.transform.SetSiblingIndex(16);
				StartCoroutine("SetIndexOfReservedPizza", ReservedCircularPizza2.gameObject);
			}
			else if (ReservedSquaredPizza2.activeSelf)
			{
				ReservedSquaredPizza2.tag = "Untagged";
				ReservedSquaredPizza2.AddComponent<TweenPosition>();
				ReservedSquaredPizza2.GetComponent<TweenPosition>().from = new Vector2(354, -296);
				ReservedSquaredPizza2.GetComponent<TweenPosition>().to = new Vector2(365, -312);
				ReservedSquaredPizza2.GetComponent<TweenPosition>().duration = 0.3f;
				ReservedSquaredPizza2.GetComponent<TweenPosition>().enabled = true;
				ReservedSquaredPizza2.transform.parent = GameObject.Find("Canvas").transform;
				ReservedSquaredPizza2.transform.SetSiblingIndex(16);
				StartCoroutine("SetIndexOfReservedPizza", ReservedSquaredPizza2.gameObject);
			}
		}
	}

	/// <summary>
	/// Waits 0.31 seconds, just past the 0.3 second tween, so the tween has finished before it is
	/// destroyed. It then puts the pizza under the Canvas at sibling index 16, the same place
	/// reserved pizzas get at once.
	/// </summary>
	IEnumerator SetIndexOfBakedPizza(GameObject image)
	{
		yield return new WaitForSeconds(0.31f);
		Destroy(image.GetComponent<TweenPosition>());
		image.transform.parent = GameObject.Find("Canvas").transform;
		image.transform.SetSiblingIndex(16);
	}

	/// <summary>
	/// After the same 0.31 second wait this only removes the tween, since slotPopOutAnimation has
	/// already reparented the reserved pizza.
	/// </summary>
	IEnumerator SetIndexOfReservedPizza(GameObject image)
	{
		yield return new WaitForSeconds(0.31f);
		Destroy(image.GetComponent<TweenPosition>());
	}

	/// <summary>
	/// Clears all 24 topping flags in StaticVariables2: six toppings, each for the circular and the
	/// square pizza in slots 1 and 2.
	/// </summary>
	public void ResetBools()
	{
		StaticVariables2.circularPizzaCheeseBool1 = false;
		StaticVariables2.circularPizzaCheeseBool2 = false;
		StaticVariables2.squarePizzaCheeseBool1 = false;
		StaticVariables2.squarePizzaCheeseBool2 = false;
		StaticVariables2.circularPizzaKetchupBool1 = false;
		StaticVariables2.circularPizzaKetchupBool2 = false;
		StaticVariables2.squarePizzaKetchupBool1 = false;
		StaticVariables2.squarePizzaKetchupBool2 = false;
		StaticVariables2.circularPizzaChickenBool1 = false;
		StaticVariables2.circularPizzaChickenBool2 = false;
		StaticVariables2.squarePizzaChickenBool1 = false;
		StaticVariables2.squarePizzaChickenBool2 = false;
		StaticVariables2.circularPizzaOliveBool1 = false;
		StaticVariables2.circularPizzaOliveBool2 = false;
		StaticVariables2.squarePizzaOliveBool1 = false;
		StaticVariables2.squarePizzaOliveBool2 = false;
		StaticVariables2.circularPizzaCapricumBool1 = false;
		StaticVariables2.circularPizzaCapricumBool2 = false;
		StaticVariables2.squarePizzaCapricumBool1 = false;
		StaticVariables2.squarePizzaCapricumBool2 = false;
		StaticVariables2.circularPizzaPeproniBool1 = false;
		StaticVariables2.circularPizzaPeproniBool2 = false;
		StaticVariables2.squarePizzaPeproniBool1 = false;
		StaticVariables2.squarePizzaPeproniBool2 = false;
	}

	/// <summary>
	/// Turns off emission on the first child particle system of fries machine 1 one second after
	/// IconsClicked turned it on. The 2 and 3 versions do the same for their machines.
	/// </summary>
	IEnumerator FriesMakingFinishedAnim1()
	{
		yield return new WaitForSeconds(1f);
		FriesMachine1.transform.GetChild(0).GetComponent<ParticleSystem>().enableEmission = false;
	}
	IEnumerator FriesMakingFinishedAnim2()
	{
		yield return new WaitForSeconds(1f);
		FriesMachine2.transform.GetChild(0).GetComponent<ParticleSystem>().enableEmission = false;
	}
	IEnumerator FriesMakingFinishedAnim3()
	{
		yield return new WaitForSeconds(1f);
		FriesMachine3.transform.GetChild(0).GetComponent<ParticleSystem>().enableEmission = false;
	}


	#region StorePizzaMachine/Fries
	/// <summary>
	/// Dispatches on the clicked icon's name. A name that matches no branch, or a friesMachine
	/// click with no stock left, does nothing beyond the first MSState.audioClipSound call.
	/// </summary>
	public void IconsClicked(RectTransform image)
	{
		MSState.audioClipSound(1, 0f);
		if (image.name == "friesMachine1" || image.name == "friesMachine2" || image.name == "friesMachine3")
		{
			if (image.name == "friesMachine1")
			{
				// A machine starts only while its FriesReady object is inactive, so clicks while
				// it is active are ignored. The timer later enables that object's image when the
				// fill completes.
				if (!FriesReady1.activeInHierarchy)
				{
					FriesReady1.SetActive(true);
					FriesMachine1.transform.GetChild(0).GetComponent<ParticleSystem>().enableEmission = true;
					StartCoroutine("FriesMakingFinishedAnim1");
					GameObject.Find("friesTimerBack1").GetComponent<Image>().enabled = true;
					GameObject.Find("friesTimer1").GetComponent<Image>().enabled = true;
					StartCoroutine("FriesTimer1");
				}
			}
			else if (image.name == "friesMachine2")
			{
				if (!FriesReady2.activeInHierarchy)
				{
					FriesReady2.SetActive(true);
					FriesMachine2.transform.GetChild(0).GetComponent<ParticleSystem>().enableEmission = true;
					StartCoroutine("FriesMakingFinishedAnim2");
					GameObject.Find("friesTimerBack2").GetComponent<Image>().enabled = true;
					GameObject.Find("friesTimer2").GetComponent<Image>().enabled = true;
					StartCoroutine("FriesTimer2");
				}
			}
			else if (image.name == "friesMachine3")
			{
				if (!FriesReady3.activeInHierarchy)
				{
					FriesReady3.SetActive(true);
					FriesMachine3.transform.GetChild(0).GetComponent<ParticleSystem>().enableEmission = true;
					StartCoroutine("FriesMakingFinishedAnim3");
					GameObject.Find("friesTimerBack3").GetComponent<Image>().enabled = true;
					GameObject.Find("friesTimer3").GetComponent<Image>().enabled = true;
					StartCoroutine("FriesTimer3");
				}
			}
		}
		//buy a pizzaMaker circular and square
		else if (image.name == "circulaPizzaIcon")
		{
			// The first maker is enabled if it is free. The second is enabled only when the first
			// is already active and PlayerPrefs marks it unlocked with 1; a missing key never
			// counts as unlocked, since GetInt returns 0 by default. With both makers active the
			// click changes nothing.
			if (!circularPizza1.activeInHierarchy)
			{
				circularPizza1.SetActive(true);
				StaticVariables2.circularPizzaClickCount++;
			}
			else if (!circularPizza2.activeInHierarchy && PlayerPrefs.GetInt("CircularPizza2UnLock") == 1)
			{
				circularPizza2.SetActive(true);
				StaticVariables2.circularPizzaClickCount++;
			}
		}
		else if (image.name == "squarePizzaIcon")
		{
			if (!squaredPizza1.activeInHierarchy)
			{
				squaredPizza1.SetActive(true);
				StaticVariables2.squaredPizzaClickCount++;
			}
			else if (!squaredPizza2.activeInHierarchy && PlayerPrefs.GetInt("SquarePizza2UnLock") == 1)
			{
				squaredPizza2.SetActive(true);
				StaticVariables2.squaredPizzaClickCount++;
			}
		}
		#endregion

		else if (image.name == "friesMachine" && StaticVariables2.ItemsQuantity[10] > 0)
		{
			if (friesClickCount < 1 && StaticVariables2.friesTrayCount < StaticVariables2.friesTrayItems[PlayerPrefs.GetInt("FriesHolderUnlocked")])
			{
				GameObject.Find("friesMachine").GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Gameplay_slicing/fries_machine_2");
				MSState.audioClipSound(8, 0f);
				GameObject.Find("friesMachine").transform.GetChild(0).GetComponent<ParticleSystem>().Play(true);
				StartCoroutine("FriesMakingFinishedAnim");
				StaticVariables2.friesTrayCount++;
				friesClickCount++;
				StaticVariables2.ItemsQuantity[10]--;
				// FriesHolderUnlocked values 0, 1 and 2 allow one, two and three timer slots, and
				// the first slot whose friesTimerBool is false is taken. For example, level 1 with
				// slot 1 busy starts FriesTimer2. Level 0 always uses slot 1 without checking or
				// setting a flag.
				if (PlayerPrefs.GetInt("FriesHolderUnlocked") == 0)
				{
					GameObject.Find("friesTimerBack1").GetComponent<Image>().enabled = true;
					GameObject.Find("friesTimer1").GetComponent<Image>().enabled = true;
					StartCoroutine("FriesTimer1");
				}
				else if (PlayerPrefs.GetInt("FriesHolderUnlocked") == 1)
				{
					if (!friesTimerBool1)
					{
						friesTimerBool1 = true;
						GameObject.Find("friesTimerBack1").GetComponent<Image>().enabled = true;
						GameObject.Find("friesTimer1").GetComponent<Image>().enabled = true;
						StartCoroutine("FriesTimer1");
					}
					else if (!friesTimerBool2)
					{
						friesTimerBool2 = true;
						GameObject.Find("friesTimerBack2").GetComponent<Image>().enabled = true;
						GameObject.Find("friesTimer2").GetComponent<Image>().enabled = true;
						StartCoroutine("FriesTimer2");
					}
				}
				else if (PlayerPrefs.GetInt("FriesHolderUnlocked") == 2)
				{
					if (!friesTimerBool1)
					{
						friesTimerBool1 = true;
						GameObject.Find("friesTimerBack1").GetComponent<Image>().enabled = true;
						GameObject.Find("friesTimer1").GetComponent<Image>().enabled = true;
						StartCoroutine("FriesTimer1");
					}
					else if (!friesTimerBool2)
					{
						friesTimerBool2 = true;
						GameObject.Find("friesTimerBack2").GetComponent<Image>().enabled = true;
						GameObject.Find("friesTimer2").GetComponent<Image>().enabled = true;
						StartCoroutine("FriesTimer2");
					}
					else if (!friesTimerBool3)
					{
						friesTimerBool3 = true;
						GameObject.Find("friesTimerBack3").GetComponent<Image>().enabled = true;
						GameObject.Find("friesTimer3").GetComponent<Image>().enabled = true;
						StartCoroutine("FriesTimer3");
					}
				}
			}
			// The count label is rewritten even when the batch was refused. {0:00} pads to two
			// digits, so 7 shows as 07 and 123 stays 123.
			image.GetChild(1).GetComponent<Text>().text = string.Format("{0:00}", StaticVariables2.ItemsQuantity[10]);
		}
	}

	/// <summary>
	/// Stops the particles after 1 second, restores the idle sprite 0.75 seconds later and reopens
	/// the machine by zeroing friesClickCount. It then shows fries in the first tray item whose
	/// image is still hidden, checking only as many items as the unlock level allows; if all of
	/// them are already shown, nothing further changes.
	/// </summary>
	IEnumerator FriesMakingFinishedAnim()
	{
		yield return new WaitForSeconds(1f);
		GameObject.Find("friesMachine").transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
		yield return new WaitForSeconds(0.75f);
		GameObject.Find("friesMachine").GetComponent<Image>().sprite = Resources.Load<Sprite>("Gameplay/Gameplay_slicing/fries_machine_1");
		friesClickCount = 0;
		//asssign image to fries 
		if (PlayerPrefs.GetInt("FriesHolderUnlocked") == 0)
		{
			GameObject.Find("friesTimerBack1").GetComponent<Image>().enabled = false;
			// Both the timer background and its first child image are hidden before the item is
			// shown.
			GameObject.Find("friesTimerBack1").transform.GetChild(0).GetComponent<Image>().enabled = false;
			GameObject.Find("friesItem1").GetComponent<Image>().enabled = true;
		}
		else if (PlayerPrefs.GetInt("FriesHolderUnlocked") == 1)
		{
			if (!GameObject.Find("friesItem1").GetComponent<Image>().enabled)
			{
				GameObject.Find("friesTimerBack1").GetComponent<Image>().enabled = false;
				GameObject.Find("friesTimerBack1").transform.GetChild(0).GetComponent<Image>().enabled = false;
				GameObject.Find("friesItem1").GetComponent<Image>().enabled = true;
			}
			else
			{
				GameObject.Find("friesTimerBack2").GetComponent<Image>().enabled = false;
				GameObject.Find("friesTimerBack2").transform.GetChild(0).GetComponent<Image>().enabled = false;
				GameObject.Find("friesItem2").GetComponent<Image>().enabled = true;
			}
		}
		else if (PlayerPrefs.GetInt("FriesHolderUnlocked") == 2)
		{
			if (!GameObject.Find("friesItem1").GetComponent<Image>().enabled)
			{
				GameObject.Find("friesTimerBack1").GetComponent<Image>().enabled = false;
				GameObject.Find("friesTimerBack1").transform.GetChild(0).GetComponent<Image>().enabled = false;
				GameObject.Find("friesItem1").GetComponent<Image>().enabled = true;
			}
			else if (!GameObject.Find("friesItem2").GetComponent<Image>().enabled)
			{
				GameObject.Find("friesTimerBack2").GetComponent<Image>().enabled = false;
				GameObject.Find("friesTimerBack2").transform.GetChild(0).GetComponent<Image>().enabled = false;
				GameObject.Find("friesItem2").GetComponent<Image>().enabled = true;
			}
			else if (!GameObject.Find("friesItem3").GetComponent<Image>().enabled)
			{
				GameObject.Find("friesTimerBack3").GetComponent<Image>().enabled = false;
				GameObject.Find("friesTimerBack3").transform.GetChild(0).GetComponent<Image>().enabled = false;
				GameObject.Find("friesItem3").GetComponent<Image>().enabled = true;
			}
		}
	}
	/// <summary>
	/// Yields once so the repeating call begins on a later frame; friesTimerStart1 then runs after
	/// 0.08 seconds and every 0.08 seconds after that. The 2 and 3 versions match this for their
	/// slots.
	/// </summary>
	IEnumerator FriesTimer1()
	{
		yield return new WaitForSeconds(0f);
		InvokeRepeating("friesTimerStart1", 0.08f, 0.08f);
	}
	IEnumerator FriesTimer2()
	{
		yield return new WaitForSeconds(0f);
		InvokeRepeating("friesTimerStart2", 0.08f, 0.08f);
	}
	IEnumerator FriesTimer3()
	{
		yield return new WaitForSeconds(0f);
		InvokeRepeating("friesTimerStart3", 0.08f, 0.08f);
	}
	/// <summary>
	/// Each tick adds FriesCookingTime to the fill. Unity clamps fillAmount to 0..1, so the tick
	/// after it reaches 1 cancels the repeat, resets the fill for next use, shows FriesReady1's
	/// image and hides the background. With a step of 0.05 the fill needs roughly 20 ticks, about
	/// 1.6 seconds, before that finishing tick. friesTimerStart2 and friesTimerStart3 do the same
	/// for their own images.
	/// </summary>
	public void friesTimerStart1()
	{
		if (GameObject.Find("friesTimer1").GetComponent<Image>().fillAmount < 1f)
		{
			GameObject.Find("friesTimer1").GetComponent<Image>().fillAmount += FriesCookingTime;
		}
		else
		{
			CancelInvoke("friesTimerStart1");
			GameObject.Find("friesTimer1").GetComponent<Image>().fillAmount = 0f;
			FriesReady1.GetComponent<Image>().enabled = true;
			GameObject.Find("friesTimerBack1").GetComponent<Image>().enabled = false;
		}
	}
	public void friesTimerStart2()
	{
		if (GameObject.Find("friesTimer2").GetComponent<Image>().fillAmount < 1f)
		{
			GameObject.Find("friesTimer2").GetComponent<Image>().fillAmount += FriesCookingTime;
		}
		else
		{
			CancelInvoke("friesTimerStart2");
			GameObject.Find("friesTimer2").GetComponent<Image>().fillAmount = 0f;
			FriesReady2.GetComponent<Image>().enabled = true;
			GameObject.Find("friesTimerBack2").GetComponent<Image>().enabled = false;
		}
	}
	public void friesTimerStart3()
	{
		if (GameObject.Find("friesTimer3").GetComponent<Image>().fillAmount < 1f)
		{
			GameObject.Find("friesTimer3").GetComponent<Image>().fillAmount += FriesCookingTime;
		}
		else
		{
			CancelInvoke("friesTimerStart3");
			GameObject.Find("friesTimer3").GetComponent<Image>().fillAmount = 0f;
			FriesReady3.GetComponent<Image>().enabled = true;
			GameObject.Find("friesTimerBack3").GetComponent<Image>().enabled = false;
		}
	}
	/// <summary>
	/// Serving hides the fries and frees one tray slot; fries the tray count never held leave it
	/// at 0.
	/// </summary>
	public void FriesDone(RectTransform image)
	{
		if (StaticVariables2.friesTrayCount > 0)
		{
			image.GetComponent<Image>().enabled = false;
			StaticVariables2.friesTrayCount--;
		}
	}

	/// <summary>
	/// The int is passed on as the coroutine's single argument, and starting the coroutine by name
	/// lets it be stopped later by the same name.
	/// </summary>
	public void shakeButtonClicked(int tag)
	{
		StartCoroutine("ShakeGlassAnimation", tag);
	}
}
