using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes each title letter hop in turn on the loading screen.
/// </summary>
public class LoadingScreenAnimations : MonoBehaviour {
    public GameObject[] letters;
    private TweenPosition tween;

	// Use this for initialization
	void Start () {
        // A zero delay puts the start after the calls in this frame.
        Invoke("LoadingAnimationStart", 0f);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void LoadingAnimationStart()
    {
        StartCoroutine("LoadingAnimation");
    }

    IEnumerator LoadingAnimation()
    {
        yield return new WaitForSeconds(.1f);
        for (int i = 0; i < letters.Length; i++)
        {
            // Up 12 units in 0.05 s; the tween is destroyed after that, so the letter stays
            // wherever it reached.
            Vector3 start = letters[i].transform.localPosition;
            tween = letters[i].AddComponent<TweenPosition>();
            tween.from = letters[i].transform.localPosition;
                tween.to = new Vector3(letters[i].transform.localPosition.x, letters[i].transform.localPosition.y + 12, letters[i].transform.localPosition.z);
                tween.duration = 0.05f;
            tween.enabled = true;
            yield return new WaitForSeconds(.05f);
            Destroy(tween);
            yield return new WaitForSeconds(.01f);
            // The drop starts from the letter's current spot and ends where the letter began, even
            // if the rise was cut short.
            tween = letters[i].AddComponent<TweenPosition>();
            tween.from = letters[i].transform.localPosition;
            tween.to = start;
            tween.duration = 0.05f;
            tween.enabled = true;
            yield return new WaitForSeconds(.05f);
            Destroy(tween);

        }

    }

}
