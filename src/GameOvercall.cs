using UnityEngine;
using System.Collections;

public class GameOvercall : MonoBehaviour
{
    // Set by GUI_Manager at game over and cleared on revive. GUI_Manager counts the run only while
    // it is false.
    public static bool PlayerDead;

    void Start()
    {
        // Statics outlive a scene reload, so a ship starting in a newly loaded scene is alive.
        PlayerDead = false;
    }

    /// <summary>
    /// Turns the hit trigger of the ship in play off for the given seconds, so obstacles pass
    /// through it, then on again.
    /// </summary>
    public static void SettriggerTimer(float seconds)
    {
        GameObject ship = GameObject.FindGameObjectWithTag("Player");
        ship.GetComponent<Collider>().enabled = false;
        ship.GetComponent<GameOvercall>().Invoke("TriggerOn", seconds);
    }

    void TriggerOn()
    {
        GetComponent<Collider>().enabled = true;
    }

    // A hit costs a life. While lives remain the retry menu opens. At 0, GUI_Manager.Update ends
    // the game itself.
    void OnTriggerEnter(Collider col)
    {
        Controls._total_lives--;
        if (Controls._total_lives > 0)
        {
            GUI_Manager.instance.RetryMenu();
        }
    }
}
