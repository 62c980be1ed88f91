// The start: it does the engine's part for the game's scripts and no more. It builds the scene the scripts
// expect (art is blank placeholders), runs frames at 60 a second of game time, and passes on touches, keys
// and button presses read from standard input, one command a line; after each it prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PurchaserManager;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the whole scene the game's scripts look for, keeps the handles that Do and Show need, and
/// turns each text command into an engine call, a button handler or a frame of game time.
/// </summary>
public class Scene
{
    public readonly gameManager game;
    public readonly UIManager ui;
    public readonly MainPlayer fish;
    public readonly BigFishIA bigFish;
    public readonly DarknessEffect darkness;
    public readonly StartScreen startScreen;
    public readonly StartScreenFolder folder;
    public readonly spawner spawner;
    /// <summary>
    /// Three tile prefabs; every tile set built below uses all three of them, each set in its own
    /// rotated order.
    /// </summary>
    public readonly GameObject[] tilePrefabs = new GameObject[3];
    /// <summary>
    /// Command words for the on-screen buttons, each bound to its handler on this scene's
    /// gameManager or UIManager, or to the purchaser.
    /// </summary>
    readonly Dictionary<string, Action> _buttons;

    static readonly Color[] UiColor = { new Color(0.2f, 0.6f, 1f), new Color(1f, 0.5f, 0.1f) };
    /// <summary>
    /// Ordered as EnumPowerUp from white (2) to blue (8), so red, which is 5, finds Color.red at
    /// index 3.
    /// </summary>
    static readonly Color[] PowerUpColors = { Color.white, Color.black, Color.green, Color.red, new Color(0, 1, 1), new Color(1, 0.4f, 0.7f), Color.blue };

