using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GameObjectNameScript : MonoBehaviour
{
    /// <summary>
    /// Static, so a single value is shared by all instances.
    /// </summary>
    public static bool checkDrag = false;

    public GameObjectNameScript()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
