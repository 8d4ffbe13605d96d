using UnityEngine;
using System.Collections;

/// <summary>
/// Held by each kitchen scene; Home, Next and Replay stop its running coroutines before the scene
/// is left.
/// </summary>
public class Exit : MonoBehaviour {

	public void StopIEnum(){
		StopAllCoroutines ();
	}
}