    /// <summary>Built as a scene load does: inactive, the Inspector's values set, then activated.</summary>
    public Scene()
    {
        GameObject root = new GameObject("Scene");
        // The root stays inactive so no Awake runs while components are added: gameManager's Awake
        // reads player.transform and MainPlayer's Awake reads its sprite colour, and neither would
        // see the values set below if it ran at AddComponent.
        root.SetActive(false);

        GameObject cam = Obj("Main Camera", root, 0, 0, -10);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<pixelPerfectCamera>();
        cam.AddComponent<TouchDelegate>().touchYMax = 250;
        Obj("EventSystem", root).AddComponent<EventSystem>();

        // The world.
        GameObject ocean = Obj("Ocean", root);
        ocean.AddComponent<SpriteRenderer>();
        ocean.AddComponent<oceanBackground>();
        GameObject logo = Obj("Logo", root, 0, 200);
        logo.AddComponent<Animator>();
        logo.AddComponent<LogoScript>().sleep = 1;
        for (int i = 0; i < 2; i++)
        {
            GameObject cloud = Obj("Cloud" + i, root, i * 400 - 200, 300);
            cloud.AddComponent<Animator>();
            cloud.AddComponent<CloudScript>();
        }
        GameObject grass = Obj("Grass", root, 0, -360);
        grass.AddComponent<Animator>();
        grass.AddComponent<Grass>();
        GameObject front = Obj("FrontGround", root, 0, -370);
        front.AddComponent<Rigidbody2D>();
        front.AddComponent<objectsVelocity>().offSetSpeed = -100;
        front.AddComponent<FrontGroundScroll>();

        GameObject dark = Obj("Darkness", root);
        dark.AddComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
        darkness = dark.AddComponent<DarknessEffect>();
        darkness.ZoneColor = new[] { new Color(0, 0, 0, 0), new Color(0, 0, 0.1f, 0.7f) };

        GameObject fishObj = Obj("Fish", root, -300, 0);
        fishObj.tag = "Player";
        // MainPlayer's Awake keeps this colour as the fish's own, and SetFishColor restores it
        // after a power-up's colour.
        fishObj.AddComponent<SpriteRenderer>().color = new Color(1, 0.6f, 0.2f);
        fishObj.AddComponent<BoxCollider2D>().size = new Vector2(80, 50);
        fishObj.AddComponent<Animator>();
        fish = fishObj.AddComponent<MainPlayer>();
        fish.PowerUpColors = PowerUpColors;
        // It has no parent, so Obj registers it with Engine.Prefab; the fish copies it through
        // gameObjectUtil when the black power-up fires.
        fish.FireProjectile = Obj("FireProjectile", null);
        fish.FireProjectile.tag = "Bomb";
        fish.FireProjectile.AddComponent<Rigidbody2D>();
        fish.FireProjectile.AddComponent<BoxCollider2D>().size = new Vector2(40, 20);
        fish.FireProjectile.AddComponent<FireProjectile>();
        fish.TouchParticle = Obj("TouchParticle", null);
        fish.TouchParticle.AddComponent<TouchParticle>();

        GameObject big = Obj("BigFish", root, -800, 0);
        big.AddComponent<BoxCollider2D>().size = new Vector2(300, 150);
        big.AddComponent<KillBigFish>();
        bigFish = big.AddComponent<BigFishIA>();
        bigFish.target = fishObj.transform;

        GameObject smallFish = Obj("SmallFish", null);
        smallFish.AddComponent<Rigidbody2D>();
        smallFish.AddComponent<objectsVelocity>().offSetSpeed = -100;
        smallFish.AddComponent<FrontGroundScroll>();
        spawner = Obj("Spawner", root, 600, 100).AddComponent<spawner>();
        spawner.prefabs = new[] { smallFish };
        spawner.delay = 3;
        spawner.delayRange = new Vector2(4, 8);

        // Three tiles of two zones of bombs; one bomb a zone lies on the bottom.
        for (int t = 0; t < 3; t++)
        {
            GameObject tile = tilePrefabs[t] = Obj("Tile" + t, null);
            tile.AddComponent<Rigidbody2D>();
            tile.AddComponent<objectsVelocity>();
            tile.AddComponent<TileOffset>();
            tile.AddComponent<recicleGameobjects>();
            for (int z = 0; z < 2; z++)
            {
                // The two zones sit at x = -256 and x = 256 inside the tile, 512 apart.
                GameObject zone = Obj("Zone" + z, tile, z * 512 - 256, 0);
                Bomb(zone, -150, -384);
                // The middle bomb rises from tile to tile: y = -100, -20 and 60 for tiles 0, 1 and
                // 2.
                Bomb(zone, 0, -100 + 80 * t);
                // The top bomb moves in and down: tile 2, zone 1 gets (70, 140).
                Bomb(zone, 150 - 40 * t, 200 - 60 * z);
            }
        }
        GameObject spawnerObj = Obj("TileSpawner", root, 1024, 0);
        TileSpawner tileSpawner = spawnerObj.AddComponent<TileSpawner>();

        GameObject gm = Obj("GameManager", root);
        game = gm.AddComponent<gameManager>();
        game.tileSpawner = tileSpawner;
        game.player = fish;
        game.achievements = new[] { 10, 25, 50, 100, 150, 200, 300, 500, 750, 1000 };
        // There is one TileStruct per dailyName value, so the Array.Find in PlaceObjects finds one
        // for any weekday and for the random set. Each set takes the three prefabs starting at its
        // own index mod 3: Thursday (4) gets tiles 1, 2, 0, and RandomTile (7) gets the same.
        game.tileStructs = ((EnumDay.dailyName[])Enum.GetValues(typeof(EnumDay.dailyName))).Select(day =>
        {
            TileStruct tiles = ScriptableObject.CreateInstance<TileStruct>();
            tiles.day = day;
            tiles.tiles = Enumerable.Range(0, 3).Select(i => tilePrefabs[((int)day + i) % 3]).ToArray();
            tiles.tileCount = tiles.tiles.Length;
            return tiles;
        }).ToArray();

        // The intro.
        GameObject block = Obj("Block", null);
        block.AddComponent<Animation>();
        Obj("Shadow", block);
        Obj("Front", block).AddComponent<SpriteRenderer>();
        Obj("Back", block).AddComponent<SpriteRenderer>();
        folder = Obj("StartScreenFolder", root, -1280, -1100).AddComponent<StartScreenFolder>();
        folder.block = block;
        folder.foldSpeed = 80;
        folder.colorType = UiColor;

        GameObject start = Obj("StartScreen", root);
        startScreen = start.AddComponent<StartScreen>();
        startScreen.gameManagerScript = game;
        startScreen.timeSleep = 1;
        startScreen.folderSleep = 0.2f;
        startScreen.StartScreenColors = new[] { UiColor[0], UiColor[1], new Color(1, 0.8f, 0) };
        startScreen.Animations = new Animator[4];
        startScreen.FoldersColor = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject f = Obj("Folder" + i, start);
            startScreen.Animations[i] = f.AddComponent<Animator>();
            startScreen.Animations[i].enabled = false;
            startScreen.FoldersColor[i] = f.AddComponent<Image>();
        }

