using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class TouchTools : MonoBehaviour
{

    /// <summary>
    /// The burger kitchen's dragged item, shared by all instances. The drop scripts read it in their
    /// Update on the frame the pointer is released, so it stays set through that frame.
    /// </summary>
    public static GameObject imageToMove;
    public static bool checkDrag;
    public GameObject movingCheese, movingSalid;

    // Where each item rests, in its parent's space: the same spots the drop and dustbin scripts put
    // the items back to.
    static readonly Dictionary<string, Vector3> homes = new Dictionary<string, Vector3>
    {
        { "pattyItem1", new Vector3(31f, -59f, 0f) }, { "pattyItem2", new Vector3(15f, -1f, 0f) }, { "pattyItem3", new Vector3(-3f, 55f, 0f) },
        { "steakItem1", new Vector3(-58.5f, -27f, 0f) }, { "steakItem2", new Vector3(-79.8f, 30f, 0f) },
        { "breadItem1", new Vector3(42f, 2f, 0f) }, { "breadItem2", new Vector3(38.7f, 61.7f, 0f) }, { "breadItem3", new Vector3(35.4f, 119.7f, 0f) },
        { "bunItem1", new Vector3(65f, 1f, 0f) }, { "bunItem2", new Vector3(64.2f, 61f, 0f) }, { "bunItem3", new Vector3(64.4f, 125f, 0f) },
        { "friesItem1", new Vector3(49f, -20f, 0f) }, { "friesItem2", new Vector3(-37f, -19f, 0f) }, { "friesItem3", new Vector3(-111.6f, -9.6f, 0f) },
        { "colaGlass", new Vector3(86f, 23f, 0f) }, { "fantaGlass", new Vector3(86f, 23f, 0f) }, { "coffeeCup", new Vector3(14f, 32f, 0f) },
        { "movingCheese", new Vector3(216f, -154f, 0f) }, { "movingSalid", new Vector3(216f, -154f, 0f) }, { "Candy", new Vector3(-498f, -146f, 0f) },
    };

    /// <summary>
    /// Begins the drag. Plates, patties, chicken, fries and drinks drag themselves; the cheese and
    /// salad icons and the candy jar stay put and drag a copy. Anything tagged "NotMove" (raw,
    /// placed, served, binned or refilling) is not picked up.
    /// </summary>
    public void BeginDrag(RectTransform image)
    {
        imageToMove = null;
        if (image.tag == "NotMove")
        {
            return;
        }
        if (image.name == "CheeseIcon")
        {
            imageToMove = movingCheese;
        }
        else if (image.name == "SaladIcon")
        {
            imageToMove = movingSalid;
        }
        else if (image.name == "candyHealthJar")
        {
            imageToMove = GameObject.Find("Candy");
        }
        else if (homes.ContainsKey(image.name))
        {
            imageToMove = image.gameObject;
        }

        if (imageToMove && imageToMove.tag == "NotMove")
        {
            imageToMove = null;
        }
        else if (imageToMove)
        {
            // A cooked patty or steak bobs in an endless tween, which would hold it in place.
            iTween.Stop(imageToMove);
            if (imageToMove != image.gameObject)
            {
                imageToMove.GetComponent<Image>().enabled = true;
            }
            imageToMove.transform.SetAsLastSibling();
        }
    }

    /// <summary>
    /// The item follows the pointer. An item the dustbin or a customer took during the drag is
    /// tagged "NotMove" and is let go.
    /// </summary>
    public void Drag(RectTransform image)
    {
        if (!imageToMove || image.tag == "NotMove" || imageToMove.tag == "NotMove")
        {
            imageToMove = null;
            return;
        }
        if (image.name != "candyHealthJar")
        {
            checkDrag = true;
        }
        imageToMove.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
        imageToMove.transform.SetSiblingIndex(100);
    }

    /// <summary>
    /// Snaps the released item home with a 0.25 s local tween, which starts on the next frame, so
    /// the drop scripts still find it where it was let go. Items they took are tagged "NotMove" or
    /// hidden and stay where those scripts put them; the copies are hidden after the snap-back.
    /// </summary>
    public void EndDeag(RectTransform image)
    {
        if (!imageToMove || image.tag == "NotMove" || imageToMove.tag == "NotMove" || !imageToMove.activeInHierarchy)
        {
            return;
        }
        iTween.MoveTo(imageToMove, iTween.Hash("position", homes[imageToMove.name], "time", 0.25, "islocal", true));
        if (imageToMove == movingCheese || imageToMove == movingSalid || imageToMove.name == "Candy")
        {
            StartCoroutine("DisableMovingImage", imageToMove);
        }
    }

    IEnumerator DisableMovingImage(GameObject image)
    {
        yield return new WaitForSeconds(0.25f);
        image.GetComponent<Image>().enabled = false;
    }
}
