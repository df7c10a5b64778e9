using UnityEngine;
using System.Collections;

public class player : MonoBehaviour
{
    // Held while the fly button is down. RetryMenu and Game_overcall clear it.
    public static bool isJumping;
    // Where RetryButton puts the ship back: the start point the scripts place a ship at.
    public static Vector3 playerNewPosition = new Vector3(-6.74f, -0.183f, 0);
    public float climbSpeed = 4f;

    public void Flyup()
    {
        isJumping = true;
    }

    public void Flydown()
    {
        isJumping = false;
    }

    void Update()
    {
        if (isJumping)
        {
            GetComponent<Rigidbody>().velocity = new Vector3(0, climbSpeed, 0);
        }
    }
}
