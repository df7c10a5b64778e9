using UnityEngine;
using System.Collections;

public class movingSurface : MonoBehaviour
{
    public float normalSpeed = 5f;
    public bool startIncreasing;
    float speed;

    void Start()
    {
        speed = normalSpeed;
    }

    void Update()
    {
        // After a retry the surface starts from rest and rises to its normal speed over 3 seconds,
        // when stopIncreasing turns this off.
        if (startIncreasing)
        {
            speed = Mathf.MoveTowards(speed, normalSpeed, normalSpeed / 3f * Time.deltaTime);
        }
        transform.position = transform.position + new Vector3(-speed * Time.deltaTime, 0, 0);
    }

    public void setSpeed()
    {
        speed = 0;
    }

    /// <summary>
    /// The speed that fits the boosters on now, with the factors GUI_Manager.Update uses for the
    /// distance: x15 in the 500 m dash, x0.5 in slow motion.
    /// </summary>
    public void setNewSpeed()
    {
        if (BoostersManager._500_MeterBoosterActivated == true)
        {
            speed = normalSpeed * 15;
        }
        else if (BoostersManager.slowMoActivated == true)
        {
            speed = normalSpeed * .5f;
        }
        else
        {
            speed = normalSpeed;
        }
    }
}
