/*
 * Stores this object's Canvas in a static field so any code can show or hide it; until Start has
 * run, both calls do nothing.
 */
using UnityEngine;

public class load_screen : MonoBehaviour
{
    private static Canvas loadscreen;

    void Start()
    {
        loadscreen = GetComponent<Canvas>();
    }

    public static void loadscreen_off()
    {
        if(loadscreen != null)
        {
            loadscreen.enabled = false;
        }
    }

    public static void loadscreen_on()
    {
        if(loadscreen != null)
        {
            loadscreen.enabled = true;
        }
    }
}
