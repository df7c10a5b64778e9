// The scene "Space", built in code as the Unity scene holds it, starting as a player first sees it:
// the main menu showing, every other panel, the stages and the ships hidden. Art, sounds and prefabs
// are blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build fills the static fields below each time it runs. Session then reads them to print the
/// player's view, to resolve named button arguments and to find the obstacle for a "hit" line.
/// </summary>
public static class SpaceScene
{
    // What a player can see when it is active: panels, icons, buttons that come and go, ships, stages.
    public static List<GameObject> shown;
    /// <summary>
    /// Only Text and UILabel components go here, because Session.Status casts each entry to one of
    /// those two types to read its text.
    /// </summary>
    public static List<Component> labels;
    /// <summary>
    /// Prefabs, sounds and sprites, each named so that a typed argument can pick it by name
    /// alongside the scene's objects.
    /// </summary>
    public static List<UnityEngine.Object> assets;
    /// <summary>
    /// The obstacle whose collider Session hands to the ship's trigger when a "hit" line comes in.
    /// </summary>
    public static GameObject obstacle;

    // Each booster's screen method, in the order of PurchaseManager's booster products.
    static readonly string[] boosterMethods = { "screen_lifeBoosterButton", "screen_invisibilityBoosterButton", "screen_shieldBooster", "screen_fireRocketBooster", "screen_friendBooster", "screen_doubleCoinBooster", "screen_bulletBooster", "screen_slowmoBooster", "screen_heatseekingmissileBooster", "screen_autopilotBooster", "screen_rocketBooster", "screen_500_Meter_Booster", "screen_Bomb_Booster", "Screen_machineGunBooster" };

