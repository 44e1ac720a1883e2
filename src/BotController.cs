/*
 * Drives a creature bot on every Play frame. It wanders with random turns, and a type 0 bot that
 * has been hurt chases and bites the player. When its health reaches zero it marks itself dead and
 * awards XP and a kill counter chosen by its object name. It is then destroyed 25 seconds later.
 * It reads gameState and PL from GameManager, and it writes health, energy and counters directly
 * on the PlayerController attached to the GameManager object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BotController : MonoBehaviour
{
    public int botType;

    /// <summary>
    /// State 1 wanders fast and state 2 wanders slowly. Any other value, such as the 7 set after a
    /// bite, leaves the bot still until a later random roll picks 1 or 2.
    /// </summary>
    public int state;
    public float runSpeed;
    public float turnSpeed;
    public int healthCurrent;
    public int healthMax;
    public bool isded;
    public GameObject head;
    Animation anim;
    /// <summary>
    /// Seconds left before Destroy once isded is set; Awake sets it to 25.
    /// </summary>
    float dedtimer;

    /// <summary>
    /// Set to true once health drops below max and never cleared here, so one hit makes the bot
    /// hunt for good.
    /// </summary>
    public bool agressive = false;

    bool rt = false;

    /// <summary>
    /// While autoaim is true, Update skips movement, attacks and the zero-health check for a living
    /// bot.
    /// </summary>
    public bool autoaim;
    public bool shark = false;
    public Animator sharkanim;

    GameManager gm;
    Vector3 tv;
    Quaternion heading;

    public void Awake()
    {
        if (shark) { sharkanim.Play("swim"); }
        dedtimer = 25;
        healthCurrent = healthMax;
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    /// <summary>
    /// Stores the state and, only for states 1 and 2, rolls a new turn rate between -65 and 65
    /// degrees per second; other states keep the old turnSpeed.
    /// </summary>
    void ChangeState(int a)
    {
        state = a;
        if (a == 1)
        {
            turnSpeed = Random.Range(-65f, 65f);
        }
        if (a == 2)
        {
            turnSpeed = Random.Range(-65f, 65f);
        }
    }



    void Update()
    {
        if (gm.gameState == GameManager.GameState.Play)
        {
            if (isded == false)
            {
                if (autoaim == false)
                {


                    if (healthCurrent > 0)
                    {
                        if (healthCurrent < healthMax) { agressive = true; }
                        if (state == 1)
                        {
                            // Only yaw is rebuilt, so any pitch or roll is dropped each frame; at
                            // turnSpeed 40 and 50 fps the bot turns 0.8 degrees per frame and
                            // moves runSpeed*5 units per second.
                            transform.rotation = Quaternion.Euler(new Vector3(0, (transform.rotation.eulerAngles.y + (turnSpeed * Time.deltaTime)), 0));
                            transform.position += transform.forward * runSpeed * (5) * Time.deltaTime;
                        }
                        else if (state == 2)
                        {
                            transform.rotation = Quaternion.Euler(new Vector3(0, (transform.rotation.eulerAngles.y + (turnSpeed * Time.deltaTime)), 0));
                            transform.position += transform.forward * runSpeed * (2) * Time.deltaTime;
                        }

                        // Every tenth frame a roll of 0..79 picks slow wander on 0 or 2 and fast
                        // wander on 1, otherwise the state stays; being frame based, the rate
                        // depends on frame rate.
                        if (Time.frameCount % 10 == 0)
                        {
                            int a = Random.Range(0, 80);
                            if (a == 0)
                            {
                                ChangeState(2);
                            }
                            if (a == 1)
                            {
                                ChangeState(1);
                            }
                            if (a == 2)
                            {
                                ChangeState(2);
                            }
                        }


                        // Only type 0 bots chase and bite; other types just wander.
                        if (botType == 0)
                        {
                            float playerDistance = Vector3.Distance(gm.PL.transform.position, transform.position);
                            float playerHeightGap = Mathf.Abs(gm.PL.transform.position.y - transform.position.y);

                            // Chasing needs the player within 35 units, within 3.5 in height, and
                            // the bot to be aggressive.
                            if (playerDistance < 35 && agressive == true && playerHeightGap < 3.5f)
                            {
                                // Chase speed 1.5 is overridden below by distance: at 22 units it
                                // becomes 0.5 and under 21 it is 0. The value takes effect on the
                                // next frame's movement in state 1 or 2.
                                runSpeed = 1.5f;

                                // heading holds the last rotation toward the player. Restoring its
                                // yaw keeps the bot level between turns.
                                transform.rotation = Quaternion.Euler(new Vector3(0, heading.eulerAngles.y, 0));

                                float dx = transform.position.x - gm.PL.transform.position.x;
                                float dz = transform.position.z - gm.PL.transform.position.z;
                                float dy = Mathf.Abs(transform.position.y - gm.PL.transform.position.y);

                                // The look rotation is applied only when roughly level and more
                                // than about 2.45 units apart horizontally (squared distance over
                                // 6), so it is skipped when the player is almost directly above or
                                // below.
                                if (dy < 3.5f && dx * dx + dz * dz > 6)
                                {
                                    transform.rotation = Quaternion.LookRotation(gm.PL.transform.position - transform.position, Vector3.up);
                                }

                                heading = transform.rotation;

                                // Keeps only the yaw of the look rotation, so the bot stays level
                                // even though LookRotation may pitch it.
                                transform.rotation = Quaternion.Euler(new Vector3(0, heading.eulerAngles.y, 0));
                                // Moves the body 2 units per second toward the player's height,
                                // with no vertical move inside a 1 unit band above or below.
                                if (transform.position.y < gm.PL.transform.position.y - 1f)
                                {
                                    GetComponent<Rigidbody>().position += Vector3.up * 2 * Time.deltaTime;
                                }
                                if (transform.position.y > gm.PL.transform.position.y + 1f)
                                {
                                    GetComponent<Rigidbody>().position -= Vector3.up * 2 * Time.deltaTime;
                                }

                                // Every tenth frame a roll of 0..7 is made. A 0 bites if the head
                                // is within 23 units and the height gap is under 3.5, which costs
                                // 2 health and 2 energy, flashes red, plays a punch sound and sets
                                // state 7. A 1 picks fast wander if the player is over 0.6 units
                                // away, else slow. A 2 picks fast wander.
                                if (Time.frameCount % 10 == 0)
                                {
                                    int a = Random.Range(0, 8);
                                    if (a == 0 && Vector3.Distance(gm.PL.transform.position, head.transform.position) < 23 && dy < 3.5f)//attack!!
                                    {
                                        // No clamp is done here; PlayerController's WinLoseUpdate
                                        // handles health at or below zero.
                                        GameObject.Find("GameManager").GetComponent<PlayerController>().healthCurrent -= 2;
                                        GameObject.Find("GameManager").GetComponent<PlayerController>().energyCurrent -= 2;
                                        GameObject.Find("FadeRed").GetComponent<FadeRed>().StartFade();
                                        GameObject.Find("soundPunch").GetComponent<AudioSource>().Play();

                                        ChangeState(7);
                                    }
                                    else if (a == 1)
                                    {
                                        if (playerDistance > 0.6f)
                                        {
                                            ChangeState(1);
                                        }
                                        else
                                        {
                                            ChangeState(2);
                                        }
                                    }
                                    else if (a == 2)
                                    {
                                        ChangeState(1);
                                    }
                                }

                                if (playerDistance < 23)
                                {
                                    runSpeed = 0.5f;
                                }
                                if (playerDistance < 21)
                                {
                                    runSpeed = 0f;
                                }
                            }
                            else
                            {
                                // Outside chase range runSpeed is 2, giving wander speeds of 10
                                // (state 1) and 4 (state 2) units per second.
                                runSpeed = 2;
                            }
                        }








                    }
                    else
                    {
                        // Setting isded makes this branch run once; from then on Update only runs
                        // the removal countdown.
                        isded = true;
                        if (botType == 0)
                        {
                            // The reward depends only on the exact object name; other type 0 bots
                            // die with no XP or counter.
                            if (gameObject.name == "BotShark")
                            {
                                gm.playerInfo.XP += 50;
                                // Gravity is switched on so the body falls while waiting to be
                                // destroyed.
                                GetComponent<Rigidbody>().useGravity = true;
                                GameObject.Find("GameManager").GetComponent<PlayerController>().counterShark++;
                            }

                            if (gameObject.name == "BotWhale")
                            {
                                gm.playerInfo.XP += 30;
                                GetComponent<Rigidbody>().useGravity = true;
                                GameObject.Find("GameManager").GetComponent<PlayerController>().counterWhale++;
                            }

                        }
                    }


                }
            }
            else
            {
                // The countdown pauses whenever gameState is not Play.
                dedtimer -= Time.deltaTime;
                if (dedtimer < 0)
                {
                    Destroy(gameObject);
                }
            }
        }
    }
}
