/*
 * Steps a tutorial overlay through a fixed series of hint screens and then closes it into the task
 * popup. PointerDown receives the pressed RectTransform and acts only on TransBgTuts when it is
 * not tagged NotMove. It finds the first enabled image among hint1 to hint8, in that order, swaps
 * the overlay sprite for one loaded from Resources and enables the next hint. The last hint, or
 * skipButtonClicked at any point, hides the overlay, re-enables the TransBg image and shows
 * TaskPopup with its TweenScale enabled. The only record of progress is which hint image is
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollisionCheck : MonoBehaviour {
    public GameObject TransBg;
     public GameObject TransBgTuts;
	 public GameObject TaskPopup;

    /// <summary>
    /// Leaves the tutorial without paging. The end state matches tapping past hint8, except that
    /// the hint images stay as they were.
    /// </summary>
    public void skipButtonClicked()
    {
        TransBgTuts.SetActive(false);
        // GameObject.Find only sees active objects, so TransBg must be active here or this line
        // throws a NullReferenceException.
        GameObject.Find("TransBg").GetComponent<Image>().enabled = true;
		TaskPopup.SetActive(true);
		TaskPopup.GetComponent<TweenScale>().enabled=true;
    }

    /// <summary>
    /// Only TransBgTuts reacts, and a NotMove tag on it blocks paging. Each tap advances exactly
    /// one step, because the else-if chain stops at the first enabled hint.
    /// </summary>
    public void PointerDown(RectTransform image)
    {
        if (image.name == "TransBgTuts" && image.gameObject.tag != "NotMove")
        {
           
            print("Inhints");
            // The order of the checks matters: if two hints were enabled, the lower-numbered one
            // wins. Each hint object must be active for Find to return it, or the lookup throws.
            if (GameObject.Find("hint1").GetComponent<Image>().enabled == true)
            {
                // Resources.Load looks under a Resources folder and returns null when no sprite
                // exists at that path, which leaves the overlay without a sprite. For example,
                // with hint1 showing, a tap loads "Hints/2" and enables hint2.
                TransBgTuts.GetComponent<Image>().sprite = Resources.Load<Sprite>("Hints/2");
                GameObject.Find("hint1").GetComponent<Image>().enabled = false;
                GameObject.Find("hint2").GetComponent<Image>().enabled = true;
                GameObject.Find("hint3").GetComponent<Image>().enabled = false;
                GameObject.Find("hint4").GetComponent<Image>().enabled = false;
                GameObject.Find("hint5").GetComponent<Image>().enabled = false;
                GameObject.Find("hint6").GetComponent<Image>().enabled = false;
                GameObject.Find("hint7").GetComponent<Image>().enabled = false;
            }

            else if (GameObject.Find("hint2").GetComponent<Image>().enabled == true)
            {
                TransBgTuts.GetComponent<Image>().sprite = Resources.Load<Sprite>("Hints/3");
                GameObject.Find("hint2").GetComponent<Image>().enabled = false;
                GameObject.Find("hint1").GetComponent<Image>().enabled = false;
                GameObject.Find("hint3").GetComponent<Image>().enabled = true;
                GameObject.Find("hint4").GetComponent<Image>().enabled = false;
                GameObject.Find("hint5").GetComponent<Image>().enabled = false;
                GameObject.Find("hint6").GetComponent<Image>().enabled = false;
                GameObject.Find("hint7").GetComponent<Image>().enabled = false;

            }

            else if (GameObject.Find("hint3").GetComponent<Image>().enabled == true)
            {
                TransBgTuts.GetComponent<Image>().sprite = Resources.Load<Sprite>("Hints/4");
                GameObject.Find("hint3").GetComponent<Image>().enabled = false;
                GameObject.Find("hint1").GetComponent<Image>().enabled = false;
                GameObject.Find("hint2").GetComponent<Image>().enabled = false;
                GameObject.Find("hint4").GetComponent<Image>().enabled = true;
                GameObject.Find("hint5").GetComponent<Image>().enabled = false;
                GameObject.Find("hint6").GetComponent<Image>().enabled = false;
                GameObject.Find("hint7").GetComponent<Image>().enabled = false;

            }

            else if (GameObject.Find("hint4").GetComponent<Image>().enabled == true)
            {
                TransBgTuts.GetComponent<Image>().sprite = Resources.Load<Sprite>("Hints/5");
                GameObject.Find("hint4").GetComponent<Image>().enabled = false;
                GameObject.Find("hint1").GetComponent<Image>().enabled = false;
                GameObject.Find("hint2").GetComponent<Image>().enabled = false;
                GameObject.Find("hint3").GetComponent<Image>().enabled = false;
                GameObject.Find("hint5").GetComponent<Image>().enabled = true;
                GameObject.Find("hint6").GetComponent<Image>().enabled = false;
                GameObject.Find("hint7").GetComponent<Image>().enabled = false;

            }

            else if (GameObject.Find("hint5").GetComponent<Image>().enabled == true)
            {
                TransBgTuts.GetComponent<Image>().sprite = Resources.Load<Sprite>("Hints/6");
                GameObject.Find("hint5").GetComponent<Image>().enabled = false;
                GameObject.Find("hint1").GetComponent<Image>().enabled = false;
                GameObject.Find("hint2").GetComponent<Image>().enabled = false;
                GameObject.Find("hint3").GetComponent<Image>().enabled = false;
                GameObject.Find("hint4").GetComponent<Image>().enabled = false;
                GameObject.Find("hint6").GetComponent<Image>().enabled = true;
                GameObject.Find("hint7").GetComponent<Image>().enabled = false;

            }

            else if (GameObject.Find("hint6").GetComponent<Image>().enabled == true)
            {
                // After hint6 the sprite paths stop following the hint numbers: "Hints/candies"
                // goes with hint7 and "Hints/Burger" with hint8.
                TransBgTuts.GetComponent<Image>().sprite = Resources.Load<Sprite>("Hints/candies");
                GameObject.Find("hint5").GetComponent<Image>().enabled = false;
                GameObject.Find("hint1").GetComponent<Image>().enabled = false;
                GameObject.Find("hint2").GetComponent<Image>().enabled = false;
                GameObject.Find("hint3").GetComponent<Image>().enabled = false;
                GameObject.Find("hint4").GetComponent<Image>().enabled = false;
                GameObject.Find("hint6").GetComponent<Image>().enabled = false;
                GameObject.Find("hint7").GetComponent<Image>().enabled = true;
            }

            else if (GameObject.Find("hint7").GetComponent<Image>().enabled == true)
            {
                TransBgTuts.GetComponent<Image>().sprite = Resources.Load<Sprite>("Hints/Burger");
                GameObject.Find("hint5").GetComponent<Image>().enabled = false;
                GameObject.Find("hint1").GetComponent<Image>().enabled = false;
                GameObject.Find("hint2").GetComponent<Image>().enabled = false;
                GameObject.Find("hint3").GetComponent<Image>().enabled = false;
                GameObject.Find("hint4").GetComponent<Image>().enabled = false;
                GameObject.Find("hint6").GetComponent<Image>().enabled = false;
                GameObject.Find("hint7").GetComponent<Image>().enabled = false;
                GameObject.Find("hint8").GetComponent<Image>().enabled = true;
            }

            else if (GameObject.Find("hint8").GetComponent<Image>().enabled == true)
            {
                // Last step: the sprite is left unchanged, every hint is hidden and the overlay
                // closes the same way skipButtonClicked closes it.
                GameObject.Find("hint5").GetComponent<Image>().enabled = false;
                GameObject.Find("hint1").GetComponent<Image>().enabled = false;
                GameObject.Find("hint2").GetComponent<Image>().enabled = false;
                GameObject.Find("hint3").GetComponent<Image>().enabled = false;
                GameObject.Find("hint4").GetComponent<Image>().enabled = false;
                GameObject.Find("hint6").GetComponent<Image>().enabled = false;
                GameObject.Find("hint7").GetComponent<Image>().enabled = false;
                GameObject.Find("hint8").GetComponent<Image>().enabled = false;
                
				TaskPopup.SetActive(true);
				TaskPopup.GetComponent<TweenScale>().enabled=true;
                GameObject.Find("TransBg").GetComponent<Image>().enabled = true;
                // Deactivated last, because once inactive TransBgTuts can no longer be found by
                // GameObject.Find and receives no further pointer events.
                TransBgTuts.SetActive(false);
            }


        }

    
  }

}