        // The UI.
        ui = Obj("UIManager", root).AddComponent<UIManager>();
        game.uiManager = ui;
        ui.googleAnalytics = Obj("GoogleAnalytics", root).AddComponent<GoogleAnalyticsV3>();
        // Entry and exit share one linear curve from (0, 0) to (1, 1).
        ui.entraceBounce = ui.exitBounce = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        ui.folder = folder;
        ui.UiColor = UiColor;
        ui.UseCharboost = ui.UseGoogleBanner = ui.UseAdColony = true;
        // The canvas starts inactive, so nothing under it is active in the hierarchy, and Show
        // lists no popup, until the canvas itself is switched on.
        GameObject canvas = ui.canvas = Ui("Canvas", root, false);

        ui.BtGameType = Rect(Ui("BtGameType", canvas), -150);
        ui.BTGameTypeIcon = Ui("GameTypeIcon", ui.BtGameType.gameObject).GetComponent<Image>();
        ui.iconType = new[] { new Sprite("daily"), new Sprite("random") };
        GameObject bar = Ui("ImgBarInfo", canvas);
        ui.ImgBarInfo = Rect(bar, -100);
        ui.ImgIconType = Rect(Ui("ImgIconType", bar), 0);
        ui.ImgRandom = Ui("ImgRandom", bar);
        // Sets one UIManager field per weekday by name, such as ImgMonday; GetField returns null
        // for a name the class lacks, and SetValue on that null would throw.
        foreach (string day in Enum.GetNames(typeof(DayOfWeek)))
        {
            typeof(UIManager).GetField("Img" + day).SetValue(ui, Ui("Img" + day, bar));
        }
        ui.ImgMeters = Ui("ImgMeters", bar).GetComponent<Image>();
        ui.StarDistance = Ui("StarDistance", bar);
        ui.PanelDistance = Ui("PanelDistance", bar);
        ui.DistanceNumber = Ui("DistanceNumber", ui.PanelDistance);
        ui.digits = Digits(ui.DistanceNumber, 5);
        // Sprites named "0" to "9"; Shown rebuilds a number from these names, so a digit's sprite
        // name is the digit it shows.
        ui.numbers = Enumerable.Range(0, 10).Select(i => new Sprite(i.ToString())).ToArray();
        ui.BTPress = Ui("BTPress", canvas);
        ui.PanelCurDigits = Ui("PanelCurDigits", canvas, false);
        ui.CurNumber = Ui("CurNumber", ui.PanelCurDigits);
        ui.CurDigits = Digits(ui.CurNumber, 5);
        ui.PanelTry = Ui("PanelTry", canvas, false);
        ui.TryNumber = Ui("TryNumber", ui.PanelTry);
        ui.TryDigits = Digits(ui.TryNumber, 4);

        // Popup writes the panel's Animator straight into the UIManager field through the out
        // argument.
        ui.PanelGameOver = Popup("GameOver", canvas, out ui.GameOverAnimator);
        ui.ScoreGameOver = Ui("ScoreGameOver", ui.PanelGameOver);
        ui.ScoreDigits = Digits(ui.ScoreGameOver, 5);
        ui.PanelAds = Popup("Ads", canvas, out ui.AdsAnimator);
        ui.AdsTab = Ui("AdsTab", canvas);
        ui.NoAds = Ui("NoAds", canvas, false);
        ui.PanelRate = Popup("Rate", canvas, out ui.RateAnimator);
        ui.PanelSettings = Popup("Settings", canvas, out ui.SettingsAnimator);
        ui.PanelGiveUp = Popup("GiveUp", canvas, out ui.GiveUpAnimator);
        ui.PanelChangeColor = Popup("ChangeColor", canvas, out ui.ChangeColorAnimator);
        ui.PowerUpImage = Ui("PowerUpImage", ui.PanelChangeColor);
        ui.TextPowerUpInfo = new[] { Ui("Info0", ui.PanelChangeColor).AddComponent<Text>(), Ui("Info1", ui.PanelChangeColor).AddComponent<Text>() };
        ui.PowerUpUsedPanel = Ui("PowerUpUsedPanel", canvas);
        ui.PowerUpButtons = new RectTransform[7];
        // i = 0 to 6 gives white (2) to blue (8). Each power-up gets a named child in
        // PowerUpImage, a hidden animated child in PowerUpUsedPanel and a BT button whose
        // RectTransform is stored at index i, the index Do uses for the powerup command.
        for (int i = 0; i < 7; i++)
        {
            var powerUp = (PowerUp.EnumPowerUp)(i + 2);
            Ui(powerUp.ToString(), ui.PowerUpImage);
            Ui(powerUp.ToString(), ui.PowerUpUsedPanel, false).AddComponent<Animator>();
            GameObject button = Ui("BT" + powerUp, canvas);
            button.AddComponent<PowerUpButtonType>().PowerupButtonType = powerUp;
            ui.PowerUpButtons[i] = Rect(button, -305);
        }

