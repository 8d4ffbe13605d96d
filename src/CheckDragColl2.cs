/*
 * Exposes one static collision flag, isCollide, which starts false.
 */
using UnityEngine;

public class CheckDragColl2 : MonoBehaviour
{

    public static bool isCollide = false;


}
