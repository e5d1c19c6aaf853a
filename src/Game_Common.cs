/*
 * Global state: the dialog click lock and the current event's label.
 */
using UnityEngine;

static public class Game_Common
{
    public static bool Get_ClickLock = false;
    public static string Active_event_func = "NOP";
}