        GameObject badge = Ui("Achievement", canvas);
        ui.AchievementsAnimator = badge.AddComponent<Animator>();
        ui.AchievementIcon = Ui("Icon", badge).GetComponent<Image>();
        ui.AchievementsText = Ui("Text", badge).AddComponent<Text>();
        ui.BadgeSprites = Enumerable.Range(0, 9).Select(i => new Sprite("Badge" + i)).ToArray();
        ui.PrefabBTSettings = Ui("BTGoogleSettings", canvas);

        // Each handler is bound to the instance built above when the dictionary is made; Do checks
        // its built-in words first, so a key named back or tap here would never be reached.
        _buttons = new Dictionary<string, Action>
        {
            ["press"] = game.StartGame, ["retry"] = game.Retry, ["type"] = game.ChangeGameType,
            ["video"] = ui.ShowRewardVideo, ["close"] = ui.HideChangeColor, ["noads"] = ui.ShowMyAds,
            ["buy"] = Purchaser.BuyNoAds, ["nothanks"] = ui.HideMyAds, ["rate"] = ui.RateApp, ["later"] = ui.HideRate,
            ["settings"] = ui.ShowSettings, ["resume"] = ui.HideSettings, ["ranking"] = ui.ShowRanking,
            ["achievements"] = ui.ShowAchievements, ["signout"] = ui.SignOutGoogle, ["share"] = ui.SharePress,
            ["keep"] = ui.keepPlaying, ["quit"] = ui.appQuit,
        };

