/*
 * Holds one static bool, false by default, shared application-wide.
 */
using UnityEngine;

public class CheckDragColl : MonoBehaviour {

	public static bool isCollide =false;
}
