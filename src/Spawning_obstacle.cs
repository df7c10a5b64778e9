/*
 * Only a shared static spawn flag, with no behaviour of its own.
 */
using UnityEngine;
using System.Collections;

public class Spawning_obstacle : MonoBehaviour
{
    public static bool spawn;
}
