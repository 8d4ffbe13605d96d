/*
 * Reacts when a GameObject named Candy enters this object's 2D trigger. If this object is one of
 * four named characters and the candy count saved in PlayerPrefs under CandiesCount is positive,
 * it fills a status Image green and runs CandiesReset. That coroutine hides the candy and plays
 * particles at the character. It then lowers the saved count, refreshes the counter text, hides
 * the jar at zero, and tweens the candy back before re-enabling its collider.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CandyIncreaseHealth : MonoBehaviour {

	/// <summary>
	/// CandyPartilces, CandyJar and CandyText are read only by CandiesReset, and all three must be
	/// assigned before a candy is accepted.
	/// </summary>
	public GameObject CandyPartilces;
	/// <summary>
	/// Chooses which child holds the status Image: 2 means child 3 of child 0, and any other value
	/// means child 4.
	/// </summary>
	public int Category;
	public GameObject CandyJar;
	public GameObject CandyText;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D collisionObject){
		print("Colliding ==="+collisionObject.gameObject.name+"gameobj  == "+gameObject.name);

		if (collisionObject.gameObject.name == "Candy") {

			// iTween.Count stays above zero while the candy is still sliding back from an earlier
			// CandiesReset, so a candy in flight is ignored.
			if(iTween.Count(collisionObject.gameObject) <= 0){

					print("Inn Colliding ==="+collisionObject.gameObject.name+"gameobj  == "+gameObject.name);

					// The four character branches run identical steps and differ only in the name
					// tested, so a change to one must be repeated in all of them. The count is
					// checked here but only lowered 0.3 s later in CandiesReset.
					if (gameObject.name == "Maincharacter1" && PlayerPrefs.GetInt ("CandiesCount") > 0) {
							collisionObject.tag = "NotMove";
							if (Category == 2) {
									gameObject.transform.GetChild (0).GetChild (3).GetComponent<Image> ().color = Color.green;
									gameObject.transform.GetChild (0).GetChild (3).GetComponent<Image> ().fillAmount = 1;
							} else {
									gameObject.transform.GetChild (4).GetComponent<Image> ().color = Color.green;
									gameObject.transform.GetChild (4).GetComponent<Image> ().fillAmount = 1;
							}
							// Started by name, so this string must match the CandiesReset method.
							// The candy's collider is switched off at once inside it, which stops
							// the same candy from triggering again.
							StartCoroutine ("CandiesReset", collisionObject.gameObject);
					} else if (gameObject.name == "Maincharacter2" && PlayerPrefs.GetInt ("CandiesCount") > 0) {
							collisionObject.tag = "NotMove";
							if (Category == 2) {
									gameObject.transform.GetChild (0).GetChild (3).GetComponent<Image> ().color = Color.green;
									gameObject.transform.GetChild (0).GetChild (3).GetComponent<Image> ().fillAmount = 1;
							} else {
									gameObject.transform.GetChild (4).GetComponent<Image> ().color = Color.green;
									gameObject.transform.GetChild (4).GetComponent<Image> ().fillAmount = 1;
							}
							StartCoroutine ("CandiesReset", collisionObject.gameObject);
					} else if (gameObject.name == "Maincharacter3" && PlayerPrefs.GetInt ("CandiesCount") > 0) {
							collisionObject.tag = "NotMove";
							if (Category == 2) {
									gameObject.transform.GetChild (0).GetChild (3).GetComponent<Image> ().color = Color.green;
									gameObject.transform.GetChild (0).GetChild (3).GetComponent<Image> ().fillAmount = 1;
							} else {
									gameObject.transform.GetChild (4).GetComponent<Image> ().color = Color.green;
									gameObject.transform.GetChild (4).GetComponent<Image> ().fillAmount = 1;
							}
							StartCoroutine ("CandiesReset", collisionObject.gameObject);
					} else if (gameObject.name == "Maincharacter4" && PlayerPrefs.GetInt ("CandiesCount") > 0) {
							collisionObject.tag = "NotMove";
							if (Category == 2) {
									gameObject.transform.GetChild (0).GetChild (3).GetComponent<Image> ().color = Color.green;
									gameObject.transform.GetChild (0).GetChild (3).GetComponent<Image> ().fillAmount = 1;
							} else {
									gameObject.transform.GetChild (4).GetComponent<Image> ().color = Color.green;
									gameObject.transform.GetChild (4).GetComponent<Image> ().fillAmount = 1;
							}
							StartCoroutine ("CandiesReset", collisionObject.gameObject);
					}

			}
		}
	}

	IEnumerator CandiesReset(GameObject obj){
			// Timeline: at 0 s the candy is hidden and its collider is off. At 0.3 s the count
			// drops and the return tween starts. At 0.6 s the tag is cleared and the collider
			// comes back.
			obj.GetComponent<BoxCollider2D> ().enabled = false;
			obj.GetComponent<Image> ().enabled = false;
			CandyPartilces.GetComponent<RectTransform>().anchoredPosition = gameObject.transform.localPosition;
			CandyPartilces.GetComponent<ParticleSystem>().Play();
			yield return new WaitForSeconds (0.3f);
			PlayerPrefs.SetInt ("CandiesCount", (PlayerPrefs.GetInt ("CandiesCount")-1));
			CandyText.GetComponent<Text>().text= PlayerPrefs.GetInt("CandiesCount").ToString();
			// For example, a count of 1 becomes 0 here, so the jar is deactivated.
			if(PlayerPrefs.GetInt ("CandiesCount") <= 0){
				CandyJar.SetActive(false);
			}
			// Sends the candy to local (-498, -146, 0) over 0.25 s. The following 0.3 s wait lets
			// this tween end before the collider is re-enabled.
			iTween.MoveTo(obj, iTween.Hash("position",new Vector3(-498f,-146,0f),"time",0.25,"islocal",true));
			yield return new WaitForSeconds (0.3f);
			obj.tag = "Untagged";
			obj.GetComponent<BoxCollider2D> ().enabled = true;
	}
}
