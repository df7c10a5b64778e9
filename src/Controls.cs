using UnityEngine;
using System.Collections;

public class Controls : MonoBehaviour
{
    public static float _total_coins;
    public static float _total_meter;
    public static float totalDistanceCovered;
    // The lives left: the game is over when this reaches 0.
    public static int _total_lives;
    public static bool spawnable_object;

    /// <summary>
    /// A new level counts the run's distance from 0 again. Statics outlive a scene reload, so
    /// GUI_Manager.Start calls this on every load.
    /// </summary>
    public static void ResetNewLevel()
    {
        totalDistanceCovered = 0;
        _total_meter = 0;
    }
}
