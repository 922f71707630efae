/*
 * Holds one shared flag for whether the game is running.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static bool isRunning;
}
