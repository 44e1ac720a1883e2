/*
 * Drives the menu scene. Start chooses the main panel or the level panel from the param_level
 * flag. It then loads progress from the PlayerPrefs keys the game scene writes. Each level button
 * is drawn as locked, as the next level, or with its saved stars. LoadLevel and LoadSurvival store
 * the chosen level and game mode, then load the game scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
	[Serializable]
	public struct PlayerData
	{
		public int LevelCurrent;

		public int LevelEnded;

		public int LevelMax;

		public int Score;

		public int GAMEMODE;
	}

	public RectTransform MainMenu;

	public RectTransform LevelMenu;

	public Sprite blocked;

	public Sprite[] star;

	public GameObject[] lvlButton;

	public GameObject textLoading;

	public PlayerData playerInfo;

	private void Start()
	{
		this.HidePanel(this.LevelMenu);
		// The flag is cleared after use, so a later plain return to the menu opens the main panel.
		if (PlayerPrefs.HasKey("param_level") && PlayerPrefs.GetInt("param_level") == 1)
		{
			this.ShowPanel(this.LevelMenu);
			this.HidePanel(this.MainMenu);
			PlayerPrefs.SetInt("param_level", 0);
		}
		// LevelMax is not read from PlayerPrefs, so it keeps the value serialized on this
		// component.
		this.LoadPlayerData();
		this.UpdateStars(this.lvlButton.Length);
	}

	private void LoadPlayerData()
	{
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
		if (PlayerPrefs.HasKey("GAMEMODE"))
		{
			this.playerInfo.GAMEMODE = PlayerPrefs.GetInt("GAMEMODE");
		}
	}

	public void SetGameMode(int a)
	{
		this.playerInfo.GAMEMODE = a;
	}

	private void SavePlayerData()
	{
		PlayerPrefs.SetInt("LevelCurrent", this.playerInfo.LevelCurrent);
		PlayerPrefs.SetInt("LevelEnded", this.playerInfo.LevelEnded);
		PlayerPrefs.SetInt("Score", this.playerInfo.Score);
		PlayerPrefs.SetInt("GAMEMODE", this.playerInfo.GAMEMODE);
	}

	public void ShowPanel(RectTransform panelRect)
	{
		panelRect.anchoredPosition = Vector2.zero;
	}

	public void HidePanel(RectTransform panelRect)
	{
		// Panels are hidden by moving them 10000 units to the right, not by deactivating them.
		panelRect.anchoredPosition = new Vector2(10000f, 0f);
	}

	public void LoadLevel(int levelID)
	{
		// A level opens only up to one past the last finished one, capped by LevelMax; with
		// LevelEnded 2, levels 1 to 3 load and level 4 does not.
		if (levelID <= this.playerInfo.LevelEnded + 1 && levelID <= this.playerInfo.LevelMax)
		{
			this.playerInfo.LevelCurrent = levelID;
			this.SavePlayerData();
			this.textLoading.GetComponent<Text>().enabled = true;
			Debug.Log("Level " + levelID.ToString() + " loaded");
			Application.LoadLevel("game");
		}
	}

	public void LoadSurvival()
	{
		Debug.Log("SURVIVAL MODE ACTIVATED");
		// Survival mode is stored as level 10 in LevelCurrent.
		this.playerInfo.LevelCurrent = 10;
		this.SavePlayerData();
		this.textLoading.GetComponent<Text>().enabled = true;
		Application.LoadLevel("game");
	}

	private void UpdateStars(int n)
	{
		// Button index i stands for level i + 1, matching the lvl key GameManager writes; n must
		// not exceed lvlButton.Length.
		for (int i = 0; i < n; i++)
		{
			// Buttons past LevelEnded or LevelMax use star[4] as the locked icon, so star needs
			// five sprites.
			if (i > this.playerInfo.LevelEnded || this.playerInfo.LevelMax <= i)
			{
				this.lvlButton[i].transform.FindChild("Image").GetComponent<Image>().sprite = this.star[4];
				this.lvlButton[i].transform.FindChild("Text").GetComponent<Text>().enabled = false;
				this.lvlButton[i].GetComponent<Image>().sprite = this.blocked;
			}
			else if (i == this.playerInfo.LevelEnded)
			{
				// The button at index LevelEnded is the next unplayed level and shows zero stars.
				this.lvlButton[i].transform.FindChild("Image").GetComponent<Image>().sprite = this.star[0];
			}
			else
			{
				int stars = 0;
				string key = "lvl" + (i + 1).ToString();
				if (PlayerPrefs.HasKey(key))
				{
					stars = PlayerPrefs.GetInt(key);
				}
				// A saved count outside 0..3 leaves the button's current sprite unchanged.
				if (stars >= 0 && stars < 4)
				{
					this.lvlButton[i].transform.FindChild("Image").GetComponent<Image>().sprite = this.star[stars];
				}
			}
		}
	}

	public void OpenGameURL(string sURL)
	{
		Application.OpenURL(sURL);
	}
}
