/*
 * Runs the in-level HUD and the screens around it, found lazily through a singleton accessor.
 * Start reads the level's enemy total and sets which screens show. Update polls keys, refills
 * ammo, rolls XP into levels, shows the health button at 50 or below, and schedules the
 * level-finished and game-over screens with Invoke. OnGUI copies score, health, ammo and coins
 * into text objects. The public damage methods lower health and set ishit, which Update turns into
 * a blood overlay, while XP, Level_Bar, ammo, coins, health packs, the game-over count and the
 * rated flag persist in PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class UiController : MonoBehaviour
{
    /// <summary>
    /// FindObjectOfType runs only while the cached field is null, so the scene search happens once
    /// per live instance; with no instance in the scene null is returned and the next access
    /// searches again.
    /// </summary>
    public static UiController Instance
    {
        get
        {
            if (UiController.myInstance == null)
            {
                UiController.myInstance = (UnityEngine.Object.FindObjectOfType(typeof(UiController)) as UiController);
            }
            return UiController.myInstance;
        }
    }

    private void Start()
    {
        // levelindex is passed to GameData minus one, the same offset used in level_Finished and
        // enemyController.
        this.enemiesAmount = GameData.Instance.Get_EnemiesAmount(MenuUIManager.levelindex - 1);
        this.RadarCam.SetActive(true);
        this.splash.SetActive(false);
        this.RateUsPop.SetActive(false);
        // Both civilian bar offsets start from OffsetForHealthbar (10.5), so simple and average
        // hits shift the civilian bar by the same amount.
        this.OffsetForSmple = this.OffsetForHealthbar;
        this.OffsetForAvg = this.OffsetForSmple;
        Debug.Log("FillValue : " + this.PlayerHealthBar.GetComponent<Image>().fillAmount);
        Debug.Log("simpleoff:" + this.OffsetForSmple);
        Debug.Log("avgoff:" + this.OffsetForAvg);
        Debug.Log("OffSetHR : " + this.OffsetHealthReduce);
        this.InGameUi.SetActive(true);
        // timeRemaining starts at GameController's time and is lowered by Time.deltaTime in each
        // Update.
        this.timeRemaining = GameController.Instance.time;
        Debug.Log(this.timeRemaining);
        this.LevelFinishedScreen.SetActive(false);
        this.GameOverScreen.SetActive(false);
        // The Player-tagged object must exist at Start, since _GamOver and level_Finished
        // deactivate it.
        this.Player = GameObject.FindGameObjectWithTag("Player");
    }

    /// <summary>
    /// Invoked by Update 0.8 s after a hit; clearing ishit lets the next Update hide the blood
    /// overlay.
    /// </summary>
    private void BloodEffectOff()
    {
        this.ishit = false;
    }

    /// <summary>
    /// ClickSound must be an object with an AudioSource, or the last line throws.
    /// </summary>
    public void Replay()
    {
        Application.LoadLevel("SniperWarfare");
        Analytics.Instance.LogScreen("Level_Replay");
        this.splash.SetActive(true);
        GoogleMobileAdsImplement.Instance.ShowHeyzApp();
        GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// The current scene is reloaded rather than another; the next level comes from incrementing
    /// the static MenuUIManager.levelindex, which Start reads again for the new level's data.
    /// </summary>
    public void FS_Next()
    {
        Analytics.Instance.LogScreen("Next_Level_Play");
        this.LevelFinishedScreen.SetActive(false);
        this.splash.SetActive(true);
        Application.LoadLevel(Application.loadedLevel);
        this.InGameUi.SetActive(false);
        MenuUIManager.levelindex++;
        Analytics.Instance.LogScreen("Level_Playing =" + MenuUIManager.levelindex);
        GoogleMobileAdsImplement.Instance.ShowInterstitial();
        GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Runs every frame: XP at 1 or more resets to 0 and adds 0.1 to Level_Bar, and Level_Bar at 1
    /// or more resets and raises Level_Index. With XP 1 and Level_Bar 0.95, Level_Bar becomes 1.05,
    /// so in the same call it resets to 0 and Level_Index goes up by one.
    /// </summary>
    private void XpAndLevel()
    {
        if (PlayerPrefs.GetFloat("XP") >= 1f)
        {
            PlayerPrefs.SetFloat("XP", 0f);
            PlayerPrefs.SetFloat("Level_Bar", PlayerPrefs.GetFloat("Level_Bar") + 0.1f);
        }
        if (PlayerPrefs.GetFloat("Level_Bar") >= 1f)
        {
            PlayerPrefs.SetFloat("Level_Bar", 0f);
            PlayerPrefs.SetInt("Level_Index", PlayerPrefs.GetInt("Level_Index") + 1);
        }
  
        // When exactly one enemy is left (enemiesAmount 10, Enemycounter 9), AS_camera is switched
        // on once; as_Cam records this so pause and resume toggle the camera only from then on.
        if (enemiesAmount - ScoreManager.Instance.Enemycounter == 1)
        {
            if (!as_Cam)
            {
                AS_camera.SetActive(true);
                as_Cam = true;
            }
        }
    }

    private void Update()
    {
        // Update keeps running while timeScale is 0, so ammo refill and XP rollover also happen
        // during pause.
        this.updateAmoValue();
        this.XpAndLevel();
        // Keyboard shortcuts for the airstrike, health pack, pause and resume actions.
        if (Input.GetKeyDown(KeyCode.A))
        {
            this.Airstrike();
        }
        // The health button shows only at 50 health or below; the H key applies the same check
        // before using a pack.
        if (this.PlayerhealthValue <= 50)
        {
            this.HealthButton.SetActive(true);
        }
        else
        {
            this.HealthButton.SetActive(false);
        }
        if (Input.GetKeyDown(KeyCode.H))
        {
            Debug.Log("HHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHH");
            if (this.PlayerhealthValue <= 50)
            {
                this.sethealthFull();
            }
        }
        if (Input.GetKeyDown(KeyCode.P))
        {
            this.On_Pause();
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            this.On_Resume();
        }
        this.timeRemaining -= Time.deltaTime;

        // LevelFinished is cleared at once so level_Finished is scheduled a single time, 3 seconds
        // later.
        if (GameController.Instance.LevelFinished)
        {
            base.Invoke("level_Finished", 3f);
            GameController.Instance.LevelFinished = false;
        }
        // _isGameOver stops this from scheduling another game over on every later frame with
        // health at or below zero.
        if (this.PlayerhealthValue <= 0 && !this._isGameOver)
        {
            base.Invoke("GameOverCalled", 1f);
            this._isGameOver = true;
        }
        // While ishit is set the overlay stays on and the return skips the line that hides it;
        // BloodEffectOff clears the flag 0.8 s later.
        if (this.ishit)
        {
            this.BloodEffect.SetActive(true);
            base.Invoke("BloodEffectOff", 0.8f);
            return;
        }
        this.BloodEffect.SetActive(false);
    }

    /// <summary>
    /// Invoked by name from Update one second after health reaches zero; hides the radar, shows one
    /// of two ads, then switches screens in _GamOver.
    /// </summary>
    public void GameOverCalled()
    {
        this._isGameOver = true;
        this.RadarCam.SetActive(false);
        // Random.Range with int arguments excludes the maximum, so the draw is 0 or 1 and each ad
        // type is shown half the time.
        if (UnityEngine.Random.Range(0, 2) == 1)
        {
            GoogleMobileAdsImplement.Instance.ShowHeyzApp();
        }
        else
        {
            GoogleMobileAdsImplement.Instance.ShowInterstitial();
        }
        this._GamOver();
    }
    /// <summary>
    /// The counter is raised before it is checked, so for a player without isRated the second and
    /// later game overs show the rate-us pop-up in place of the game-over screen. Counter 1 becomes
    /// 2, which meets the limit of 2.
    /// </summary>
    private void _GamOver()
    {
        PlayerPrefs.SetInt("GameOverCounter", PlayerPrefs.GetInt("GameOverCounter") + 1);
        if (PlayerPrefs.GetInt("isRated") == 0)
        {
            if(PlayerPrefs.GetInt("GameOverCounter") >= 2)
            {
                this.RateUsPop.SetActive(true);
                this.InGameUi.SetActive(false);
                this.Player.SetActive(false);
                this.AS_camera.SetActive(false);
            }
            else
            {
                this.InGameUi.SetActive(false);
                this.GameOverScreen.SetActive(true);
                this.Player.SetActive(false);
                this.AS_camera.SetActive(false);
            }
        }
        else
        {
            this.InGameUi.SetActive(false);
            this.GameOverScreen.SetActive(true);
            this.Player.SetActive(false);
            this.AS_camera.SetActive(false);
        }
        Analytics.Instance.LogScreen("Game_Over");
    }

    /// <summary>
    /// Resetting the counter to 0 means the pop-up returns only after two more game overs.
    /// </summary>
    public void On_Cancel_RateUs()
    {
        PlayerPrefs.SetInt("GameOverCounter", 0);
        this.GameOverScreen.SetActive(true);
        this.RateUsPop.SetActive(false);
    }

    /// <summary>
    /// isRated 1 makes _GamOver skip the pop-up from now on; the game-over screen replaces the
    /// pop-up here.
    /// </summary>
    public void On_RateUs()
    {
        Analytics.Instance.LogScreen("Rate_Us");
        PlayerPrefs.SetInt("isRated", 1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
        this.GameOverScreen.SetActive(true);
        this.RateUsPop.SetActive(false);
        Analytics.Instance.LogScreen("Rate Us Done");
        GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// The coin text shows Get_CumulativeLR for the level while the stored Coins grow by
    /// Get_levelReward; both read levelindex minus one.
    /// </summary>
    private void level_Finished()
    {
        Analytics.Instance.LogScreen("Level_Finished =" + MenuUIManager.levelindex);
        this.AS_camera.SetActive(false);
        this.LevelFinishedCoinsText.GetComponent<Text>().text = (GameData.Instance.Get_CumulativeLR(MenuUIManager.levelindex - 1)).ToString();
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + GameData.Instance.Get_levelReward(MenuUIManager.levelindex - 1));
        this.LevelFinishedEnemiesText.GetComponent<Text>().text = enemiesAmount.ToString();
        this.InGameUi.SetActive(false);
        this.LevelFinishedScreen.SetActive(true);
        this.Player.SetActive(false);
        this.RadarCam.SetActive(false);
    }

    /// <summary>
    /// Each hit takes 0.03 off the bar fill and OffsetHealthReduce (5 by default) off health; from
    /// a full bar and 100 health, ten hits leave fill 0.7 and health 50.
    /// </summary>
    public void HealthReduceBySimpleBullet()
    {
        this.PlayerHealthBar.GetComponent<Image>().fillAmount -= 0.03f;
        this.PlayerhealthValue = this.PlayerhealthValue - this.OffsetHealthReduce;
        this.ishit = true;
    }
    /// <summary>
    /// timeScale is global and outlives the scene, so it is set back to 1 before leaving a paused
    /// game.
    /// </summary>
    public void On_MainMenu()
    {
        Time.timeScale = 1f;
        GoogleMobileAdsImplement.Instance.ShowInterstitial();
        this.splash.SetActive(true);
        Application.LoadLevel("MainMenu");
    }

    /// <summary>
    /// timeScale 0 halts time-scaled movement, Invoke and WaitForSeconds; AS_camera is hidden only
    /// if XpAndLevel turned it on.
    /// </summary>
    public void On_Pause()
    {
       
           
        if (as_Cam)
        {
            AS_camera.SetActive(false);
        }
        Analytics.Instance.LogScreen("Game_Paused");
        this.RadarCam.SetActive(false);
        Time.timeScale = 0f;
        this.PauseScreen.SetActive(true);
        this.InGameUi.SetActive(false);
        this.pause_button.SetActive(false);
        if (UnityEngine.Random.Range(0, 2) == 1)
        {
            GoogleMobileAdsImplement.Instance.ShowUnityAds();
        }
        else
        {
            GoogleMobileAdsImplement.Instance.HZVidoAdsShow();
        }
    }

    /// <summary>
    /// Undoes On_Pause; AS_camera returns only when as_Cam is set.
    /// </summary>
    public void On_Resume()
    {
        if (as_Cam)
        {
            AS_camera.SetActive(true);
        }
        Analytics.Instance.LogScreen("Game_Resumed");
        Time.timeScale = 1f;
        this.RadarCam.SetActive(true);
        this.PauseScreen.SetActive(false);
        this.InGameUi.SetActive(true);
        this.pause_button.SetActive(true);
    }

    /// <summary>
    /// Same effect as HealthReduceBySimpleBullet, with the new health printed to the console.
    /// </summary>
    public void HealthReduceByAvgBullet()
    {
        this.PlayerHealthBar.GetComponent<Image>().fillAmount -= 0.03f;
        this.PlayerhealthValue = this.PlayerhealthValue - this.OffsetHealthReduce;
        MonoBehaviour.print(this.PlayerhealthValue);
        this.ishit = true;
    }
    /// <summary>
    /// A pack is spent only when HealthPacks is above zero; with none left the call changes
    /// nothing.
    /// </summary>
    public void sethealthFull()
    {
        if (PlayerPrefs.GetInt("HealthPacks") > 0)
        {
            PlayerPrefs.SetInt("HealthPacks", PlayerPrefs.GetInt("HealthPacks") - 1);
            this.PlayerhealthValue = 100;
            this.PlayerHealthBar.GetComponent<Image>().fillAmount = 1f;
        }
    }
    /// <summary>
    /// Reloads only when the clip is empty and reserve ammo remains. With cliplimit 10 and 30 in
    /// reserve, the clip becomes 10 and the reserve 20; with 5 in reserve, the clip takes those 5.
    /// </summary>
    private void updateAmoValue()
    {
        if (PlayerPrefs.GetInt("TotalAmo") > 0 && PlayerPrefs.GetInt("ClipAmount") == 0)
        {
            // Taking the minimum keeps TotalAmo from going below zero.
            int refill = Mathf.Min(this.cliplimit, PlayerPrefs.GetInt("TotalAmo"));
            PlayerPrefs.SetInt("ClipAmount", refill);
            PlayerPrefs.SetInt("TotalAmo", PlayerPrefs.GetInt("TotalAmo") - refill);
        }
    }

    /// <summary>
    /// The civilian bar moves by shifting its local x down by OffsetForSmple rather than by a fill
    /// amount; health drops by OffsetHealthReduce, so from 100 twenty hits reach 0.
    /// </summary>
    public void CivilianHealthReduceBySimpleBullet()
    {
        this.CivilianHealthBar.transform.localPosition = new Vector3(this.CivilianHealthBar.transform.localPosition.x - this.OffsetForSmple, this.CivilianHealthBar.transform.localPosition.y, this.CivilianHealthBar.transform.localPosition.z);
        this.CivilianHealthValue = this.CivilianHealthValue - this.OffsetHealthReduce;
        MonoBehaviour.print(this.CivilianHealthValue);
    }

    public void CivilianHealthReduceByAvgBullet()
    {
        this.CivilianHealthBar.transform.localPosition = new Vector3(this.CivilianHealthBar.transform.localPosition.x - this.OffsetForAvg, this.CivilianHealthBar.transform.localPosition.y, this.CivilianHealthBar.transform.localPosition.z);
        this.CivilianHealthValue = this.CivilianHealthValue - this.OffsetHealthReduce;
        MonoBehaviour.print(this.CivilianHealthValue);
    }

    /// <summary>
    /// OnGUI can run several times a frame; each assigned object must carry a Text component.
    /// </summary>
    private void OnGUI()
    {
        this.scoreText.GetComponent<Text>().text = ScoreManager.Instance.Score.ToString();
        this.Enemytext.GetComponent<Text>().text = ScoreManager.Instance.Enemycounter.ToString();
        this.PlayerhealthText.GetComponent<Text>().text = this.PlayerhealthValue + "%";
        this.civilianHealthText.GetComponent<Text>().text = this.CivilianHealthValue + "%";
        this.totalAmotext.GetComponent<Text>().text = PlayerPrefs.GetInt("TotalAmo").ToString();
        this.clipText.GetComponent<Text>().text = PlayerPrefs.GetInt("ClipAmount").ToString();
        this.CoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Coins").ToString();
        this.TotalEnemies.GetComponent<Text>().text = this.enemiesAmount.ToString();
    }

    public void Airstrike()
    {
        Debug.Log("AirStrike");
    }

    public GameObject PlayerHealthBar;
    public GameObject CivilianHealthBar;

    /// <summary>
    /// Starting value for both civilian bar offsets, copied in Start.
    /// </summary>
    private float OffsetForHealthbar = 10.5f;
    /// <summary>
    /// Health points lost per hit, for player and civilian alike.
    /// </summary>
    public int OffsetHealthReduce = 5;

    private float OffsetForSmple;

    private float OffsetForAvg;

    /// <summary>
    /// Cache filled by the Instance getter.
    /// </summary>
    public static UiController myInstance;

    public GameObject time;

    private float timeRemaining;

    public GameObject scoreText;

    public GameObject Enemytext;

    public GameObject LevelFinishedScreen;

    public GameObject GameOverScreen;

    public GameObject BloodEffect;

    /// <summary>
    /// Set by the player damage methods, cleared by BloodEffectOff; drives the blood overlay in
    /// Update.
    /// </summary>
    private bool ishit;

    public GameObject Player;

    public GameObject civilianHealthText;

    public GameObject PlayerhealthText;

    public GameObject CvlHlthObj;

    public GameObject PlyrHlthObj;

    public GameObject HealthTittle;

    public GameObject clipText;
    public GameObject totalAmotext;
    /// <summary>
    /// Starts at 100; Update compares it with 50 for the health button and with 0 for game over,
    /// and sethealthFull restores 100.
    /// </summary>
    private int PlayerhealthValue = 100;

    public GameObject InGameUi;

    public GameObject PauseScreen;

    public GameObject TotalEnemies;

    public GameObject CoinsText;

    public GameObject HealthButton;
    public GameObject pause_button;

    /// <summary>
    /// Starts at 100 and is lowered only by the civilian damage methods.
    /// </summary>
    private int CivilianHealthValue = 100;
    public GameObject AS_camera;
    public GameObject RadarCam;

	public GameObject RateUsPop;

    public GameObject LevelFinishedCoinsText;

    public GameObject LevelFinishedEnemiesText;

    private int CoinsOnLevelFinished = 100;

    /// <summary>
    /// Guards the one-time game-over scheduling in Update.
    /// </summary>
    private bool _isGameOver;

    public GameObject splash;

    /// <summary>
    /// Clip size used by updateAmoValue when refilling.
    /// </summary>
    public int cliplimit;
    /// <summary>
    /// The level's enemy total from GameData, read in Start.
    /// </summary>
    int enemiesAmount;

	/// <summary>
	/// True once AS_camera has been switched on for the last enemy.
	/// </summary>
	bool as_Cam;
}
