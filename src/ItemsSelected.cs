/*
 * Runs the kitchen side of a cooking game. UI buttons pass an icon object to the selection
 * methods, which claim the first free grill, chicken, fries, bread or bun slot and start a
 * repeating fill timer on a named timer Image. When a grill timer fills, the item shows its cooked
 * sprite and starts wobbling; after a 1 s grace a burn timer swaps in the burnt sprite, plays
 * smoke and raises the slot's isCollideBurnt flag. Serving a customer runs CharacterPostionSet,
 * then CoinsClickFunction, then CoinsAdded, which banks coins and decides completion or failure;
 * LevelDonePopupAnimation then unlocks the next level, pauses timers and lets SetStars save and
 * show stars. Timers and coroutines are started and cancelled by method-name strings, so renaming
 * a method means changing those strings too.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ItemsSelected : MonoBehaviour {

	/// <summary>
	/// Cached in Start and used only by CoinsAdded to show the fail popup.
	/// </summary>
	private GamePlayScript _gameManagerScript;
		

	/// <summary>
	/// Five-slot ingredient lists for the three bread plates. Being static, they are shared by
	/// every instance and outlive the scene until BreadIconSelected clears one; slot 0 gets "Z1" on
	/// each new plate.
	/// </summary>
	public static string[] SandOrderPrep1=new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};
	public static string[] SandOrderPrep2=new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};
	public static string[] SandOrderPrep3=new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};

	/// <summary>
	/// Five-slot ingredient lists for the three bun plates, cleared by BurgerIconSelected, which
	/// writes "B1" into slot 0.
	/// </summary>
	public static string[] OrderPrep1=new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};
	public static string[] OrderPrep2=new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};
	public static string[] OrderPrep3=new string[]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};

	/// <summary>
	/// Cleared when the matching plate starts; this class only ever writes false to these.
	/// </summary>
	public bool PattyCollideWithBread1;
	public bool PattyCollideWithBread2;
	public bool PattyCollideWithBread3;

	public bool PattyCollideWithBun1;
	public bool PattyCollideWithBun2;
	public bool PattyCollideWithBun3;

	/// <summary>
	/// Burn progress for each grill slot, from 0 to 1 in steps of 0.01 per 0.2 s tick. A full burn
	/// takes about 100 ticks, roughly 20 s of unpaused time.
	/// </summary>
	public float pattyTimer1=0;
	public float pattyTimer2=0;
	public float pattyTimer3=0;

	/// <summary>
	/// Raised one tick after the burnt sprite appears, and cleared when the slot is restarted or
	/// its StopBurntTimerPatty method runs.
	/// </summary>
	public bool isCollideBurntPatty1=false;
	public bool isCollideBurntPatty2=false;
	public bool isCollideBurntPatty3=false;

	/// <summary>
	/// While true, burn ticks still fire but add nothing, which freezes the burn in place; this
	/// class only ever writes false.
	/// </summary>
	public bool stopBurntPatty1=false;
	public bool stopBurntPatty2=false;
	public bool stopBurntPatty3=false;

	/// <summary>
	/// Burn progress for chicken slots, on the same scale and step as the patty timers.
	/// </summary>
	public float chickenTimer1=0;
	public float chickenTimer2=0;
	public float chickenTimer3=0;

	public bool isCollideBurntChicken1=false;
	public bool isCollideBurntChicken2=false;

	public bool stopBurntChicken1=false;
	public bool stopBurntChicken2=false;


	/// <summary>
	/// Per-customer drink flags. CharacterPostionSet clears the coffee, fanta and cola ones for the
	/// customer just served; the bread and bun ones are not touched here.
	/// </summary>
	public bool coffeeCollideChar1;
	public bool coffeeCollideChar2;
	public bool coffeeCollideChar3;
	public bool coffeeCollideChar4;
	public bool fantaCollideChar1;
	public bool fantaCollideChar2;
	public bool fantaCollideChar3;
	public bool fantaCollideChar4;
	public bool colaCollideChar1;
	public bool colaCollideChar2;
	public bool colaCollideChar3;
	public bool colaCollideChar4;
	public bool BreadCollideWithCharacter1;
	public bool BreadCollideWithCharacter2;
	public bool BreadCollideWithCharacter3;
	public bool BreadCollideWithCharacter4;
	public bool BunCollideWithCharacter1;
	public bool BunCollideWithCharacter2;
	public bool BunCollideWithCharacter3;
	public bool BunCollideWithCharacter4;

	public bool SaladCollideWithBread1;
	public bool SaladCollideWithBread2;
	public bool SaladCollideWithBread3;
	public bool SaladCollideWithBun1;
	public bool SaladCollideWithBun2;
	public bool SaladCollideWithBun3;

	public bool TomatoCollideWithBread1;
	public bool TomatoCollideWithBread2;
	public bool TomatoCollideWithBread3;
	public bool TomatoCollideWithBun1;
	public bool TomatoCollideWithBun2;
	public bool TomatoCollideWithBun3;

	public bool ChesseCollideWithBread1;
	public bool ChesseCollideWithBread2;
	public bool ChesseCollideWithBread3;
	public bool ChesseCollideWithBun1;
	public bool ChesseCollideWithBun2;
	public bool ChesseCollideWithBun3;

	/// <summary>
	/// Set by other code before CoinsAdded runs. CoinsAdded halves it below level 9, adds it to the
	/// totals and then resets it to 0.
	/// </summary>
	public int CoinsEarned;


	public Sprite PattyRaw;
	public Sprite PattyCooked;
	public Sprite PattyBurned;

	public Sprite chickenRaw;
	public Sprite LegPieceRaw;
	public Sprite WingsPieceRaw;
	public Sprite ChickenCooked;
	public Sprite ChickenBurned;
	public Sprite LegPieceCooked;
	public Sprite LegPieceBurned;
	public Sprite WingsCooked;
	public Sprite WingsBurned;

	public GameObject PattyItem1;
	public GameObject PattyItem2;
	public GameObject PattyItem3;

	public GameObject pattyCookingParticles1;
	public GameObject pattyCookingParticles2;
	public GameObject pattyCookingParticles3;

	public GameObject ChickenItemSteak1;
	public GameObject ChickenItemSteak2;

	/// <summary>
	/// Which piece sits on each chicken slot: 1 full chicken, 2 leg, 3 wings, taken from the
	/// pressed icon. It picks the raw, cooked and burnt sprites for that slot.
	/// </summary>
	int ChickenItemNo1;
	int ChickenItemNo2;

	/// <summary>
	/// Set to 7, 8 or 9 for piece kinds 1, 2 and 3, and left public for other code to read.
	/// </summary>
	public int ChickenSelectedNo1;
	public int ChickenSelectedNo2;

	public GameObject ChickenMenu;

	public GameObject ChickenParticles1;
	public GameObject ChickenParticles2;

	public GameObject FriesReady1;
	public GameObject FriesReady2;
	public GameObject FriesReady3;

	public GameObject FriesMachine1;
	public GameObject FriesMachine2;
	public GameObject FriesMachine3;

	public GameObject breadItem1;
	public GameObject breadItem2;
	public GameObject breadItem3;

	public GameObject bunItem1;
	public GameObject bunItem2;
	public GameObject bunItem3;


	/// <summary>
	/// These are the fill added to a timer Image per tick, not seconds. Patty adds 0.01 every 0.1
	/// s, about 10 s in all; chicken adds 0.0125 every 0.1 s, about 8 s; fries add 0.0125 every
	/// 0.08 s, about 6.4 s.
	/// </summary>
	private float PattyCookingTime  =0.01f;
	private float ChickenCookingTime=0.0125f;
	private float FriesCookingTime = 0.0125f;





	/// <summary>
	/// Customers served this level. It is raised in CharacterPostionSet and compared with
	/// CustomerServeTargetInLevel in CoinsAdded.
	/// </summary>
	public int customerHandle;
	/// <summary>
	/// Sum of the 1 to 3 points each served customer earns; SetStars divides it by
	/// customerHandle*3.
	/// </summary>
	public int GetStarsFactor;

	public GameObject coinsParticle;

	/// <summary>
	/// Set when the completion popup opens, so a later CoinsAdded cannot also show the fail popup.
	/// </summary>
	public bool LevelDone;
	int NoOFSTars=0;

	/// <summary>
	/// Customers to serve per level, indexed by LevelSelect-1 for levels 1 to 20. The zero entries
	/// (levels 13, 15, 17, 20) never match, because customerHandle is at least 1 by then. Those
	/// levels finish only through the coin check in CoinsAdded.
	/// </summary>
	public int[] CustomerServeTargetInLevel=new int[]{3,4,5,6,6,7,7,10,9,10,8,8,0,8,0,10,0,9,9,0};


	void Start () 
	{
		// The fries upgrade raises the fries fill per tick from 0.0125 to 0.015. That cuts about
		// 80 ticks to about 67, roughly 5.4 s.
		_gameManagerScript=FindObjectOfType<GamePlayScript>();   
		if(PlayerPrefs.GetInt("FriesMachine2")==1)
		{
			FriesCookingTime=0.015f;

		}
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
		

	/// <summary>
	/// Only the "pattyIcon" button starts grilling. Other names are ignored.
	/// </summary>
	public void PattySelected(GameObject image)
	{
		if(image.name=="pattyIcon")
		{	
			 StartCoroutine("PattyGrillingAnimation",image.gameObject);
		}
	
	}

	/// <summary>
	/// Picks the first free grill slot, judged by whether its patty Image is enabled. Slot 1 is
	/// always open; slots 2 and 3 open only when their unlock pref is 1. If all are busy, the press
	/// is dropped. The chosen slot shows its timer, ticks every 0.1 s and has its burn state
	/// cleared.
	/// </summary>
	IEnumerator PattyGrillingAnimation(GameObject image)
	{


			yield return new WaitForSeconds(0.2f);

			if(!PattyItem1.GetComponent<Image>().enabled)
			{
				GameObject.Find ("timer1").GetComponent<Image> ().enabled = true;
				InvokeRepeating("Patty1Timer",0.1f,0.1f);

				PattyItem1.GetComponent<Image>().enabled=true;
				GameObject.Find("timerBack1").GetComponent<Image>().enabled=true;
				pattyCookingParticles1.GetComponent<ParticleSystem>().enableEmission=true;

				// Reset here so a reused slot does not start burning from an old value or with old
				// flags.
				pattyTimer1=0f;	
				isCollideBurntPatty1=false;
				stopBurntPatty1=false;	
				PattyItem1.GetComponent<Image>().sprite=PattyRaw;

			}

				else if(PlayerPrefs.GetInt("Patty2Unlock")==1 && !PattyItem2.GetComponent<Image>().enabled)
				{
					GameObject.Find ("timer2").GetComponent<Image> ().enabled = true;
					InvokeRepeating("Patty2Timer",0.1f,0.1f);

					PattyItem2.GetComponent<Image>().enabled=true;
					GameObject.Find("timerBack2").GetComponent<Image>().enabled=true;
					pattyCookingParticles2.GetComponent<ParticleSystem>().enableEmission=true;

					pattyTimer2=0f;	
					isCollideBurntPatty2=false;
					stopBurntPatty2=false;	
					PattyItem2.GetComponent<Image>().sprite=PattyRaw;
				}

				else if(PlayerPrefs.GetInt("Patty3Unlock")==1 && !PattyItem3.GetComponent<Image>().enabled)
				{
					GameObject.Find ("timer3").GetComponent<Image> ().enabled = true;
					InvokeRepeating("Patty3Timer",0.1f,0.1f);

					PattyItem3.GetComponent<Image>().enabled=true;
					GameObject.Find("timerBack3").GetComponent<Image>().enabled=true;
					pattyCookingParticles3.GetComponent<ParticleSystem>().enableEmission=true;
						
					pattyTimer3=0f;	
					isCollideBurntPatty3=false;
					stopBurntPatty3=false;	
					PattyItem3.GetComponent<Image>().sprite=PattyRaw;

				}
	}


	/// <summary>
	/// Cooking tick for slot 1, called every 0.1 s. It does nothing while the pause flag is set, so
	/// paused time does not count. Image.fillAmount is clamped to 1, so the tick that reaches 1
	/// shows the cooked sprite and the next tick takes the finishing branch.
	/// </summary>
	public void Patty1Timer()
	{
		if(!StaticVariables.PauseCharacterAnimAndTime)
		{
			if(GameObject.Find ("timer1").GetComponent<Image> ().fillAmount<1)
			{

				GameObject.Find ("timer1").GetComponent<Image> ().fillAmount+=PattyCookingTime;

				if(GameObject.Find ("timer1").GetComponent<Image> ().fillAmount>=0.4 && GameObject.Find ("timer1").GetComponent<Image> ().fillAmount<0.45)
				{
		
				}
				else if(GameObject.Find ("timer1").GetComponent<Image> ().fillAmount>=1)
				{
			
					PattyItem1.GetComponent<Image>().sprite=PattyCooked;
				}
			}
			else
			{
				// Finishing: stop this tick, then hide and zero the timer so the next patty starts
				// empty. The item is untagged before the burn coroutine looks for the NotMove tag
				// 1 s later.
				CancelInvoke("Patty1Timer");
				pattyTimer1=0f;	
				GameObject.Find ("timer1").GetComponent<Image> ().enabled = false;
				GameObject.Find ("timer1").GetComponent<Image> ().fillAmount =0;
				GameObject.Find("timerBack1").GetComponent<Image>().enabled=false;


				PattyItem1.tag="Untagged";
				StartCoroutine("BurntAnimation",GameObject.Find("pattyItem1").gameObject);
				stopBurntPatty1=false;
				pattyCookingParticles1.GetComponent<ParticleSystem>().enableEmission=false;

				// Ping-pongs the patty towards local y -55 and swings it between 5 and -5 degrees,
				// each every 0.2 s, looping with no end set here.
				iTween.MoveTo(PattyItem1,iTween.Hash("y",-55,"time",0.2f,"easeType",iTween.EaseType.linear,"islocal",true,"looptype", iTween.LoopType.pingPong)); 
				PattyItem1.transform.localRotation =Quaternion.Euler(0f, 0f, 5f);
				iTween.RotateTo(PattyItem1,iTween.Hash("z",-5,"time",0.2f,"easeType",iTween.EaseType.linear,"islocal",true,"looptype", iTween.LoopType.pingPong)); 

			}
			
		}
	}


	/// <summary>
	/// Slot-2 version of Patty1Timer; only the wobble target y of 5 differs.
	/// </summary>
	public void Patty2Timer()
	{
		if(!StaticVariables.PauseCharacterAnimAndTime)
		{
			if(GameObject.Find ("timer2").GetComponent<Image> ().fillAmount<1)
			{
				GameObject.Find ("timer2").GetComponent<Image> ().fillAmount+=PattyCookingTime;
				if(GameObject.Find ("timer2").GetComponent<Image> ().fillAmount>=0.4 && GameObject.Find ("timer2").GetComponent<Image> ().fillAmount<0.45)
				{
					
				}
				else if(GameObject.Find ("timer2").GetComponent<Image> ().fillAmount>=1)
				{
					PattyItem2.GetComponent<Image>().sprite=PattyCooked;
				}
			}
			else
			{
				CancelInvoke("Patty2Timer");
				pattyTimer2=0f;	
				GameObject.Find ("timer2").GetComponent<Image> ().enabled = false;
				GameObject.Find ("timer2").GetComponent<Image> ().fillAmount =0;
				GameObject.Find("timerBack2").GetComponent<Image>().enabled=false;

				PattyItem2.tag="Untagged";
				StartCoroutine("BurntAnimation",GameObject.Find("pattyItem2").gameObject);
				stopBurntPatty2=false;
				pattyCookingParticles2.GetComponent<ParticleSystem>().enableEmission=false;

				iTween.MoveTo(PattyItem2,iTween.Hash("y",5,"time",0.2f,"easeType",iTween.EaseType.linear,"islocal",true,"looptype", iTween.LoopType.pingPong)); 
				PattyItem2.transform.localRotation =Quaternion.Euler(0f, 0f, 5f);
				iTween.RotateTo(PattyItem2,iTween.Hash("z",-5,"time",0.2f,"easeType",iTween.EaseType.linear,"islocal",true,"looptype", iTween.LoopType.pingPong)); 


				
			}
			
		}
	}

	/// <summary>
	/// Slot-3 version of Patty1Timer, wobbling towards local y 60.
	/// </summary>
	public void Patty3Timer()
	{
		if(!StaticVariables.PauseCharacterAnimAndTime)
		{
			if(GameObject.Find ("timer3").GetComponent<Image> ().fillAmount<1)
			{
				GameObject.Find ("timer3").GetComponent<Image> ().fillAmount+=PattyCookingTime;
				if(GameObject.Find ("timer3").GetComponent<Image> ().fillAmount>=0.4 && GameObject.Find ("timer3").GetComponent<Image> ().fillAmount<0.45)
				{
					
				}
				else if(GameObject.Find ("timer3").GetComponent<Image> ().fillAmount>=1)
				{
					PattyItem3.GetComponent<Image>().sprite=PattyCooked;
				}
			}
			else
			{
				CancelInvoke("Patty3Timer");
				pattyTimer3=0f;	
				GameObject.Find ("timer3").GetComponent<Image> ().enabled = false;
				GameObject.Find ("timer3").GetComponent<Image> ().fillAmount =0;
				GameObject.Find("timerBack3").GetComponent<Image>().enabled=false;

				PattyItem3.tag="Untagged";
				StartCoroutine("BurntAnimation",GameObject.Find("pattyItem3").gameObject);
				stopBurntPatty3=false;
				pattyCookingParticles3.GetComponent<ParticleSystem>().enableEmission=false;

				iTween.MoveTo(PattyItem3,iTween.Hash("y",60,"time",0.2f,"easeType",iTween.EaseType.linear,"islocal",true,"looptype", iTween.LoopType.pingPong)); 
				PattyItem3.transform.localRotation =Quaternion.Euler(0f, 0f, 5f);
				iTween.RotateTo(PattyItem3,iTween.Hash("z",-5,"time",0.2f,"easeType",iTween.EaseType.linear,"islocal",true,"looptype", iTween.LoopType.pingPong)); 

			}
		}
	}
		


	/// <summary>
	/// After a 1 s grace period, starts the burn timer that matches the object's name. A name that
	/// matches no case starts nothing, and neither does an item taken off the grill meanwhile
	/// (tagged "NotMove").
	/// </summary>
	IEnumerator BurntAnimation(GameObject obj)
	{
	
		yield return new WaitForSeconds(1f);
		if(obj.tag=="NotMove")
			yield break;

		if(obj.name=="pattyItem1")
		{
			InvokeRepeating("BurntTimerPatty1",0.2f,0.2f);
		}
		else if(obj.name=="pattyItem2")
		{
			InvokeRepeating("BurntTimerPatty2",0.2f,0.2f);
		}
		else if(obj.name=="pattyItem3")
		{
			InvokeRepeating("BurntTimerPatty3",0.2f,0.2f);


		}
		else if(obj.name=="steakItem1")
		{
			InvokeRepeating("BurntTimerSteak1",0.2f,0.2f);
		}
		else if(obj.name=="steakItem2")
		{
			InvokeRepeating("BurntTimerSteak2",0.2f,0.2f);
		}
		else if(obj.name=="steakItem3")
		{
			InvokeRepeating("BurntTimerSteak3",0.2f,0.2f);

		}
	}

	/// <summary>
	/// Burn tick for grill slot 1, every 0.2 s. Starting from 0, about 100 steps of 0.01 bring
	/// pattyTimer1 to 1, roughly 20 s. That tick shows the burnt sprite and starts smoke. The
	/// following tick cancels the repeat, zeroes the timer and raises isCollideBurntPatty1.
	/// </summary>
	public void BurntTimerPatty1()
	{
		if(!StaticVariables.PauseCharacterAnimAndTime)
		{
			if(!stopBurntPatty1)
			{
				if(pattyTimer1<1)
				{
					pattyTimer1+=0.01f;

					if(pattyTimer1>=1)
					{
						PattyItem1.GetComponent<Image>().sprite=PattyBurned;
						StartCoroutine("BurntParticleAnimation",GameObject.Find("pattyItem1").gameObject);
					}
				}
				else
				{
					
					CancelInvoke("BurntTimerPatty1");
					pattyTimer1=0;
					isCollideBurntPatty1=true;
				}

			}
		}

	}
		
	/// <summary>
	/// Ends any burn in progress on slot 1 and turns the patty back to the raw sprite. Both burn
	/// flags are cleared so a later burn starts from zero.
	/// </summary>
	public void StopBurntTimerPatty1()
		{
		print("StopBurnt  == ");
			CancelInvoke("BurntTimerPatty1");
			pattyTimer1=0;
			isCollideBurntPatty1=false;
			stopBurntPatty1=false;
			PattyItem1.GetComponent<Image>().sprite=PattyRaw;
	}

	/// <summary>
	/// Slot-2 copy of BurntTimerPatty1, with the same 0.01 per 0.2 s steps.
	/// </summary>
	public void BurntTimerPatty2()
	{
		if(!StaticVariables.PauseCharacterAnimAndTime)
		{
			if(!stopBurntPatty2)
			{
				if(pattyTimer2<1)
				{
					
					pattyTimer2+=0.01f;
					if(pattyTimer2>=1)
					{
						PattyItem2.GetComponent<Image>().sprite=PattyBurned;

						StartCoroutine("BurntParticleAnimation",GameObject.Find("pattyItem2").gameObject);
					}
				}
				else
				{
					
					CancelInvoke("BurntTimerPatty2");
					pattyTimer2=0;
					isCollideBurntPatty2=true;
				}

			}
		}

	}

	/// <summary>
	/// Slot-2 copy of StopBurntTimerPatty1.
	/// </summary>
	public void StopBurntTimerPatty2()
	{
		CancelInvoke("BurntTimerPatty2");
		pattyTimer2=0;
		isCollideBurntPatty2=false;
		stopBurntPatty2=false;
		PattyItem2.GetComponent<Image>().sprite=PattyRaw;
	}


	public void BurntTimerPatty3()
	{
		if(!StaticVariables.PauseCharacterAnimAndTime)
		{

			if(!stopBurntPatty3)
			{
				if(pattyTimer3<1)
				{
					
					pattyTimer3+=0.01f;
					if(pattyTimer3>=1)
					{
						PattyItem3.GetComponent<Image>().sprite=PattyBurned;

						StartCoroutine("BurntParticleAnimation",GameObject.Find("pattyItem3").gameObject);
					}
				}
				else
				{
					
					CancelInvoke("BurntTimerPatty3");
					pattyTimer3=0;
					isCollideBurntPatty3=true;
				}

			}

		}

	}



	/// <summary>
	/// Slot-3 copy of StopBurntTimerPatty1.
	/// </summary>
	public void StopBurntTimerPatty3()
	{
		CancelInvoke("BurntTimerPatty3");
		pattyTimer3=0;
		isCollideBurntPatty3=false;
		PattyItem3.GetComponent<Image>().sprite=PattyRaw;
		stopBurntPatty3=false;

	}
		
	/// <summary>
	/// Starts smoke 0.1 s after an item burns, choosing the smoke object by the item's name. For
	/// the third slot of each kind, the smoke is first parented to the item so it follows the item.
	/// The smoke is looked up with GameObject.Find, which only returns active objects.
	/// </summary>
	IEnumerator BurntParticleAnimation(GameObject obj)
	{
		yield return new WaitForSeconds(0.1f);

		if(obj.name=="pattyItem1")
		{

			GameObject.Find("PattySmokeParticles1").GetComponent<ParticleSystem>().enableEmission=true;
			GameObject.Find("PattySmokeParticles1").GetComponent<ParticleSystem>().Play();
			

		}
		else if(obj.name=="pattyItem2")
		{

			GameObject.Find("PattySmokeParticles2").GetComponent<ParticleSystem>().enableEmission=true;
			GameObject.Find("PattySmokeParticles2").GetComponent<ParticleSystem>().Play();
	
		}
		else if(obj.name=="pattyItem3")
		{

			GameObject.Find("PattySmokeParticles3").transform.SetParent(obj.transform);
			GameObject.Find("PattySmokeParticles3").GetComponent<ParticleSystem>().enableEmission=true;
			GameObject.Find("PattySmokeParticles3").GetComponent<ParticleSystem>().Play();

		}
		else if(obj.name=="steakItem1")
		{

			GameObject.Find("SteakSmokeParticles1").GetComponent<ParticleSystem>().enableEmission=true;
			GameObject.Find("SteakSmokeParticles1").GetComponent<ParticleSystem>().Play();

		}
		else if(obj.name=="steakItem2")
		{

			GameObject.Find("SteakSmokeParticles2").GetComponent<ParticleSystem>().enableEmission=true;
			GameObject.Find("SteakSmokeParticles2").GetComponent<ParticleSystem>().Play();
		}
		else if(obj.name=="steakItem3")
		{

			GameObject.Find("SteakSmokeParticles3").transform.SetParent(obj.transform);
			GameObject.Find("SteakSmokeParticles3").GetComponent<ParticleSystem>().enableEmission=true;
			GameObject.Find("SteakSmokeParticles3").GetComponent<ParticleSystem>().Play();
		}


	}

	/// <summary>
	/// Opens the piece menu. ChickenSteak1 and ChickenSteak2 close it again once a piece is placed.
	/// </summary>
	public void ChickenItemMenu()
	{
		ChickenMenu.SetActive(true);
	}

	/// <summary>
	/// Maps the pressed icon to piece kind 1, 2 or 3 and places it on the first inactive chicken
	/// slot; slot 2 also needs the ChickenItemLock pref to be 1. If both slots are busy or the name
	/// matches no icon, nothing is placed and the menu stays open.
	/// </summary>
	public void ChickenItemsSelected(GameObject image)
	{
		if(image.name=="ChickenFullIcon")
		{
			
			if(!ChickenItemSteak1.activeInHierarchy)
			{
				// Clears burn state left on this slot by the previous piece.
				stopBurntChicken1=false;
				isCollideBurntChicken1=false;

				ChickenItemNo1=1;
				ChickenItemSteak1.SetActive(true); 
				ChickenItemSteak1.GetComponent<Image>().enabled=true;
				ChickenSteak1();

				
			}
			else if(!ChickenItemSteak2.activeInHierarchy && PlayerPrefs.GetInt("ChickenItemLock")==1)
			{
				stopBurntChicken2=false;
				isCollideBurntChicken2=false;

				ChickenItemNo2=1;
				ChickenItemSteak2.SetActive(true); 
				ChickenItemSteak2.GetComponent<Image>().enabled=true;
				ChickenSteak2();
			}
		}
		else if(image.name=="ChickenLegIcon")

		{
			if(!ChickenItemSteak1.activeInHierarchy)
			{
				stopBurntChicken1=false;
				isCollideBurntChicken1=false;

				ChickenItemNo1=2;
				ChickenItemSteak1.SetActive(true); 
				ChickenItemSteak1.GetComponent<Image>().enabled=true;
				ChickenSteak1();

			}
			else if(!ChickenItemSteak2.activeInHierarchy && PlayerPrefs.GetInt("ChickenItemLock")==1)
			{
				stopBurntChicken2=false;
				isCollideBurntChicken2=false;

				ChickenItemNo2=2;
				ChickenItemSteak2.SetActive(true); 
				ChickenItemSteak2.GetComponent<Image>().enabled=true;
				ChickenSteak2();
			}

		}

		else if(image.name=="WingsIcon")

		{
			if(!ChickenItemSteak1.activeInHierarchy)
			{
				stopBurntChicken1=false;
				isCollideBurntChicken1=false;

				ChickenItemNo1=3;
				ChickenItemSteak1.SetActive(true); 
				ChickenItemSteak1.GetComponent<Image>().enabled=true;
				ChickenSteak1();

			}
			else if(!ChickenItemSteak2.activeInHierarchy && PlayerPrefs.GetInt("ChickenItemLock")==1)
			{
				stopBurntChicken2=false;
				isCollideBurntChicken2=false;

				ChickenItemNo2=3;
				ChickenItemSteak2.SetActive(true); 
				ChickenItemSteak2.GetComponent<Image>().enabled=true;
				ChickenSteak2();
			}
		}
		print("ChickenItemNo1 == "+ChickenItemNo1+"       ChickenItemNo2 == "+ChickenItemNo2);
		
	}
		
	/// <summary>
	/// Closes the menu, starts the 0.1 s cook tick and sets the raw sprite. It must run after
	/// ChickenItemNo1 is set, since that value picks both the sprite and ChickenSelectedNo1.
	/// </summary>
	private void ChickenSteak1()
	{

		ChickenMenu.SetActive(false);
		GameObject.Find("steakInnerTimer1").GetComponent<Image>().enabled = true;
		InvokeRepeating("Steak1TimerFunc",0.1f,0.1f);

		ChickenParticles1.GetComponent<ParticleSystem>().enableEmission=true;

		if(ChickenItemNo1==1)
		{
			ChickenItemSteak1.GetComponent<Image>().sprite=chickenRaw;	
			ChickenSelectedNo1 = 7;

		}
		else if(ChickenItemNo1==2)
		{
			ChickenItemSteak1.GetComponent<Image>().sprite=LegPieceRaw;	
			ChickenSelectedNo1 = 8;

		}
		else if(ChickenItemNo1==3)
		{
			ChickenItemSteak1.GetComponent<Image>().sprite=WingsPieceRaw;	
			ChickenSelectedNo1 = 9;

		}
		ChickenItemSteak1.GetComponent<Image>().enabled=true;
		GameObject.Find("steakTimer1").GetComponent<Image>().enabled = true;


	}

	/// <summary>
	/// Slot-2 copy of ChickenSteak1, driven by ChickenItemNo2.
	/// </summary>
	private void ChickenSteak2()
	{

		ChickenMenu.SetActive(false);

		GameObject.Find("steakInnerTimer2").GetComponent<Image>().enabled = true;
		InvokeRepeating("Steak2TimerFunc",0.1f,0.1f);

		print("ChickenItem 2 ======="+ChickenItemNo2);
		ChickenParticles2.GetComponent<ParticleSystem>().enableEmission=true;


		if(ChickenItemNo2==1)
		{
			ChickenItemSteak2.GetComponent<Image>().sprite=chickenRaw;	
			ChickenSelectedNo2 = 7;
		}
		else if(ChickenItemNo2==2)
		{
			ChickenItemSteak2.GetComponent<Image>().sprite=LegPieceRaw;
			ChickenSelectedNo2 = 8;
		}
		else if(ChickenItemNo2==3)
		{
			ChickenItemSteak2.GetComponent<Image>().sprite=WingsPieceRaw;
			ChickenSelectedNo2 = 9;
		}

		print("Chicken 2 ======="+ChickenSelectedNo2);


		ChickenItemSteak2.GetComponent<Image>().enabled=true;
		GameObject.Find("steakTimer2").GetComponent<Image>().enabled = true;

	}


	/// <summary>
	/// Cooking tick for chicken slot 1. About 80 ticks of 0.0125 fill the timer in roughly 8 s of
	/// unpaused time. At full, the cooked sprite for the piece kind is shown.
	/// </summary>
	public void Steak1TimerFunc()
	{
		if(!StaticVariables.PauseCharacterAnimAndTime)
		{
			if(GameObject.Find ("steakInnerTimer1").GetComponent<Image> ().fillAmount<1)
			{
				GameObject.Find ("steakInnerTimer1").GetComponent<Image> ().fillAmount+=ChickenCookingTime;

				if(GameObject.Find ("steakInnerTimer1").GetComponent<Image> ().fillAmount>=0.4 && GameObject.Find ("steakInnerTimer1").GetComponent<Image> ().fillAmount<0.45)
				{
					
				}
				else if(GameObject.Find ("steakInnerTimer1").GetComponent<Image> ().fillAmount>=1)
				{
					if(ChickenItemNo1==1)
						 ChickenItemSteak1.GetComponent<Image>().sprite=ChickenCooked;

					else if(ChickenItemNo1==2)
						ChickenItemSteak1.GetComponent<Image>().sprite=LegPieceCooked;

					else if(ChickenItemNo1==3)
						ChickenItemSteak1.GetComponent<Image>().sprite=WingsCooked;
	
				}
			}
			else
			{
				
				// Same finishing as the patty timers. The burn coroutine picks BurntTimerSteak1
				// only because the object found here is named steakItem1.
				CancelInvoke("Steak1TimerFunc");
				chickenTimer1=0f;	
				GameObject.Find ("steakInnerTimer1").GetComponent<Image> ().enabled = false;
				GameObject.Find ("steakInnerTimer1").GetComponent<Image> ().fillAmount =0;
				GameObject.Find("steakTimer1").GetComponent<Image>().enabled=false;

				ChickenItemSteak1.tag="Untagged";
				StartCoroutine("BurntAnimation",GameObject.Find("steakItem1").gameObject);
				stopBurntChicken1=false;
				ChickenParticles1.GetComponent<ParticleSystem>().enableEmission=false;

				iTween.MoveTo(ChickenItemSteak1,iTween.Hash("y",-22,"time",0.2f,"easeType",iTween.EaseType.linear,"islocal",true,"looptype", iTween.LoopType.pingPong)); 
				ChickenItemSteak1.transform.localRotation = Quaternion.Euler(0f, 0f,5f);
				iTween.RotateTo(ChickenItemSteak1,iTween.Hash("z",-5,"time",0.2f,"easeType",iTween.EaseType.linear,"islocal",true,"looptype", iTween.LoopType.pingPong)); 
			

			}
			
		}
	}

	/// <summary>
	/// Slot-2 copy of Steak1TimerFunc, wobbling towards local y 25.
	/// </summary>
	public void Steak2TimerFunc()
	{
		if(!StaticVariables.PauseCharacterAnimAndTime)
		{
			if(GameObject.Find ("steakInnerTimer2").GetComponent<Image> ().fillAmount<1)
			{
				GameObject.Find ("steakInnerTimer2").GetComponent<Image> ().fillAmount+=ChickenCookingTime;
				if(GameObject.Find ("steakInnerTimer2").GetComponent<Image> ().fillAmount>=0.4 && GameObject.Find ("steakInnerTimer2").GetComponent<Image> ().fillAmount<0.45)
				{
					
				}
				else if(GameObject.Find ("steakInnerTimer2").GetComponent<Image> ().fillAmount>=1)
				{
					if(ChickenItemNo2==1)
						ChickenItemSteak2.GetComponent<Image>().sprite=ChickenCooked;

					else if(ChickenItemNo2==2)
						ChickenItemSteak2.GetComponent<Image>().sprite=LegPieceCooked;

					else if(ChickenItemNo2==3)
						ChickenItemSteak2.GetComponent<Image>().sprite=WingsCooked;			

				}
			}
			else
			{
				CancelInvoke("Steak2TimerFunc");
				chickenTimer2=0f;	
				GameObject.Find ("steakInnerTimer2").GetComponent<Image> ().enabled = false;
				GameObject.Find ("steakInnerTimer2").GetComponent<Image> ().fillAmount =0;
				GameObject.Find("steakTimer2").GetComponent<Image>().enabled=false;

				ChickenItemSteak2.tag="Untagged";
				StartCoroutine("BurntAnimation",GameObject.Find("steakItem2").gameObject);
				stopBurntChicken2=false;
				ChickenParticles2.GetComponent<ParticleSystem>().enableEmission=false;

				iTween.MoveTo(ChickenItemSteak2,iTween.Hash("y",25,"time",0.2f,"easeType",iTween.EaseType.linear,"islocal",true,"looptype", iTween.LoopType.pingPong)); 
				ChickenItemSteak2.transform.localRotation =Quaternion.Euler(0f, 0f, 5f);
				iTween.RotateTo(ChickenItemSteak2,iTween.Hash("z",-5,"time",0.2f,"easeType",iTween.EaseType.linear,"islocal",true,"looptype", iTween.LoopType.pingPong)); 

			}
			
		}
	}	

	/// <summary>
	/// Burn tick for chicken slot 1, checking pause and stopBurntChicken1 together and using the
	/// same 0.01 per 0.2 s steps as the patties. The smoke call passes ChickenItemSteak1 itself,
	/// and BurntParticleAnimation picks the smoke by that object's name.
	/// </summary>
	public void BurntTimerSteak1()
	{
		if(!StaticVariables.PauseCharacterAnimAndTime && !stopBurntChicken1)
		{
			if(chickenTimer1<1)
			{
				chickenTimer1+=0.01f;

				if(chickenTimer1>=1)
				{
					print("chickenItemNo1 Burnt"+ChickenItemNo1);
					if(ChickenItemNo1==1)
						ChickenItemSteak1.GetComponent<Image>().sprite=ChickenBurned;

					else if(ChickenItemNo1==2)
						ChickenItemSteak1.GetComponent<Image>().sprite=LegPieceBurned;

					else if(ChickenItemNo1==3)
						ChickenItemSteak1.GetComponent<Image>().sprite=WingsBurned;


					StartCoroutine("BurntParticleAnimation",ChickenItemSteak1);
				}
			}
			else
			{

				CancelInvoke("BurntTimerSteak1");
				chickenTimer1=0;
				isCollideBurntChicken1=true;
			}

		}

	}

	/// <summary>
	/// Slot-2 copy of BurntTimerSteak1.
	/// </summary>
	public void BurntTimerSteak2()
	{
		if(!StaticVariables.PauseCharacterAnimAndTime && !stopBurntChicken2)
		{
			if(chickenTimer2<1)
			{

				chickenTimer2+=0.01f;

				if(chickenTimer2>=1)
				{
					print("chickenItemNo2 Burnt"+ChickenItemNo2);

					if(ChickenItemNo2==1)
						ChickenItemSteak2.GetComponent<Image>().sprite=ChickenBurned;

					else if(ChickenItemNo2==2)
						ChickenItemSteak2.GetComponent<Image>().sprite=LegPieceBurned;

					else if(ChickenItemNo2==3)
						ChickenItemSteak2.GetComponent<Image>().sprite=WingsBurned;

					StartCoroutine("BurntParticleAnimation",ChickenItemSteak2);
				}
			}
			else
			{
				CancelInvoke("BurntTimerSteak2");
				chickenTimer2=0;
				isCollideBurntChicken2=true;
			}

		}

	}

	/// <summary>
	/// Cancels the slot-1 chicken burn and clears its flags; unlike the patty version, it leaves
	/// the sprite as it is.
	/// </summary>
	public void StopBurntTimerSteak1()
	{
		CancelInvoke("BurntTimerSteak1");
		chickenTimer1=0;
		isCollideBurntChicken1=false;
		stopBurntChicken1=false;

	}

	public void StopBurntTimerSteak2()
	{
		CancelInvoke("BurntTimerSteak2");
		chickenTimer2=0;
		isCollideBurntChicken2=false;
		stopBurntChicken2=false;

	}

	/// <summary>
	/// Starts fries on the pressed machine only when its ready object is inactive. Activating
	/// FriesReady marks the machine busy at once; its Image and collider are switched on only when
	/// the timer finishes. The particles on the machine's first child run for 1 s.
	/// </summary>
	public void FriesIconSelected(GameObject image)
	{
		if(image.name=="friesMachine1")
		{
			if(!FriesReady1.activeInHierarchy)
			{
				FriesReady1.SetActive(true);
				FriesMachine1.transform.GetChild(0).GetComponent<ParticleSystem>().enableEmission=true;
				StartCoroutine("FriesMakingFinishedAnim");
				GameObject.Find("friesTimerBack1").GetComponent<Image>().enabled=true;
				GameObject.Find("friesTimer1").GetComponent<Image>().enabled=true;
				StartCoroutine("FriesTimer1");

			}
		}
		else if(image.name=="friesMachine2")
		{

			if(!FriesReady2.activeInHierarchy)
			{
				FriesReady2.SetActive(true);
				FriesMachine2.transform.GetChild(0).GetComponent<ParticleSystem>().enableEmission=true;
				StartCoroutine("FriesMakingFinishedAnim2");
				GameObject.Find("friesTimerBack2").GetComponent<Image>().enabled=true;
				GameObject.Find("friesTimer2").GetComponent<Image>().enabled=true;
				StartCoroutine("FriesTimer2");

			}

		}
		else if(image.name=="friesMachine3")
		{
			if(!FriesReady3.activeInHierarchy)
			{
				FriesReady3.SetActive(true);
				FriesMachine3.transform.GetChild(0).GetComponent<ParticleSystem>().enableEmission=true;
				StartCoroutine("FriesMakingFinishedAnim3");
				GameObject.Find("friesTimerBack3").GetComponent<Image>().enabled=true;
				GameObject.Find("friesTimer3").GetComponent<Image>().enabled=true;
				StartCoroutine("FriesTimer3");

			}

		}
	}


	/// <summary>
	/// Stops machine 1's particles after 1 s; the next two coroutines do the same for machines 2
	/// and 3.
	/// </summary>
	IEnumerator FriesMakingFinishedAnim()
	{
		yield return new WaitForSeconds(1f);

		FriesMachine1.transform.GetChild(0).GetComponent<ParticleSystem>().enableEmission=false;

	}
	IEnumerator FriesMakingFinishedAnim2()
	{
		yield return new WaitForSeconds(1f);

		FriesMachine2.transform.GetChild(0).GetComponent<ParticleSystem>().enableEmission=false;

	}
	IEnumerator FriesMakingFinishedAnim3()
	{
		yield return new WaitForSeconds(1f);

		FriesMachine3.transform.GetChild(0).GetComponent<ParticleSystem>().enableEmission=false;

	}

	/// <summary>
	/// Yields once, then fills friesTimer1 every 0.08 s.
	/// </summary>
	IEnumerator FriesTimer1()
	{
		yield return new WaitForSeconds(0f);

		InvokeRepeating("friesTimerStart1",0.08f,0.08f);

	}
	IEnumerator FriesTimer2()
	{
		yield return new WaitForSeconds(0f);

		InvokeRepeating("friesTimerStart2",0.08f,0.08f);

	}
	IEnumerator FriesTimer3()
	{
		yield return new WaitForSeconds(0f);

		InvokeRepeating("friesTimerStart3",0.08f,0.08f);

	}
	/// <summary>
	/// Fries tick; unlike the grill timers, it does not read the pause flag. When full, it untags
	/// friesItem1, enables the ready Image and its BoxCollider2D, stops the repeat, zeroes the fill
	/// and hides the backing.
	/// </summary>
	public void friesTimerStart1()
	{
		if(GameObject.Find("friesTimer1").GetComponent<Image>().fillAmount<1)
		{


			GameObject.Find ("friesTimer1").GetComponent<Image> ().fillAmount+=FriesCookingTime;



		}
		else
		{
			GameObject.Find("friesItem1").tag="Untagged";
			FriesReady1.GetComponent<Image>().enabled=true;
			FriesReady1.GetComponent<BoxCollider2D>().enabled=true;
			CancelInvoke("friesTimerStart1");
			GameObject.Find ("friesTimer1").GetComponent<Image> ().fillAmount =0;
			GameObject.Find("friesTimerBack1").GetComponent<Image>().enabled=false;


		}
	}

	/// <summary>
	/// Machine-2 copy of friesTimerStart1.
	/// </summary>
	public void friesTimerStart2()
	{
		if(GameObject.Find("friesTimer2").GetComponent<Image>().fillAmount<1)
		{
			GameObject.Find ("friesTimer2").GetComponent<Image> ().fillAmount+=FriesCookingTime;

		}
		else
		{
			FriesReady2.GetComponent<BoxCollider2D>().enabled=true;
			FriesReady2.GetComponent<Image>().enabled=true;
			GameObject.Find("friesItem2").tag="Untagged";
			CancelInvoke("friesTimerStart2");
			GameObject.Find ("friesTimer2").GetComponent<Image> ().fillAmount =0;
			GameObject.Find("friesTimerBack2").GetComponent<Image>().enabled=false;


		}
	}

	/// <summary>
	/// Machine-3 copy of friesTimerStart1.
	/// </summary>
	public void friesTimerStart3()
	{
		if(GameObject.Find("friesTimer3").GetComponent<Image>().fillAmount<1)
		{
			GameObject.Find ("friesTimer3").GetComponent<Image> ().fillAmount+=FriesCookingTime;

		}
		else
		{
			FriesReady3.GetComponent<BoxCollider2D>().enabled=true;
			FriesReady3.GetComponent<Image>().enabled=true;
			GameObject.Find("friesItem3").tag="Untagged";
			CancelInvoke("friesTimerStart3");
			GameObject.Find ("friesTimer3").GetComponent<Image> ().fillAmount =0;
			GameObject.Find("friesTimerBack3").GetComponent<Image>().enabled=false;

		}
	}
		

	/// <summary>
	/// Puts bread on the first inactive plate; plates 2 and 3 also need their unlock prefs. It
	/// counts the click, empties the plate's five slots, writes "Z1" into slot 0 and sets the
	/// plate's count to 1, so the next ingredient lands in slot 1. If all plates are busy, nothing
	/// changes.
	/// </summary>
	public void BreadIconSelected(GameObject image)
	{
		if(image.name=="BreadIcon")
		{
			if(!breadItem1.activeInHierarchy)
			{
				// Zeroed first because this count is the index of the "Z1" write below.
				StaticVariables.NoOfItemInSandPlate1=0;
				breadItem1.SetActive(true);
				StaticVariables.breadClickCount=StaticVariables.breadClickCount+1;

				for(int i=0;i<SandOrderPrep1.Length;i++)
				{
					SandOrderPrep1[i]=string.Empty;
				}

				PattyCollideWithBread1=false;
				SandOrderPrep1[StaticVariables.NoOfItemInSandPlate1]="Z1";
				StaticVariables.NoOfItemInSandPlate1=StaticVariables.NoOfItemInSandPlate1+1;
			}
		
			else if(!breadItem2.activeInHierarchy && PlayerPrefs.GetInt("Bread2Unlock")==1)
			{

				StaticVariables.NoOfItemInSandPlate2=0;
				breadItem2.SetActive(true);
				StaticVariables.breadClickCount=StaticVariables.breadClickCount+1;

				for(int i=0;i<SandOrderPrep2.Length;i++)
				{
					SandOrderPrep2[i]=string.Empty;
				}

				PattyCollideWithBread2=false;
				SandOrderPrep2[StaticVariables.NoOfItemInSandPlate2]="Z1";
				StaticVariables.NoOfItemInSandPlate2=StaticVariables.NoOfItemInSandPlate2+1;
			}

			else if(!breadItem3.activeInHierarchy && PlayerPrefs.GetInt("Bread3Unlock")==1)
			{

				StaticVariables.NoOfItemInSandPlate3=0;
				breadItem3.SetActive(true);
				StaticVariables.breadClickCount=StaticVariables.breadClickCount+1;

				for(int i=0;i<SandOrderPrep3.Length;i++)
				{
					SandOrderPrep3[i]=string.Empty;
				}

				PattyCollideWithBread3=false;
				SandOrderPrep3[StaticVariables.NoOfItemInSandPlate3]="Z1";
				StaticVariables.NoOfItemInSandPlate3=StaticVariables.NoOfItemInSandPlate3+1;
			}
			
		}

}	

	/// <summary>
	/// Bun counterpart of BreadIconSelected: first inactive bun plate, five slots cleared, "B1" in
	/// slot 0, count set to 1.
	/// </summary>
	public void BurgerIconSelected(GameObject image)
	{
		if(image.name=="BunIcon")
		{

			if(!bunItem1.activeInHierarchy)
			{
				StaticVariables.NoOfItemInBunPlate1=0;
				bunItem1.SetActive(true);

				PattyCollideWithBun1=false;

				for(int i=0;i<OrderPrep1.Length;i++)
				{
					OrderPrep1[i]=string.Empty;
				}
				StaticVariables.bunClickCount=StaticVariables.bunClickCount+1;
				OrderPrep1[StaticVariables.NoOfItemInBunPlate1]="B1";
				StaticVariables.NoOfItemInBunPlate1=StaticVariables.NoOfItemInBunPlate1+1;
			}
		
			else if(!bunItem2.activeInHierarchy && PlayerPrefs.GetInt("Bun2Unlock")==1)
			{
				StaticVariables.NoOfItemInBunPlate2=0;
				bunItem2.SetActive(true);
				StaticVariables.bunClickCount=StaticVariables.bunClickCount+1;

				for(int i=0;i<OrderPrep2.Length;i++)
				{
					OrderPrep2[i]=string.Empty;
				}

				PattyCollideWithBun2=false;
				OrderPrep2[StaticVariables.NoOfItemInBunPlate2]="B1";
				StaticVariables.NoOfItemInBunPlate2=StaticVariables.NoOfItemInBunPlate2+1;
			}
		
			else if(!bunItem3.activeInHierarchy && PlayerPrefs.GetInt("Bun3Unlock")==1)
			{
				StaticVariables.NoOfItemInBunPlate3=0;
				bunItem3.SetActive(true);

				for(int i=0;i<OrderPrep3.Length;i++)
				{
					OrderPrep3[i]=string.Empty;
				}
				StaticVariables.bunClickCount=StaticVariables.bunClickCount+1;

				PattyCollideWithBun3=false;
				OrderPrep3[StaticVariables.NoOfItemInBunPlate3]="B1";
				StaticVariables.NoOfItemInBunPlate3=StaticVariables.NoOfItemInBunPlate3+1;
			}
		}
	}

	/// <summary>
	/// Serves a customer after 0.1 s. It spawns a bouncing coin at the customer's x, scores star
	/// points and resets the customer by name. It then moves the customer to point5 and hands the
	/// coin to CoinsClickFunction. The coin x set here is later matched against the point slots, so
	/// it must stay the customer's local x.
	/// </summary>
	IEnumerator CharacterPostionSet(GameObject gobject)
	{
		yield return new WaitForSeconds(0.1f);

		GameObject Coins=Instantiate(Resources.Load("Prefabs/Coins"))as GameObject;
		// The parent is set keeping world position, so scale and local position are set explicitly
		// afterwards.
		Coins.transform.SetParent(GameObject.Find("TemGameObj").transform, true);
	
		Coins.AddComponent<TweenScale>();
		((TweenScale)Coins.GetComponent(typeof(TweenScale))).from = new Vector2(0.8f,0.8f);
		((TweenScale)Coins.GetComponent(typeof(TweenScale))).to = new Vector2(1f,1f);
		((TweenScale)Coins.GetComponent(typeof(TweenScale))).duration = 0.5f;
		((TweenScale)Coins.GetComponent(typeof(TweenScale))).style = UITweener.Style.PingPong;
		((TweenScale)Coins.GetComponent(typeof(TweenScale))).method = UITweener.Method.BounceIn;
		Coins.transform.localScale = new Vector3(1,1,1);
		Coins.transform.localPosition= new Vector2(gobject.transform.localPosition.x,-10);

		// Counted before CoinsAdded runs 1.5 s later, so the target check there sees this
		// customer.
		customerHandle=customerHandle+1;
		// Star points come from the fill of the customer's fifth child: 0.7 or more adds 3, 0.35
		// to 0.7 adds 2, 0.01 to 0.35 adds 1, and below 0.01 adds none. For example, a fill of 0.5
		// adds 2.
		if(gobject.transform.GetChild(4).GetComponent<Image>().fillAmount>=0.7f)
		{
			GetStarsFactor=GetStarsFactor+3;
		}
		else if(gobject.transform.GetChild(4).GetComponent<Image>().fillAmount>=0.35f&& gobject.transform.GetChild(4).GetComponent<Image>().fillAmount<=0.7f)
		{
			GetStarsFactor=GetStarsFactor+2;
		}
		else if(gobject.transform.GetChild(4).GetComponent<Image>().fillAmount>=0.01f && gobject.transform.GetChild(4).GetComponent<Image>().fillAmount<=0.35f)
		{
			GetStarsFactor=GetStarsFactor+1;
		}

		print("GetStarsFactor == "+GetStarsFactor+"GetStarsFactor == "+customerHandle);
		// Per-customer reset: stop movement, clear the recipe and its number, set the
		// CancelInvokeCharN pref, and blank children 2 and 3 with the transparent sprite. Child 4
		// is refilled to full and turned green, and the three drink flags are cleared.
		if(gobject.name=="Maincharacter1")
		{

			StaticVariables.customer1Move=false;
			StaticVariables.CustomerRecipes[0]=string.Empty;
			StaticVariables.RecipesNo[0]=0;
			PlayerPrefs.SetInt("CancelInvokeChar1",1);
			gobject.transform.GetChild(1).GetComponent<Image>().enabled=true;
			gobject.transform.GetChild(2).GetComponent<Image>().sprite=Resources.Load<Sprite>("game play/orderDisplay/trans_60x60");
			gobject.transform.GetChild(3).GetComponent<Image>().sprite=Resources.Load<Sprite>("game play/orderDisplay/trans_60x60");
			gobject.transform.GetChild(2).GetComponent<Image>().enabled=true;
			gobject.transform.GetChild(3).GetComponent<Image>().enabled=true;
			gobject.transform.GetChild(4).GetComponent<Image>().fillAmount = 1.00f;
			gobject.transform.GetChild(4).GetComponent<Image>().color = Color.green;
			coffeeCollideChar1=false;
			fantaCollideChar1=false;
			colaCollideChar1=false;

	
		}

		else if(gobject.name=="Maincharacter2")
		{

			StaticVariables.customer2Move=false;
			StaticVariables.CustomerRecipes[1]=string.Empty;
			StaticVariables.RecipesNo[1]=0;
			PlayerPrefs.SetInt("CancelInvokeChar2",1);
			gobject.transform.GetChild(1).GetComponent<Image>().enabled=true;
			gobject.transform.GetChild(2).GetComponent<Image>().sprite=Resources.Load<Sprite>("game play/orderDisplay/trans_60x60");
			gobject.transform.GetChild(3).GetComponent<Image>().sprite=Resources.Load<Sprite>("game play/orderDisplay/trans_60x60");
			gobject.transform.GetChild(2).GetComponent<Image>().enabled=true;
			gobject.transform.GetChild(3).GetComponent<Image>().enabled=true;
			gobject.transform.GetChild(4).GetComponent<Image>().fillAmount = 1.00f;
			gobject.transform.GetChild(4).GetComponent<Image>().color = Color.green;
			coffeeCollideChar2=false;
			fantaCollideChar2=false;
			colaCollideChar2=false;

		}

		else if(gobject.name=="Maincharacter3")
		{

			StaticVariables.customer3Move=false;
			StaticVariables.CustomerRecipes[2]=string.Empty;
			StaticVariables.RecipesNo[2]=0;
			PlayerPrefs.SetInt("CancelInvokeChar3",1);
			gobject.transform.GetChild(1).GetComponent<Image>().enabled=true;
			gobject.transform.GetChild(2).GetComponent<Image>().sprite=Resources.Load<Sprite>("game play/orderDisplay/trans_60x60");
			gobject.transform.GetChild(3).GetComponent<Image>().sprite=Resources.Load<Sprite>("game play/orderDisplay/trans_60x60");
			gobject.transform.GetChild(2).GetComponent<Image>().enabled=true;
			gobject.transform.GetChild(3).GetComponent<Image>().enabled=true;
			gobject.transform.GetChild(4).GetComponent<Image>().fillAmount = 1.00f;
			gobject.transform.GetChild(4).GetComponent<Image>().color = Color.green;
			coffeeCollideChar3=false;
			fantaCollideChar3=false;
			colaCollideChar3=false;

		}
		else if(gobject.name=="Maincharacter4")
		{

			StaticVariables.customer4Move=false;
			StaticVariables.CustomerRecipes[3]=string.Empty;
			StaticVariables.RecipesNo[3]=0;
			PlayerPrefs.SetInt("CancelInvokeChar4",1);
			gobject.transform.GetChild(1).GetComponent<Image>().enabled=true;
			gobject.transform.GetChild(2).GetComponent<Image>().sprite=Resources.Load<Sprite>("game play/orderDisplay/trans_60x60");
			gobject.transform.GetChild(3).GetComponent<Image>().sprite=Resources.Load<Sprite>("game play/orderDisplay/trans_60x60");
			gobject.transform.GetChild(2).GetComponent<Image>().enabled=true;
			gobject.transform.GetChild(3).GetComponent<Image>().enabled=true;
			gobject.transform.GetChild(4).GetComponent<Image>().fillAmount = 1.00f;
			gobject.transform.GetChild(4).GetComponent<Image>().color = Color.green;
			coffeeCollideChar4=false;
			fantaCollideChar4=false;
			colaCollideChar4=false;
		}

		// Set again in CoinsClickFunction, 0.5 s later.
		StaticVariables.lastCustomerTimeIn=GamePlayScript.runningTime+1;
		gobject.transform.localPosition=StaticVariables.point5;

		StartCoroutine("CoinsClickFunction",Coins.gameObject);



	}
	/// <summary>
	/// After 0.5 s, plays the coin particles at the coin's spot with z -170 and schedules
	/// CoinsAdded for 1 s later. Destroy takes effect only at the end of the frame, so the coin's
	/// position can still be read below. The first point, checked 1 to 4, whose x equals the coin's
	/// x is freed; with no exact match, none is. The customer count then drops by one.
	/// </summary>
	IEnumerator CoinsClickFunction(GameObject Coin)
	{
		yield return new WaitForSeconds(0.5f);
		print("ad 1");
		coinsParticle.transform.localPosition=Coin.transform.localPosition;
		coinsParticle.transform.localPosition=new Vector3(Coin.transform.localPosition.x,Coin.transform.localPosition.y,-170);
		print("ad 2");
		coinsParticle.GetComponent<ParticleSystem>().Play();

		print("ad 3");
		Invoke("CoinsAdded",1f);
		Destroy(Coin);
		Vector3 CoinsPosition=Coin.transform.localPosition;

		print("point1 : "+StaticVariables.point1);
		print("point2 : "+StaticVariables.point2);
		print("point3 : "+StaticVariables.point3);
		print("point4 : "+StaticVariables.point4);
		print("CoinsPosition : "+CoinsPosition);
		if(StaticVariables.point1.x==CoinsPosition.x)
		{
			StaticVariables.point1occupy=false;
			print("P1");
		}
		else if(StaticVariables.point2.x==CoinsPosition.x)
		{
			StaticVariables.point2occupy=false;
			print("P2");
		}
		else if(StaticVariables.point3.x==CoinsPosition.x)
		{
			StaticVariables.point3occupy=false;
			print("P3");
		}
		else if(StaticVariables.point4.x==CoinsPosition.x)
		{
			StaticVariables.point4occupy=false;
			print("P4");
		}
		StaticVariables.customerIn--;
		StaticVariables.lastCustomerTimeIn=GamePlayScript.runningTime+1;
	}
		


	/// <summary>
	/// Adds the pending coins to the totals and checks the level. Below level 9 the amount is
	/// halved by integer division, so 25 becomes 12; from level 9 on it is kept whole.
	/// </summary>
	void CoinsAdded()
	{
		if(StaticVariables.LevelSelect>=9)
		{
			CoinsEarned=CoinsEarned;
		}
		else
		{
			CoinsEarned=CoinsEarned/2;
		}
		PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+CoinsEarned);
		StaticVariables.CoinsEarnedInLevel=StaticVariables.CoinsEarnedInLevel+CoinsEarned;

		// "{0:00}" pads to two digits, so 7 shows as 07, while larger numbers show in full.
		GameObject.Find("GreenText").GetComponent<Text>().text =string.Format("{0:00}",customerHandle);
		GameObject.Find("AccCoins").GetComponent<Text>().text =string.Format("{0:00}",PlayerPrefs.GetInt("TotalCoins"));
		GameObject.Find("levelCoins").GetComponent<Text>().text =string.Format("{0:00}",StaticVariables.CoinsEarnedInLevel);




		// Reached when the served count equals the level's target. Levels 5, 7, 8, 10 and 11
		// complete on the count alone. Levels 1-4, 6, 9, 12, 14, 16, 18 and 19 also need the
		// level's coin target; otherwise the fail popup shows unless the level is already done.
		// For example, 40 coins against a target of 50 fails.
		if(customerHandle==CustomerServeTargetInLevel[StaticVariables.LevelSelect-1])
		{

			if(StaticVariables.LevelSelect==5 || StaticVariables.LevelSelect==8 || StaticVariables.LevelSelect==11)
			{
				LevelDonePopupAnimation();	
			}

			else if (StaticVariables.LevelSelect==7 || StaticVariables.LevelSelect==10) 
			{
				LevelDonePopupAnimation();	

			}
			else if(StaticVariables.LevelSelect>=1 && StaticVariables.LevelSelect<=6 || StaticVariables.LevelSelect==9 || StaticVariables.LevelSelect==12 || StaticVariables.LevelSelect==14 || StaticVariables.LevelSelect==16 || StaticVariables.LevelSelect==18 || StaticVariables.LevelSelect==19)
			{
				// An enabled TransBg means the completion popup is already up, so it is not shown
				// twice.
				if(StaticVariables.CoinsEarnedInLevel>=StaticVariables.LevelTarget[StaticVariables.LevelSelect-1] && !GameObject.Find("TransBg").GetComponent<Image>().enabled) 
				{
					LevelDonePopupAnimation();
				}
				else
				{ 
					print("Level Failed becasue u didnot get Enough Coins With Your Customers== "+StaticVariables.CoinsEarnedInLevel);
					if(!LevelDone)
						_gameManagerScript.LevelFailPopupAnimation();
				}
				

			}

		}
		// Levels 13, 15, 17 and 20 finish on coins alone and are checked after every customer,
		// since their serve target of 0 never matches.
		if (StaticVariables.LevelSelect==15 || StaticVariables.LevelSelect==13 || StaticVariables.LevelSelect==17 || StaticVariables.LevelSelect==20) 
		{
			if(!GameObject.Find("TransBg").GetComponent<Image>().enabled && StaticVariables.CoinsEarnedInLevel>=StaticVariables.LevelTarget[StaticVariables.LevelSelect-1])
				LevelDonePopupAnimation(); 
		}

		// Cleared so coins from this serve are not counted again on the next one.
		CoinsEarned=0;

	}

	/// <summary>
	/// Marks the level done first, so CoinsAdded cannot fail it later, then unlocks the next level.
	/// It fills the popup with the target, level coins and total coins and slides it in from x 1095
	/// to 0 in 0.5 s. Grill timers are paused through the shared flag before SetStars starts.
	/// </summary>
	void LevelDonePopupAnimation()
	{

		LevelDone=true;
		UnlockLevels();
		
		if(StaticVariables.LevelSelect==20)
		{
			// GameObject.Find only returns active objects, so Next must still be active when this
			// runs.
			GameObject.Find("NextButton").SetActive(false);
		}
		GameObject.Find("LevelCompletePopup").transform.GetChild(0).GetComponent<Text>().text=string.Format("{0:00}",StaticVariables.LevelTarget[StaticVariables.LevelSelect-1]);
		GameObject.Find("LevelCompletePopup").transform.GetChild(1).GetComponent<Text>().text=string.Format("{0:00}",StaticVariables.CoinsEarnedInLevel);
		GameObject.Find("LevelCompletePopup").transform.GetChild(2).GetComponent<Text>().text=string.Format("{0:00}",PlayerPrefs.GetInt("TotalCoins"));

		GameObject.Find("TransBg").GetComponent<Image>().enabled=true;
		GameObject.Find("LevelCompletePopup").AddComponent<TweenPosition>();
		GameObject.Find("LevelCompletePopup").GetComponent<TweenPosition>().from = new Vector3(1095,-53,0);
		GameObject.Find("LevelCompletePopup").GetComponent<TweenPosition>().to = new Vector3(0,-53,0);
		GameObject.Find("LevelCompletePopup").GetComponent<TweenPosition>().duration = 0.5f;
		GameObject.Find("LevelCompletePopup").GetComponent<TweenPosition>().method = UITweener.Method.BounceIn;
		GameObject.Find("LevelCompletePopup").GetComponent<TweenPosition>().enabled=true;
		StaticVariables.PauseCharacterAnimAndTime=true;
		StartCoroutine("SetStars");

	}
		
	/// <summary>
	/// Applies only to category 1. For levels 1-19, index LevelSelect is the next level's slot:
	/// finishing level 3 sets index 3, which is level 4, and saves the array. Level 20 instead sets
	/// the second-category and category-done prefs.
	/// </summary>
	void UnlockLevels()
	{
		if(StaticVariables.CatergorySelect==1)
		{	
			
			if(StaticVariables.LevelSelect<=19)
			{
				print("Level Unlock:::   "+(StaticVariables.LevelSelect+1));
				StaticVariables.Category1Unlock[StaticVariables.LevelSelect]=1;
				PlayerPrefsX.SetIntArray("Catergory1Unlock",StaticVariables.Category1Unlock);
			}
			else if(StaticVariables.LevelSelect==20)
			{
				PlayerPrefs.SetInt("SecondCategory",1);
				PlayerPrefs.SetInt("Category1Done",1);
			}
		}

	}
	/// <summary>
	/// Stars compare GetStarsFactor with the best possible customerHandle*3: above 0.7 gives 3,
	/// above 0.4 gives 2, above 0.01 gives 1. For example, 4 customers scoring 3, 3, 2, 1 give 9/12
	/// = 0.75, which is 3 stars; scores of 2, 2, 1, 1 give 6/12 = 0.5, which is 2.
	/// </summary>
	IEnumerator SetStars()
	{
		yield return new WaitForSeconds(0.2f);

		if((float)GetStarsFactor/(customerHandle*3)>0.7f)
		{
			NoOFSTars=3;
		}

		else if((float)GetStarsFactor/(customerHandle*3)>0.4f)
		{
			NoOFSTars=2;


		}
		else if((float)GetStarsFactor/(customerHandle*3)>0.01f)
		{
			NoOFSTars=1;

		}

		print("Stars FActor == "+(float)GetStarsFactor/(customerHandle*3));
		// UnlockLevels has already run, so this reads the current level's own unlock flag. If it
		// is set, a new count is kept only when it is higher; otherwise the new count is written
		// as is.
		if(StaticVariables.Category1Unlock[StaticVariables.LevelSelect-1]==1)
		{
			if(StaticVariables.Category1Stars[StaticVariables.LevelSelect-1]<NoOFSTars)
			{
				StaticVariables.Category1Stars[StaticVariables.LevelSelect-1]=NoOFSTars;
			}
		}
		else
		{
			StaticVariables.Category1Stars[StaticVariables.LevelSelect-1]=NoOFSTars;
		}

		PlayerPrefsX.SetIntArray("Catergory1Stars",StaticVariables.Category1Stars);

		// Pops each earned star, children 5 onward of the popup, one every 0.2 s.
		for(int i=0;i<NoOFSTars;i++)
		{
			yield return new WaitForSeconds(0.2f);

			iTween.ScaleTo(GameObject.Find("LevelCompletePopup").transform.GetChild(i+5).gameObject,iTween.Hash("time",0.5f,"scale",Vector3.one,"easeType",iTween.EaseType.easeInBounce));
		}
		yield return new WaitForSeconds(0.3f);
		// Called 0.3 s after the last star has started to scale.
		AdsController._AdsController.ON_SUCCESS();

	}

}
