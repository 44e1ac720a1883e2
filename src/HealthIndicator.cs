/*
 * Shows the bot's health as pairs of lit and unlit pips and turns the bar toward the Camera object
 * each frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HealthIndicator : MonoBehaviour
{
    GameObject cameraObject;
    public BotController botc;

    public GameObject[] ind;
    public GameObject[] indb;

    public float proc;

    void Awake()
    {
        cameraObject = GameObject.Find("Camera");
    }

    void Update()
    {
        for (int i = 0; i < ind.Length; i++)
        {
            // Maps health to 0..10 minus 0.1, so pip i lights when health exceeds i tenths. At 50
            // of 100 health proc is 4.9, which lights pips 0 to 4. Full health gives 9.9 and
            // lights pips 0 to 9. indb is indexed with ind's length.
            proc = ((float)botc.healthCurrent / botc.healthMax * 10) - 0.1f;
            if (proc > i)
            {
                ind[i].SetActive(true);
                indb[i].SetActive(false);
            }
            else
            {
                ind[i].SetActive(false);
                indb[i].SetActive(true);
            }
        }
        transform.LookAt(cameraObject.transform.position);
    }
}
