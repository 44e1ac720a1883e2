/*
 * Runs the player creature on each Play frame in a fixed order: stats, animation timers, eating,
 * joystick movement, and then win and lose checks. It sits on the GameManager object and reads
 * gm.JoyPos and gm.playerInfo. Bots, bullets and the trigger collider write healthCurrent,
 * energyCurrent and the counters directly. Awake loads saved stats, revives a dead save with a
 * level penalty, and sets the mission text and start point. eatf and attackf are countdowns that
 * block new actions while above zero.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    public GameObject player;
    public GameObject whale;
    public float h;
    public float runSpeed;
    /// <summary>
    /// Captured from the inspector runSpeed in Awake; ControlUpdate rebuilds runSpeed from it every
    /// frame.
    /// </summary>
    float maxSpeed;
    public float turnSpeed;
    public float attackSpeed;
    public float jumpSpeed;
    public Transform trForward;
    public Transform trCenter;
    /// <summary>
    /// Set through MoveUp and polled each frame by ControlUpdate, which calls PlayerJump while it
    /// is true.
    /// </summary>
    bool moveup;

    public void MoveUp(bool b) { moveup = b; }

    public int healthMax;
    public int healthCurrent;
    public int energyMax;
    public int energyCurrent;
    public int foodMax;
    public int foodCurrent;

    public int airMax = 100;
    public int airCurrent = 100;

    public Bar barHealth;
    public Bar barEnergy;
    public Bar barFood;
    public Bar barAir;

    public Bar barHealthE;
    public Bar barEnergyE;
    public Bar barFoodE;

    public Text counterXP;
    public Text counterLEVEL;
    public Text winXP;
    public Text evolveXP;

    public float eattimer;
    public float eatf;
    public float attacktimer;
    public float attackf;

    public PlayerTriggerCollider PTC;
    public GameObject btnFood;

    public int counterFish;
    public int counterShark;
    public int counterPeople;
    public int counterWhale;
    public int counterBoat;

    public Animator animtr;
    public Animation anim;

    public int animstate;

    public Transform L1TR;
    public Transform L2TR;

    GameManager gm;

    /// <summary>
    /// Finds the object by name on every call and plays its AudioSource.
    /// </summary>
    public void SoundPlay(string s)
    {
        GameObject.Find(s).GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Spends XP to add 5 to an evolve bar and saves that bar's value: health costs 50, energy 20
    /// and food 100. The purchase is refused when XP is short or the bar's pcur equals pmax. The XP
    /// text is refreshed either way.
    /// </summary>
    public void BuyXP(string s)
    {
        if (s == "health")
        {
            if (gm.playerInfo.XP >= 50 && barHealthE.pcur != barHealthE.pmax)
            {
                gm.playerInfo.XP -= 50;
                barHealthE.SetCurrent(barHealthE.pcur + 5);
                gm.playerInfo.PHEALTH = barHealthE.pcur;
            }
        }
        else if (s == "energy")
        {
            if (gm.playerInfo.XP >= 20 && barEnergyE.pcur != barEnergyE.pmax)
            {
                gm.playerInfo.XP -= 20;
                barEnergyE.SetCurrent(barEnergyE.pcur + 5);
                gm.playerInfo.PENERGY = barEnergyE.pcur;
            }
        }
        else if (s == "food")
        {
            if (gm.playerInfo.XP >= 100 && barFoodE.pcur != barFoodE.pmax)
            {
                gm.playerInfo.XP -= 100;
                barFoodE.SetCurrent(barFoodE.pcur + 5);
                gm.playerInfo.PFOOD = barFoodE.pcur;
            }
        }
        evolveXP.text = "XP " + gm.playerInfo.XP.ToString();
    }

    /// <summary>
    /// t is the hunger timer, levelUps counts XP thresholds passed since this component woke, and
    /// restTimer times the centred stick.
    /// </summary>
    float t;
    int levelUps;
    float airc;
    float wt;

    float restTimer;
    float tenrgy;

    public GameObject textmission;
    public Text TEXTMISS;
    public GameObject TextOOO;
    public GameObject fader2;
    GameObject fader;

    void Awake() {
        // gm must be fetched before LoadPlayerData, and the bar maxima are set before their
        // current values.
        player.GetComponent<Rigidbody>().useGravity = false;
        animtr = GameObject.Find("PlayerShark").GetComponent<Animator>();
        maxSpeed = runSpeed;
        fader = GameObject.Find("FadeRed");
        gm = GetComponent<GameManager>();
        animstate = 0;
        eattimer = 1;
        attacktimer = 1;
        barHealth.SetMax(healthMax);
        barEnergy.SetMax(energyMax);
        barFood.SetMax(foodMax);
        gm.LoadPlayerData();
        healthCurrent = gm.playerInfo.PHEALTH;
        energyCurrent = gm.playerInfo.PENERGY;
        foodCurrent = gm.playerInfo.PFOOD;

        // XP is reset on load, so XP and the level-up thresholds count only this session.
        gm.playerInfo.XP = 0;

        if (gm.playerInfo.PLEVEL <= 1) { gm.playerInfo.PLEVEL = 1; }
        // A save with health at or below zero restarts at 50 health, 70 energy and 50 food, and
        // loses one PLEVEL, never going below 1.
        if (healthCurrent <= 0)
        {
            gm.playerInfo.PHEALTH = 50;
            gm.playerInfo.PENERGY = 70;
            gm.playerInfo.PFOOD = 50;
            healthCurrent = gm.playerInfo.PHEALTH;
            energyCurrent = gm.playerInfo.PENERGY;
            foodCurrent = gm.playerInfo.PFOOD;

            gm.playerInfo.PLEVEL--;
            if (gm.playerInfo.PLEVEL <= 1) { gm.playerInfo.PLEVEL = 1; }
        }
        barHealth.SetCurrent(healthCurrent);
        barEnergy.SetCurrent(energyCurrent);
        barFood.SetCurrent(foodCurrent);
        gm.playerInfo.XP = 0;
        barAir.SetCurrent(airCurrent);
        airMax = 100;
        airCurrent = 100;

        // Picks the mission text by LevelCurrent and copies it into TEXTMISS; level 10 also hides
        // btnMis.
        if (gm.playerInfo.LevelCurrent == 1)
        {
            textmission.GetComponent<Text>().text = "Find boats and eat 3 peoples";
        }
        else if (gm.playerInfo.LevelCurrent == 2)
        {
            textmission.GetComponent<Text>().text = "Find and eat fish";
        }
        else if (gm.playerInfo.LevelCurrent == 3)
        {
            textmission.GetComponent<Text>().text = "Kill whale";
        }
        else if (gm.playerInfo.LevelCurrent == 4)
        {
            textmission.GetComponent<Text>().text = "Eat 7 peoples";
        }
        else if (gm.playerInfo.LevelCurrent == 5)
        {
            textmission.GetComponent<Text>().text = "Eat 5 Fish";
        }
        else if (gm.playerInfo.LevelCurrent == 6)
        {
            textmission.GetComponent<Text>().text = "Eat 10 peoples";
        }
        else if (gm.playerInfo.LevelCurrent == 7)
        {
            textmission.GetComponent<Text>().text = "Eat 10 peoples and 5 fish";
        }
        else if (gm.playerInfo.LevelCurrent == 8)
        {
            textmission.GetComponent<Text>().text = "Eat 15 peoples and 10 fish";
        }
        else if (gm.playerInfo.LevelCurrent == 9)
        {
            textmission.GetComponent<Text>().text = "Eat 21 peoples and 15 fish";
        }
        else if (gm.playerInfo.LevelCurrent == 10)
        {
            textmission.GetComponent<Text>().text = "YOU MUST SURVIVE!";
            GameObject.Find("btnMis").SetActive(false);
        }
        TEXTMISS.text = textmission.GetComponent<Text>().text;


        // Odd levels start at L1TR and even levels at L2TR.
        if (gm.playerInfo.LevelCurrent % 2 == 1)
        {
            player.transform.position = L1TR.transform.position;
        }
        else
        {
            player.transform.position = L2TR.transform.position;
        }

        // Levels after the first hide TUTOR1 and switch straight to Play; level 1 is paused in
        // Start instead.
        if (gm.playerInfo.LevelCurrent != 1)
        {
            GameObject.Find("TUTOR1").SetActive(false);
            gm.ChangeState("Play");
        }

    }

    private void Start()
    {
        if(gm.playerInfo.LevelCurrent == 1)
        {
            gm.ChangeState("Pause");
        }
    }

    public int GetXP() { return gm.playerInfo.XP; }
    public void SetXP(int x) { gm.playerInfo.XP = x; }
    /// <summary>
    /// Yaw per frame is JoyPos.x * turnSpeed * 0.9, which is not scaled by deltaTime. Vertical
    /// motion is JoyPos.y * 3.7 units per second, and rising is allowed only while below h. The
    /// whale model is pitched only while within 10 degrees of level.
    /// </summary>
    public void RotatePlayer()
    {
        if (eatf == 0f && attackf == 0f)
        {
            animstate = 0;
        }
        player.transform.Rotate(new Vector3(0, (gm.JoyPos.x * turnSpeed * 0.9f), 0));

        if (gm.JoyPos.y < 0f)
        {
            player.GetComponent<Rigidbody>().position += new Vector3(0, (gm.JoyPos.y * 3.7f) * Time.deltaTime, 0);
        }
        else
        {
            if (player.transform.position.y < h)
            {
                player.GetComponent<Rigidbody>().position += new Vector3(0, (gm.JoyPos.y * 3.7f) * Time.deltaTime, 0);
            }
        }

        // eulerAngles.x is reported in 0..360, so under 10 or over 350 means within 10 degrees of
        // level.
        if (whale.transform.rotation.eulerAngles.x < 10f || whale.transform.rotation.eulerAngles.x > 350f)
        {
            whale.transform.Rotate(new Vector3((((-gm.JoyPos.y * turnSpeed) * 0.1f)), 0, 0));
        }
    }

    /// <summary>
    /// Works only when no eat or attack countdown is running. It costs 2 energy, clamped at 0,
    /// starts attackf, and lunges by setting velocity to 10 * attackSpeed forward. The 5 damage
    /// lands only if attacktimer exceeds 0.2 and the collider is touching a botwhale-tagged object.
    /// </summary>
    public void PlayerAttack()
    {
        if (eatf == 0 && attackf == 0)
        {
            energyCurrent -= 2;
            if (energyCurrent < 0) { energyCurrent = 0; }
            attackf = attacktimer;
            SoundPlay("soundPunch2");
            if (attackf > 0.2f && PTC.coltag == "botwhale" && PTC.colobj != null)
            {
                PTC.colobj.GetComponent<BotController>().healthCurrent -= 5;
            }
            animstate = 2;
            player.GetComponent<Rigidbody>().velocity = 10 * player.transform.forward * attackSpeed;
        }
    }

    /// <summary>
    /// Only starts the eat countdown; AnimalEvents applies the food while eatf is over 0.2.
    /// </summary>
    public void PlayerFood()
    {
        if (btnFood.activeSelf == true && eatf == 0 && attackf == 0)
        {
            animstate = 3;
            eatf = eattimer;
        }
    }

    /// <summary>
    /// Moves forward at runSpeed and down 0.2 units per second, applied each frame while moveup
    /// holds.
    /// </summary>
    public void PlayerJump()
    {
        if (eatf == 0 && attackf == 0)
        {
            animstate = 1;
            player.GetComponent<Rigidbody>().position += player.transform.forward * runSpeed * Time.deltaTime;
            player.GetComponent<Rigidbody>().position -= new Vector3(0, 0.2f * Time.deltaTime, 0);

        }
    }

    /// <summary>
    /// Shows the food button while touching a food or foodr object. While eatf is over 0.2 it adds
    /// 5 health, 5 energy and 10 food. Food also gives 20 XP and counts BotFishes by name. Destroy
    /// takes effect at frame end, after which colobj compares equal to null, so the same target is
    /// not eaten twice.
    /// </summary>
    public void AnimalEvents()
    {
        if (PTC.coltag == "food" && PTC.colobj != null)
        {
            btnFood.SetActive(true);
            if (eatf > 0.2f)
            {
                healthCurrent += 5;
                energyCurrent += 5;
                foodCurrent += 10;
                gm.playerInfo.XP += 20;
                SoundPlay("soundEat");
                if (PTC.colobj.gameObject.name == "BotFishes") { counterFish++; }
                Destroy(PTC.colobj);
                btnFood.SetActive(false);
            }
        }
        else if (PTC.coltag == "foodr" && PTC.colobj != null)
        {
            btnFood.SetActive(true);
            if (eatf > 0.2f)
            {
                healthCurrent += 5;
                energyCurrent += 5;
                foodCurrent += 10;


                Destroy(PTC.colobj);
                btnFood.SetActive(false);
            }
        }
        else
        {
            btnFood.SetActive(false);
        }
    }

    /// <summary>
    /// Counts attackf and eatf down to 0, forcing animstate 2 while attackf runs. State 0 plays
    /// swim at 0.5 speed, state 1 plays swim at 1.2, and state 2 plays attack. A running eatf
    /// overrides these with the attack clip.
    /// </summary>
    public void AnimUpdate()
    {
        attackf -= Time.deltaTime;
        if (attackf < 0)
        {
            attackf = 0f;

        }
        else
        {
            animstate = 2;

        }
        if(animstate == 0)
        {
            animtr.speed = 0.5f;
            animtr.Play("swimswim");
        }
        if(animstate == 1)
        {
            animtr.speed = 1.2f;
            animtr.Play("swimswim");
        }
        if(animstate == 2)
        {
            animtr.speed = 1f;
            animtr.Play("attack");
        }

        eatf -= Time.deltaTime;
        if (eatf < 0)
        {
            eatf = 0f;
        }
        else
        {
            animtr.speed = 1f;
            animtr.Play("attack");
        }
    }

    /// <summary>
    /// Copies the live bar values into the evolve bars and playerInfo, hides the joystick and game
    /// menu, shows the XP, plays the win sound and calls gm.Win.
    /// </summary>
    public void WINWIN()
    {
         
        GameObject.Find("Single Joystick").SetActive(false);
        barHealthE.SetCurrent(barHealth.pcur);
        barEnergyE.SetCurrent(barEnergy.pcur);
        barFoodE.SetCurrent(barFood.pcur);
        gm.playerInfo.PHEALTH = barHealth.pcur;
        gm.playerInfo.PENERGY = barEnergy.pcur;
        gm.playerInfo.PFOOD = barFood.pcur;
        gm.playerInfo.XP = GetXP();
        SoundPlay("soundWin");
        GameObject.Find("GameMenu").SetActive(false);
        winXP.text = "XP " + GetXP().ToString();
        evolveXP.text = "XP " + GetXP().ToString();
        gm.playerInfo.XP = GetXP();
        gm.Win();
    }

    /// <summary>
    /// With the stick centred for 3 seconds, energy rises by 1. restTimer keeps its count while
    /// moving.
    /// </summary>
    void StatsUpdate()
    {

        if (gm.JoyPos.x == 0f && gm.JoyPos.y == 0f)
        {
            restTimer += Time.deltaTime;
        }
        if (restTimer > 3)
        {
            energyCurrent += 1;
            restTimer = 0;
        }

        // At most one level-up happens per frame, at thresholds of 300, 600, 1000, 1500 and 2000
        // XP. A jump from 250 to 700 XP passes 300 on one frame and 600 on the next.
        if (levelUps == 0 && gm.playerInfo.XP > 300)
        {
            levelUps++;
            gm.playerInfo.PLEVEL += 1;
            SoundPlay("soundCoin");
        }
        else if (levelUps == 1 && gm.playerInfo.XP > 600)
        {
            levelUps++;
            gm.playerInfo.PLEVEL += 1;
            SoundPlay("soundCoin");
        }
        else if (levelUps == 2 && gm.playerInfo.XP > 1000)
        {
            levelUps++;
            gm.playerInfo.PLEVEL += 1;
            SoundPlay("soundCoin");
        }
        else if (levelUps == 3 && gm.playerInfo.XP > 1500)
        {
            levelUps++;
            gm.playerInfo.PLEVEL += 1;
            SoundPlay("soundCoin");
        }
        else if (levelUps == 4 && gm.playerInfo.XP > 2000)
        {
            levelUps++;
            gm.playerInfo.PLEVEL += 1;
            SoundPlay("soundCoin");
        }


        // Every 6 seconds food drops by 1; once food is at 0, each tick costs 1 health instead.
        t += Time.deltaTime;
        if (t > 6)
        {
            t = 0;
            foodCurrent--;
            if (foodCurrent <= 0)
            {
                healthCurrent--;
                foodCurrent = 0;
            }
        }


        // Only upper caps are applied here; zero health is handled in WinLoseUpdate.
        healthCurrent = Mathf.Min(healthCurrent, healthMax);
        energyCurrent = Mathf.Min(energyCurrent, energyMax);
        foodCurrent = Mathf.Min(foodCurrent, foodMax);
        barHealth.SetCurrent(healthCurrent);
        barEnergy.SetCurrent(energyCurrent);
        barFood.SetCurrent(foodCurrent);


        counterXP.text = gm.playerInfo.XP.ToString();
        counterLEVEL.text = gm.playerInfo.PLEVEL.ToString();
    }

    void ControlUpdate()
    {

        if (gm.JoyPos.x != 0f || gm.JoyPos.y != 0f)
        {
            RotatePlayer();
        }

        // Pulls the whale's pitch back toward the band within 10 degrees of level. Angles from 180
        // to 350 turn positive and angles from 10 to 180 turn negative, by 0.11 * turnSpeed
        // degrees per frame.
        if (whale.transform.rotation.eulerAngles.x <= 350 && whale.transform.rotation.eulerAngles.x > 180)
        {
            whale.transform.Rotate(new Vector3(1 * turnSpeed * 0.11f, 0, 0));
        }
        else if (whale.transform.rotation.eulerAngles.x <= 180 && whale.transform.rotation.eulerAngles.x >= 10)
        {
            whale.transform.Rotate(new Vector3(-1 * turnSpeed * 0.11f, 0, 0));
        }

        if (gm.JoyPos.x == 0f && gm.JoyPos.y == 0f)
        {
            // The joystick backdrop is invisible at rest and shown at 10% alpha while the stick is
            // moved.
            GameObject.Find("SingleJoyBack").GetComponent<GUITexture>().color = new Color(1, 1, 1, 0);
        }
        else
        {
            GameObject.Find("SingleJoyBack").GetComponent<GUITexture>().color = new Color(1, 1, 1, 0.1f);
        }
        if ((gm.JoyPos.y == 0f) && (gm.JoyPos.x == 0f) && (eatf == 0f))
        {
            animstate = 0;
        }

        if (moveup == true)
        {
            PlayerJump();
        }

        // Speed grows with energy. With energy 50 and maxSpeed 2, runSpeed is (2 + 2) * 3 = 12. It
        // is set after PlayerJump, so a jump uses the previous frame's value.
        runSpeed = ((energyCurrent / 25f)+maxSpeed);
        runSpeed *= 3;
    }

    /// <summary>
    /// On death, stats are reset to 25 and saved into playerInfo; if air is at 1 or less, TextOOO
    /// is shown and fader2 removed; then gm.Lose is called. Each level then has its own counter
    /// goal, for example level 7 needs counterBoat 10 and counterFish 5.
    /// </summary>
    void WinLoseUpdate()
    {
        if (healthCurrent <= 0)
        {
            gm.playerInfo.PHEALTH = 25;
            gm.playerInfo.PENERGY = 25;
            gm.playerInfo.PFOOD = 25;
            healthCurrent = 25;
            foodCurrent = 25;
            energyCurrent = 25;
            if (airCurrent <= 1)
            {
                TextOOO.SetActive(true);
                Destroy(fader2);
            }
            gm.Lose();
        }

        if (gm.playerInfo.LevelCurrent == 1)
        {
            if (counterBoat >= 3)
            {
                WINWIN();
            }
        }
        else if (gm.playerInfo.LevelCurrent == 2)
        {
            if (counterFish >= 1)
            {
                WINWIN();
            }
        }
        else if (gm.playerInfo.LevelCurrent == 3)
        {
            if (counterWhale >= 1)
            {
                WINWIN();
            }
        }
        else if (gm.playerInfo.LevelCurrent == 4)
        {
            if (counterBoat >= 7)
            {
                WINWIN();
            }
        }
        else if (gm.playerInfo.LevelCurrent == 5)
        {
            if (counterFish >= 5)
            {
                WINWIN();
            }
        }
        else if (gm.playerInfo.LevelCurrent == 6)
        {
            if (counterBoat >= 10)
            {
                WINWIN();
            }
        }
        else if (gm.playerInfo.LevelCurrent == 7)
        {
            if (counterBoat >= 10 && counterFish >= 5)
            {
                WINWIN();
            }
        }
        else if (gm.playerInfo.LevelCurrent == 8)
        {
            if (counterBoat >= 15 && counterFish >= 10)
            {
                WINWIN();
            }
        }
        else if (gm.playerInfo.LevelCurrent == 9)
        {
            if (counterBoat >= 21 && counterFish >= 15)
            {
                WINWIN();
            }
        }
        else if (gm.playerInfo.LevelCurrent == 10)
        {
            if (counterFish >= 1000)
            {
                WINWIN();
            }
        }
    }

    /// <summary>
    /// The five steps run only in Play, in this order, so the stat caps and bars are updated before
    /// the timers, eating, movement and win checks.
    /// </summary>
    void Update()
    {
        if (gm.gameState == GameManager.GameState.Play)
        {
            StatsUpdate();
            AnimUpdate();
            AnimalEvents();
            ControlUpdate();
            WinLoseUpdate();
        }
    }
}
