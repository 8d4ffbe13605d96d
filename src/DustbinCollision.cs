/*
 * Empties plates and throws away burnt meat when they are dropped onto the bin. OnTriggerEnter2D
 * acts only on an object named "dustbin", ignores any object that still has an iTween tween, and
 * picks a branch by the incoming object's name. Bun and bread plates are hidden and moved to a
 * fixed local spot. Their counters in StaticVariables, their static order arrays in ItemsSelected
 * and their three topping flags on the shared ItemsSelected instance are also cleared. Patties and
 * steaks are taken only when ItemsSelected marks them burnt; their burn timer is stopped and their
 * smoke particles are switched off. Every accepted drop starts DustBinAnimation to flash the lid.
 */
using UnityEngine;
using System.Collections;
using System;

public class DustbinCollision : MonoBehaviour {

	public GameObject movingTomato;
	public GameObject movingSalid;
	public GameObject movingCheese;
	/// <summary>
	/// Parent that a discarded steak is moved back under before it is repositioned.
	/// </summary>
	public GameObject SteakItems;

	/// <summary>
	/// Set in Start and used by every branch of the trigger handler; FindObjectOfType returns the
	/// first active ItemsSelected, or null if there is none.
	/// </summary>
	ItemsSelected _item_Selected;

	void Start()
	{
		_item_Selected = FindObjectOfType<ItemsSelected>();
	}

	void Update()
	{}

