/*
 * Runs the wave loop and saves progress. Start loads progress from PlayerPrefs, keeps the spawner
 * and play objects hidden for three seconds behind the wave text, then enables them and saves.
 * Each frame, Update handles the Escape pause menu and the scare picture, then calls WaveManager2.
 * WaveManager2 fills the wave bar from kills and, once kills reach the target, advances the wave,
 * saves and reloads "wave1". Save and Load share the same six keys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GameManager : MonoBehaviour
{
    public int Score;
    public TextMesh ScoreTxt;
    public int FPS;
    public Text FPSTxt;
    public GameObject WaveTxt;
    public GameObject PlayingObject;
    public GameObject ZombieSpawner;
    public string LevelName = "";
    public GameObject DLight;
    public string LevelToLoad = "";
    /// <summary>
    /// Kills needed to clear the current wave; Save stores it as an int, so any fraction is
    /// dropped.
    /// </summary>
    public float ZombieToKillInt = 20.0f;
    public float ZombieKilled;
    public int WaveLevel = 1;
    public Text WaveLevelTxt;
    public Image WaveLevelUI;
    public bool Menu;
    public GameObject MenuUI;
    public AudioSource[] ObjectWithSound;
    /// <summary>
    /// A value of 1 makes Update show ScarePic every frame; any other value hides it.
    /// </summary>
    public int ScareOn = 1;
    public GameObject ScarePic;
    public bool ScarePicYes = true;
    public Transform Player;
    public ScoreManager ScoreManager;
    public GameObject Gun;
    /// <summary>
    /// Drops by one per Fire2 press in WaveManager2 and sets CheatActivated at 0 or below, so the
    /// default needs 20 presses.
    /// </summary>
    public int CheatActivatedInt = 20;
    public bool CheatActivated = false;
    public int gold;
    public Text goldtxt;
    public virtual void ScareOnManager()
    {
        ScareOn = 1;
        Save();
    }
    public virtual void ScareOffManager()
    {
        ScareOn = 0;
        Save();
    }
    public virtual void ResetZRotaion()
    {
        Player.localEulerAngles = new Vector3(Player.localEulerAngles.x, Player.localEulerAngles.y, 0);
    }
    public virtual void SoundManager()
    {
        ObjectWithSound = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
    }
    public virtual void Like()
    {
        Application.OpenURL("https://social.example/zombie-game-page");
    }
    public virtual void Rate()
    {
        Application.OpenURL("https://store.example/apps/details?id=com.example.zombiegame");
    }
    public virtual void PlayManager()
    {
        Time.timeScale = 1;
    }
    public virtual void Save()
    {
        PlayerPrefs.SetString("LevelToLoad", LevelToLoad);
        PlayerPrefs.SetInt("ZombieToKillInt", (int)ZombieToKillInt);
        PlayerPrefs.SetInt("WaveLevel", WaveLevel);
        PlayerPrefs.SetInt("Score", Score);
        PlayerPrefs.SetInt("ScareOn", ScareOn);
        PlayerPrefs.SetInt("gold", gold);
    }
    public virtual void Load()
    {
        LevelToLoad = PlayerPrefs.GetString("LevelToLoad");
        // Missing keys read as 0, so a first run gives a target of 0 and WaveLevel 0; WaveManager2
        // checks WaveLevel first and resets them to 20 and 1 before comparing kills.
        ZombieToKillInt = PlayerPrefs.GetInt("ZombieToKillInt");
        WaveLevel = PlayerPrefs.GetInt("WaveLevel");
        Score = PlayerPrefs.GetInt("Score");
        ScareOn = PlayerPrefs.GetInt("ScareOn");
        gold = PlayerPrefs.GetInt("gold");
    }
    public virtual IEnumerator Start()
    {
        Load();
        // Overwrites the loaded value, so the saved level name is the scene now running.
        LevelToLoad = Application.loadedLevelName;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        DLight.active = false;
        ZombieSpawner.active = false;
        PlayingObject.active = false;
        // WaitForSeconds uses scaled time, so opening the menu (timeScale 0) during this wait
        // delays the start of play.
        yield return new WaitForSeconds(3f);
        WaveTxt.active = false;
        ZombieSpawner.active = true;
        PlayingObject.active = true;
        Save();
    }
    public virtual void Reset()
    {
        ZombieToKillInt = 20;
        // WaveLevel 0 makes the next WaveManager2 call restore wave 1 with a target of 20 and no
        // kills, then save.
        WaveLevel = 0;
        Score = 0;
    }
    public virtual void WaveManager()
    {
        LevelName = Application.loadedLevelName;
        // Matches scenes "wave1" to "wave90": in "waveN" a score above 20×N loads "wave(N+1)",
        // e.g. in wave3 a score of 61 loads wave4.
        for (int i = 0; i < 90; i++)
        {
            if (Application.loadedLevelName == "wave" + (i + 1))
            {
                WaveTxt.GetComponent<TextMesh>().text = "Wave " + (i + 1);
                Debug.Log("asdas" + i.ToString("F0"));
                Debug.Log(20 * (i + 1));
                if (Score > 20 * (i + 1))
                {
                    Debug.Log("wave " + (i + 1));
                    Application.LoadLevel("wave" + (i + 2));
                }
            }
        }
    }
    public virtual void WaveManager2()
    {
        WaveLevelTxt.text = "Wave " + WaveLevel.ToString("F0");
        // Float division gives a partial fill: 10 kills of a 20 target fills half the bar.
        WaveLevelUI.fillAmount = (ZombieKilled / ZombieToKillInt);
        if (Input.GetButtonDown("Fire2"))
        {
            CheatActivatedInt -= 1;
            if (CheatActivatedInt <= 0)
            {
                CheatActivated = true;
            }
        }
        LevelName = Application.loadedLevelName;
        if (WaveLevel <= 0)
        {
            ZombieToKillInt = 20;
            ZombieKilled = 0;
            WaveLevel = 1;
            Save();
        }
        WaveTxt.GetComponent<TextMesh>().text = "Wave " + WaveLevel.ToString("F0");
        if (ZombieKilled >= ZombieToKillInt)
        {
            // Example: with a target of 20, the 20th kill sets the target to 25 and the wave to 2,
            // saves, and reloads wave1, whose Start loads these values back.
            ZombieToKillInt += 5;
            WaveLevel += 1;
            Save();
            Application.LoadLevel("wave1");
        }
    }
    public virtual void OnTriggerEnter(Collider other)
    {
        // Each coin adds 50 gold and is destroyed; the new total reaches PlayerPrefs only at the
        // next Save.
        if (other.tag == "coin")
        {
            gold += 50;
            Destroy(other.gameObject);
        }
    }
    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Menu == true)
            {
                Menu = false;
                MenuUI.active = false;
                // Closing the menu resumes the game, as PlayManager does.
                Time.timeScale = 1;
                this.Gun.active = true;
            }
            else
            {
                Menu = true;
                MenuUI.active = true;
                // Freezing time scale stops scaled-time movement while the menu is open, and the
                // gun object is deactivated until Escape is pressed again.
                Time.timeScale = 0;
                this.Gun.active = false;
            }
        }
        if (ScareOn == 1)
        {
            ScarePic.active = true;
        }
        else
        {
            ScarePic.active = false;
        }
        // Rebuilds the AudioSource array every frame, so sources created later are included.
        SoundManager();
        WaveManager2();

        // Rate from this frame alone, truncated by the int cast: a 0.02 s frame gives 50.
        FPS = (int)(1 / Time.deltaTime);
        FPSTxt.text = FPS.ToString("F0");
        ScoreTxt.text = Score.ToString("F0");
        // Copies the score into ScoreManager every frame.
        this.ScoreManager.Score = Score;
        goldtxt.text = gold.ToString("F0");
    }
}
