/*
 * Runs the in-game booster effects and the spaceship shop for a Unity scene. Each screen_ method
 * starts with resetBoosters, so only one effect is live at a time, and calls unPause. It then
 * switches its effect on through static flags other scripts can read, a score-panel icon, and
 * usually the boosterCounter countdown. Update runs that countdown and the 500-meter run,
 * resetting everything when either ends. shop_ booster methods pass purchases to PurchaseManager.
 * The spaceship methods spend Controls._total_coins or fall back to an in-app purchase, record
 * ownership and the chosen ship in PlayerPrefs, and refresh the Buy/Select buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BoostersManager : MonoBehaviour 
{

    /// <summary>
    /// Taken from this same GameObject in Start; the shop methods use it to switch the player ship.
    /// </summary>
    private GUI_Manager GM;
    public GameObject scrollPanel,player,rocketPanel,MachineGunPanel,boosterLeftCounterObeject,touchPanel;
    /// <summary>
    /// The ship the effects act on: it starts as player, and newFriendBoosterSet replaces it with
    /// the chosen ship.
    /// </summary>
    private GameObject tempPlayer;
    public GameObject boostersShopPanel,spaceshipShopPanel;
    public GameObject boostersTab,spaceshipTab;
    [Space(20)]
    public GameObject mainSpaceship,spaceship1,spaceship2,spaceship3,spaceship4;
    [Space(20)]
    private float timer;
    /// <summary>
    /// The 500-meter pair holds the run's start and end in whole meters; rocket_counter and
    /// bombcounter hold the shots left for those two boosters.
    /// </summary>
    private int _500_meter_score_counter_starting_point,_500_meter_score_counter_ending_point,rocket_counter,bombcounter;
    /// <summary>
    /// Seconds left on the current timed booster; Update counts it down only while it is above
    /// zero, so 0 means no timed booster is running.
    /// </summary>
    private float boosterCounter;
    private bool BoosterIsRunning,lifeObtained;
    private int boosterNameCounter;
    /// <summary>
    /// Filled by getMovingSurface; SetNEWspeed loops over this array, so getMovingSurface has to
    /// run before it.
    /// </summary>
    private GameObject[] movingSurfaceObjects;
    private movingSurface ms;
    private Color alpha;
    private bool scrollActive;
    /// <summary>
    /// getBoosterName writes here at boosterNameCounter and then advances it, so only three calls
    /// fit the three slots.
    /// </summary>
    private int[] boosterNumber = new int[3];
    public BoxCollider nukeCollider;
    public Transform bulletTarget;
    /// <summary>
    /// Static so other scripts can read them through the class name; resetBoosters sets each of
    /// them back to false.
    /// </summary>
    public static bool isPaused,isShieldActivated,trippleBulletActivated,friendBoosterActivated,doubleCoinBoosterActivated,slowMoActivated, IsautoPilot,_500_MeterBoosterActivated;
    public static bool isInvisible = false;
    [Header("Score Panel Boosters")]
    public GameObject image_shield;
    public GameObject image_slowMo, image_invisibility, image_friend, image_doubleCoins, image_bullet, image_autopilot, image_machineGun;

    [Header("Onscreen 3 Boosters")]
    public GameObject booster1;
    public GameObject booster2;
    public GameObject booster3;
    public GameObject explosionEffect, shieldBubble, fireRocket, lifeBoosterSprite, friendPlane, heatSeekingMissile, autoPilotCollider, RocketBooster, _500_meter_object;
    private Spawning_obstacle sObstacles;
    [Header("On Screen Boosters")]
    public GameObject screen_lifebooster, screen_invisibilitybooster, screen_nukebooster, screen_shieldbooster, screen_friendbooster, screen_firebooster, screen_doublecoinbooster, screen_bulletbooster, screen_slowMobooster, screen_heatSeekingmissilebooster, screen_autoPilotbooster,screen_rocketbooster,onscreenButton_RocketBoosterButton, screen_500_meter_booster,screen_bombbooster,Onscreen_Bombbooster,screen_machine_gun_booster,OnScreen_machine_gun_booster;
    [Header("GUI")]
    public Text boosterCounterLabel;
    public Text boosterLeftCounter;
    public UILabel shopPanelCoinsText;
    public UILabel shopPanelWarning;
    public Image _500_meter_slider;
    private Color boosterTabColor, spaceshipTabColor;
    public static BoostersManager instance;
    public GameObject BuybuttonInShip1,SelectButtonInShip1;
    public GameObject BuybuttonInShip2,SelectButtonInShip2;
    public GameObject BuybuttonInShip3,SelectButtonInShip3;
    public GameObject BuybuttonInShip4,SelectButtonInShip4;

    void Awake()
    {
        // Set on every Awake, so if several instances exist the last one to wake is the one other
        // scripts reach.
        instance = this;
    }
    public void StartThisBoosterEffect(string boosterMethodName)
    {
        print("ASdasdsadas" + boosterMethodName);
        // Calls a method of this component by its exact name after 0.1 s; Invoke runs on scaled
        // time, so while Time.timeScale is 0 the call waits.
        Invoke(boosterMethodName, 0.1f);
    }
    /// <summary>
    /// Turns every booster off: it hides the icons and child objects, clears the static flags, the
    /// countdown, the label and the 500-meter state, and shows the rocket panel again. Each
    /// activation calls it first, and Update calls it when a countdown or run ends.
    /// </summary>
    public void resetBoosters()
    {
        image_autopilot.SetActive(false);
        image_bullet.SetActive(false);
        image_doubleCoins.SetActive(false);
        image_friend.SetActive(false);
        image_invisibility.SetActive(false);
        image_machineGun.SetActive(false);
        image_shield.SetActive(false);
        image_slowMo.SetActive(false);
        friendPlane.SetActive(false);
        // Returns the ship to physics after the 500-meter booster made it kinematic.
        tempPlayer.GetComponent<Rigidbody>().isKinematic = false;
        _500_meter_object.SetActive(false);

        // A Unity object reference tests false when null or destroyed, so speeds are reapplied
        // here only when ms points to a live component.
        if (ms) { SetNEWspeed(); } 
        isInvisible = false;
		isShieldActivated = false;
		trippleBulletActivated = false;
		friendBoosterActivated = false;
		doubleCoinBoosterActivated = false;
		shieldDisabler ();
        machineGunDisabler();
        autoPilotCollider.SetActive(false);
        slowMoActivated = false;
        IsautoPilot = false;
        boosterCounterLabel.text = string.Empty;
        boosterCounter = 0;
        _500_MeterBoosterActivated = false;
        onscreenButton_RocketBoosterButton.SetActive(false);
        rocketPanel.SetActive(true);
        Onscreen_Bombbooster.SetActive(false);
        boosterLeftCounterObeject.SetActive(false);
        _500_meter_score_counter_starting_point = 0;
        _500_meter_score_counter_ending_point = 0;
        // Refills the 500-meter bar so the next run starts from full.
        _500_meter_slider.fillAmount = 1;
        timer = 0;
    }
    /// <summary>
    /// Points the effects at a newly chosen ship; the three child paths must exist under that ship,
    /// or the .gameObject access throws.
    /// </summary>
    public void newFriendBoosterSet(GameObject newSpaceship)
    {
        tempPlayer = newSpaceship;
        friendPlane = newSpaceship.transform.FindChild("GameObject/Friend Booster").gameObject;
        shieldBubble = newSpaceship.transform.FindChild("shield").gameObject;
        autoPilotCollider = newSpaceship.transform.FindChild("AutoPilotCollider").gameObject;
        print("newFriendBooster");
    }





    //BOOSTERS BUTTONS ON SPACESHIP SHOP

    public void resetSpaceship()
    {
        spaceship1.SetActive(false);
        spaceship2.SetActive(false);
        spaceship3.SetActive(false);
        spaceship4.SetActive(false);
        mainSpaceship.SetActive(false);
    }
    public void BoosterTab()
    {
        boostersShopPanel.SetActive(true);
        spaceshipShopPanel.SetActive(false);
        boosterTabColor.a = 1;
        spaceshipTabColor.a = 0.5f;
    }
    public void SpaceShipTab()
    {
        spaceshipShopPanel.SetActive(true);
        boostersShopPanel.SetActive(false);
        spaceshipTabColor.a = 1;
        boosterTabColor.a = 0.5f;
    }

    public void Restore_Query()
    {
        string[] products = new string[] {
				"com.test.coin", "baboon", "gorilla", "orangutam"
			};
    }

    /// <summary>
    /// The main ship costs nothing and is stored as index 0 under LastSelectedShip.
    /// </summary>
    public void shop_button_mainspaceship()
    {
        resetSpaceship();
        GM.setPlayer(mainSpaceship);
        PlayerPrefs.SetInt("LastSelectedShip", 0);
    }
    /// <summary>
    /// Selects ship 1 and also marks it as owned.
    /// </summary>
    public void SetSpaceShip1()
    {
        resetSpaceship();
        GM.setPlayer(spaceship1);
        PlayerPrefs.SetInt("LastSelectedShip", 1);
        PlayerPrefs.SetInt("Spaceship_1", 1);
    }
    /// <summary>
    /// Ship 1 costs 3000 coins: with 5000 the player keeps 2000, and the ship is owned and
    /// selected. With fewer than 3000 coins, an in-app purchase is requested instead. The deduction
    /// changes only the in-memory total, and StoreCoinsData is what writes Coins to PlayerPrefs.
    /// </summary>
    public void shop_button_spaceship_1()
    {
        // GetInt returns 0 for a missing key, so on a fresh install the ship counts as not owned.
        if (PlayerPrefs.GetInt("Spaceship_1") == 0)
        {
            if (Controls._total_coins >= 3000)
            {
                Controls._total_coins -= 3000;
                resetSpaceship();
                GM.setPlayer(spaceship1);
                PlayerPrefs.SetInt("Spaceship_1", 1);
                PlayerPrefs.SetInt("LastSelectedShip", 1);
            }
            else
            {
                print("You do not have 3000 Coins. Do Inapp");
                PurchaseManager.instance.PurchaseNonConsumableItem("SpaceShip1");
            }

        }
        else
        {
            SetSpaceShip1();
        }
        // Runs on every path, including after an in-app request whose result may arrive later.
        CheckAndSetButtonInShop();
    }
    public void SetSpaceShip2()
    {
        resetSpaceship();
        // The ownership keys are spelled differently per ship ("Spaceship_2", "SpaceshipThree");
        // CheckAndSetButtonInShop reads the same strings, so both places must stay in step.
        PlayerPrefs.SetInt("Spaceship_2", 1);
        GM.setPlayer(spaceship2);
        PlayerPrefs.SetInt("LastSelectedShip", 2);
        

        CheckAndSetButtonInShop();
    }
    /// <summary>
    /// Same flow as ship 1 at 7000 coins.
    /// </summary>
    public void shop_button_spaceship_2()
    {
        if (PlayerPrefs.GetInt("Spaceship_2") == 0)
        {
            if (Controls._total_coins >= 7000)
            {
                Controls._total_coins -= 7000;
                resetSpaceship();
                GM.setPlayer(spaceship2);
                PlayerPrefs.SetInt("Spaceship_2", 1);
                PlayerPrefs.SetInt("LastSelectedShip", 2);
            }
            else
            {
                print("You do not have 7000 Coins. do inapp");
                PurchaseManager.instance.PurchaseNonConsumableItem("SpaceShip2");
                
                
            }
        }
        else
        {
            SetSpaceShip2();
        }
        CheckAndSetButtonInShop();
        
    }
    public void SetSpaceShip3()
    {
        resetSpaceship();
        PlayerPrefs.SetInt("SpaceshipThree", 1);
        GM.setPlayer(spaceship3);
        PlayerPrefs.SetInt("LastSelectedShip", 3);
        

        CheckAndSetButtonInShop();
    }
    /// <summary>
    /// Same flow at 15000 coins, keyed by "SpaceshipThree".
    /// </summary>
    public void shop_button_spaceship_3()
    {
        if (PlayerPrefs.GetInt("SpaceshipThree") == 0)
        {
            if (Controls._total_coins >= 15000)
            {
                Controls._total_coins -= 15000;
                resetSpaceship();
                GM.setPlayer(spaceship3);
                PlayerPrefs.SetInt("SpaceshipThree", 1);
                PlayerPrefs.SetInt("LastSelectedShip", 3);
            }
            else
            {
                print("You do not have 15000 Coins. Do Inapp");
                PurchaseManager.instance.PurchaseNonConsumableItem("SpaceShip3");
            }
        }
        else
        {
            SetSpaceShip3();
        }
        CheckAndSetButtonInShop();
    }
    public void SetSpaceShip4()
    {
        resetSpaceship();
        PlayerPrefs.SetInt("SpaceshipFour", 1);
        PlayerPrefs.SetInt("LastSelectedShip", 4);
        GM.setPlayer(spaceship4);
        

        CheckAndSetButtonInShop();
    }
    /// <summary>
    /// Same flow at 20000 coins, keyed by "SpaceshipFour".
    /// </summary>
    public void shop_button_spaceship_4()
    {
        if (PlayerPrefs.GetInt("SpaceshipFour") == 0)
        {
            if (Controls._total_coins >= 20000)
            {
                Controls._total_coins -= 20000;
                resetSpaceship();
                GM.setPlayer(spaceship4);
                PlayerPrefs.SetInt("SpaceshipFour", 1);
                PlayerPrefs.SetInt("LastSelectedShip", 4);
            }
            else
            {
                print("You do not have 20000 Coins. Do Inapp");
                PurchaseManager.instance.PurchaseNonConsumableItem("SpaceShip4");
            }
        }
        else
        {
            SetSpaceShip4();
        }
        CheckAndSetButtonInShop();
    }
    /// <summary>
    /// Shows both buttons for every ship, then hides one per ship: Select when it is not owned, Buy
    /// when it is. Each ship ends with exactly one visible button.
    /// </summary>
    public void CheckAndSetButtonInShop()
    {
        BuybuttonInShip4.SetActive(true);
        SelectButtonInShip4.SetActive(true);

        BuybuttonInShip3.SetActive(true);
        SelectButtonInShip3.SetActive(true);

        BuybuttonInShip2.SetActive(true);
        SelectButtonInShip2.SetActive(true);

        BuybuttonInShip1.SetActive(true);
        SelectButtonInShip1.SetActive(true);
        if (PlayerPrefs.GetInt("SpaceshipFour") == 0)
        {
            SelectButtonInShip4.SetActive(false);
        }
        else
        {
            BuybuttonInShip4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("SpaceshipThree") == 0)
        {
            SelectButtonInShip3.SetActive(false);
        }
        else
        {
            BuybuttonInShip3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Spaceship_2") == 0)
        {
            SelectButtonInShip2.SetActive(false);
        }
        else
        {
            BuybuttonInShip2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Spaceship_1") == 0)
        {
            SelectButtonInShip1.SetActive(false);
        }
        else
        {
            BuybuttonInShip1.SetActive(false);
        }
    }


    public void getBoosterName(int booster_number)
    {
        boosterNumber[boosterNameCounter] = booster_number;
        boosterNameCounter++;
    }
    /// <summary>
    /// Refreshes the surface list by tag; an object tagged spawnObstacle must exist or GetComponent
    /// is called on null.
    /// </summary>
    public void getMovingSurface()
    {
        movingSurfaceObjects = GameObject.FindGameObjectsWithTag("MovingSurface");
        sObstacles = GameObject.FindGameObjectWithTag("spawnObstacle").GetComponent<Spawning_obstacle>();
    }
    void Start()
    {
        // Must come before resetBoosters, which uses tempPlayer's Rigidbody.
        tempPlayer = player;
        GM = gameObject.GetComponent<GUI_Manager>();
        resetBoosters();
    }
    void Update()
    {
        // Example: at 10 s with 0.02 s frames, the value becomes 9.98 and the label shows 9,
        // because the int cast truncates.
        if (boosterCounter > 0)
        {
            boosterCounter -= Time.deltaTime;
            boosterCounterLabel.text = "" + (int)boosterCounter;
            if (boosterCounter <= 0)
            {
                // Reloads the surfaces so the explicit SetNEWspeed below reaches the ones present
                // now.
                getMovingSurface();
                boosterCounterLabel.text = string.Empty;
                resetBoosters();
                SetNEWspeed();
            }
        }
        // The 500-meter run ends by distance, not by the bar: a start at 1234 m ends once
        // Controls._total_meter reaches 1734.
        if (_500_MeterBoosterActivated)
        {
            timer += Time.deltaTime;
            // The drain grows as timer grows: with 0.02 s frames, the first frame removes 0.000124
            // and the frame at one second removes 0.0062. The bar can empty before the distance is
            // reached.
            _500_meter_slider.fillAmount -= (timer * 0.0062f);
            if ((int)Controls._total_meter >= _500_meter_score_counter_ending_point)
            {
                
                _500_MeterBoosterActivated = false;
                getMovingSurface();
                // Sets speeds again half a second later, after the reset below has already run.
                Invoke("SetNEWspeed", 0.5f);
                resetBoosters();
                _500_meter_object.SetActive(false);
                print("500 meter stopped");
                touchPanel.SetActive(true);
                tempPlayer.GetComponent<Rigidbody>().isKinematic = false;
            }
            
        }
    }
    void SetNEWspeed()
    {
		print ("New Speed Set");
        // Every tagged object must carry a movingSurface component, or GetComponent returns null
        // here.
        for (int i = 0; i < movingSurfaceObjects.Length; i++)
        {
            movingSurfaceObjects[i].GetComponent<movingSurface>().setNewSpeed();
        }
    }
    public void StoreCoinsData()
    {
        // Saves the coin total as an int and shows it on the shop label.
        PlayerPrefs.SetInt("Coins", (int)Controls._total_coins);
        shopPanelCoinsText.text = "" + Controls._total_coins;
        
    }

    //CALL BOOSTERS PANEL
    public void boosters()
    {
        // The first call opens the panel and freezes the game with timeScale 0. The next call only
        // resumes time and the toggle through unPause, leaving scrollPanel active.
        if (!scrollActive)
        {
            scrollPanel.SetActive(true);
            isPaused = true;
            Time.timeScale = 0;
            scrollPanel.GetComponent<TweenPosition>().PlayForward();
            scrollActive = true;
        }
        else
        {
            unPause();
        }
    }
    /// <summary>
    /// Every screen_ method calls this, so picking a booster resumes play.
    /// </summary>
    public void unPause()
    {
 	
        isPaused = false;
        Time.timeScale = 1;
        scrollActive = false;
    }


    //BOOSTERS
   
    public void shop_lifeBooster()
    {
        PurchaseManager.instance.PurchaseConsumableItem("LifeBooster");
    }
    /// <summary>
    /// Adds one life at once and spawns the life sprite at the ship; BoosterIsRunning stays true
    /// for 3 s, until lifeObtainedWait clears it.
    /// </summary>
    public void screen_lifeBoosterButton()
    {
        resetBoosters();
        BoosterIsRunning = true;
            print("LifeBooster");
        unPause();
        Instantiate(lifeBoosterSprite, tempPlayer.transform.position, Quaternion.identity);
        Invoke("lifeObtainedWait", 3);
   Controls._total_lives++;
   PlayerPrefs.SetInt("lifeBoosterActivated", 0);
    }
    public void lifeObtainedWait()
    {
        lifeObtained = false;
        BoosterIsRunning = false;
    }


    public void shop_invisibilityBooster()
    {
        PurchaseManager.instance.PurchaseConsumableItem("InvisibilityBooster");
    }
    /// <summary>
    /// A 10 s booster; the same 10 goes to GameOvercall.SettriggerTimer as well as to the
    /// countdown.
    /// </summary>
    public void screen_invisibilityBoosterButton()
    {
        resetBoosters();
  
		image_invisibility.SetActive(true);
        unPause();
 
        boosterCounter = 10;
		GameOvercall.SettriggerTimer (10);
   	 isInvisible = true;
        PlayerPrefs.SetInt("invisibilityBoosterActivated", 0);
    }


    public void shop_nukeBooster()
    {

    }
    /// <summary>
    /// Turns the nuke collider on for 0.3 s. The coroutine runs up to its yield right away, and
    /// since WaitForSeconds uses scaled time, the unPause after it lets the wait finish.
    /// </summary>
    public void screen_nukeBooster()
    {
        resetBoosters();
        nukeCollider.enabled = true;
        StartCoroutine(nukeWait());
        unPause();
        PlayerPrefs.SetInt("nukeBoosterActivated", 0);
    }
    IEnumerator nukeWait()
    {
        yield return new WaitForSeconds(0.3f);
         nukeCollider.enabled = false;
    }

    public void shop_shieldBooster()
    {
        PurchaseManager.instance.PurchaseConsumableItem("ShieldBooster");
    }
    /// <summary>
    /// Sets the flag and icon; ActivateShield shows the bubble and starts the 10 s countdown, and
    /// resetBoosters removes both through shieldDisabler.
    /// </summary>
    public void screen_shieldBooster()
    {
        resetBoosters();
        
		isShieldActivated = true;
        image_shield.SetActive(true);
      
            print("shieldBooster");
            ActivateShield();
            unPause();
        
        PlayerPrefs.SetInt("shieldBoosterActivated", 0);

    }

    // ACTIVATING SHIELD FUNCTION
    public void ActivateShield()
    {
       
        shieldBubble.SetActive(true);
        boosterCounter = 10;
    }
    /// <summary>
    /// Called from resetBoosters, so any reset removes the shield bubble.
    /// </summary>
    public void shieldDisabler()
    {
		image_shield.SetActive(false);
        shieldBubble.SetActive(false);
    }

    public void shop_fireRocket()
    {
        PurchaseManager.instance.PurchaseConsumableItem("FireRocket");
    }
    /// <summary>
    /// Spawns a copy at the prefab's own position, not at the ship; no countdown is set.
    /// </summary>
    public void screen_fireRocketBooster()
    {
        resetBoosters();
       
            print("fireRocketBooster");    
             Instantiate(fireRocket,fireRocket.transform.position,Quaternion.identity);
             unPause();
        
        PlayerPrefs.SetInt("fireRocketBoosterActivated", 0);
    }

    public void shop_friendBooster()
    {
        PurchaseManager.instance.PurchaseConsumableItem("FriendBooster");
    }
    /// <summary>
    /// A 20 s booster that shows the friendPlane child found by newFriendBoosterSet.
    /// </summary>
    public void screen_friendBooster()
    {
        resetBoosters();
        image_friend.SetActive(true);
                print("friendBooster");
                friendBoosterActivated = true;
                friendPlane.SetActive(true);
                Debug.Log(friendPlane);
                unPause();
        PlayerPrefs.SetInt("friendBoosterActivated", 0);
        boosterCounter = 20;
    }
    public void shop_doubleCoinBooster()
    {
        PurchaseManager.instance.PurchaseConsumableItem("DoubleCoins");
    }
    /// <summary>
    /// A 20 s booster; only the static flag and the icon change here.
    /// </summary>
    public void screen_doubleCoinBooster()
    {
        resetBoosters();
        image_doubleCoins.SetActive(true);
        print("DoubleCoins");
        unPause();
        boosterCounter = 20;
        doubleCoinBoosterActivated = true;
    }

    public void shop_bulletBooster()
    {
        PurchaseManager.instance.PurchaseConsumableItem("BulletBooster");
    }
    /// <summary>
    /// A 20 s booster that sets the triple-bullet flag.
    /// </summary>
    public void screen_bulletBooster()
    {
        resetBoosters();
        image_bullet.SetActive(true);
            print("bulletBooster");
            unPause();
        trippleBulletActivated = true;
        boosterCounter = 20;
    }

    public void shop_slowMoBooster()
    {
        PurchaseManager.instance.PurchaseConsumableItem("SlowMotionBooster");
    }
    /// <summary>
    /// A 10 s booster; only the slowMoActivated flag and the icon are set.
    /// </summary>
    public void screen_slowmoBooster()
    {
        resetBoosters();
        image_slowMo.SetActive(true);
            print("slowMotionBooster");
            slowMoActivated = true;
        boosterCounter = 10;
            unPause();
        PlayerPrefs.SetInt("slowMoBoosterActivated", 0);
    }

    public void shop_heatSeekingMissileBooster()
    {
        PurchaseManager.instance.PurchaseConsumableItem("MissileBooster");
    }
    /// <summary>
    /// Fires one missile from bulletTarget's position; it is not timed.
    /// </summary>
    public void screen_heatseekingmissileBooster()
    {
        resetBoosters();
       
            print("heatSeekingMissileBooster");
        
            unPause();
        PlayerPrefs.SetInt("heatSeekingMissileBoosterActivated", 0);

        Instantiate(heatSeekingMissile, bulletTarget.position, Quaternion.identity);
    }

    public void shop_autopilotBooster()
    {
        PurchaseManager.instance.PurchaseConsumableItem("AutoPilot");
    }
    /// <summary>
    /// A 10 s booster that also enables the ship's AutoPilotCollider child; resetBoosters disables
    /// it again.
    /// </summary>
    public void screen_autopilotBooster()
    {
        resetBoosters();
        image_autopilot.SetActive(true);
        print("autoPilotBooster");
        unPause();
        IsautoPilot = true;
        boosterCounter = 10;
        autoPilotCollider.SetActive(true);
        PlayerPrefs.SetInt("autoPilotBoosterActivated", 0);
    }

public void shop_rocketBooster()
{
    PurchaseManager.instance.PurchaseConsumableItem("RocketBooster");
}
/// <summary>
/// Gives 10 rocket shots and swaps the rocket panel for the fire button. No countdown is set, so
/// the shots last until used or until another booster's reset hides the button.
/// </summary>
public void screen_rocketBooster(){
resetBoosters();
rocket_counter = 10;
if (Onscreen_Bombbooster) { Onscreen_Bombbooster.SetActive(false); }
rocketPanel.SetActive(false);
boosterLeftCounter.text = "" + rocket_counter;
boosterLeftCounterObeject.SetActive(true);
onscreenButton_RocketBoosterButton.SetActive(true);
unPause();
}
/// <summary>
/// Each press fires from bulletTarget. With 2 left, one press leaves 1; with 1 left, the press
/// fires, leaves 0 and restores the panel. At 0 a press does nothing.
/// </summary>
public void onscreen_RocketBoosterFunction()
{
        if (rocket_counter > 1)
        {
            rocket_counter--;
            boosterLeftCounter.text = "" + rocket_counter;
            Instantiate(RocketBooster, bulletTarget.transform.position, Quaternion.identity);

        }
        else if (rocket_counter == 1)
        {
            rocket_counter--;
            boosterLeftCounter.text = "" + rocket_counter;
            Instantiate(RocketBooster, bulletTarget.transform.position, Quaternion.identity);
            rocketPanel.SetActive(true);
            boosterLeftCounterObeject.SetActive(false);
            onscreenButton_RocketBoosterButton.SetActive(false);
        }
    
}

    //500 meter Booster Functions
public void shop_500_meter_Booster()
{
    PurchaseManager.instance.PurchaseConsumableItem("FiveHundredMeterBooster");
}
/// <summary>
/// Makes the ship kinematic and sets the end 500 m past the current distance; Update watches for
/// that distance and then resets.
/// </summary>
public void screen_500_Meter_Booster()
{
    resetBoosters();
    unPause();
    _500_meter_object.SetActive(true);
	tempPlayer.GetComponent<Rigidbody>().isKinematic = true;

    _500_meter_score_counter_starting_point =(int) Controls._total_meter;
    _500_meter_score_counter_ending_point = 500 + _500_meter_score_counter_starting_point;
    
    PlayerPrefs.SetInt("500meterBoosterActivated", 0);
	
	_500_MeterBoosterActivated = true;
}

//Bomb Booster
public void shop_Bomb_Booster()
{
    PurchaseManager.instance.PurchaseConsumableItem("BombBooster");
}
/// <summary>
/// Gives 5 bomb uses, hides the rocket button if it exists, and shows the bomb button; like
/// rockets, it is not timed.
/// </summary>
public void screen_Bomb_Booster()
{
    resetBoosters();
        unPause();
        bombcounter = 5;
        boosterLeftCounter.text = "" + bombcounter;
        boosterLeftCounterObeject.SetActive(true);
        PlayerPrefs.SetInt("bombBoosterActivated", 0);
        if (onscreenButton_RocketBoosterButton)
        {
            onscreenButton_RocketBoosterButton.SetActive(false);
        }
        Onscreen_Bombbooster.SetActive(true);
}

public void onscreen_bomb_booster_function()
{
    // Each use enables the nuke collider for 0.2 s of scaled time. The last use also hides the
    // counter and the button, but leaves the label unchanged.
    if (bombcounter > 1)
    {
        nukeCollider.enabled = true;
        Invoke("bombColliderDisabler", 0.2f);
        bombcounter--;
        boosterLeftCounter.text = "" + bombcounter;
    }
    else if (bombcounter == 1)
    {
        bombcounter--;
        nukeCollider.enabled = true;
        Invoke("bombColliderDisabler",0.2f);
        boosterLeftCounterObeject.SetActive(false);
        Onscreen_Bombbooster.SetActive(false);
    }
}
void bombColliderDisabler()
{
    nukeCollider.enabled = false;
}
    //MACHINE GUN BOOOSTER
public void shop_machineGunBooster()
{
    PurchaseManager.instance.PurchaseConsumableItem("MachineGunBooster");
}
/// <summary>
/// A 10 s booster that swaps MachineGunPanel for the on-screen button. unPause runs first, which
/// has no effect on the reset, since resetBoosters does not touch time.
/// </summary>
public void Screen_machineGunBooster()
{
    unPause();
    resetBoosters();
    image_machineGun.SetActive(true);
    MachineGunPanel.SetActive(false);
    OnScreen_machine_gun_booster.SetActive(true);
    boosterCounter = 10;
    Debug.LogError("ASDAS");
}
/// <summary>
/// Called by resetBoosters; it also clears isredBulletfire on this object's GUI_Manager, fetched
/// fresh rather than through GM.
/// </summary>
void machineGunDisabler()
{
    image_machineGun.SetActive(false);
    MachineGunPanel.SetActive(true);
    OnScreen_machine_gun_booster.SetActive(false);
    gameObject.GetComponent<GUI_Manager>().isredBulletfire = false;
}



    void OnTriggerEnter(Collider col)
    {
    }
}