	void OnTriggerEnter2D(Collider2D collisionObject)
	{
		// Compares this object's own name, so a copy of the script on an object with any other
		// name reacts to nothing.
		if (this.gameObject.name == "dustbin") 
		{
			// iTween.Count gives the number of tweens on the object, so an item that is still
			// moving under a tween is ignored until it has settled.
			if(iTween.Count(collisionObject.gameObject) <= 0)
			{
				if(collisionObject.name == "bunItem1")
				{
					// The coroutine belongs to this component, so deactivating the dropped plate
					// on the next line does not cut the lid animation short.
					StartCoroutine("DustBinAnimation", this.gameObject);
					collisionObject.gameObject.SetActive(false);
					// Local coordinates relative to the plate's current parent; each plate slot
					// has its own fixed return position.
					collisionObject.transform.localPosition = new Vector3(65f,1f,0);
					
					// The counter and the order slots are static, so clearing them here resets
					// plate 1 for every script that reads them.
					StaticVariables.NoOfItemInBunPlate1=0;
					for(int i=0;i<ItemsSelected.OrderPrep1.Length;i++)
					{
						ItemsSelected.OrderPrep1[i]=string.Empty;
					}
					// The loop runs once per child, but only its first four passes act. They hide
					// the images on children 1 to 4 and leave child 0 shown; with six children,
					// children 1 to 4 are hidden and children 0 and 5 stay as they were.
					int j=1;
					foreach (Transform child in collisionObject.transform)
					{
						if(j<5)
						{
							collisionObject.transform.GetChild(j).GetComponent<UnityEngine.UI.Image>().enabled=false;
							j++;
						}
					}
					
					
					// Clears this plate's topping flags on the shared instance; the plate 2, plate
					// 3 and bread branches repeat this with their own fields.
					_item_Selected.SaladCollideWithBun1=false;
					_item_Selected.ChesseCollideWithBun1=false;
					_item_Selected.TomatoCollideWithBun1=false;
					
				}
				else if(collisionObject.name == "bunItem2")
				{
					StartCoroutine("DustBinAnimation", this.gameObject);
					collisionObject.gameObject.SetActive(false);
					collisionObject.transform.localPosition = new Vector3(64.2f,61f,0);
					
					StaticVariables.NoOfItemInBunPlate2=0;
					for(int i=0;i<ItemsSelected.OrderPrep2.Length;i++)
					{
						ItemsSelected.OrderPrep2[i]=string.Empty;
					}
					int j=1;
					foreach (Transform child in collisionObject.transform)
					{
						if(j<5)
						{
							collisionObject.transform.GetChild(j).GetComponent<UnityEngine.UI.Image>().enabled=false;
							j++;
						}
					}
					
					
					_item_Selected.SaladCollideWithBun2=false;
					_item_Selected.ChesseCollideWithBun2=false;
					_item_Selected.TomatoCollideWithBun2=false;
					
				}
				else if(collisionObject.name == "bunItem3")
				{
					StartCoroutine("DustBinAnimation", this.gameObject);
					collisionObject.gameObject.SetActive(false);
					collisionObject.transform.localPosition = new Vector3(64.4f,125f,0);
					
					StaticVariables.NoOfItemInBunPlate3=0;
					for(int i=0;i<ItemsSelected.OrderPrep3.Length;i++)
					{
						ItemsSelected.OrderPrep3[i]=string.Empty;
					}
					int j=1;
					foreach (Transform child in collisionObject.transform)
					{
						if(j<5)
						{
							collisionObject.transform.GetChild(j).GetComponent<UnityEngine.UI.Image>().enabled=false;
							j++;
						}
					}
					
					
					_item_Selected.SaladCollideWithBun3=false;
					_item_Selected.ChesseCollideWithBun3=false;
					_item_Selected.TomatoCollideWithBun3=false;
					
				}
				else if(collisionObject.name == "breadItem1")
				{
					StartCoroutine("DustBinAnimation", this.gameObject);
					collisionObject.gameObject.SetActive(false);
					collisionObject.transform.localPosition = new Vector3(42f,2f,0);
					
					StaticVariables.NoOfItemInSandPlate1 =0;
					for(int i=0;i<ItemsSelected.SandOrderPrep1.Length;i++)
					{
						ItemsSelected.SandOrderPrep1[i]=string.Empty;
					}
					int j=1;
					foreach (Transform child in collisionObject.transform)
					{
						if(j<5)
						{
							collisionObject.transform.GetChild(j).GetComponent<UnityEngine.UI.Image>().enabled=false;
							j++;
						}
					}
					
					
					_item_Selected.SaladCollideWithBread1=false;
					_item_Selected.ChesseCollideWithBread1=false;
					_item_Selected.TomatoCollideWithBread1=false;
					
				}
				else if(collisionObject.name == "breadItem2")
				{
					StartCoroutine("DustBinAnimation", this.gameObject);
					collisionObject.gameObject.SetActive(false);
					collisionObject.transform.localPosition = new Vector3(38.7f,61.7f,0);
					
					StaticVariables.NoOfItemInSandPlate2=0;
					for(int i=0;i<ItemsSelected.SandOrderPrep2.Length;i++)
					{
						ItemsSelected.SandOrderPrep2[i]=string.Empty;
					}
					int j=1;
					foreach (Transform child in collisionObject.transform)
					{
						if(j<5)
						{
							collisionObject.transform.GetChild(j).GetComponent<UnityEngine.UI.Image>().enabled=false;
							j++;
						}
					}
					
					
					_item_Selected.SaladCollideWithBread2=false;
					_item_Selected.ChesseCollideWithBread2=false;
					_item_Selected.TomatoCollideWithBread2=false;
					
				}
				else if(collisionObject.name == "breadItem3")
				{
					StartCoroutine("DustBinAnimation", this.gameObject);
					collisionObject.gameObject.SetActive(false);
					// The Vector2 converts implicitly to a Vector3 with a z of 0, matching the
					// other branches.
					collisionObject.transform.localPosition = new Vector2(35.4f, 119.7f);
					
					StaticVariables.NoOfItemInSandPlate3=0;
					for(int i=0;i<ItemsSelected.SandOrderPrep3.Length;i++)
					{
						ItemsSelected.SandOrderPrep3[i]=string.Empty;
					}
					int j=1;
					foreach (Transform child in collisionObject.transform)
					{
						if(j<5)
						{
							collisionObject.transform.GetChild(j).GetComponent<UnityEngine.UI.Image>().enabled=false;
							j++;
						}
					}
					
					
					_item_Selected.SaladCollideWithBread3=false;
					_item_Selected.ChesseCollideWithBread3=false;
					_item_Selected.TomatoCollideWithBread3=false;
					
				}
				
				
				else if(collisionObject.name == "pattyItem1" &&  _item_Selected.isCollideBurntPatty1) 
				{
					// Unlike the plates, the patty stays active; it is retagged and its image is
					// hidden instead.
					collisionObject.tag="NotMove";
					collisionObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
					collisionObject.transform.localPosition= new Vector3(31,-59f,0);
					StartCoroutine("DustBinAnimation", this.gameObject);
					_item_Selected.StopBurntTimerPatty1();
					// GameObject.Find looks up the emitter by name on each call and finds only
					// active objects. Emission is disabled and the system stopped so that no new
					// smoke appears.
					GameObject.Find("PattySmokeParticles1").GetComponent<ParticleSystem>().enableEmission=false;
					GameObject.Find("PattySmokeParticles1").GetComponent<ParticleSystem>().Stop();
			
				}
				
		
				else if(collisionObject.name == "pattyItem2" &&  _item_Selected.isCollideBurntPatty2) 
				{
					
					collisionObject.tag="NotMove";
					collisionObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
					collisionObject.transform.localPosition= new Vector3(15,-1f,0);
					StartCoroutine("DustBinAnimation", this.gameObject);
					_item_Selected.StopBurntTimerPatty2();
					GameObject.Find("PattySmokeParticles2").GetComponent<ParticleSystem>().enableEmission=false;
					GameObject.Find("PattySmokeParticles2").GetComponent<ParticleSystem>().Stop();
					
				}

				else if(collisionObject.name == "pattyItem3" &&  _item_Selected.isCollideBurntPatty3) 
				{
					
					collisionObject.tag="NotMove";
					collisionObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
					collisionObject.transform.localPosition= new Vector3(-3f,55f,0);
					StartCoroutine("DustBinAnimation", this.gameObject);
					_item_Selected.StopBurntTimerPatty3();
					GameObject.Find("PattySmokeParticles3").GetComponent<ParticleSystem>().enableEmission=false;
					GameObject.Find("PattySmokeParticles3").GetComponent<ParticleSystem>().Stop();
					
				}
				
				
				else if(collisionObject.name == "steakItem1" &&  _item_Selected.isCollideBurntChicken1) 
				{
					collisionObject.tag="NotMove";
					// Reparenting comes before the position is set, so the new local position is
					// relative to SteakItems.
					collisionObject.transform.SetParent(SteakItems.transform);
					collisionObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
					collisionObject.transform.localPosition= new Vector3(-58.5f,-27f,0);
					StartCoroutine("DustBinAnimation", this.gameObject);
					_item_Selected.StopBurntTimerSteak1();
					GameObject.Find("SteakSmokeParticles1").GetComponent<ParticleSystem>().enableEmission=false;
					GameObject.Find("SteakSmokeParticles1").GetComponent<ParticleSystem>().Stop();
					// Deactivated last, after the lookups and the coroutine start; the coroutine
					// runs on this component and is not affected.
					collisionObject.gameObject.SetActive(false);
				}
				
				else if(collisionObject.name == "steakItem2" &&  _item_Selected.isCollideBurntChicken2) 
				{
					collisionObject.tag="NotMove";
					collisionObject.transform.SetParent(SteakItems.transform);
					collisionObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
					collisionObject.transform.localPosition= new Vector3(-80f,30f,0);
					StartCoroutine("DustBinAnimation", this.gameObject);
					_item_Selected.StopBurntTimerSteak2();
					GameObject.Find("SteakSmokeParticles2").GetComponent<ParticleSystem>().enableEmission=false;
					GameObject.Find("SteakSmokeParticles2").GetComponent<ParticleSystem>().Stop();
					collisionObject.gameObject.SetActive(false);
				}
				
			}
			
		}
		
	}
	
	/// <summary>
	/// Waits 0.1 s, shows the open sprite, waits another 0.1 s, then shows the closed one, loading
	/// each sprite from Resources when it is used. Two quick drops run overlapping copies, and each
	/// copy ends on the closed sprite.
	/// </summary>
	IEnumerator DustBinAnimation(GameObject obj)
	{
		yield return new WaitForSeconds(.1f);
		obj.GetComponent<UnityEngine.UI.Image> ().sprite = (Resources.Load<Sprite>("Dustbin/open"));
		
		yield return new WaitForSeconds(.1f);
		obj.GetComponent<UnityEngine.UI.Image> ().sprite = (Resources.Load<Sprite>("Dustbin/close"));
	}
}
