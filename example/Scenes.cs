// The game's two scenes, built in code as the Unity editor would lay them out: blank objects (a name, a
// transform, components) with every field that a script reads set, and the buttons wired. The program
// registers them; the tests build the same ones.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Register builds these while no scene is being built, so Host never lists them. They belong
    /// to no scene, run no scripts and survive every scene load. Each Gameplay build hands out
    /// these same lists.
    /// </summary>
    public static List<GameObject> PlayerCars, RivalCars;

    /// <summary>Makes the car prefabs, then registers scene 0, the menu, and scene 1, gameplay.</summary>
    public static void Register()
    {
        // This makes sixteen cars named Car1 to Car16; the garage takes its names from them and
        // indexes its prices in the same order.
        PlayerCars = Enumerable.Range(1, 16).Select(i => Make("Car" + i)).ToList();
        for (int i = 0; i < PlayerCars.Count; i++)
            PlayerCars[i].transform.localPosition = new Vector3(i, 0.5f, -10);
        RivalCars = Enumerable.Range(1, 14).Select(i => Make("Rival" + i)).ToList();
        // Clearing first lets a second Register call replace the scenes instead of appending. The
        // add order sets the build indexes, and both Program and GameManager load index 0
        // expecting the menu.
        Host.Scenes.Clear();
        Host.Scenes.Add(Menu);
        Host.Scenes.Add(Gameplay);
    }

    /// <summary>
    /// A new object starts at the origin, and the parent setter keeps world position. A child's
    /// local position is therefore zero only because every parent made here also sits at the
    /// origin.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var gameObject = new GameObject(name);
        if (parent)
            gameObject.transform.parent = parent.transform;
        // Activity is set after parenting. An inactive parent hides all its children from
        // activeInHierarchy, and so from Print and Press, whatever their own flag.
        gameObject.SetActive(active);
        return gameObject;
    }

    static Text Label(string name, GameObject parent, string text = "", bool active = true)
    {
        var label = Make(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Button(string name, GameObject parent, UnityAction onClick)
    {
        var button = Make(name, parent);
        button.AddComponent<Button>().onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// The click only swaps flags; Press then runs a frame, and Print lists the hidden panel's
    /// lines as removed and the shown one's as added.
    /// </summary>
    static void Switch(GameObject from, GameObject to)
    {
        from.SetActive(false);
        to.SetActive(true);
    }

    /// <summary>
    /// This runs inside Host's scene load, where each object made is listed in creation order,
    /// parent first. Scripts wake only after this method returns, so every field set below is in
    /// place before any Awake or Start.
    /// </summary>
    public static void Menu()
    {
        var menu = Make("Menu");
        var home = Make("Home", menu);
        // Of the menu panels only Home starts shown; the buttons below move between them.
        var garage = Make("Garage", menu, false);
        var options = Make("Options", menu, false);
        var levels = Make("Levels", menu, false);
        var coinsShop = Make("CoinsShop", menu, false);
        var showroom = Make("Showroom");
        var turntable = showroom.AddComponent<AutoRotate>();
        turntable.ySpeed = 20;

        var gameMenu = Make("GameMenu").AddComponent<GameMenu>();
        gameMenu.HomeGUI = home;
        gameMenu.LevelsGUI = levels;
        gameMenu.RatePopup = Make("RatePopup", menu);
        gameMenu.RatePopup.AddComponent<Animator>();
        gameMenu.RatePopup.AddComponent<AudioSource>();
        gameMenu.mAdv = Label("AdBanner", menu, "Ad", false).gameObject;

        var shop = Make("ShopHandler").AddComponent<ShopHandler>();
        shop.HomeGUI = home;
        shop.GarageGUI = garage;
        shop.OptionsGUI = options;
        shop.ChooseLevelGUI = levels;
        shop.CoinsPopup = Label("CoinsPopup", menu, "Coins", false).gameObject;
        Label("Title", coinsShop, "Coins shop");
        Button("Close", coinsShop, shop.CloseShop);

        Button("Play", home, () => Switch(home, levels));
        Button("Garage", home, () => { Switch(home, garage); turntable.ResetRotation(); });
        Button("Options", home, () => Switch(home, options));
        Button("Rate", home, gameMenu.RateGame);
        Button("MoreGames", home, gameMenu.MoreGames);
        Button("Exit", home, gameMenu.Exit);
        Button("Coins", home, () => shop.OpenShop(coinsShop));
        Button("Reset", options, gameMenu.ResetGameProgress);
        Button("Back", options, () => Switch(options, home));

        var vehicles = Make("VehicleSelection").AddComponent<VehicleSelectionManager>();
        vehicles.mVehicles = PlayerCars.ToArray();
        vehicles.mVehicleName = PlayerCars.Select(car => car.name).ToArray();
        // The price is the index times 500: Car1 is free, Car4 costs 1500 and Car16 costs 7500.
        vehicles.mVehiclePrice = Enumerable.Range(0, PlayerCars.Count).Select(i => i * 500).ToArray();
        vehicles.mParent = showroom;
        vehicles.mVehicleNameObj = Label("Name", garage);
        vehicles.InsufficientCoinsPopup = Make("InsufficientCoins", garage);
        vehicles.InsufficientCoinsPopup.AddComponent<Animator>();
        vehicles.BuyButton = Button("Buy", garage, vehicles.PurchaseItem);
        // The Text sits on the Buy object itself, so Print shows its words and the button state on
        // one line.
        vehicles.BuyText = vehicles.BuyButton.AddComponent<Text>();
        vehicles.UseButton = Button("Use", garage, vehicles.UseItem);
        vehicles.UsedButton = Button("Used", garage, null);
        vehicles.vSpeed = Make("Speed", garage).AddComponent<Image>();
        // Every bar's label is named Value; only the path, such as Menu/Garage/Speed/Value, tells
        // them apart in Print.
        vehicles.vSpeedValue = Label("Value", vehicles.vSpeed.gameObject);
        vehicles.vAccelaration = Make("Accelaration", garage).AddComponent<Image>();
        vehicles.vAccelarationValue = Label("Value", vehicles.vAccelaration.gameObject);
        vehicles.vAttack = Make("Attack", garage).AddComponent<Image>();
        vehicles.vAttackValue = Label("Value", vehicles.vAttack.gameObject);
        vehicles.vHealth = Make("Health", garage).AddComponent<Image>();
        vehicles.vHealthValue = Label("Value", vehicles.vHealth.gameObject);
        vehicles.MaxSpeed = 200;
        vehicles.MaxAccelaration = 100;
        vehicles.MaxAttack = 100;
        vehicles.MaxHealth = 100;
        Button("Previous", garage, vehicles.PreviousVehicle);
        Button("Next", garage, vehicles.NextVehicle);
        Button("Back", garage, () => Switch(garage, home));

        var selection = Make("LevelSelection").AddComponent<LevelSelectionManager>();
        selection.mLevels = new GameObject[20];
        for (int i = 0; i < selection.mLevels.Length; i++)
        {
            // This takes a fresh copy on each pass. Otherwise the lambda would capture the one
            // shared loop variable, and every button would call ChooseLevel(20).
            int level = i;
            // Buttons are named 1 to 20, one above the zero-based level. SetVictory unlocks by
            // writing Level plus the next button's name, so winning level 0 writes Level2 for
            // button 2.
            var button = Button("" + (i + 1), levels, () => selection.ChooseLevel(level));
            Label("Lock", button, "Locked");
            var content = Make("Content", button);
            button.AddComponent<SetBestTime>().BestTimerText = Label("BestTime", content);
            // There are three stars, each with an Image so that Print shows it; SetStarCount
            // activates the first count of them.
            button.AddComponent<SetStars>().mStars = Enumerable.Range(1, 3).Select(star => Make("Star" + star, content)).ToArray();
            foreach (var star in button.GetComponent<SetStars>().mStars)
                star.AddComponent<Image>();
            selection.mLevels[i] = button;
        }
        Button("Back", levels, () => Switch(levels, home));
        selection.mLoadingScene = Label("Loading", menu, "Loading...", false).gameObject;
        Make("Admob").AddComponent<AdmobManager>();
    }

    public static void Gameplay()
    {
        var hud = Make("Hud");
        Make("TimerController").AddComponent<TimerController>().mTimerText = Label("Timer", hud);
        Make("ScoreManager").AddComponent<ScoreManager>().scoreText = Label("Score", hud);
        Make("GameManager").AddComponent<GameManager>().ObjectiveInfoText = Label("Objective", hud);
        // It is inactive from the start, so Print and Host skip it until something activates it.
        Make("ChaseManager").AddComponent<ChaseManager>().CrownSource = Make("CrownSource", null, false);

        var level = Make("LevelManager").AddComponent<LevelManager>();
        string[] missions = { "Destroy {0} cars", "Score {0}000 points", "Collect {0} crowns", "Survive {0}00 seconds", "Be the last car running" };
        // Template i mod 5 is filled with i/5 + 1. Level 7 gives Collect 2 crowns and level 13
        // gives Survive 300 seconds. The fifth template has no placeholder, so levels 4, 9, 14 and
        // 19 all read Be the last car running.
        level.MissionInfo = Enumerable.Range(0, 20).Select(i => string.Format(missions[i % 5], i / 5 + 1)).ToArray();
        level.MissionInfoText = Label("Mission", hud);
        string[] rules = { "Ram the rivals until they are wrecked", "Hit the rivals to earn points", "Take the crown and keep it",
            "Stay in one piece until the clock runs out", "Be the last car still running" };
        // Five hidden rule panels, Instructions1 to Instructions5, match the five mission
        // templates in order.
        GameObject[] panels = rules.Select((rule, i) => Label("Instructions" + (i + 1), hud, rule, false).gameObject).ToArray();
        level.Level1Instructions = panels[0];
        level.Level2Instructions = panels[1];
        level.Level3Instructions = panels[2];
        level.Level4Instructions = panels[3];
        level.Level5Instructions = panels[4];

        // This is the list from Register, not a copy, so each load of this scene gets the same car
        // objects.
        Make("PlayerController").AddComponent<PlayerController>().mPlayers = PlayerCars;
        var rivals = Make("OpponentController").AddComponent<OpponentController>();
        rivals.mOpponents = RivalCars;
        rivals.mOpponentPositions = new List<Vector3>();
        rivals.mOpponentLocationParent = Make("Spots").transform;
        for (int i = 0; i < 6; i++)
            Make("Spot" + (i + 1), rivals.mOpponentLocationParent.gameObject).transform.localPosition = new Vector3(i * 10 - 25, 0.5f, 20);

        var camera = Make("RCC_Camera").AddComponent<RCC_Camera>();
        camera.cam = Make("Camera", camera.gameObject).AddComponent<Camera>();
        Make("Sign").AddComponent<LookAt>();
        var arena = Make("Arena");
        var textures = arena.AddComponent<RandomTextures>();
        textures.mMesh = arena.AddComponent<MeshRenderer>();
        textures.mMaterials = new[] { "Sand", "Mud", "Asphalt" }.Select(name => new Material { name = name }).ToArray();
    }
}
