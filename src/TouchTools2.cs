/*
 * Moves UI images under the pointer and sends them to fixed resting spots. BeginDrag, Drag and
 * EndDeag are called in that order for one gesture, each given the touched RectTransform.
 * BeginDrag picks the GameObject that follows the pointer by the touched object's exact name and
 * stores it in the static imageToMove, which the other two methods read. For ingredient icons and
 * the candy jar, a separate overlay object is shown and moved instead of the icon, and EndDeag
 * hides it again through the DisableMovingImage coroutine after its return tween. Objects tagged
 * "NotMove" are ignored in every method.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// Start and Update are empty, so all behaviour comes from the drag methods being called and from
/// the DisableMovingImage coroutine.
/// </summary>
public class TouchTools2 : MonoBehaviour
{

    /// <summary>
    /// Static, so one value is shared by every TouchTools2 and by any other code reading it.
    /// BeginDrag sets it and nothing here clears it, so after a drop it still points at the last
    /// dragged object, and a BeginDrag that matches no branch leaves it unchanged.
    /// </summary>
    public static GameObject imageToMove;
    /// <summary>
    /// Overlay objects with an Image component that BeginDrag shows and moves in place of the
    /// matching ingredient icon; friesCounter is only reordered, in EndDeag, so that it draws above
    /// a returning fries item.
    /// </summary>
    public GameObject movingKetchup, movingCheese, movingOlive, movingCapricum, movingPeproni, movingChicken, friesCounter;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Begins the drag.
    /// </summary>
    /// <param name="image">Image.</param>
    public void BeginDrag(RectTransform image)
    {

        // Every branch also requires the tag not to be "NotMove", and names must match exactly,
        // including case; a tagged or unlisted object falls through every branch without touching
        // imageToMove.
        if (image.name == "circularPizza1" && image.tag != "NotMove")
        {
           
            // Raw pizzas, shake glasses and fries items move themselves rather than an overlay.
            imageToMove = image.transform.gameObject;

        }

        else if (image.name == "circularPizza2" && image.tag != "NotMove")
        {
            imageToMove = image.transform.gameObject;
        }


        else if (image.name == "squarePizza1" && image.tag != "NotMove")
        {
            imageToMove = image.transform.gameObject;
        }


        else if (image.name == "squarePizza2" && image.tag != "NotMove")
        {
            imageToMove = image.transform.gameObject;
        }



        else if (image.name == "cheeseIcon" && image.tag != "NotMove")
        {
            // The icon itself stays put; the overlay object follows the pointer, and enabling its
            // Image makes it visible for the drag until EndDeag disables it again.
            imageToMove = movingCheese.gameObject;

            imageToMove.GetComponent<Image>().enabled = true;
        }


        else if (image.name == "tomatoIcon" && image.tag != "NotMove")
        {

            imageToMove = movingKetchup.gameObject;
            imageToMove.GetComponent<Image>().enabled = true;
        }



        else if (image.name == "oliveIcon" && image.tag != "NotMove")
        {
            imageToMove = movingOlive.gameObject;
            imageToMove.GetComponent<Image>().enabled = true;
        }






        else if (image.name == "CapricumIcon" && image.tag != "NotMove")
        {
            imageToMove = movingCapricum.gameObject;
            imageToMove.GetComponent<Image>().enabled = true;
        }


        else if (image.name == "MeatIcon" && image.tag != "NotMove")
        {

            imageToMove = movingChicken.gameObject;
            imageToMove.GetComponent<Image>().enabled = true;



        }


        else if (image.name == "PepproniIcon" && image.tag != "NotMove")
        {
            print(image.name);
            imageToMove = movingPeproni.gameObject;

            imageToMove.GetComponent<Image>().enabled = true;



        }



        else if (image.name == "circularPizzaBaked1" && image.tag != "NotMove")
        {
            // Picking up a baked pizza raises its StaticVariables2 flag; nothing in this class
            // sets it back to false.
            StaticVariables2.trackCircularBakedPizza1 = true;
            imageToMove = image.transform.gameObject;
            // Index 16 is set here, but the SetAsLastSibling at the end of the method runs
            // afterwards and decides the final draw order.
            imageToMove.transform.SetSiblingIndex(16);
        }


        else if (image.name == "circularPizzaBaked2" && image.tag != "NotMove")
        {
            StaticVariables2.trackCircularBakedPizza2 = true;
            imageToMove = image.transform.gameObject;
            imageToMove.transform.SetSiblingIndex(16);

        }


        else if (image.name == "squredPizzaBaked1" && image.tag != "NotMove")
        {
            StaticVariables2.trackSquaredBakedPizza1 = true;
            imageToMove = image.transform.gameObject;
            imageToMove.transform.SetSiblingIndex(16);

        }

        else if (image.name == "squredPizzaBaked2" && image.tag != "NotMove")
        {
            StaticVariables2.trackSquaredBakedPizza2 = true;
            imageToMove = image.transform.gameObject;
            imageToMove.transform.SetSiblingIndex(16);

        }


        else if (image.name == "ReservedCircularPizza1" && image.tag != "NotMove")
        {
            // Reserved pizzas move themselves and raise no flag.
            imageToMove = image.transform.gameObject;
            imageToMove.transform.SetSiblingIndex(16);

        }

        else if (image.name == "ReservedCircularPizza2" && image.tag != "NotMove")
        {
            imageToMove = image.transform.gameObject;
            imageToMove.transform.SetSiblingIndex(16);

        }


        else if (image.name == "ReservedSquaredPizza1" && image.tag != "NotMove")
        {
            imageToMove = image.transform.gameObject;
            imageToMove.transform.SetSiblingIndex(16);

        }


        else if (image.name == "ReservedSquaredPizza2" && image.tag != "NotMove")
        {
            imageToMove = image.transform.gameObject;
            imageToMove.transform.SetSiblingIndex(16);

        }


        else if (image.name == "shakeGlass1" && image.tag != "NotMove")
        {
            imageToMove = image.transform.gameObject;

        }


        else if (image.name == "shakeGlass2" && image.tag != "NotMove")
        {
            imageToMove = image.transform.gameObject;

        }
        else if (image.name == "shakeGlass3" && image.tag != "NotMove")
        {
            imageToMove = image.transform.gameObject;

        }

        else if (image.name == "friesItem1" && image.tag != "NotMove")
        {
            imageToMove = image.transform.gameObject;

        }

        else if (image.name == "friesItem2" && image.tag != "NotMove")
        {
            imageToMove = image.transform.gameObject;

        }

        else if (image.name == "friesItem3" && image.tag != "NotMove")
        {
            imageToMove = image.transform.gameObject;

        }

        else if (image.name == "candyHealthJar" && image.tag != "NotMove")
        {
            // The candy overlay is looked up by name on each drag; GameObject.Find only returns
            // active objects, so "Candy" must be active, with its Image disabled, or the next line
            // throws on null.
            imageToMove = GameObject.Find("Candy");
            imageToMove.GetComponent<Image>().enabled = true;

        }

        // Unity UI draws later siblings over earlier ones, so making the chosen object the last
        // child of its parent keeps it on top while dragged; the Unity null check also skips a
        // destroyed object.
        if (imageToMove)
        {
            imageToMove.transform.SetAsLastSibling();
        }




    }

    /// <summary>
    /// Drag the specified image.
    /// </summary>
    /// <param name="image">Image.</param>
    public void Drag(RectTransform image)
    {

        // Drag runs repeatedly during the gesture and moves imageToMove rather than image, so it
        // depends on BeginDrag having run first for the same gesture.
        if (image.tag != "NotMove")
        {




            // Only pizza pieces are lifted out of their trays into the Canvas. Setting
            // transform.parent keeps the world position, so the piece does not jump, and EndDeag
            // relies on this when working out where its local tween targets are measured from.
            if (image.name == "circularPizza1" || image.name == "circularPizza2" || image.name == "squarePizza1" || image.name == "squarePizza2" || image.name == "circularPizzaBaked1" || image.name == "circularPizzaBaked2" || image.name == "squredPizzaBaked1" || image.name == "squredPizzaBaked2")
            {
                imageToMove.transform.parent = GameObject.Find("Canvas").transform;
            }

            if (image.name != "candyHealthJar")
            {
                // Any drag except the candy jar sets GameObjectNameScript.checkDrag; this class
                // never resets it.
                GameObjectNameScript.checkDrag = true;
            }
            // ScreenToWorldPoint with z = 10 maps the pointer to a point 10 units in front of the
            // main camera, so the object tracks the pointer on that plane; a camera tagged
            // MainCamera must exist.
            imageToMove.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
            // Requests a high sibling index on every call so the dragged object keeps drawing
            // above its siblings.
            imageToMove.transform.SetSiblingIndex(100);

        }
    }
    /// <summary>
    /// Sends the dropped object to a fixed position over 0.25 seconds with iTween; "islocal" means
    /// the coordinates are relative to the object's parent at that moment.
    /// </summary>
    public void EndDeag(RectTransform image)
    {

        if (image.name == "circularPizza1" && image.tag != "NotMove")
        {
            // Raw pizzas go back under their tray, found by name and required to exist, and then
            // slide to a spot in that tray's local space, for example circularPizza1 ends at (0.3,
            // 3.4) inside circularTray1.
            imageToMove.transform.parent = GameObject.Find("circularTray1").transform;
            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(0.3f, 3.4f, 0f), "time", 0.25, "islocal", true));
            print("ImageName11 : " + image.name + "Tag11 : " + image.tag);
        }
        else if (image.name == "circularPizza2" && image.tag != "NotMove")
        {
            imageToMove.transform.parent = GameObject.Find("circularTray2").transform;
            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(0.3f, 3.4f, 0f), "time", 0.25, "islocal", true));
        }
        else if (image.name == "squarePizza1" && image.tag != "NotMove")
        {
            imageToMove.transform.parent = GameObject.Find("squareTray1").transform;
            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(8f, 5f, 0f), "time", 0.25, "islocal", true));
        }
        else if (image.name == "squarePizza2" && image.tag != "NotMove")
        {
            imageToMove.transform.parent = GameObject.Find("squareTray2").transform;
            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(2f, 6f, 0f), "time", 0.25, "islocal", true));
        }


        else if (image.name == "cheeseIcon" && image.tag != "NotMove")
        {
            // The overlay slides back while DisableMovingImage waits 0.25 seconds, the same as the
            // tween time, before hiding it, so it disappears as it arrives.
            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(111f, -33f, 0f), "time", 0.25, "islocal", true));
            StartCoroutine("DisableMovingImage", imageToMove.gameObject);

        }

        else if (image.name == "tomatoIcon" && image.tag != "NotMove")
        {
            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(199f, 25f, 0f), "time", 0.25, "islocal", true));
            StartCoroutine("DisableMovingImage", imageToMove.gameObject);
        }




        else if (image.name == "mushroomIcon" && image.tag != "NotMove")
        {
            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(-46.6f, 26.8f, 0f), "time", 0.25, "islocal", true));
            StartCoroutine("DisableMovingImage", imageToMove.gameObject);
        }


        else if (image.name == "oliveIcon" && image.tag != "NotMove")
        {
            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(198f, -94f, 0f), "time", 0.25, "islocal", true));
            StartCoroutine("DisableMovingImage", imageToMove.gameObject);
        }



        else if (image.name == "CapricumIcon" && image.tag != "NotMove")
        {
            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(128f, -151f, 0f), "time", 0.25, "islocal", true));
            StartCoroutine("DisableMovingImage", imageToMove.gameObject);
        }

        else if (image.name == "MeatIcon" && image.tag != "NotMove")
        {

            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(214f, -150f, 0f), "time", 0.25, "islocal", true));
            StartCoroutine("DisableMovingImage", imageToMove.gameObject);


        }


        else if (image.name == "PepproniIcon" && image.tag != "NotMove")
        {
            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(118f, -90f, 0f), "time", 0.25, "islocal", true));
            StartCoroutine("DisableMovingImage", imageToMove.gameObject);


        }



        else if (image.name == "salamiIcon" && image.tag != "NotMove")
        {
            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(-23.4f, -57.5f, 0f), "time", 0.25, "islocal", true));
            StartCoroutine("DisableMovingImage", imageToMove.gameObject);

        }




        else if (image.name == "onionIcon" && image.tag != "NotMove")
        {
            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(45.7f, -59f, 0f), "time", 0.25, "islocal", true));
            StartCoroutine("DisableMovingImage", imageToMove.gameObject);

        }


        else if (image.name == "circularPizzaBaked1" && image.tag != "NotMove")
        {
            print(CollisionCheck2.spotted);
            print("EEEnd DDDDrag");
            // Baked pizzas are not re-parented here, so once Drag has moved them under the Canvas,
            // their tween target is measured in Canvas space.
            imageToMove.transform.SetSiblingIndex(16);


            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(390f, -60f, 0f), "time", 0.25, "islocal", true));
        }




        else if (image.name == "circularPizzaBaked2" && image.tag != "NotMove")
        {
            imageToMove.transform.SetSiblingIndex(16);

            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(385f, -138f, 0f), "time", 0.25, "islocal", true));
        }


        else if (image.name == "squredPizzaBaked1" && image.tag != "NotMove")
        {

            imageToMove.transform.SetSiblingIndex(16);

            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(388f, -58f, 0f), "time", 0.25, "islocal", true));

        }

        else if (image.name == "squredPizzaBaked2" && image.tag != "NotMove")
        {

            imageToMove.transform.SetSiblingIndex(16);

            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(178f, -131f, 0f), "time", 0.25, "islocal", true));
        }




        else if (image.name == "ReservedCircularPizza1" && image.tag != "NotMove")
        {
            // Drag does not move reserved pizzas under the Canvas, so they tween to a spot
            // relative to whatever parent they already have.
            imageToMove.transform.SetSiblingIndex(16);

            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(370f, -322f, 0f), "time", 0.25, "islocal", true));



        }


        else if (image.name == "ReservedCircularPizza2" && image.tag != "NotMove")
        {

            imageToMove.transform.SetSiblingIndex(16);

            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(365f, -361f, 0f), "time", 0.25, "islocal", true));
        }


        else if (image.name == "ReservedSquaredPizza1" && image.tag != "NotMove")
        {
            imageToMove.transform.SetSiblingIndex(16);


            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(373f, -316f, 0f), "time", 0.25, "islocal", true));
        }

        else if (image.name == "ReservedSquaredPizza2" && image.tag != "NotMove")
        {
            imageToMove.transform.SetSiblingIndex(16);


            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(365f, -361f, 0f), "time", 0.25, "islocal", true));
        }



        else if (image.name == "shakeGlass1" && image.tag != "NotMove")
        {


            // The three glasses return to one row at y = 83, spaced 62 units apart: x = -37, 25
            // and 87.
            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(-37f, 83f, 0f), "time", 0.25, "islocal", true));



        }

        else if (image.name == "shakeGlass2" && image.tag != "NotMove")
        {
            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(25f, 83f, 0f), "time", 0.25, "islocal", true));


        }


        else if (image.name == "shakeGlass3" && image.tag != "NotMove")
        {

            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(87f, 83f, 0f), "time", 0.25, "islocal", true));

        }

        else if (image.name == "friesItem1" && image.tag != "NotMove")
        {
            // Bringing the counter to the front of its siblings keeps it visible once the fries
            // item is released.
            friesCounter.transform.SetAsLastSibling();

            // Fries items return to a row near y = -148, at x = -276, -358 and -433.
            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(-276f, -148f, 0f), "time", 0.25, "islocal", true));

        }

        else if (image.name == "friesItem2" && image.tag != "NotMove")
        {
            friesCounter.transform.SetAsLastSibling();

            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(-358f, -149f, 0f), "time", 0.25, "islocal", true));

        }

        else if (image.name == "friesItem3" && image.tag != "NotMove")
        {
            friesCounter.transform.SetAsLastSibling();

            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(-433f, -148f, 0f), "time", 0.25, "islocal", true));

        }

        else if (image.name == "candyHealthJar" && image.tag != "NotMove")
        {
            // The candy overlay found in BeginDrag returns to (591, 65) and is hidden after the
            // tween, like the ingredient overlays.
            iTween.MoveTo(imageToMove, iTween.Hash("position", new Vector3(591f, 65f, 0f), "time", 0.25, "islocal", true));
            StartCoroutine("DisableMovingImage", imageToMove.gameObject);
        }




    }




    /// <summary>
    /// Hides a drag overlay after a delay. It is started by name through StartCoroutine(string,
    /// object), which passes one argument, and WaitForSeconds uses scaled time, so a time scale of
    /// 0 postpones the hide.
    /// </summary>
    IEnumerator DisableMovingImage(GameObject image)
    {
        yield return new WaitForSeconds(0.25f);
        // The object must carry an Image component; otherwise GetComponent returns null and this
        // line throws.
        image.GetComponent<Image>().enabled = false;
    }




}
