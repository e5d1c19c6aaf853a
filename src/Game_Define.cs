/// <summary>
/// Holds program-wide constants: a version label string and a debug mode flag.
/// </summary>
public static class Game_Define
{
    public const string SOFT_VIRSION = "0.00002 - 2024/2/8";
    public const int DEBUG_MODE = 1;
}
