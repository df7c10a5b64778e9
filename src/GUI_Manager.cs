/*
 * Runs one scene's menus, the loading countdown, the in-run HUD, shooting, distance tracking,
 * theme changes, game over and revive. Other scripts read its shared state through static fields
 * such as Score, isGameOver, theme_counter, health and timerBuffer. Start restores saved settings,
 * caches components and opens the main menu. PLay_Btn then sets timerCounter, so Update fills the
 * loading bar until timerBuffer passes time and reveals the theme, ship and controls. During play
 * Update adds distance every frame, fades to the next theme at each 1500-meter milestone, and
 * calls Game_overcall once the life label reads "0"; from there Revive, a purchase or playAgain
 * resume or reload the run.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Facebook.Unity;
using UnityEngine.Advertisements;

public class GUI_Manager : MonoBehaviour
{
    public UISprite messageBox;
    /// <summary>
    /// The ship the player controls now. It starts as _spaceShip in Start and is swapped by
    /// setPlayer; flying, bullet spawning and show/hide calls all go through it.
    /// </summary>
    GameObject setNewSpaceShip;

    /// <summary>
    /// Looked up by tag when the countdown ends or after a revive. RetryButton and stopIncreasing
    /// use it, so they need a level to have started first.
    /// </summary>
    movingSurface ms;
    Spawning_obstacle SpawnScript;

    public GameObject Spawner;
    public GameObject inputPanel;
    public GameObject fadeInOutObject;
    FadeObjectInOut FadeScript;

    public GameObject musicContainer;
    public GameObject musicOffSprite;
    public GameObject soundOffSprite;

    BoostersManager BM;

    /// <summary>
    /// Assigned in Start, not Awake, so reads made through it before this Start runs get the value
    /// left from earlier, or null.
    /// </summary>
    public static GUI_Manager instance;
    //Panels
    [Header("Panels")]
    public GameObject _mainmenu_panel;
    public GameObject _gameloading_panel;
    public GameObject _about_panel;
    public GameObject _score_panel;
    public GameObject _settings_panel;
    public GameObject ShopPanel;
    public GameObject _onScreen_panel;
    public GameObject gameOverPanel;
    public GameObject _retry_panel;
    [Space(50)]
    public static bool retryMenuActive;
    public GameObject _player_controller;
    /// <summary>
    /// True while the loading countdown runs. PLay_Btn sets it and Update clears it when the
    /// countdown ends.
    /// </summary>
    public bool timerCounter;
    /// <summary>
    /// Fill fraction of the loading bar. It grows by deltaTime / time each frame, so with time = 5
    /// it reaches about 1 after five seconds.
    /// </summary>
    public static float health;

    //Objects
    public GameObject _spaceShip;
    /// <summary>
    /// Indexed by theme_counter, so the order must match the GameLevel order that CheckLevel maps:
    /// 0 moon through 7 tropical.
    /// </summary>
    public GameObject[] _theme_selector;
    public GameObject _green_bulletPrefab;
    public GameObject _red_bulletPrefab;
    public Transform _bullet_spawn_target;
    /// <summary>
    /// Bullets spawn at this transform's position. After setPlayer it is the new ship's child named
    /// "Target".
    /// </summary>
    Transform new_bullet_target;
    public float fireRate;
    float nextFire;

    [Header("Sound Effects")]
    public AudioClip _green_bullet_sound;
    public AudioClip _red_bullet_sound;
    [Space(20)]
    public GameObject _spawning_obstacle;
    public GameObject _player_controls;

    //Others
    public bool isredBulletfire;
    /// <summary>
    /// Builds up while red fire is held; each time it reaches 0.1 seconds one red bullet spawns and
    /// it goes back to zero.
    /// </summary>
    float bulletTimer;

    public static bool isGameOver;
    public static bool islevelComplete;
    public static int theme_counter;
    bool isMusicOff = true;

    /// <summary>
    /// Each flag stays true until the distance milestone that leaves that theme has fired in
    /// Update. CheckLevel clears the flags for themes before the starting one.
    /// </summary>
    private bool _theme_moon_active = true;
    private bool _theme_lava_active = true;
    private bool _theme_ice_active = true;
    private bool _theme_green_active = true;
    private bool _theme_urban_active = true;
    private bool _theme_desert_active = true;
    private bool _theme_pink_active = true;
    private bool _theme_tropical_active = true;

    //LABELS

    [Header("Labels")]
    public Image _progressbar;
    public Text _retry_panel_life;
    public Text _total_player_life;
    public Text _total_meter;
    public Text _total_coins;
    public Text _gameOver_distance;
    public Text _gameOver_coins;
    public Text _scoreUI;
    //PRICES

    [Header("Spaceship Prices")]

    public int Spaceship_1_price;
    public int Spaceship_2_price;
    public int Spaceship_3_price;
    public int Spaceship_4_price;

    public UILabel Spaceshp_1_priceLabel;
    public UILabel Spaceshp_2_priceLabel;
    public UILabel Spaceshp_3_priceLabel;
    public UILabel Spaceshp_4_priceLabel;


    //==========================================


    public static bool isSoundOff = true;
    public static int Score;

    //Business Logic
    public enum GameLevel
    {
        _mooon_theme,
        _lava_theme,
        _ice_theme,
        _grass_theme,
        _urban_theme,
        _desert_theme,
        _alien_theme,
        _tropical_theme
    };

    /// <summary>
    /// Starting theme set in the Inspector. CheckLevel turns it into theme_counter and the
    /// milestone flags.
    /// </summary>
    public GameLevel _game_mode;

    GoogleMobileAdBanner banner;


    /// <summary>
    /// Seconds spent so far in the loading countdown. Start sets it back to 0 because static values
    /// survive scene reloads.
    /// </summary>
    public static float timerBuffer = 1F;
    /// <summary>
    /// Length of the loading countdown, in seconds.
    /// </summary>
    public static float time = 5F;

    public static int NumberOfTimesStartCalled;

    public GameObject levelsCollection;

    public void LeaderBoard()
    {
        SA_Singleton<UM_GameServiceManager>.Instance.ShowLeaderBoardsUI();
    }
    public void ShareCallback()
    {

    }

    /// <summary>
    /// The shared text uses the saved best distance, not the current run's distance.
    /// </summary>
    public void ShareOnFacebook()
    {
        string description = "I travelled " +  PlayerPrefs.GetInt("HighestDistanceCovered") + " meters in Space Zoom";
        FB.ShareLink(
        new Uri("https://play.google.com/store/apps/details?id=YOUR_APP_ID"),
            "Space Zoom",
            description,
        new Uri("https://share.example/spacezoom.png"),
        null);
    }

    /// <summary>
    /// Indexed by BoughtBoosterNumber. The chosen name goes to
    /// BoostersManager.StartThisBoosterEffect, and BoosterTypeSprties uses the same index for the
    /// button icon.
    /// </summary>
    public string[] BoosterMethodName;

    public Image BoughtBooster;
    public bool boosterAvailable;
    public int BoughtBoosterNumber;

    public Sprite[] BoosterTypeSprties;

    /// <summary>
    /// False in the menus and during loading, and true once the countdown ends or a revive happens.
    /// It gates distance counting in Update, ship placement in setPlayer and hiding the menu
    /// background in Shop_backBtn.
    /// </summary>
    public bool hasGameStarted = false;

    public int HighestDistanceCovered;

    public GameObject YouLoseScreen;
    public GameObject GameOverTabScreen;
    public GameObject BGforMenus;


    public Text NumberOfCoinsText;
    public GameObject SpaceShipsScrollView, BoostersScrollView;

    public Image BoostersButton, SpaceShipsButoon;
    public Text BoostersText, SpaceShipsText;

    /// <summary>
    /// Alpha targets for the selected and unselected shop tab.
    /// </summary>
    float maxAlpha = 1f;
    float minAlpha = .5f;

    void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {
        hasGameStarted = false;

        //Unpausing just in case

        Time.timeScale = 1F;

        // Static, so it is cleared here in case an earlier scene load left it set.
        retryMenuActive = false;


        //SpaceShip Related Actions
        //==========================================
        Controls._total_coins = PlayerPrefs.GetFloat("Coins");
        // Until setPlayer runs, bullets spawn at the Inspector-assigned target.
        new_bullet_target = _bullet_spawn_target;
        setNewSpaceShip = _spaceShip;

        // Asks the engine to cap rendering at 60 frames per second. The per-frame bullet timing
        // and distance steps below depend on deltaTime, not on this value.
        Application.targetFrameRate = 60;


        // Music and sound are set from their saved 0/1 values, and the lines below keep the saved
        // sound choice.
        CheckMusicAndSound();
        // reset sets theme_counter to 0. CheckLevel runs after it and overwrites that with the
        // counter for _game_mode, so the two calls must stay in this order.
        reset();
        //==========================================
        
        HighestDistanceCovered =  PlayerPrefs.GetInt("HighestDistanceCovered");
        
        // Distance and score restart at zero each time the scene loads.
        Controls._total_meter = Score = 0;
        // An unset key reads as 0, so a first launch has sound on, and this line saves that value
        // back.
        PlayerPrefs.SetInt("isSoundOff", isSoundOff ? 1 : 0);
        isSoundOff = PlayerPrefs.GetInt("isSoundOff") == 1;
        // Obstacle spawning is turned on again for the new scene.
        Spawning_obstacle.spawn = true;
        isredBulletfire = false;
        isGameOver = false;
        // The Spawner and fadeInOutObject objects must carry these components; FadeScript is used
        // by every theme transition.
        SpawnScript = Spawner.GetComponent<Spawning_obstacle>();
        FadeScript = fadeInOutObject.GetComponent<FadeObjectInOut>();



        Controls.ResetNewLevel();

        // BoostersManager must sit on this same GameObject; most flows below call BM.
        BM = this.gameObject.GetComponent<BoostersManager>();

        instance = this;

        // Static countdown values are cleared here because a scene reload does not reset them.
        timerBuffer = 0;
        health = 0;

        CheckLevel();

        // The label stays blank until Update fills it once the game starts.
        _total_player_life.text = string.Empty;
        // Each run starts with three lives.
        Controls._total_lives = 3;

        // Reloads coins from the saved int key and shows them on the main menu.
        OpenMainMenuPanel();


        //InAppPurchase Initialisation
        SA_Singleton<UM_InAppPurchaseManager>.instance.Init();

        //Facebook Initialisation
        FB.Init();

        GoogleMobileAd.Init();


        //For leaderboard
        SA_Singleton<UM_GameServiceManager>.instance.Connect();
        SA_Singleton<GooglePlayConnection>.Instance.Connect();
        // Preloads an interstitial so Game_overcall has one ready to show.
        GoogleMobileAd.LoadInterstitialAd();
    }

  public void RestorePurchases()
  {
        SA_Singleton<UM_InAppPurchaseManager>.instance.RestorePurchases();
  }


    /// <summary>
    /// Maps the chosen starting theme to theme_counter and clears the flags for all earlier themes.
    /// For example, _ice_theme gives counter 2 and clears moon and lava, so the first fade Update
    /// can trigger is at 4500 meters. Any other value leaves the counter at 0 from reset.
    /// </summary>
    void CheckLevel()
    {
        switch (_game_mode)
        {
            case GameLevel._mooon_theme:
                theme_counter = 0;
                break;
            case GameLevel._lava_theme:
                theme_counter = 1;
                _theme_moon_active = false;
                break;
            case GameLevel._ice_theme:
                theme_counter = 2;
                _theme_moon_active = false;
                _theme_lava_active = false;
                break;
            case GameLevel._grass_theme:
                theme_counter = 3;
                _theme_moon_active = false;
                _theme_lava_active = false;
                _theme_ice_active = false;
                break;
            case GameLevel._urban_theme:
                theme_counter = 4;
                _theme_moon_active = false;
                _theme_lava_active = false;
                _theme_ice_active = false;
                _theme_green_active = false;
                break;
            case GameLevel._desert_theme:
                theme_counter = 5;
                _theme_moon_active = false;
                _theme_lava_active = false;
                _theme_ice_active = false;
                _theme_green_active = false;
                _theme_urban_active = false;
                break;
            case GameLevel._alien_theme:
                theme_counter = 6;
                _theme_moon_active = false;
                _theme_lava_active = false;
                _theme_ice_active = false;
                _theme_green_active = false;
                _theme_urban_active = false;
                _theme_desert_active = false;
                break;
            case GameLevel._tropical_theme:
                theme_counter = 7;
                _theme_moon_active = false;
                _theme_lava_active = false;
                _theme_ice_active = false;
                _theme_green_active = false;
                _theme_urban_active = false;
                _theme_desert_active = false;
                _theme_pink_active = false;
                break;

            default:
                break;
        }
    }



    /// <summary>
    /// Returns the first child of levelsCollection that is active in the hierarchy. If none is
    /// active it falls back to child 0, so the collection needs at least one child.
    /// </summary>
    public GameObject GetLiveLevelObject()
    {
        for(int i=0; i<levelsCollection.transform.childCount;i++)
        {
            if(levelsCollection.transform.GetChild(i).gameObject.activeInHierarchy == true)
            {
                return levelsCollection.transform.GetChild(i).gameObject;
            }
        }
        return levelsCollection.transform.GetChild(0).gameObject;
    }

    public void MessageBoxOpen()
    {
        // Invoke by string name, run on scaled time, so renaming MessageBoxClose silently stops
        // the call.
        Invoke("MessageBoxClose", 2F);
    }
    public void MessageBoxClose()
    {

    }

    /// <summary>
    /// Forwards the input to the player component on the current ship.
    /// </summary>
    public void flyPlane()
    {
        setNewSpaceShip.GetComponent<player>().Flyup();
    }

    public void flydownPlane()
    {
        setNewSpaceShip.GetComponent<player>().Flydown();
    }

    /// <summary>
    /// Swaps the controlled ship. It first saves coins as an int and updates the three coin labels.
    /// Then it hides the old ship, adopts the new one and, mid-run, places it at the start pose
    /// with gravity on. It relies on Start having set instance and BM.
    /// </summary>
    public void setPlayer(GameObject newSpaceship)
    {
        PlayerPrefs.SetInt("Coins", (int)Controls._total_coins);
        _total_coins.text = string.Empty + Controls._total_coins;
        _gameOver_coins.text = string.Empty + Controls._total_coins;
        NumberOfCoinsText.text = string.Empty + Controls._total_coins;



        if (_spaceShip)
        {
            _spaceShip.SetActive(false);

        }
        _spaceShip = setNewSpaceShip = newSpaceship;
        if (_spaceShip && instance.hasGameStarted)
        {
            // The same fixed start pose that ResetGameplayAfterRevive uses.
            _spaceShip.transform.position = new Vector3(-6.74f, -0.183f, 0);
            _spaceShip.transform.eulerAngles = Vector3.zero;
            _spaceShip.GetComponent<Rigidbody>().useGravity = true;
            _spaceShip.SetActive(true);
        }
        // The new ship needs a child named "Target" for bullets to have a spawn point.
        new_bullet_target = setNewSpaceShip.transform.FindChild("Target");

        // Lets BoostersManager bind its booster setup to the new ship.
        BM.newFriendBoosterSet(newSpaceship);
    }

    /// <summary>
    /// Applies the saved 0/1 music and sound flags to the sprites, this AudioSource and the fields.
    /// A saved value other than 0 or 1 changes nothing.
    /// </summary>
    private void CheckMusicAndSound()
    {
        if (PlayerPrefs.GetInt("isMusicOff") == 0)
        {
            musicOffSprite.SetActive(false);
            GetComponent<AudioSource>().enabled = true;
            isMusicOff = false;
        }
        else if (PlayerPrefs.GetInt("isMusicOff") == 1)
        {
            GetComponent<AudioSource>().enabled = false;
            musicOffSprite.SetActive(true);
            isMusicOff = true;
        }

        if (PlayerPrefs.GetInt("isSoundOff") == 0)
        {
            soundOffSprite.SetActive(false);
            isSoundOff = false;
        }
        else if (PlayerPrefs.GetInt("isSoundOff") == 1)
        {
            isSoundOff = true;
            soundOffSprite.SetActive(true);
        }
    }

    /// <summary>
    /// Clears the static run flags, which would otherwise carry over between scene loads.
    /// </summary>
    void reset()
    {
        isGameOver = false;
        retryMenuActive = false;
        islevelComplete = false;
        theme_counter = 0;
    }



    /// <summary>
    /// One-shot effects play only while sound is on; music uses this object's AudioSource enabled
    /// state.
    /// </summary>
    public void playAudio(AudioClip clip)
    {
        if (isSoundOff == false)
        {
            GetComponent<AudioSource>().PlayOneShot(clip, 1f);
        }
    }

    public static void AddScore(int enemyDamage)
    {
        Score = Score + enemyDamage;
    }

    /// <summary>
    /// Uses up the stored booster: it clears availability, starts the effect by name through BM and
    /// hides the button.
    /// </summary>
    public void ActivateBoughtBooster()
    {
        boosterAvailable = false;
        BM.StartThisBoosterEffect(BoosterMethodName[BoughtBoosterNumber]);
				BoughtBooster.gameObject.SetActive(false);
			
    
    }

    /// <summary>
    /// Shows the bought-booster button with the icon for BoughtBoosterNumber, but only if a booster
    /// is available.
    /// </summary>
    public void EnableBoughtBooster()
    {
        if(boosterAvailable==true)
        {
            BoughtBooster.sprite = BoosterTypeSprties[BoughtBoosterNumber];
            BoughtBooster.gameObject.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Back/Escape quits from the main menu. Anywhere else it reloads scene 0, which restarts
        // everything through Start.
        if (Input.GetKeyDown(KeyCode.Escape))

        {
            if (_mainmenu_panel.activeInHierarchy)
            {
                Application.Quit();
            }

            else
            {
                Application.LoadLevel(0);
            }
        }


        // The score label refreshes every frame, in menus too.
        _scoreUI.text = string.Empty + Score;

 

        // Loading countdown. With time = 5, timerBuffer passes 5 after about five seconds, and
        // health is then near 1, a full bar.
        if (timerCounter)
        {
            timerBuffer = timerBuffer + Time.deltaTime;
            health = health + (Time.deltaTime / time);

            _progressbar.fillAmount = health;
            // Strictly greater, so the reveal happens on the first frame past the full length.
            if (timerBuffer > time)
            {
                timerCounter = false;
                hasGameStarted = true;
                Controls.spawnable_object = true;
                _gameloading_panel.SetActive(false);
                // Shows the theme picked by CheckLevel before the surface lookup below.
                _theme_selector[theme_counter].SetActive(true);
                _player_controller.SetActive(true);
                _onScreen_panel.SetActive(true);
                setNewSpaceShip.SetActive(true);
                BGforMenus.SetActive(false);
                BM.getMovingSurface();
                inputPanel.SetActive(true);

                // FindGameObjectWithTag only finds active objects, so this must run after the
                // theme is activated above.
                ms = (GameObject.FindGameObjectWithTag("MovingSurface")).GetComponent<movingSurface>();
            }
        }


        // Keyboard shortcut for the green fire button.
        if (Input.GetKeyDown(KeyCode.LeftControl))
        {
            Green_fire_Btn();
        }

        if (isredBulletfire == true)
        {
            // At 60 fps each frame adds about 0.0167, so six frames reach 0.1 and about ten red
            // bullets fire per second. Resetting to zero drops any overshoot.
            bulletTimer += Time.deltaTime;
            if (bulletTimer >= .1f)
            {
                Instantiate(_red_bulletPrefab, new_bullet_target.position, Quaternion.identity);
                if (isSoundOff == false)
                {
                    GetComponent<AudioSource>().PlayOneShot(_red_bullet_sound, 1f);
                }
                bulletTimer = 0f;
            }
        }

        // The game-over labels update every frame, so they are current whenever the panel opens.
        _gameOver_distance.text = string.Empty + (int)Controls._total_meter;
        _gameOver_coins.text = string.Empty + Controls._total_coins;
        _retry_panel_life.text = string.Empty + Controls._total_lives;

        // Distance, lives and milestones advance only in live play: after the countdown, while
        // objects can spawn and before death.
        if (GameOvercall.PlayerDead == false && hasGameStarted == true && Controls.spawnable_object == true)
        {
            _total_player_life.text = string.Empty + Controls._total_lives;
            _total_coins.text = string.Empty + Controls._total_coins;

            float speedMultiplier;


            // The 500-meter booster is checked first, so it wins if slow motion is also active.
            if (BoostersManager._500_MeterBoosterActivated == true)
            {
                speedMultiplier = 15;
            }


            else if (BoostersManager.slowMoActivated == true)
            {
                speedMultiplier = .5f;
            }

            else
            {
                speedMultiplier = 1;
            }




            // Advances 16 meters per second times the multiplier. At 60 fps that is about 0.27
            // meters per frame, 4 with the 15x booster and 0.13 in slow motion. Both counters grow
            // the same way: Game_overcall saves totalDistanceCovered, while the revive path saves
            // _total_meter.
            Controls.totalDistanceCovered = Controls.totalDistanceCovered + ((Time.deltaTime) * 16 * speedMultiplier);
            Controls._total_meter = Controls._total_meter + ((Time.deltaTime) * 16 * speedMultiplier);


            _total_meter.text = ((int)Controls._total_meter).ToString();



            // Game over is detected from the life label's text, not the number. The label was set
            // from Controls._total_lives a few lines above in this same frame, so it reads
            // "0" exactly when that count is 0.
            if (_total_player_life.text.Equals("0"))
            {

                // Game_overcall runs first, then PlayerDead and spawnable_object fail the gate
                // above, so this block runs only once per death.
                Game_overcall();
                GameOvercall.PlayerDead = true;
                Controls.spawnable_object = false;

            }

            // Milestones fall every 1500 meters. Each flag is cleared before the fade starts, so
            // each milestone fires once. Every check met in a frame starts its own coroutine, and
            // each coroutine moves theme_counter forward by one.
            if (_theme_moon_active == true && ((int)Controls._total_meter) >= 1500)
            {
                _theme_moon_active = false;

                fadeInOutObject.SetActive(true);
                FadeScript.FadeIn();
                StartCoroutine(DisableFadeScript());
            }
            if (_theme_lava_active == true && ((int)Controls._total_meter) >= 3000)
            {
                _theme_lava_active = false;

                fadeInOutObject.SetActive(true);
                FadeScript.FadeIn();
                StartCoroutine(DisableFadeScript());
            }

            if (_theme_ice_active == true && ((int)Controls._total_meter) >= 4500)
            {
                _theme_ice_active = false;

                fadeInOutObject.SetActive(true);
                FadeScript.FadeIn();
                StartCoroutine(DisableFadeScript());
            }

            if (_theme_green_active == true && ((int)Controls._total_meter) >= 6000)
            {
                _theme_green_active = false;

                fadeInOutObject.SetActive(true);
                FadeScript.FadeIn();
                StartCoroutine(DisableFadeScript());
            }

            if (_theme_urban_active == true && ((int)Controls._total_meter) >= 7500)
            {
                _theme_urban_active = false;

                fadeInOutObject.SetActive(true);
                FadeScript.FadeIn();
                StartCoroutine(DisableFadeScript());
            }

            if (_theme_desert_active == true && ((int)Controls._total_meter) >= 9000)
            {
                _theme_desert_active = false;

                fadeInOutObject.SetActive(true);
                FadeScript.FadeIn();
                StartCoroutine(DisableFadeScript());
            }

            if (_theme_pink_active == true && ((int)Controls._total_meter) >= 10500)
            {
                _theme_pink_active = false;

                fadeInOutObject.SetActive(true);
                FadeScript.FadeIn();
                StartCoroutine(DisableFadeScript());
            }




        }
    }


    /// <summary>
    /// A coroutine runs synchronously up to its first yield, so FadeOut is called in the same frame
    /// as the FadeIn before it. The waits use scaled time, so pausing delays the theme swap. The
    /// surface is fetched again at the end because the theme has changed.
    /// </summary>
    IEnumerator DisableFadeScript()
    {
        FadeScript.FadeOut();
        yield return new WaitForSeconds(.2f);

        NextLevel_call();
        yield return new WaitForSeconds(.5f);

        fadeInOutObject.SetActive(false);

        BM.getMovingSurface();
    }
    /// <summary>
    /// Returns from a run to the main menu without reloading the scene.
    /// </summary>
    public void GameOverBtn()
    {
        setNewSpaceShip.SetActive(false);
        _onScreen_panel.SetActive(false);
        _mainmenu_panel.SetActive(true);
    }


    //Retry menu
    public void RetryMenu()
    {
        // Hides the ship and controls, resets boosters, then pauses and shows the retry panel
        // through waitForRetry.
        player.isJumping = false;
        BM.resetBoosters();
        // Ends any speed increase on the moving surface 0.2 seconds later; this needs ms to be
        // set.
        Invoke("stopIncreasing", .2f);
        isredBulletfire = false;
        _player_controller.SetActive(false);
        setNewSpaceShip.SetActive(false);
        retryMenuActive = true;
        StartCoroutine(waitForRetry());


    }
    IEnumerator waitForRetry()
    {
        yield return new WaitForSeconds(.5f);
        // Time is frozen only after the scaled wait, because a WaitForSeconds started at timeScale
        // 0 would never finish.
        Time.timeScale = 0;
        _retry_panel.SetActive(true);
    }
    /// <summary>
    /// Puts the ship back at player.playerNewPosition. It lets the surface speed up for three
    /// seconds and makes the body kinematic briefly. Then it shows the ship and unpauses. The
    /// three-second Invoke counts scaled time, which starts once timeScale is set to 1 a few lines
    /// below.
    /// </summary>
    public void RetryButton()
    {
        setNewSpaceShip.transform.position = player.playerNewPosition;
        ms.startIncreasing = true;
        Invoke("stopIncreasing", 3f);
        setPlayerinSleepMode();

        ms.setSpeed();
        _player_controller.SetActive(true);
        setNewSpaceShip.SetActive(true);
        retryMenuActive = false;
        Time.timeScale = 1F;
        _retry_panel.SetActive(false);


    }


    //Game over panel operation
    public void CloseYouLoseScreen()
    {
        YouLoseScreen.SetActive(false);
        GameOverTabScreen.SetActive(true);
    }
    public void OpenYouLoseScreen()
    {
        YouLoseScreen.SetActive(true);
        GameOverTabScreen.SetActive(false);
    }



    /// <summary>
    /// Makes the body kinematic for 0.1 seconds so physics does not act on the ship right after it
    /// is moved; it is switched back by name through Invoke.
    /// </summary>
    private void setPlayerinSleepMode()
    {
        setNewSpaceShip.GetComponent<Rigidbody>().isKinematic = true;
        Invoke("setPlayerInActiveMode", .1f);

    }

    private void setPlayerInActiveMode()
    {
        setNewSpaceShip.GetComponent<Rigidbody>().isKinematic = false;

    }

    /// <summary>
    /// Called through Invoke by name from RetryMenu and RetryButton.
    /// </summary>
    void stopIncreasing()
    {
        ms.startIncreasing = false;

    }
    //MAIN MENU OPERATION

    public void PLay_Btn()
    {
        // Starts the loading countdown that Update runs and applies the last selected ship.
        _mainmenu_panel.SetActive(false);
        _gameloading_panel.SetActive(true);

        timerCounter = true;

        hasGameStarted = false;

        // An unset key reads as 0, the main ship. Values outside 0 to 4 select nothing and keep
        // the current ship.
        if (PlayerPrefs.GetInt("LastSelectedShip") == 0)
        {
            BoostersManager.instance.shop_button_mainspaceship();
        }
        if (PlayerPrefs.GetInt("LastSelectedShip") == 1)
        {
            BoostersManager.instance.SetSpaceShip1();
        }

        else if (PlayerPrefs.GetInt("LastSelectedShip") == 2)
        {
            BoostersManager.instance.SetSpaceShip2();
        }

        else if (PlayerPrefs.GetInt("LastSelectedShip") == 3)
        {
            BoostersManager.instance.SetSpaceShip3();
        }

        else if (PlayerPrefs.GetInt("LastSelectedShip") == 4)
        {
            BoostersManager.instance.SetSpaceShip4();
        }
    }

    public void About_Btn()
    {
        _mainmenu_panel.SetActive(false);
        _about_panel.SetActive(true);
    }

    public void Credit_Btn()
    {
        Application.OpenURL("http://www.studio.example/");
    }

    public void Score_Btn()
    {
        _mainmenu_panel.SetActive(false);
        _score_panel.SetActive(true);
    }

    public void Settings_Btn()
    {
        _mainmenu_panel.SetActive(false);
        _settings_panel.SetActive(true);
    }

    /// <summary>
    /// Toggles music and saves the choice. It needs Camera.main to carry an AudioSource, since that
    /// source is played or stopped here.
    /// </summary>
    public void musicOnOff()
    {
        if (isMusicOff)
        {
            PlayerPrefs.SetInt("isMusicOff", 0);
            musicOffSprite.SetActive(false);
            GetComponent<AudioSource>().enabled = true;
            Camera.main.GetComponent<AudioSource>().Play();
            isMusicOff = false;
        }
        else
        {
            PlayerPrefs.SetInt("isMusicOff", 1);
            GetComponent<AudioSource>().enabled = false;
            Camera.main.GetComponent<AudioSource>().Stop();
            musicOffSprite.SetActive(true);
            isMusicOff = true;
        }
    }

    /// <summary>
    /// Only changes the static flag, the sprite and the saved key; one-shot effects check the flag
    /// each time they play.
    /// </summary>
    public void soundOnOff()
    {
        if (isSoundOff)
        {
            PlayerPrefs.SetInt("isSoundOff", 0);
            soundOffSprite.SetActive(false);
            isSoundOff = false;
        }
        else
        {
            PlayerPrefs.SetInt("isSoundOff", 1);
            soundOffSprite.SetActive(true);
            isSoundOff = true;
        }
    }

    public void About_backBtn()
    {
        _about_panel.SetActive(false);
        _mainmenu_panel.SetActive(true);
    }

    public void Shop_backBtn()
    {
        // Undoes the pause set by shopPanleActiveButton.
        Time.timeScale = 1F;
        // Coins are saved as an int, so any fractional part is dropped.
        PlayerPrefs.SetInt("Coins", (int)Controls._total_coins);
        NumberOfCoinsText.text = string.Empty + Controls._total_coins;
        ShopPanel.SetActive(false);
        _mainmenu_panel.SetActive(true);

        // Mid-run the menu background is hidden again so gameplay stays visible.
        if (hasGameStarted)
        {
            BGforMenus.SetActive(false);
        }
    }
    public void Score_backBtn()
    {
        _score_panel.SetActive(false);
        _mainmenu_panel.SetActive(true);
    }
    public void OpenMainMenuPanel()
    {
        // Reads the int "Coins" key, the same key that setPlayer and Shop_backBtn write.
        Controls._total_coins = PlayerPrefs.GetInt("Coins");
        NumberOfCoinsText.text = string.Empty + Controls._total_coins;

        _mainmenu_panel.SetActive(true);
    }
    public void Settings_backBtn()
    {
        _settings_panel.SetActive(false);
        _mainmenu_panel.SetActive(true);
    }

    //PLay canvas button operation

    public void Green_fire_Btn()
    {
        // Fires only at exactly normal time scale, so nothing spawns while the shop or retry panel
        // has time stopped.
        if (Time.timeScale == 1F)
        {
            // Stored here; the shown code does not read it.
            nextFire = Time.time + fireRate;

            // The triple shot spreads three bullets at +15, 0 and -15 degrees around Z from the
            // same point.
            if (BoostersManager.trippleBulletActivated == true)
            {
                Instantiate(_green_bulletPrefab, new_bullet_target.position, Quaternion.Euler(0f, 0f, 15f));
                Instantiate(_green_bulletPrefab, new_bullet_target.position, Quaternion.identity);
                Instantiate(_green_bulletPrefab, new_bullet_target.position, Quaternion.Euler(0f, 0f, -15f));

            }
            else
            {
                Instantiate(_green_bulletPrefab, new_bullet_target.position, Quaternion.identity);


            }
			if (isSoundOff == false)
			{
				GetComponent<AudioSource>().PlayOneShot(_green_bullet_sound, 1f);
			}


        }

    }

    public void Red_fire_Btn_down()
    {
        // Holding starts only while unpaused, but releasing always stops the stream.
        if (Time.timeScale == 1F)
        {
            isredBulletfire = true;
        }
    }

    public void Red_fire_Btn_up()
    {
        isredBulletfire = false;
    }

    //GameOVer calculation
    public void gameOverBtnPress()
    {
        // Reloads by scene name instead of the index 0 used by playAgain and Escape.
        Application.LoadLevel("Space");
    }



    //Shop panel manaeevment

    public void shopPanleActiveButton()
    {

        // Time is stopped while the shop is open. The tab fades still animate because their
        // coroutines yield per frame and step a fixed amount that does not depend on deltaTime.
        Time.timeScale = 0f;
        BGforMenus.SetActive(true);
        _mainmenu_panel.SetActive(false);
        ShopPanel.SetActive(true);
        OpenSpaceShipScrollView();
    }

    /// <summary>
    /// Shows the coin price for each ship the player can afford, and "$ 1.00" for the rest. For
    /// example, with 300 coins and a 500 price, ship 1 shows "$ 1.00". A balance equal to the price
    /// takes the first branch.
    /// </summary>
    void CheckCoinsforPurchase()
    {
        
        if (Controls._total_coins >= Spaceship_1_price)
        {
            Spaceshp_1_priceLabel.text = Spaceship_1_price.ToString();
        }
        else if(Controls._total_coins <= Spaceship_1_price)
        {
            Spaceshp_1_priceLabel.text = "$ 1.00";
        }

        if (Controls._total_coins >= Spaceship_2_price)
        {
			Spaceshp_2_priceLabel.text = Spaceship_2_price.ToString();
        }
        else if(Controls._total_coins <= Spaceship_2_price)
        {
			Spaceshp_2_priceLabel.text = "$ 1.00";
		}

        if (Controls._total_coins >= Spaceship_3_price)
        {
			Spaceshp_3_priceLabel.text = Spaceship_3_price.ToString();
        }
        else if(Controls._total_coins <= Spaceship_3_price)
        {
			Spaceshp_3_priceLabel.text = "$ 1.00";
		}


        if (Controls._total_coins >= Spaceship_4_price)
        {
            Spaceshp_4_priceLabel.text = Spaceship_4_price.ToString();
        }
        else if(Controls._total_coins <= Spaceship_4_price)
        {
			Spaceshp_4_priceLabel.text = "$ 1.00";
		}
        else
        {
            MessageBoxOpen();
        }

    }

    public void Game_overcall()
    {
        // Saves score and run distance, and raises the saved best distance when this run beat it.
        PlayerPrefs.SetInt("Highscore", Score);
        PlayerPrefs.SetInt("DistanceCovered", (int)Controls.totalDistanceCovered);
        if(HighestDistanceCovered < Controls.totalDistanceCovered)
        {
            PlayerPrefs.SetInt("HighestDistanceCovered", (int)Controls.totalDistanceCovered);
            HighestDistanceCovered =  PlayerPrefs.GetInt("HighestDistanceCovered");
        } 

        player.isJumping = false;

        // Shows the preloaded interstitial and at once starts loading the next one.
        GoogleMobileAd.ShowInterstitialAd();
        GoogleMobileAd.LoadInterstitialAd();

        // Sends the score to the "highscore" leaderboard.
        SA_Singleton<UM_GameServiceManager>.Instance.SubmitScore("highscore", Score);
        PlayerPrefs.SetInt("Highscore", Score);
        PlayerPrefs.SetInt("DistanceCovered", (int)Controls.totalDistanceCovered);
        // Disables input, boosters, firing, HUD, controls, spawning and the ship.
        // ResetGameplayAfterRevive turns these back on.
        inputPanel.SetActive(false);
        BM.resetBoosters();
        isredBulletfire = false;

        isGameOver = true;

        _onScreen_panel.SetActive(false);
        _player_controller.SetActive(false);
        _spawning_obstacle.SetActive(false);

        setNewSpaceShip.SetActive(false);

        // LoadGame swaps the theme for the game-over panel after half a second; this object stays
        // active, so its coroutine keeps running.
        StartCoroutine(LoadGame());
        // Gravity is turned off so the hidden ship does not fall; ResetGameplayAfterRevive turns
        // it back on.
        _spaceShip.GetComponent<Rigidbody>().useGravity = false;
        OpenYouLoseScreen();

    }

    /// <summary>
    /// Hides the current theme and shows the game-over panel after a 0.5-second scaled wait.
    /// </summary>
    IEnumerator LoadGame()
    {
        yield return new WaitForSeconds(.5f);

		_theme_selector[theme_counter].SetActive(false);
        gameOverPanel.SetActive(true);

        yield return 0;
    }

    public void playAgain()
    {
        // Clears the revive marker that ResetGameplayAfterRevive sets, then restarts from scene 0.
        PlayerPrefs.SetInt("ReviveDone", 0);
        Application.LoadLevel(0);
    }
    public void Revive()
    {
        // Shows the "rewardedVideo" placement and sends the outcome to ReviveCallBack.
        ShowOptions options = new ShowOptions();
        options.resultCallback = ReviveCallBack;
        Advertisement.Show("rewardedVideo", options);
    }
    public void RevivePlayer()
    {
        // A rewarded revive gives one life.
        Controls._total_lives = 1;
        ResetGameplayAfterRevive();
    }

    /// <summary>
    /// Resumes the run after a death. It turns back on everything Game_overcall switched off and
    /// repeats the countdown-end activation. It sets PlayerDead false so Update's gate passes
    /// again, and returns the ship to the start pose with gravity on. It also saves the revive
    /// marker, the current theme index and the run distance.
    /// </summary>
    public void ResetGameplayAfterRevive()
    {
        YouLoseScreen.SetActive(false);
        GameOverTabScreen.SetActive(false);
        PlayerPrefs.SetInt("ReviveDone", 1);
        print("distance" + Controls._total_meter);


        PlayerPrefs.SetInt("ReviveFromThisLevel", GUI_Manager.theme_counter);
        print("them" + GUI_Manager.theme_counter);
       
        PlayerPrefs.SetInt("SavedDistance", (int)Controls._total_meter);
        gameOverPanel.SetActive(false);
        isGameOver = false;
        _onScreen_panel.SetActive(true);
        _player_controller.SetActive(true);
        _spawning_obstacle.SetActive(true);
        setNewSpaceShip.SetActive(true);
        GameOvercall.PlayerDead = false;
        hasGameStarted = true;
         // Shows the new life count at once instead of waiting for Update.
         _total_player_life.text = string.Empty + Controls._total_lives;

        Controls.spawnable_object = true;
        _gameloading_panel.SetActive(false);
        _theme_selector[theme_counter].SetActive(true);
        _player_controller.SetActive(true);
        _onScreen_panel.SetActive(true);

        setNewSpaceShip.SetActive(true);
        BGforMenus.SetActive(false);
        BM.getMovingSurface();
        inputPanel.SetActive(true);


        // As in Update, the surface lookup must follow theme activation because only active
        // objects are found.
        ms = (GameObject.FindGameObjectWithTag("MovingSurface")).GetComponent<movingSurface>();
      _spaceShip.transform.position = new Vector3(-6.74f, -0.183f, 0);
        _spaceShip.transform.eulerAngles = Vector3.zero;
        _spaceShip.GetComponent<Rigidbody>().useGravity = true;
    }

    public void ReviveAfterPurchaseThreeLife()
    {
        

        // The purchased revive restores all three lives.
        Controls._total_lives = 3;
        ResetGameplayAfterRevive();
    }



    public void ReviveCallBack(ShowResult result)
    {
        // Both Failed and Finished revive the player. Skipped and any other result fall to the
        // default and do nothing.
        switch (result)
        {
            case ShowResult.Failed:
                RevivePlayer();
				break;
            case ShowResult.Finished:
                RevivePlayer();
                break;
            default:
                break;
        }
    }

    public void SubmitScore()
    {
    }


    /// <summary>
    /// Hides the current theme, moves theme_counter up one and shows the next theme. Starting from
    /// moon, the seven milestones from 1500 to 10500 meters take the counter from 0 to 7, the
    /// tropical theme.
    /// </summary>
    public void NextLevel_call()
    {
        _theme_selector[theme_counter].SetActive(false);
        theme_counter++;

        _theme_selector[theme_counter].SetActive(true);
        print(theme_counter);
        Debug.Log(_theme_selector[theme_counter].name);
    }
    

    /// <summary>
    /// Moves the theme forward, unpauses and restarts spawning through Controls.ResetNewLevel.
    /// </summary>
    public void nextLevelButton()
    {
        islevelComplete = false;
        retryMenuActive = false;
        theme_counter++;

        Time.timeScale = 1F;
        Controls.spawnable_object = true;
        Controls.ResetNewLevel();
        _onScreen_panel.SetActive(true);
        _spawning_obstacle.SetActive(true);
        setNewSpaceShip.SetActive(true);
        _theme_selector[theme_counter].SetActive(true);
    }

    #region Fade effect region

    /// <summary>
    /// Moves alpha 0.02 per frame toward the target; MoveTowards lands exactly on it, which ends
    /// the loop. Going from 0.5 to 1 takes 25 frames whatever the time scale.
    /// </summary>
    IEnumerator ChangeAlphaValueOfText(Text thisObject, float targetAlphaValue)
    {

        while (thisObject.color.a != targetAlphaValue)
        {
            thisObject.color = new Color(thisObject.color.r, thisObject.color.g, thisObject.color.b, Mathf.MoveTowards(thisObject.color.a, targetAlphaValue, .02f));
            yield return null;
        }
    }

    IEnumerator ChangeAlphaValueOfImage(Image thisObject, float targetAlphaValue)
    {

        // Same exact-equality loop as the text version.
        while (thisObject.color.a != targetAlphaValue)
        {
            thisObject.color = new Color(thisObject.color.r, thisObject.color.g, thisObject.color.b, Mathf.MoveTowards(thisObject.color.a, targetAlphaValue, .02f));
            yield return null;
        }
    }

    #endregion

    /// <summary>
    /// Brightens the boosters tab, dims the spaceships tab, swaps the visible list and asks
    /// BoostersManager to refresh the shop buttons.
    /// </summary>
    public void OpenBoosterScrollView()
    {
        //Fading effect
        print("ma" + maxAlpha);



        StartCoroutine(ChangeAlphaValueOfImage(BoostersButton, maxAlpha));
        StartCoroutine(ChangeAlphaValueOfText(BoostersText, maxAlpha));


        StartCoroutine(ChangeAlphaValueOfImage(SpaceShipsButoon, minAlpha));
        StartCoroutine(ChangeAlphaValueOfText(SpaceShipsText, minAlpha));



        SpaceShipsScrollView.SetActive(false);
        BoostersScrollView.SetActive(true);

        BoostersManager.instance.CheckAndSetButtonInShop();
    }
    /// <summary>
    /// Mirror of OpenBoosterScrollView for the spaceships tab. It also refreshes the price labels
    /// from the current coin count.
    /// </summary>
    public void OpenSpaceShipScrollView()
    {

        StartCoroutine(ChangeAlphaValueOfImage(BoostersButton, minAlpha));
        StartCoroutine(ChangeAlphaValueOfText(BoostersText, minAlpha));


        StartCoroutine(ChangeAlphaValueOfImage(SpaceShipsButoon, maxAlpha));
        StartCoroutine(ChangeAlphaValueOfText(SpaceShipsText, maxAlpha));

        SpaceShipsScrollView.SetActive(true);
        BoostersScrollView.SetActive(false);
        CheckCoinsforPurchase();

        BoostersManager.instance.CheckAndSetButtonInShop();
    }



    public void BuyLifeAfterDeathInapp()
    {
        // Starts a non-consumable purchase of the "ThreeLife" product through PurchaseManager.
        PurchaseManager.instance.PurchaseNonConsumableItem("ThreeLife");
    }
}