    /// <summary>
    /// Every object of the scene is made here, directly or through Panel, Label and the other
    /// helpers. The GameObject constructor already adds it to Engine.scene. Setting
    /// transform.parent also records it as a child, which FindChild and activeInHierarchy rely on.
    /// </summary>
    static GameObject Make(string name, GameObject parent, bool active)
    {
        GameObject o = new GameObject(name);
        // A null parent leaves the object at the root. The test uses Object's implicit bool, which
        // is false only for null.
        if (parent) o.transform.parent = parent.transform;
        // Only the object's own flag is set. A child made active under a hidden parent still
        // counts as hidden, since activeInHierarchy checks every parent up the chain.
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// A Panel is a Make that also goes into shown, so Status lists it by name while it and all its
    /// parents are active.
    /// </summary>
    static GameObject Panel(string name, GameObject parent, bool active)
    {
        GameObject o = Make(name, parent, active);
        shown.Add(o);
        return o;
    }

    /// <summary>
    /// The text starts empty, and Status skips empty labels, so a label appears only after a script
    /// writes to it. For example, "Score" under the hidden play screen stays off the status line
    /// until the play screen shows and its text is set.
    /// </summary>
    static Text Label(string name, GameObject parent)
    {
        Text t = Make(name, parent, true).AddComponent<Text>();
        labels.Add(t);
        return t;
    }

    /// <summary>
    /// The same as Label, but with the UILabel type that the shop coins, warning and ship price
    /// fields take.
    /// </summary>
    static UILabel PriceLabel(string name, GameObject parent)
    {
        UILabel l = Make(name, parent, true).AddComponent<UILabel>();
        labels.Add(l);
        return l;
    }

    /// <summary>
    /// Pictures do not go into shown. One that must appear in Status is added to it by hand, as the
    /// bought booster is.
    /// </summary>
    static Image Picture(string name, GameObject parent, bool active)
    {
        return Make(name, parent, active).AddComponent<Image>();
    }

    /// <summary>
    /// The name set here is what Session.Value compares a typed argument against.
    /// </summary>
    static T Asset<T>(T asset, string name) where T : UnityEngine.Object
    {
        asset.name = name;
        assets.Add(asset);
        return asset;
    }

    // A prefab is an asset, not an object of the scene.
    static GameObject Prefab(string name)
    {
        GameObject o = new GameObject(name);
        // Removing it undoes the constructor's registration, so FindGameObjectsWithTag and Status
        // never see the prefab itself. Only its copies, named with "(Clone)", join the scene, and
        // Status counts those under "made".
        Engine.scene.Remove(o);
        return Asset(o, name);
    }

    static GameObject Ship(string name)
    {
        // Every ship starts hidden with the Player tag. FindGameObjectWithTag returns only active
        // objects, so the ship in play is whichever one a script activates.
        GameObject ship = Panel(name, null, false);
        ship.tag = "Player";
        ship.transform.position = player.playerNewPosition;
        // The Rigidbody is what player.Update sets a velocity on while flying up. The BoxCollider
        // is the Collider that GameOvercall switches off and on.
        ship.AddComponent<Rigidbody>();
        ship.AddComponent<BoxCollider>();
        ship.AddComponent<player>();
        ship.AddComponent<GameOvercall>();
        Make("Target", ship, true);
        // The friend booster sits under a child named "GameObject", so the path "GameObject/Friend
        // Booster" used in Build finds it.
        Panel("Friend Booster", Make("GameObject", ship, true), false);
        Panel("shield", ship, false);
        Make("AutoPilotCollider", ship, false);
        return ship;
    }

    public static void Build()
    {
        // The lists are replaced before any helper runs, since Panel, Label and Asset add to them.
        // A second Build therefore starts from empty lists rather than adding to the last scene's.
        shown = new List<GameObject>();
        labels = new List<Component>();
        assets = new List<UnityEngine.Object>();

        GameObject manager = Make("Game manager", null, true);
        manager.AddComponent<AudioSource>();
        GUI_Manager gm = manager.AddComponent<GUI_Manager>();
        BoostersManager bm = manager.AddComponent<BoostersManager>();
        GameObject mainCamera = Make("Main Camera", null, true);
        // The tag lets Camera.main find this camera.
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<AudioSource>();
        gm.musicContainer = mainCamera;
        Make("Purchase manager", null, true).AddComponent<PurchaseManager>();

        // Ships and the world.
        GameObject main = gm._spaceShip = bm.player = bm.mainSpaceship = Ship("Main ship");
        bm.spaceship1 = Ship("Ship 1");
        bm.spaceship2 = Ship("Ship 2");
        bm.spaceship3 = Ship("Ship 3");
        bm.spaceship4 = Ship("Ship 4");
        // The target, friend plane, shield and autopilot collider are looked up on the main ship
        // only. Ships 1 to 4 carry the same children, but no field points at them.
        gm._bullet_spawn_target = bm.bulletTarget = main.transform.FindChild("Target");
        bm.friendPlane = main.transform.FindChild("GameObject/Friend Booster").gameObject;
        bm.shieldBubble = main.transform.FindChild("shield").gameObject;
        bm.autoPilotCollider = main.transform.FindChild("AutoPilotCollider").gameObject;
        bm._500_meter_object = Panel("500 m dash", null, false);
        bm.explosionEffect = Prefab("Explosion");
        // The nuke's collider starts switched off, though its object is active.
        bm.nukeCollider = Make("Nuke", null, true).AddComponent<BoxCollider>();
        bm.nukeCollider.enabled = false;

        GameObject levels = gm.levelsCollection = Make("Levels", null, true);
        // There are eight slots, one per stage name below and in the same order: index 0 is the
        // Moon stage and index 7 the Tropical stage.
        gm._theme_selector = new GameObject[8];
        string[] stages = { "Moon", "Lava", "Ice", "Grass", "Urban", "Desert", "Alien", "Tropical" };
        for (int i = 0; i < stages.Length; i++)
        {
            gm._theme_selector[i] = Panel(stages[i] + " stage", levels, false);
            // Each stage is hidden, so of the eight surfaces tagged "MovingSurface", a tag search
            // finds only the one under a stage a script has shown.
            GameObject surface = Make("MovingSurface", gm._theme_selector[i], true);
            surface.tag = "MovingSurface";
            surface.AddComponent<movingSurface>();
        }
        GameObject spawner = gm.Spawner = gm._spawning_obstacle = Make("Obstacle spawner", null, true);
        spawner.tag = "spawnObstacle";
        spawner.AddComponent<Spawning_obstacle>();
        // The obstacle is a child of the spawner and has a BoxCollider, which the "hit" line needs
        // because it reads the obstacle's Collider.
        obstacle = Make("Obstacle", spawner, true);
        obstacle.AddComponent<BoxCollider>();

        // Menus.
        GameObject canvas = Make("Canvas", null, true);
        gm.BGforMenus = Make("Menu background", canvas, true);
        gm._mainmenu_panel = Panel("Main menu", canvas, true);
        gm.NumberOfCoinsText = Label("Menu coins", gm._mainmenu_panel);
        gm._gameloading_panel = Panel("Loading", canvas, false);
        gm._progressbar = Picture("Loading bar", gm._gameloading_panel, true);
        gm._about_panel = Panel("About", canvas, false);
        gm._score_panel = Panel("Score", canvas, false);
        gm._settings_panel = Panel("Settings", canvas, false);
        // Music off and sound off sit inside the settings panel, so they show only while settings
        // is open and their own flag is on.
        gm.musicOffSprite = Panel("Music off", gm._settings_panel, false);
        gm.soundOffSprite = Panel("Sound off", gm._settings_panel, false);

        // The shop: ship and booster tabs.
        GameObject shop = gm.ShopPanel = Panel("Shop", canvas, false);
        bm.shopPanelCoinsText = PriceLabel("Shop coins", shop);
        bm.shopPanelWarning = PriceLabel("Shop warning", shop);
        bm.spaceshipTab = Make("Ships tab header", shop, true);
        bm.boostersTab = Make("Boosters tab header", shop, true);
        // The shop opens on the ships tab: its panel is active and the boosters tab's panel is
        // hidden.
        GameObject shipsTab = gm.SpaceShipsScrollView = bm.spaceshipShopPanel = Panel("Ships tab", shop, true);
        gm.BoostersScrollView = bm.boostersShopPanel = Panel("Boosters tab", shop, false);
        gm.SpaceShipsButoon = Picture("Ships tab button", shop, true);
        gm.BoostersButton = Picture("Boosters tab button", shop, true);
        gm.SpaceShipsText = Make("Ships tab text", shop, true).AddComponent<Text>();
        gm.BoostersText = Make("Boosters tab text", shop, true).AddComponent<Text>();
        gm.Spaceship_1_price = 3000;
        gm.Spaceship_2_price = 7000;
        gm.Spaceship_3_price = 15000;
        gm.Spaceship_4_price = 20000;
        // Each price label sits in the ships tab, so Status shows it only while that tab and the
        // shop are active and its text is set.
        gm.Spaceshp_1_priceLabel = PriceLabel("Ship 1 price", shipsTab);
        gm.Spaceshp_2_priceLabel = PriceLabel("Ship 2 price", shipsTab);
        gm.Spaceshp_3_priceLabel = PriceLabel("Ship 3 price", shipsTab);
        gm.Spaceshp_4_priceLabel = PriceLabel("Ship 4 price", shipsTab);
        // Each ship has a buy button, showing, and a select button, hidden. That fits a player who
        // owns none of ships 1 to 4 at the start.
        bm.BuybuttonInShip1 = Panel("Buy ship 1", shipsTab, true);
        bm.SelectButtonInShip1 = Panel("Select ship 1", shipsTab, false);
        bm.BuybuttonInShip2 = Panel("Buy ship 2", shipsTab, true);
        bm.SelectButtonInShip2 = Panel("Select ship 2", shipsTab, false);
        bm.BuybuttonInShip3 = Panel("Buy ship 3", shipsTab, true);
        bm.SelectButtonInShip3 = Panel("Select ship 3", shipsTab, false);
        bm.BuybuttonInShip4 = Panel("Buy ship 4", shipsTab, true);
        bm.SelectButtonInShip4 = Panel("Select ship 4", shipsTab, false);

        // The run: controls, on-screen labels, boosters.
        gm._player_controller = gm._player_controls = Panel("Fly buttons", canvas, false);
        gm.inputPanel = Panel("Fire buttons", canvas, false);
        bm.touchPanel = Make("Touch panel", canvas, true);
        GameObject play = gm._onScreen_panel = Panel("Play screen", canvas, false);
        gm._scoreUI = Label("Score", play);
        gm._total_meter = Label("Distance", play);
        gm._total_coins = Label("Coins", play);
        gm._total_player_life = Label("Lives", play);
        bm.boosterCounterLabel = Label("Booster time", play);
        // The uses-left label sits under its own hidden counter object, so even with text it stays
        // off the status line until that object is shown.
        bm.boosterLeftCounterObeject = Make("Uses left counter", play, false);
        bm.boosterLeftCounter = Label("Uses left", bm.boosterLeftCounterObeject);
        bm._500_meter_slider = Picture("500 m bar", play, true);
        bm.onscreenButton_RocketBoosterButton = Panel("Rocket button", play, false);
        bm.Onscreen_Bombbooster = Panel("Bomb button", play, false);
        bm.OnScreen_machine_gun_booster = Panel("Machine gun button", play, false);
        gm.BoughtBooster = Picture("Bought booster", play, false);
        // Picture leaves the object out of shown, so it is added here to let Status report the
        // bought booster.
        shown.Add(gm.BoughtBooster.gameObject);
        bm.image_shield = Panel("Shield icon", play, false);
        bm.image_slowMo = Panel("Slow motion icon", play, false);
        bm.image_invisibility = Panel("Invisibility icon", play, false);
        bm.image_friend = Panel("Friend icon", play, false);
        bm.image_doubleCoins = Panel("Double coins icon", play, false);
        bm.image_bullet = Panel("Triple bullet icon", play, false);
        bm.image_autopilot = Panel("Autopilot icon", play, false);
        bm.image_machineGun = Panel("Machine gun icon", play, false);
        bm.scrollPanel = Panel("Boosters panel", play, false);
        // The tween's end position is left at its default, the origin, so PlayForward moves the
        // boosters panel there.
        bm.scrollPanel.AddComponent<TweenPosition>();
        bm.rocketPanel = Panel("Rocket booster", bm.scrollPanel, true);
        bm.MachineGunPanel = Panel("Machine gun booster", bm.scrollPanel, true);
        // The booster buttons are plain objects made active under the hidden boosters panel, so
        // Status lists none of them. The rocket and machine gun buttons sit under their own panels
        // instead.
        bm.screen_lifebooster = Make("Life booster", bm.scrollPanel, true);
        bm.screen_invisibilitybooster = Make("Invisibility booster", bm.scrollPanel, true);
        bm.screen_nukebooster = Make("Nuke booster", bm.scrollPanel, true);
        bm.screen_shieldbooster = Make("Shield booster", bm.scrollPanel, true);
        bm.screen_friendbooster = Make("Friend booster", bm.scrollPanel, true);
        bm.screen_firebooster = Make("Fire rocket booster", bm.scrollPanel, true);
        bm.screen_doublecoinbooster = Make("Double coins booster", bm.scrollPanel, true);
        bm.screen_bulletbooster = Make("Triple bullet booster", bm.scrollPanel, true);
        bm.screen_slowMobooster = Make("Slow motion booster", bm.scrollPanel, true);
        bm.screen_heatSeekingmissilebooster = Make("Heat-seeking missile booster", bm.scrollPanel, true);
        bm.screen_autoPilotbooster = Make("Autopilot booster", bm.scrollPanel, true);
        bm.screen_rocketbooster = Make("Rocket booster button", bm.rocketPanel, true);
        bm.screen_500_meter_booster = Make("500 m booster", bm.scrollPanel, true);
        bm.screen_bombbooster = Make("Bomb booster", bm.scrollPanel, true);
        bm.screen_machine_gun_booster = Make("Machine gun booster button", bm.MachineGunPanel, true);
        bm.booster1 = Make("Booster slot 1", play, true);
        bm.booster2 = Make("Booster slot 2", play, true);
        bm.booster3 = Make("Booster slot 3", play, true);

        // Retry, game over and the stage fade.
        gm._retry_panel = Panel("Retry", canvas, false);
        gm._retry_panel_life = Label("Lives left", gm._retry_panel);
        gm.gameOverPanel = Panel("Game over", canvas, false);
        gm._gameOver_distance = Label("Final distance", gm.gameOverPanel);
        gm._gameOver_coins = Label("Final coins", gm.gameOverPanel);
        gm.YouLoseScreen = Panel("You lose", canvas, false);
        gm.GameOverTabScreen = Panel("Game over tabs", canvas, false);
        gm.messageBox = Make("Message box", canvas, false).AddComponent<UISprite>();
        gm.fadeInOutObject = Panel("Fade", canvas, false);
        // The fade cover is black and fully transparent until FadeObjectInOut.FadeIn raises its
        // alpha. The Image must be on this same object, since FadeObjectInOut reads it with
        // GetComponent on every Update.
        gm.fadeInOutObject.AddComponent<Image>().color = new Color(0, 0, 0, 0);
        gm.fadeInOutObject.AddComponent<FadeObjectInOut>();

        // Blank art, sounds and prefabs.
        gm._green_bulletPrefab = Prefab("Green shot");
        gm._red_bulletPrefab = Prefab("Red shot");
        bm.fireRocket = Prefab("Fire rocket");
        bm.lifeBoosterSprite = Prefab("Extra life");
        bm.heatSeekingMissile = Prefab("Heat-seeking missile");
        bm.RocketBooster = Prefab("Rocket");
        // The sounds are blank clips, and AudioSource.PlayOneShot here only logs the clip's name.
        gm._green_bullet_sound = Asset(new AudioClip(), "green shot sound");
        gm._red_bullet_sound = Asset(new AudioClip(), "red shot sound");
        gm.fireRate = .2f;
        // The array is shared, not copied. Its 14 entries set the size of BoosterTypeSprties,
        // giving one sprite per booster method at the same index.
        gm.BoosterMethodName = boosterMethods;
        gm.BoosterTypeSprties = new Sprite[boosterMethods.Length];
        for (int i = 0; i < boosterMethods.Length; i++)
        {
            // Each sprite takes the name of its method. For example, index 2 is named
            // "screen_shieldBooster", the slot PurchaseManager picks for the product
            // "ShieldBooster".
            gm.BoosterTypeSprties[i] = Asset(new Sprite(), boosterMethods[i]);
        }
    }
}
