/*
 * Runs a level's state and the player's saved progress. Start loads player data from PlayerPrefs
 * and enters Play. ChangeState, Win and Lose switch the state and freeze or resume time. The
 * scene-loading methods save data before leaving. Win also records the best star count for each
 * level under a key built from the level number, and the menu reads that key for its level
 * buttons.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
	public enum GameState
	{
		Play = 0,
		Pause = 1,
		Win = 2,
		Lose = 3
	}

	[Serializable]
	public struct PlayerData
	{
		public int LevelCurrent;

		public int LevelEnded;

		public int LevelMax;

		public int Score;

		public int Star;

		public int XP;

		public int PLEVEL;

		public int PHEALTH;

		public int PENERGY;

		public int PFOOD;

		public int GAMEMODE;
	}

	public GameObject screenGame;

	public GameObject screenPause;

	public GameObject screenWin;

	public GameObject screenLose;

	public GameState gameState;

	public GameObject PL;

	public Vector2 JoyPos;

	public PlayerData playerInfo;

	public Sprite[] star;

	private void Start()
	{
		this.LoadPlayerData();
		// Star is reset each time the scene starts; only the lvl keys keep stars between runs.
		this.playerInfo.Star = 0;
		this.ChangeState("Play");
	}

	public void SetJoy(Vector2 v)
	{
		this.JoyPos = v;
	}

	private void Update()
	{
		if (this.gameState == GameState.Play)
		{
		}
	}

	public void ChangeState(string state)
	{
		Debug.Log("Switch game state to " + state);
		// Only these four exact names are recognised; any other string logs a warning and leaves
		// both the state and the time scale unchanged.
		switch (state)
		{
		case "Play":
			this.gameState = GameState.Play;
			Time.timeScale = 1f;
			break;
		case "Pause":
			this.gameState = GameState.Pause;
			Time.timeScale = 0f;
			break;
		case "Win":
			this.gameState = GameState.Win;
			Time.timeScale = 0f;
			break;
		case "Lose":
			this.gameState = GameState.Lose;
			Time.timeScale = 0f;
			break;
		default:
			Debug.LogWarning("STATE NOT FOUND!");
			break;
		}
	}

	public void LevelRestart()
	{
		this.SavePlayerData();
		// Time scale carries over into the next scene, so it is set back to 1 after a pause, win
		// or loss has frozen it.
		Time.timeScale = 1f;
		Application.LoadLevel("game");
	}

	public void LevelNext()
	{
		this.SavePlayerData();
		this.playerInfo.LevelCurrent++;
		this.SavePlayerData();
		Time.timeScale = 1f;
		Application.LoadLevel("game");
	}

	public void LoadMenu()
	{
		// param_level 0 makes the menu open on its main panel; LoadMenulLevel sets 1 so the level
		// list opens instead.
		PlayerPrefs.SetInt("param_level", 0);
		this.SavePlayerData();
		Time.timeScale = 1f;
		Application.LoadLevel("menu");
	}

	public void LoadMenulLevel()
	{
		PlayerPrefs.SetInt("param_level", 1);
		this.SavePlayerData();
		Time.timeScale = 1f;
		Application.LoadLevel("menu");
	}

	public void Lose()
	{
		this.gameState = GameState.Lose;
		Time.timeScale = 0f;
		Debug.Log("Lose");
		this.screenGame.SetActive(false);
		this.screenLose.SetActive(true);
	}

	public void Win()
	{
		this.playerInfo.Star = 3;
		this.gameState = GameState.Win;
		Time.timeScale = 0f;
		Debug.Log("Win " + this.playerInfo.Star + " stars");
		this.screenGame.SetActive(false);
		this.screenWin.SetActive(true);
		this.playerInfo.Star = Mathf.Clamp(this.playerInfo.Star, 0, 3);
		this.SetLevelStar(this.playerInfo.Star);
		// LevelEnded only ever grows, so replaying an earlier level keeps later levels unlocked.
		if (this.playerInfo.LevelCurrent > this.playerInfo.LevelEnded)
		{
			this.playerInfo.LevelEnded = this.playerInfo.LevelCurrent;
		}
		// The win screen needs a child named Image, and star needs at least four sprites, because
		// Star is clamped to 0..3.
		this.screenWin.transform.Find("Image").GetComponent<Image>().sprite = this.star[this.playerInfo.Star];
	}

	public void LoadPlayerData()
	{
		// If these keys are absent, LevelCurrent, LevelEnded and Score keep their current values;
		// the stats fall back to XP 0, level 1, health 40, energy 80 and food 40.
		if (PlayerPrefs.HasKey("LevelCurrent"))
		{
			this.playerInfo.LevelCurrent = PlayerPrefs.GetInt("LevelCurrent");
		}
		if (PlayerPrefs.HasKey("LevelEnded"))
		{
			this.playerInfo.LevelEnded = PlayerPrefs.GetInt("LevelEnded");
		}
		if (PlayerPrefs.HasKey("Score"))
		{
			this.playerInfo.Score = PlayerPrefs.GetInt("Score");
		}
		if (PlayerPrefs.HasKey("XP"))
		{
			this.playerInfo.XP = PlayerPrefs.GetInt("XP");
		}
		else
		{
			this.playerInfo.XP = 0;
		}
		if (PlayerPrefs.HasKey("PLEVEL"))
		{
			this.playerInfo.PLEVEL = PlayerPrefs.GetInt("PLEVEL");
		}
		else
		{
			this.playerInfo.PLEVEL = 1;
		}
		if (PlayerPrefs.HasKey("PHEALTH"))
		{
			this.playerInfo.PHEALTH = PlayerPrefs.GetInt("PHEALTH");
		}
		else
		{
			this.playerInfo.PHEALTH = 40;
		}
		if (PlayerPrefs.HasKey("PENERGY"))
		{
			this.playerInfo.PENERGY = PlayerPrefs.GetInt("PENERGY");
		}
		else
		{
			this.playerInfo.PENERGY = 80;
		}
		if (PlayerPrefs.HasKey("PFOOD"))
		{
			this.playerInfo.PFOOD = PlayerPrefs.GetInt("PFOOD");
		}
		else
		{
			this.playerInfo.PFOOD = 40;
		}
	}

	private void SavePlayerData()
	{
		PlayerPrefs.SetInt("LevelCurrent", this.playerInfo.LevelCurrent);
		PlayerPrefs.SetInt("LevelEnded", this.playerInfo.LevelEnded);
		PlayerPrefs.SetInt("Score", this.playerInfo.Score);
		// Stats are raised to minimum floors before saving, and the struct values change too.
		if (this.playerInfo.PHEALTH < 50)
		{
			// For example, the load defaults of health 40 and food 40 are saved as 50 each, while
			// energy 80 is above its floor of 75 and stays 80.
			this.playerInfo.PHEALTH = 50;
		}
		PlayerPrefs.SetInt("PHEALTH", this.playerInfo.PHEALTH);
		if (this.playerInfo.PENERGY < 75)
		{
			this.playerInfo.PENERGY = 75;
		}
		PlayerPrefs.SetInt("PENERGY", this.playerInfo.PENERGY);
		if (this.playerInfo.PFOOD < 50)
		{
			this.playerInfo.PFOOD = 50;
		}
		PlayerPrefs.SetInt("PFOOD", this.playerInfo.PFOOD);
		PlayerPrefs.SetInt("XP", this.playerInfo.XP);
		PlayerPrefs.SetInt("PLEVEL", this.playerInfo.PLEVEL);
		Debug.Log("L" + this.playerInfo.PLEVEL + " XP" + this.playerInfo.XP + "  H" + this.playerInfo.PHEALTH +
			" E" + this.playerInfo.PENERGY + " F" + this.playerInfo.PFOOD);
	}

	private int GetLevelStar()
	{
		int result = 0;
		// Keys are lvl followed by the level number, such as lvl3; a level with no key reads as 0
		// stars.
		string key = "lvl" + this.playerInfo.LevelCurrent.ToString();
		if (PlayerPrefs.HasKey(key))
		{
			result = PlayerPrefs.GetInt(key);
		}
		return result;
	}

	private void SetLevelStar(int stars)
	{
		string key = "lvl" + this.playerInfo.LevelCurrent.ToString();
		// Only a higher count replaces a saved one: stored 2 with new 3 saves 3, while stored 3
		// with new 1 keeps 3.
		if (PlayerPrefs.HasKey(key))
		{
			if (PlayerPrefs.GetInt(key) < stars)
			{
				PlayerPrefs.SetInt(key, stars);
				Debug.Log("saved stars: ");
				Debug.Log(stars);
			}
		}
		else
		{
			PlayerPrefs.SetInt(key, stars);
			Debug.Log("saved stars: ");
			Debug.Log(stars);
		}
	}

	public void OpenGameURL(string sURL)
	{
		// The string is passed unchanged to Application.OpenURL.
		Application.OpenURL(sURL);
	}
}
