/*
 * Holds game state as static fields shared by every script, with no instance needed, so values
 * carry over between scene loads.
 */
using UnityEngine;

public class StaticVariables {

    public static int LevelCounter;
    public static int ParkingCounter;
    public static float HandBrake;
    public static bool GameSuccess;
    public static bool LevelEnd;
    public static float Reverse;
    public static float Speed;
    public static float LeftRight;
    public static bool ExitNow;
    public static int Count;
    public static int Target;
    public static bool ControlDisable;
    public static bool soundsEnabled = true;
    public static int MaxLevels=10;
    public static bool ControlCheck=true;


    /// <summary>
    /// Clears the per-level fields only; LevelCounter, soundsEnabled, MaxLevels and ControlCheck
    /// keep their values.
    /// </summary>
    public static void reset()
    {
        GameSuccess = false;
        HandBrake = 0;
        Speed = 0;
        LevelEnd = false;
        Reverse = 0;
        LeftRight = 0;
        ExitNow = false;
        ParkingCounter = 0;
        Count = 0;
        Target = 0;
        ControlDisable = false;
    }
}
