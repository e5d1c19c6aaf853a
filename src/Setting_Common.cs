/*
 * Shared settings; the sound managers apply these volumes every frame.
 */
using UnityEngine;

static public class Setting_Common
{
    public static int resolution = 0;
    public static float BGMvol = 1f;
    public static float SEvol = 1f;
}
