/*
 * Flashes the Image in color. StartFade sets alpha to 0.5 and starts t from speed. Each Play
 * frame, alpha becomes t / (2*speed) until t drops below zero, and then alpha is forced to 0. For
 * example, with speed 1 the alpha is 0.25 after half a second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FadeRed : MonoBehaviour
{
    public Color color;
    public bool on;
    GameManager gm;
    PlayerController pl;
    public float speed;
    float t = 0;

    void Awake()
    {
        t = 0;
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        pl = GameObject.Find("GameManager").GetComponent<PlayerController>();
    }

    public void StartFade()
    {
        GetComponent<Image>().color = new Color(color.r, color.g, color.b, 0.5f);
        t = speed;
        on = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (gm.gameState == GameManager.GameState.Play)
        {
            if (on == true)
            {
                t -= Time.deltaTime;
                GetComponent<Image>().color = new Color(color.r, color.g, color.b, t / (2 * speed));
                if (t < 0) {
                    GetComponent<Image>().color = new Color(color.r, color.g, color.b, 0);
                    on = false; }
            }
        }
    }
}
