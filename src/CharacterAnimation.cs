/*
 * Animates a character Image by loading numbered sprites from Resources every 0.1 s after a 0.5 s
 * delay. It picks the Happy, Normal or Angry folder from the fill amount of child 1's Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterAnimation : MonoBehaviour {

	public int Character;
	int SpriteIndex =1;
	bool PlayForward = true;

	// Use this for initialization
	void Start () {
		 InvokeRepeating ("AnimationPlay", 0.5f,0.1f);		
	}

	void AnimationPlay(){

		// A fill of 0.6 or more shows Happy, 0.2 up to 0.6 shows Normal, and above 0.05 shows
		// Angry and turns the bar red. At 0.05 or less the sprite stays as it is, but the index
		// still advances.
		if(gameObject.transform.GetChild(1).GetComponent<Image>().fillAmount >= 0.6f){
			gameObject.GetComponent<Image>().sprite =  Resources.Load<Sprite>("GameplayCharacters/Charachter"+Character+"/Happy/"+SpriteIndex);

		}else if(gameObject.transform.GetChild(1).GetComponent<Image>().fillAmount >= 0.2f && gameObject.transform.GetChild(1).GetComponent<Image>().fillAmount < 0.6f){
			gameObject.GetComponent<Image>().sprite =  Resources.Load<Sprite>("GameplayCharacters/Charachter"+Character+"/Normal/"+SpriteIndex);

		}else if(gameObject.transform.GetChild(1).GetComponent<Image>().fillAmount > 0.05f){
			gameObject.transform.GetChild(1).GetComponent<Image>().color = Color.red;
			gameObject.GetComponent<Image>().sprite =  Resources.Load<Sprite>("GameplayCharacters/Charachter"+Character+"/Angry/"+SpriteIndex);
		}

		if (PlayForward) {
			SpriteIndex++;
		} else {
			SpriteIndex--;
		}
		// The index ping-pongs, loading frames 1 up to 10 and back down to 1.
		if (SpriteIndex == 10) {
			PlayForward = false;
		} else if (SpriteIndex == 1) {
			PlayForward = true;
		}
	}

	void StopAnim(){
		CancelInvoke ("AnimationPlay");
	}

	// Update is called once per frame
	void Update () {
	
	}
}
