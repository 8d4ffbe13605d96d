using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CollisionCheck2 : MonoBehaviour {

	/// <summary>
	/// Pays the customer the value built up on this pizza plus a flat 5 and lowers that customer's
	/// pending order count. For example, CoinsCircular1 = 12 gives 17 coins. The pizza's value is
	/// zeroed so it cannot be paid twice.
	/// </summary>
	IEnumerator CircularPizza1Serve(GameObject obj){

		// A zero wait still defers the payout by one frame.
		yield return new WaitForSeconds(0f);

		if (obj.transform.gameObject.name == "Maincharacter1") {

			CoinsForCustomer1+=CoinsCircular1;
			CoinsCircular1 = 0;
			CoinsForCustomer1+=5;
			StaticVariables2.orderServingCount1--;
		}
		else if (obj.transform.gameObject.name == "Maincharacter2") {
			CoinsForCustomer2+=CoinsCircular1;
			CoinsCircular1 = 0;
			CoinsForCustomer2+=5;
			StaticVariables2.orderServingCount2--;
		}

		else if (obj.transform.gameObject.name == "Maincharacter3") {
			StaticVariables2.orderServingCount3--;
			CoinsForCustomer3+=CoinsCircular1;
			CoinsCircular1 = 0;
			CoinsForCustomer3+=5;
		}

		else if (obj.transform.gameObject.name == "Maincharacter4") {
			StaticVariables2.orderServingCount4--;
			CoinsForCustomer4+=CoinsCircular1;
			CoinsCircular1 = 0;
			CoinsForCustomer4+=5;
		}

		// Both coroutines are started by name, so the method names must stay exactly
		// "CharacterServed" and "HealthRefill". They start even when the name matches no customer.
		StartCoroutine ("CharacterServed", obj.transform.gameObject);
		StartCoroutine ("HealthRefill", obj.transform.gameObject);

	}

	/// <summary>
	/// Same payout as CircularPizza1Serve, drawn from CoinsCircular2.
	/// </summary>
	IEnumerator CircularPizza2Serve(GameObject obj){

		yield return new WaitForSeconds(0f);

		if (obj.transform.gameObject.name == "Maincharacter1") {

			CoinsForCustomer1+=CoinsCircular2;
			CoinsCircular2 = 0;
			CoinsForCustomer1+=5;
			StaticVariables2.orderServingCount1--;
		}
		else if (obj.transform.gameObject.name == "Maincharacter2") {
			CoinsForCustomer2+=CoinsCircular2;
			CoinsCircular2 = 0;
			CoinsForCustomer2+=5;
			StaticVariables2.orderServingCount2--;
		}

		else if (obj.transform.gameObject.name == "Maincharacter3") {
			StaticVariables2.orderServingCount3--;
			CoinsForCustomer3+=CoinsCircular2;
			CoinsCircular2 = 0;
			CoinsForCustomer3+=5;
		}

		else if (obj.transform.gameObject.name == "Maincharacter4") {
			StaticVariables2.orderServingCount4--;
			CoinsForCustomer4+=CoinsCircular2;
			CoinsCircular2 = 0;
			CoinsForCustomer4+=5;
		}
		StartCoroutine ("CharacterServed", obj.transform.gameObject);
		StartCoroutine ("HealthRefill", obj.transform.gameObject);
	}

	/// <summary>
	/// Same payout, drawn from CoinsSquare1.
	/// </summary>
	IEnumerator SquarePizza1Serve(GameObject obj){

		yield return new WaitForSeconds(0f);

		if (obj.transform.gameObject.name == "Maincharacter1") {

			CoinsForCustomer1+=CoinsSquare1;
			CoinsSquare1 = 0;
			CoinsForCustomer1+=5;
			StaticVariables2.orderServingCount1--;
		}
		else if (obj.transform.gameObject.name == "Maincharacter2") {
			CoinsForCustomer2+=CoinsSquare1;
			CoinsSquare1 = 0;
			CoinsForCustomer2+=5;
			StaticVariables2.orderServingCount2--;
		}

		else if (obj.transform.gameObject.name == "Maincharacter3") {
			StaticVariables2.orderServingCount3--;
			CoinsForCustomer3+=CoinsSquare1;
			CoinsSquare1 = 0;
			CoinsForCustomer3+=5;
		}

		else if (obj.transform.gameObject.name == "Maincharacter4") {
			StaticVariables2.orderServingCount4--;
			CoinsForCustomer4+=CoinsSquare1;
			CoinsSquare1 = 0;
			CoinsForCustomer4+=5;
		}

		StartCoroutine ("CharacterServed", obj.transform.gameObject);
		StartCoroutine ("HealthRefill", obj.transform.gameObject);
	}

	/// <summary>
	/// Same payout, drawn from CoinsSquare2.
	/// </summary>
	IEnumerator SquarePizza2Serve(GameObject obj){

		yield return new WaitForSeconds(0f);

		if (obj.transform.gameObject.name == "Maincharacter1") {

			CoinsForCustomer1+=CoinsSquare2;
			CoinsSquare2 = 0;
			CoinsForCustomer1+=5;
			StaticVariables2.orderServingCount1--;
		}
		else if (obj.transform.gameObject.name == "Maincharacter2") {
			CoinsForCustomer2+=CoinsSquare2;
			CoinsSquare2 = 0;
			CoinsForCustomer2+=5;
			StaticVariables2.orderServingCount2--;
		}

		else if (obj.transform.gameObject.name == "Maincharacter3") {
			StaticVariables2.orderServingCount3--;
			CoinsForCustomer3+=CoinsSquare2;
			CoinsSquare2 = 0;
			CoinsForCustomer3+=5;
		}

		else if (obj.transform.gameObject.name == "Maincharacter4") {
			StaticVariables2.orderServingCount4--;
			CoinsForCustomer4+=CoinsSquare2;
			CoinsSquare2 = 0;
			CoinsForCustomer4+=5;
		}

		StartCoroutine ("CharacterServed", obj.transform.gameObject);
		StartCoroutine ("HealthRefill", obj.transform.gameObject);
	}

	void FriesDoneFunction(GameObject obj){

		// The "NotMove" tag and the hidden image take the served fries out of play until
		// FriesReposition resets them.
		obj.tag = "NotMove";
		obj.GetComponent<Image> ().enabled = false;
	}

	IEnumerator ColaGlassReposition(GameObject obj){

		// The glass reappears and its shake button is re-enabled after 0.2 s, so it cannot be
		// shaken again during the reset.
		yield return new WaitForSeconds(0.2f);
		obj.GetComponent<Image>().enabled = true;
		shakeButton1.GetComponent<Button>().interactable = true;

	}

	IEnumerator FantaGlassReposition(GameObject obj){

		yield return new WaitForSeconds(0.2f);
		obj.GetComponent<Image>().enabled = true;
		shakeButton2.GetComponent<Button>().interactable = true;

	}

	IEnumerator CoffeeGlassReposition(GameObject obj){

		yield return new WaitForSeconds(0.2f);
		obj.GetComponent<Image>().enabled = true;
		shakeButton3.GetComponent<Button>().interactable = true;

	}

	IEnumerator FriesReposition(GameObject obj){

		// The fries counter is moved last among its siblings, so it draws above them during the
		// reset.
		friesCounter.transform.SetAsLastSibling();
		yield return new WaitForSeconds(0.1f);
		// The tag is cleared before the item returns to its home position. Names other than
		// friesItem1..3 keep their current position.
		obj.tag = "Untagged";
		if (obj.name == "friesItem1")
			obj.transform.localPosition = new Vector2(-276, -148.0f);
		else if (obj.name == "friesItem2")
			obj.transform.localPosition = new Vector2(-358, -149.0f);
		else if (obj.name == "friesItem3")
			obj.transform.localPosition = new Vector2(-433, -148.0f);

		yield return new WaitForSeconds(0.5f);
		// The item is deactivated only after the extra 0.5 s.
		obj.SetActive (false);
	}

	public void PizzaPlacementAndReseting(GameObject object1, GameObject object2){

		// The copy runs before the clear. Clearing first would lose which of children 0..5 were
		// enabled, and nothing would transfer to object2.
		for (var i = 0; i <= 5; i++){
			if(object1.transform.GetChild(i).GetComponent<Image>().enabled){
				object2.transform.GetChild(i).GetComponent<Image>().enabled = true;
			}
		}

		// This checks object1 again, so only the toppings that were just copied get disabled.
		for (var i = 0; i <= 5; i++){
			if(object1.transform.GetChild(i).GetComponent<Image>().enabled){
				object1.transform.GetChild(i).GetComponent<Image>().enabled = false;
			}
		}
	}

	public void ReservedPizzaPlacementAndReseting(GameObject object1, GameObject object2){


		for (var i = 0; i <= 5; i++){
			if(object1.transform.GetChild(i).GetComponent<Image>().enabled){
				object2.transform.GetChild(i).GetComponent<Image>().enabled = true;
			}
		}

		for (var i = 0; i <= 5; i++){
			if(object1.transform.GetChild(i).GetComponent<Image>().enabled){
				object1.transform.GetChild(i).GetComponent<Image>().enabled = false;
				// Alpha is restored to 1 while the child is hidden, so a later placement on this
				// base shows at full opacity and not at the faded bake value.
				object1.transform.GetChild(i).GetComponent<Image>().CrossFadeAlpha(1.0f, 0.0f, true);
			}
		}

		// Baked children 9..14 are only made transparent, not disabled, which undoes the fade-in
		// from the slot timer.
		for (var i = 9; i <= 14; i++){
			if(object1.transform.GetChild(i).GetComponent<Image>().enabled){
				object1.transform.GetChild(i).GetComponent<Image>().CrossFadeAlpha(0.0f, 0.0f, true);
			}
		}
	}

	public void DustbinCollisionBeforeBaked(GameObject object1){


		// Before baking, no fades have been applied, so disabling the raw toppings is enough.
		for (var i = 0; i <= 5; i++){
			if(object1.transform.GetChild(i).GetComponent<Image>().enabled){
				object1.transform.GetChild(i).GetComponent<Image>().enabled = false;
			}
		}
	}

	public void DustbinCollisionAfterBaked(GameObject object1){

		for (var i = 0; i <= 5; i++){
			if(object1.transform.GetChild(i).GetComponent<Image>().enabled){
				object1.transform.GetChild(i).GetComponent<Image>().enabled = false;
				// The same reset as the reserved move: raw toppings go back to alpha 1 and baked
				// ones to alpha 0.
				object1.transform.GetChild(i).GetComponent<Image>().CrossFadeAlpha(1.0f, 0.0f, true);
			}
		}

		for (var i = 9; i <= 14; i++){
			if(object1.transform.GetChild(i).GetComponent<Image>().enabled){
				object1.transform.GetChild(i).GetComponent<Image>().CrossFadeAlpha(0.0f, 0.0f, true);
			}
		}
	}

	public void DustbinCollisionAfterReserved(GameObject object1){



		for (var i = 0; i <= 5; i++){
			if(object1.transform.GetChild(i).GetComponent<Image>().enabled){
				object1.transform.GetChild(i).GetComponent<Image>().enabled = false;
			}
		}
	}



	public void Reserved2PizzaPlacementAndReseting(GameObject object1, GameObject object2){


			for (var i = 0; i <= 5; i++){
				if(object1.transform.GetChild(i).GetComponent<Image>().enabled){
					object2.transform.GetChild(i).GetComponent<Image>().enabled = true;
				}
			}

			for (var i = 0; i <= 5; i++){
				if(object1.transform.GetChild(i).GetComponent<Image>().enabled){
					object1.transform.GetChild(i).GetComponent<Image>().enabled = false;
				}
			}
	}

	IEnumerator SlotAnimationStart(GameObject obj){

		// The 0.5 s delay runs before the slot image and sound appear. Any object not named
		// "slot1" drives the slot 2 timer.
		yield return new WaitForSeconds (0.5f);
		MSState.audioClipSound (8, 0.0f);
		obj.transform.GetComponent<Image> ().enabled = true;
		if(obj.name == "slot1")
			InvokeRepeating ("StartSlot1TimerAnimation", 0.1f, 0.1f);
		else
			InvokeRepeating ("StartSlot2TimerAnimation", 0.1f, 0.1f);
	}


	public void StartSlot1TimerAnimation(){
		// While paused, InvokeRepeating keeps calling this method, but nothing advances, so the
		// bake resumes where it stopped.
		if (!StaticVariables2.PauseCharacterAnimAndTime) {
			
			GameObject.Find ("slot1TimerBack").GetComponent<Image> ().enabled = true;
			// Fill rises 0.02 per tick and ticks come every 0.1 s, so a bake takes about 50 ticks,
			// roughly 5 s of unpaused time. fadeInBakedSlot1 climbs from 0 toward 1 and
			// fadeOutBakedSlot1 falls from 1 toward 0 at the same rate, so the two stay paired.
			if (GameObject.Find ("slot1Timer").GetComponent<Image> ().fillAmount < 1.0f) {
				GameObject.Find ("slot1Timer").GetComponent<Image> ().fillAmount += 0.02f;
			
				StaticVariables2.fadeInBakedSlot1 += 0.02f;
				StaticVariables2.fadeOutBakedSlot1 -= 0.02f;

				// Child 10 fades in on every tick, separately from the topping-gated loop below.
				if (circularPizzaBaked1.activeSelf) {
					circularPizzaBaked1.transform.GetChild (10).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeInBakedSlot1, 0.0f, true);
				} else if (squaredPizzaBaked1.activeSelf) {
					squaredPizzaBaked1.transform.GetChild (10).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeInBakedSlot1, 0.0f, true);
				}

				// Only raw toppings that were placed (enabled) fade out. Children that were never
				// used stay hidden.
				for (var i = 0; i <= 5; i++) {
					if (circularPizzaBaked1.activeSelf) {
						if (circularPizzaBaked1.transform.GetChild (i).GetComponent<Image> ().enabled) {
							circularPizzaBaked1.transform.GetChild (i).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeOutBakedSlot1, 0.0f, true);
						}
					} else if (squaredPizzaBaked1.activeSelf) {
						if (squaredPizzaBaked1.transform.GetChild (i).GetComponent<Image> ().enabled) {
							squaredPizzaBaked1.transform.GetChild (i).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeOutBakedSlot1, 0.0f, true);
						}
					}
				}


				// Baked child i (9..14) is paired with raw child k = i - 9 (0..5). A baked topping
				// only fades in when its raw counterpart is enabled.
				int j = 9;
				int k = 0;
				for (var i = j; i <= 14; i++, k++) {
					if (circularPizzaBaked1.activeSelf) {
						if (circularPizzaBaked1.transform.GetChild (k).GetComponent<Image> ().enabled) {
							circularPizzaBaked1.transform.GetChild (i).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeInBakedSlot1, 0.0f, true);
						}
					} else if (squaredPizzaBaked1.activeSelf) {
						if (squaredPizzaBaked1.transform.GetChild (k).GetComponent<Image> ().enabled) {
							squaredPizzaBaked1.transform.GetChild (i).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeInBakedSlot1, 0.0f, true);
						}
					}
				}
				
			} else {
				// The invoke must be cancelled here, or the method keeps firing every 0.1 s after
				// the fill reaches 1.
				CancelInvoke ("StartSlot1TimerAnimation");
				GameObject.Find ("slot1TimerBack").GetComponent<Image> ().enabled = false;
				GameObject.Find ("slot1Timer").GetComponent<Image> ().fillAmount = 0;
				GameObject.Find ("popOutPizza1").GetComponent<Button> ().interactable = true;

				// The fades are reset to 0 and 1 so the next pizza in this slot starts its bake
				// from raw again.
				StaticVariables2.fadeInBakedSlot1 = 0.0f;
				StaticVariables2.fadeOutBakedSlot1 = 1.0f;


			}
		}
	}

	public void StartSlot2TimerAnimation(){
		// Slot 2 mirrors slot 1 and uses its own fade values and UI objects.
		if (!StaticVariables2.PauseCharacterAnimAndTime) {
			GameObject.Find ("slot2TimerBack").GetComponent<Image> ().enabled = true;
			if (GameObject.Find ("slot2Timer").GetComponent<Image> ().fillAmount < 1.0f) {
				GameObject.Find ("slot2Timer").GetComponent<Image> ().fillAmount += 0.02f;
				StaticVariables2.fadeInBakedSlot2 += 0.02f;
				StaticVariables2.fadeOutBakedSlot2 -= 0.02f;


				if (circularPizzaBaked2.activeSelf) {
					circularPizzaBaked2.transform.GetChild (10).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeInBakedSlot2, 0.0f, true);
				} else if (squaredPizzaBaked2.activeSelf) {
					squaredPizzaBaked2.transform.GetChild (10).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeInBakedSlot2, 0.0f, true);
				}


				for (var i = 0; i <= 5; i++) {
					if (circularPizzaBaked2.activeSelf) {
						if (circularPizzaBaked2.transform.GetChild (i).GetComponent<Image> ().enabled) {
							circularPizzaBaked2.transform.GetChild (i).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeOutBakedSlot2, 0.0f, true);
						}
					} else if (squaredPizzaBaked2.activeSelf) {
						if (squaredPizzaBaked2.transform.GetChild (i).GetComponent<Image> ().enabled) {
							squaredPizzaBaked2.transform.GetChild (i).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeOutBakedSlot2, 0.0f, true);
						}
					}
				}

				int j = 9;
				int k = 0;
				for (var i = j; i <= 14; i++, k++) {
					if (circularPizzaBaked2.activeSelf) {
						if (circularPizzaBaked2.transform.GetChild (k).GetComponent<Image> ().enabled) {
							circularPizzaBaked2.transform.GetChild (i).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeInBakedSlot2, 0.0f, true);
						}
					} else if (squaredPizzaBaked2.activeSelf) {
						if (squaredPizzaBaked2.transform.GetChild (k).GetComponent<Image> ().enabled) {
							squaredPizzaBaked2.transform.GetChild (i).GetComponent<Image> ().CrossFadeAlpha (StaticVariables2.fadeInBakedSlot2, 0.0f, true);
						}
					}
				}

			} else {
				CancelInvoke ("StartSlot2TimerAnimation");
				GameObject.Find ("slot2TimerBack").GetComponent<Image> ().enabled = false;
				GameObject.Find ("slot2Timer").GetComponent<Image> ().fillAmount = 0;
				GameObject.Find ("popOutPizza2").GetComponent<Button> ().interactable = true;
				StaticVariables2.fadeInBakedSlot2 = 0.0f;
				StaticVariables2.fadeOutBakedSlot2 = 1.0f;
			}
		}
	}

	public void slotClicked(GameObject image){
		
	}
}
