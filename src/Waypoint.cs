/*
 * Hides its own renderer on Awake; possibleNodes is only stored here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Waypoint : MonoBehaviour
{
    public GameObject possibleNodes;
    void Awake()
    {
        GetComponent<Renderer>().enabled = false;
    }
}