        // Activation runs every component's Awake here, with all fields already wired; their Start
        // calls come before their first Update.
        root.SetActive(true);
    }

    /// <summary>An object under parent; with no parent, a prefab.</summary>
    static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, float z = 0, bool ui = false)
    {
        // UI objects need a RectTransform from the start, because Rect casts the transform to one
        // and that cast fails for a plain Transform.
        GameObject g = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        // An object with no parent goes to Engine.Prefab to be copied later. Otherwise SetParent
        // with false keeps local values, so the position below is relative to the parent: a bomb
        // at x = -150 in zone 0 sits at x = -406 in its tile.
        if (parent == null) Engine.Prefab(g);
        else g.transform.SetParent(parent.transform, false);
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    static GameObject Ui(string name, GameObject parent, bool active = true)
    {
        GameObject g = Obj(name, parent, ui: true);
        // Every UI object gets an Image, which the GetComponent<Image>() calls above and Shown
        // rely on.
        g.AddComponent<Image>();
        g.SetActive(active);
        return g;
    }

    static RectTransform Rect(GameObject g, float y)
    {
        var rect = (RectTransform)g.transform;
        rect.anchoredPosition = new Vector2(0, y);
        // Every bar and button is given the same 200 × 200 rectangle.
        rect.rect = new Rect(0, 0, 200, 200);
        return rect;
    }

    static GameObject Popup(string name, GameObject canvas, out Animator animator)
    {
        // Popups start hidden; each has the Animator and UIPopUp pair that hides the panel again
        // once its close animation ends.
        GameObject g = Ui("Panel" + name, canvas, false);
        animator = g.AddComponent<Animator>();
        g.AddComponent<UIPopUp>();
        return g;
    }

    /// <summary>
    /// Digit0 to Digit(count - 1) go under the number; Shown reads the active ones last to first,
    /// so Digit0 ends up rightmost.
    /// </summary>
    static GameObject[] Digits(GameObject number, int count) =>
        Enumerable.Range(0, count).Select(i => Ui("Digit" + i, number)).ToArray();

    static void Bomb(GameObject zone, float x, float y)
    {
        GameObject bomb = Obj("Bomb", zone, x, y);
        bomb.AddComponent<SpriteRenderer>().size = new Vector2(60, 60);
        BoxCollider2D box = bomb.AddComponent<BoxCollider2D>();
        box.size = new Vector2(60, 60);
        // The 60 × 60 box is raised by half its height, so it spans y = 0 to 60 above the bomb's
        // position.
        box.offset = new Vector2(0, 30);
        bomb.AddComponent<Animator>();
        bomb.AddComponent<KillObstacle>().bombAnimation = Obj("Explosion", bomb).AddComponent<Animator>();
        bomb.AddComponent<obstacle>();
        // recicleGameobjects on every bomb lets gameObjectUtil restart or shut down each bomb
        // along with its pooled tile.
        bomb.AddComponent<recicleGameobjects>();
    }

    /// <summary>Runs one command; false for one it doesn't know.</summary>
    public bool Do(string line)
    {
        // Empty entries are dropped, so "wait   2" reads as two words.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank line is accepted and runs no frame.
        if (w.Length == 0) return true;
        string arg = w.Length > 1 ? w[1] : "";
        // The invariant culture makes "wait 0.5" run half a second whatever the locale; "wait"
        // with no number or a bad one is not taken here and ends as an unknown command.
        if (w[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            Engine.Run(seconds);
            return true;
        }
        if (w[0] == "back")
        {
            Engine.Press(KeyCode.Escape);
        }
        else if (w[0] == "tap")
        {
            // Screen y counts up from the bottom, so "tap high" touches 20 pixels below the top
            // edge, and any other argument touches 100 pixels above the bottom, both at mid-width.
            Engine.Touch(new Vector3(Screen.width / 2f, arg == "high" ? Screen.height - 20 : 100));
        }
        else if (w[0] == "powerup" && Enum.TryParse(arg, out PowerUp.EnumPowerUp powerUp) && (int)powerUp >= 2)
        {
            // Red (5) selects PowerUpButtons[3], BTred, before the panel opens, the same state a
            // click on that button would leave.
            EventSystem.current.currentSelectedGameObject = ui.PowerUpButtons[(int)powerUp - 2].gameObject;
            ui.ShowChangeColor();
        }
        else if (_buttons.TryGetValue(w[0], out Action press))
        {
            press();
        }
        else
        {
            // An unknown command runs no frame and changes nothing.
            Console.WriteLine("unknown command: " + line);
            return false;
        }
        // A press is seen within a frame, as Unity's input and buttons are.
        Engine.Frame(1 / 60f);
        return true;
    }

    /// <summary>One line of what the screen shows.</summary>
    public string Show()
    {
        // NoAds is listed with the popups; Show names, in this order, the ones active in the
        // hierarchy.
        var popups = new[] { ui.PanelGameOver, ui.PanelAds, ui.PanelRate, ui.PanelSettings, ui.PanelGiveUp, ui.PanelChangeColor, ui.NoAds };
        return $"run {(gameManager.gameStarted ? "on" : "off")} | distance {Shown(ui.CurDigits)} | to best {Shown(ui.digits)}"
            + $" | tries {Shown(ui.TryDigits)} | score {Shown(ui.ScoreDigits)}"
            + $" | popups [{string.Join(", ", popups.Where(p => p.activeInHierarchy).Select(p => p.name))}]"
            + $" | fish [{string.Join(", ", fish.StackPowerUp)}] {fish.GetComponent<SpriteRenderer>().color}"
            + $" | darkness {darkness.GetComponent<SpriteRenderer>().color}";
    }

    /// <summary>The number a digit panel shows, read from its digits' sprites; "-" when it shows none.</summary>
    public static string Shown(GameObject[] digits)
    {
        // Sprite names are joined last digit first, and a digit with no override sprite adds
        // nothing: active Digit0, Digit1 and Digit2 showing 7, 4 and 1 give "147".
        string shown = string.Concat(digits.Where(d => d.activeInHierarchy).Select(d => d.GetComponent<Image>().overrideSprite?.name).Reverse());
        // "-" also covers active digits that all lack a sprite.
        return shown == "" ? "-" : shown;
    }
}

public static class Program
{
    public static void Main()
    {
        var scene = new Scene();
        // The starting state is printed before any input is read.
        Console.WriteLine(scene.Show());
        // Reading stops at the end of input or once Engine.quit is set; every line, known or not,
        // is followed by a fresh Show line.
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
        {
            scene.Do(line.Trim());
            Console.WriteLine(scene.Show());
        }
    }
}
