/*
 * Fires copies of the bullet prefab at the player while the game is in Play and the player is
 * within 80 units. The countdown t is reset to speed after each shot, which spaces the shots. Each
 * bullet is placed at the bot, aimed at the player, lifted one unit, and then tilted by a random
 * pitch and yaw.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BotAttack : MonoBehaviour
{
    public GameObject bullet;
    public float speed;
    float t = 0;
    Transform playerTransform;
    GameManager gm;

    GameObject go;
    void Awake()
    {
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        playerTransform = GameObject.Find("Player").GetComponent<Transform>();
    }

    float distance = 0;

    void Update()
    {
        if (gm.gameState == GameManager.GameState.Play)
        {
            distance = Vector3.Distance(transform.position, playerTransform.position);
            if (distance<80)
            {
                t -= Time.deltaTime;
                if (t < 0)
                {
                    t = speed;
                    go = Instantiate(bullet);
                    go.transform.position = transform.position;
                    go.transform.LookAt(playerTransform);
                    go.transform.position += Vector3.up;
                    // Random.Range with int arguments excludes the upper bound, so each tilt is a
                    // whole number of degrees from -8 to 7.
                    go.transform.Rotate(new Vector3(Random.Range(-8, 8), Random.Range(-8, 8), 0));
                }
            }
        }
    }


}
