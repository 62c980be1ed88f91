/*
 * Drives the game's scene through a simulated engine. Each test resets engine state, sets two
 * static game flags, redirects console output into a captured log and builds a fresh Scene. It
 * then advances time with Engine.Run or Engine.Frame and feeds named commands through Scene.Do.
 * Assertions read component state found by type and object name, and search the log for the calls
 * that services print. The constructor rewrites static state and swaps Console output, so tests
 * cannot overlap, and Dispose fails any test that left engine errors behind.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the start's scene through its frame loop and its commands, with the log captured.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// Rebuilt for every test by the constructor; every lookup of UI, fish, spawners and prefabs
    /// goes through it.
    /// </summary>
    readonly Scene s;
    /// <summary>
    /// Everything the code under test writes to Console ends up here; Log returns the whole text
    /// written so far, and Steps clears the builder to read one call's output alone.
    /// </summary>
    readonly StringWriter _log = new StringWriter();

    public GameTests()
    {
        // Reset comes first so the Scene below is built on an engine with no leftover objects,
        // errors or time.
        Engine.Reset();
        // With DOGMODE off, bombs end a run; tests that need a long run switch it on themselves.
        gameManager.DOGMODE = false;
        // Base scroll speed: tiles are later expected to move at -300, at -600 during fast travel,
        // and GAMESPEED to be -300 again afterwards.
        gameManager.GAMESPEED = -300;
        // Redirected before the Scene is built so output written during startup is captured too.
        Console.SetOut(_log);
        s = new Scene();
    }

    /// <summary>
    /// Runs after each test, so an engine error recorded during the test fails it even when every
    /// assertion passed.
    /// </summary>
    public void Dispose() => Assert.Empty(Engine.errors);

    string Log => _log.ToString();
    /// <summary>
    /// Steps 60 frames per simulated second and stops early once done is true, so the default 20
    /// seconds allows at most 1200 frames.
    /// </summary>
    static bool Until(Func<bool> done, float seconds = 20)
    {
        for (int i = 0; i < seconds * 60 && !done(); i++) Engine.Frame(1 / 60f);
        // Checks done once more so a condition that turns true on the last allowed frame still
        // counts as reached.
        return done();
    }
    /// <summary>
    /// Fails at the first command that Scene.Do rejects, so a misspelled or refused command cannot
    /// pass silently.
    /// </summary>
    void Do(params string[] commands) { foreach (string c in commands) Assert.True(s.Do(c)); }
    /// <summary>
    /// Matches the exact object name, so instantiated prefabs must be looked up with the "(Clone)"
    /// suffix.
    /// </summary>
    static T[] All<T>(string name) where T : Component => Object.FindObjectsOfType<T>().Where(c => c.gameObject.name == name).ToArray();
    /// <summary>
    /// The weekday name in upper case, e.g. Monday gives "MONDAY", the suffix the daily leaderboard
    /// id carries in the log.
    /// </summary>
    static string Today => DateTime.Now.DayOfWeek.ToString().ToUpper();
    /// <summary>
    /// Reads by reflection the UIManager field named "Img" plus the weekday, e.g. "ImgMonday"; if
    /// no such public field exists GetField returns null and GetValue throws.
    /// </summary>
    GameObject TodayImage => (GameObject)typeof(UIManager).GetField("Img" + DateTime.Now.DayOfWeek).GetValue(s.ui);
    Color FishColor => s.fish.GetComponent<SpriteRenderer>().color;
    Color DarknessColor => s.darkness.GetComponent<SpriteRenderer>().color;
    KillObstacle[] Bombs => Object.FindObjectsOfType<KillObstacle>();

    /// <summary>
    /// Each colour opens the power-up offer and then watches the video, so colours are stacked in
    /// the order given and the last one ends on top.
    /// </summary>
    void PowerUpByVideo(params string[] colours)
    {
        foreach (string colour in colours) Do("powerup " + colour, "video");
    }

    [Fact]
    public void Intro_LaysTheWorldColoursTheFoldersAndGoes()
    {
        // Captured before any frame runs so the same animator can be checked at 0.1 and at 1.3
        // seconds.
        Animator logo = Object.FindObjectsOfType<LogoScript>()[0].GetComponent<Animator>();
        Engine.Run(0.1f);
        Assert.Contains(Object.FindObjectsOfType<TileOffset>(), t => t.transform.position.x > -40 && t.transform.position.x <= 0);
        // With no-ads off the folder colour comes from the first two start colours; the third is
        // kept for no-ads players, as the next test shows.
        Assert.Contains(s.startScreen.FoldersColor[3].color, s.startScreen.StartScreenColors.Take(2));
        Assert.Equal(0, logo.speed);
        // The folder builds 80 blocks; the checks pin the position of block 11 and the colour of
        // the last block.
        Assert.Equal(80, s.folder.transform.childCount);
        Assert.Equal(new Vector3(256, 512), s.folder.transform.GetChild(11).localPosition);
        Assert.Equal(s.folder.colorType[0], s.folder.transform.GetChild(79).GetChild(2).GetComponent<SpriteRenderer>().color);
        Engine.Run(1.2f);
        Assert.Equal(1.2f, logo.speed);
        Assert.Equal(new[] { true, true, false, false }, s.startScreen.Animations.Select(a => a.enabled));
        // The start screen must remove itself within 2 seconds, and only after that is the fourth
        // animation enabled.
        Assert.True(Until(() => Object.FindObjectsOfType<StartScreen>().Length == 0, 2));
        Assert.True(s.startScreen.Animations[3].enabled);
    }

    [Fact]
    public void Intro_ANoAdsPlayerGetsTheThirdColour()
    {
        new PlayerPrefsClass().setNoAds(1);
        Engine.Run(0.1f);
        Assert.Equal(s.startScreen.StartScreenColors[2], s.startScreen.FoldersColor[0].color);
    }

    [Fact]
    public void GameTypeLook_FollowsDailyAndRandom()
    {
        Engine.Run(0.5f);
        Assert.Equal(s.ui.UiColor[0], s.ui.BtGameType.GetComponent<Image>().color);
        Assert.Equal(s.ui.iconType[0], s.ui.BTGameTypeIcon.overrideSprite);
        Assert.True(TodayImage.activeSelf);
        Animation[] blocks = s.folder.gameObject.GetComponentsInChildren<Animation>();
        // Marks every block animation as stopped, so the checks after the type switch show which
        // blocks it restarts: block 4 does, block 6 does not.
        foreach (Animation block in blocks) block.isPlaying = false;
        Do("type");
        Engine.Run(0.05f);
        Assert.Equal(s.ui.UiColor[1], s.ui.ImgMeters.color);
        Assert.Equal(s.ui.iconType[1], s.ui.ImgIconType.GetComponent<Image>().overrideSprite);
        Assert.True(s.ui.ImgRandom.activeSelf);
        Assert.False(TodayImage.activeSelf);
        Assert.Equal(s.folder.colorType[1], blocks[0].transform.GetChild(1).GetComponent<SpriteRenderer>().color);
        Assert.True(blocks[4].isPlaying);
        Assert.False(blocks[6].isPlaying);
    }

    [Fact]
    public void WorldScroll_MovesLoopsAndTilesTheBackdrop()
    {
        Engine.Run(0.1f);
        Rigidbody2D front = All<Rigidbody2D>("FrontGround")[0];
        // The front ground scrolls 10 faster than the -300 base speed; a press raises it to -400.
        Assert.Equal(-310, front.velocity.x);
        Assert.Equal(-300, Object.FindObjectsOfType<TileOffset>()[0].GetComponent<Rigidbody2D>().velocity.x);
        Do("press");
        Engine.Run(0.05f);
        Assert.Equal(-400, front.velocity.x);
        // Moves the ground past its loop edge; one short run must wrap it back to x = 1024.
        front.transform.position = new Vector3(-1030, -370);
        Engine.Run(0.02f);
        Assert.Equal(1024, front.transform.position.x);
        Transform ocean = All<oceanBackground>("Ocean")[0].transform;
        Assert.Equal(new Vector3(1024, 768, 1), ocean.localScale);
        // The ocean is 1024 by 768 and its texture repeats 32 by 24 times, once per 32 units each
        // way.
        Assert.Equal(new Vector2(32, 24), ocean.GetComponent<Renderer>().material.mainTextureScale);
        Assert.All(Object.FindObjectsOfType<CloudScript>(), c => Assert.InRange(c.GetComponent<Animator>().speed, 0.2f, 0.8f));
        Assert.InRange(Object.FindObjectsOfType<Grass>()[0].GetComponent<Animator>().speed, 0f, 1f);
    }

    [Fact]
    public void EndlessTiles_FollowTodayAndComeBackFromThePool()
    {
        Engine.Run(0.1f);
        // Tile sets are indexed by the weekday's enum value, Sunday being 0.
        GameObject[] today = s.game.tileStructs[(int)DateTime.Now.DayOfWeek].tiles;
        GameObject first = Object.FindObjectsOfType<TileOffset>()[0].gameObject;
        Assert.Equal(today[0].name + "(Clone)", first.name);
        Assert.True(Until(() => Object.FindObjectsOfType<TileOffset>().Length == 2));
        Assert.Equal(today[1].name + "(Clone)", Object.FindObjectsOfType<TileOffset>()[1].gameObject.name);
        // Disables, shrinks and resizes the first tile's bomb so that its return from the pool has
        // to restore activation and scale, and size the collider from the sprite's 40 by 80.
        KillObstacle bomb = first.GetComponentsInChildren<KillObstacle>()[0];
        bomb.activate = false;
        bomb.transform.localScale = Vector3.zero;
        bomb.GetComponent<SpriteRenderer>().size = new Vector2(40, 80);
        // Waits for the tile to leave the screen and be pooled, then to be reused; reuse places it
        // between x = 900 and 1024.
        Assert.True(Until(() => !first.activeSelf));
        Assert.True(Until(() => first.activeSelf));
        Assert.InRange(first.transform.position.x, 900, 1024);
        Assert.True(bomb.activate);
        Assert.Equal(Vector3.one, bomb.transform.localScale);
        Assert.Equal(new Vector2(40, 80), bomb.GetComponent<BoxCollider2D>().size);
    }

    [Fact]
    public void Tiles_ComeInOrderOrAtRandom()
    {
        Engine.Run(0.1f);
        TileSpawner spawner = s.game.tileSpawner;
        // Forces one tile, runs one frame so it is placed, and returns the name of the rightmost
        // tile, which is the newest.
        string Next()
        {
            spawner.tileGenerator();
            Engine.Frame(1 / 60f);
            return Object.FindObjectsOfType<TileOffset>().OrderBy(t => t.transform.position.x).Last().gameObject.name;
        }
        // Read before generating, since in order mode tiles cycle through the three prefabs by
        // counter modulo 3; a counter of 2 gives prefabs 2, 0, 1, 2.
        int counter = spawner.counter;
        string[] inOrder = Enumerable.Range(0, 4).Select(i => Next()).ToArray();
        Assert.Equal(Enumerable.Range(counter, 4).Select(i => spawner.prefabs[i % 3].name + "(Clone)"), inOrder);
        Do("type");
        Assert.Equal("RandomTile", spawner.tileType);
        string[] random = Enumerable.Range(0, 12).Select(i => Next()).ToArray();
        // At least one tile repeats its predecessor among the 12 random draws, something the
        // ordered cycle of three never produces.
        Assert.Contains(Enumerable.Range(1, 11), i => random[i] == random[i - 1]);
    }

    [Fact]
    public void Spawner_MakesAfterTheDelayThenWithinTheRange()
    {
        // No fish by 2.9 seconds and one by 3.1, so the first spawn falls between; the next delay
        // is drawn from 4 to 8 seconds.
        Engine.Run(2.9f);
        Assert.Empty(All<FrontGroundScroll>("SmallFish(Clone)"));
        Engine.Run(0.2f);
        Assert.Single(All<FrontGroundScroll>("SmallFish(Clone)"));
        Assert.InRange(s.spawner.delay, 4, 8);
        Engine.Run(8);
        Assert.Equal(2, All<FrontGroundScroll>("SmallFish(Clone)").Length);
    }

    [Fact]
    public void StartARun_HidesTheHudDropsThePowerUpsAndCountsTheTry()
    {
        // The two seconds let the intro finish before the run starts; the HUD slide is then
        // checked after 1.5 more.
        Engine.Run(2);
        Do("press");
        Assert.True(gameManager.gameStarted);
        Assert.False(s.ui.BTPress.activeSelf);
        Engine.Run(1.5f);
        Assert.Equal(200, s.ui.BtGameType.anchoredPosition.y);
        Assert.All(s.ui.PowerUpButtons, b => Assert.Equal(-305, b.anchoredPosition.y));
        // Starting a run counts one try in the stored try counter.
        Assert.Equal(1, new PlayerPrefsClass().getTry("tryCounter"));
    }

    [Fact]
    public void Swim_OnlyDuringARunAndBelowTouchYMax()
    {
        Engine.Run(1);
        // A tap before the run starts and a tap above the allowed height both spawn no touch
        // particle.
        Do("tap");
        Assert.Empty(Object.FindObjectsOfType<TouchParticle>());
        Do("press", "tap high");
        Assert.Empty(Object.FindObjectsOfType<TouchParticle>());
        Do("tap");
        float y = s.fish.transform.position.y;
        Assert.Single(Object.FindObjectsOfType<TouchParticle>());
        Engine.Run(0.1f);
        // A valid tap lifts the fish within 0.1 seconds, and its particle is gone within the next
        // second.
        Assert.True(s.fish.transform.position.y > y);
        Engine.Run(1);
        Assert.Empty(Object.FindObjectsOfType<TouchParticle>());
    }

    [Fact]
    public void Distance_ShowsDigitsTheBestAndAchievements()
    {
        // A stored best of 30 and dog mode let the run go on long enough to pass the first two
        // achievements.
        new PlayerPrefsClass().setBestDistance(30);
        gameManager.DOGMODE = true;
        Engine.Run(1);
        Do("press");
        // When the first achievement banner shows, the current distance reads 10 and the
        // best-distance digits read 20.
        Assert.True(Until(() => s.ui.AchievementsText.text == "Memos"));
        Assert.Equal("10", Scene.Shown(s.ui.CurDigits));
        Assert.Equal("20", Scene.Shown(s.ui.digits));
        Assert.Equal(s.ui.BadgeSprites[0], s.ui.AchievementIcon.overrideSprite);
        Assert.Contains("Social.ReportProgress ACHIEVEMENT_ID_MEMOS", Log);
        Assert.True(Until(() => s.ui.AchievementsText.text == "Sharp teeth"));
        Assert.Contains("ACHIEVEMENT_ID_SHARP_TEETH", Log);
    }

    [Fact]
    public void Achievements_TheLastReportsWithNoBanner()
    {
        // With every achievement counter at zero, the last one is reported to the service but the
        // banner keeps its own text.
        s.game.achievements = Enumerable.Repeat(0, 10).ToArray();
        gameManager.DOGMODE = true;
        Engine.Run(0.1f);
        Do("press");
        Engine.Run(0.5f);
        Assert.Contains("ACHIEVEMENT_ID_CHOSEN_ONE", Log);
        Assert.Equal("Bug ahead!", s.ui.AchievementsText.text);
    }

    [Fact]
    public void Bomb_ExplodesAndEndsTheRun()
    {
        Engine.Run(1);
        Do("press");
        // Without dog mode a bomb ends the run; at least one bomb is then playing its explode
        // animation.
        Assert.True(Until(() => !gameManager.gameStarted));
        Assert.Contains(Bombs, b => b.bombAnimation.state == "BombExplodeAnimation");
        string score = Scene.Shown(s.ui.ScoreDigits);
        // The final score equals the last shown distance and is sent to today's leaderboard and as
        // a distance event, along with one try.
        Assert.Equal(Scene.Shown(s.ui.CurDigits), score);
        Assert.Contains($"Social.ReportScore LEADERBOARD_ID_{Today} {score}", Log);
        Assert.Contains($"PlayGames.IncrementEvent EVENT_ID_DISTANCE {score}", Log);
        Assert.Contains("PlayGames.IncrementEvent EVENT_ID_TRIES 1", Log);
        Assert.True(s.ui.PanelGameOver.activeSelf);
        // Showing the banner must be the last thing logged when the run ends.
        Assert.EndsWith("BannerView.Show", Log.Trim());
        Engine.Run(1.1f);
        // After the game-over transition the camera is back at its stored position.
        Assert.Equal(pixelPerfectCamera.camPos, Camera.main.transform.position);
    }

    [Fact]
    public void ShowRndAd_StepsByPlayCount()
    {
        Engine.Run(0.1f);
        string Steps()
        {
            string steps = "";
            for (int i = 0; i < 10; i++)
            {
                // Each step starts with all three panels closed and an empty log so that one
                // call's outcome can be read alone.
                foreach (GameObject p in new[] { s.ui.PanelGameOver, s.ui.PanelAds, s.ui.PanelRate }) p.SetActive(false);
                _log.GetStringBuilder().Clear();
                s.ui.ShowRndAd();
                // Ads and rate panels are checked before the interstitial log and the game-over
                // panel, so a step that sets several is classed by the first that matches; '?'
                // means nothing happened.
                steps += s.ui.PanelAds.activeSelf ? 'A' : s.ui.PanelRate.activeSelf ? 'R'
                    : Log.Contains("shows interstitial GameOver") ? 'I' : s.ui.PanelGameOver.activeSelf ? 'G' : '?';
            }
            return steps;
        }
        // With ads on, the ten calls follow a fixed pattern; with no-ads set, only the game-over
        // panel shows, and the rate panel on the tenth call.
        Assert.Equal("GIGAIGRGGI", Steps());
        new PlayerPrefsClass().setNoAds(1);
        Assert.Equal("GGGGGGGGGR", Steps());
    }

    [Fact]
    public void PowerUpByVideo_OffersPlaysTheAdAndGivesIt()
    {
        Engine.Run(1.5f);
        Do("powerup green");
        Assert.True(s.ui.PanelChangeColor.activeSelf);
        // Only the third of the four power-up images is active for green.
        Assert.Equal(new[] { false, false, true, false }, Enumerable.Range(0, 4).Select(i => s.ui.PowerUpImage.transform.GetChild(i).gameObject.activeSelf));
        Do("video");
        Assert.Contains("AdColony shows video", Log);
        // After the video the fish holds green as its only power-up and takes its colour.
        Assert.Equal(new[] { PowerUp.EnumPowerUp.green }, s.fish.StackPowerUp);
        Assert.Equal(Color.green, FishColor);
        Assert.Contains("Analytics event PowerUp/green", Log);
        Engine.Run(1.1f);
        // Once the panel closes, the green button sits at -350.
        Assert.Equal(-350, s.ui.PowerUpButtons[2].anchoredPosition.y);
        Assert.False(s.ui.PanelChangeColor.activeSelf);
    }

    [Fact]
    public void RewardVideo_FallsBackThroughTheNetworksOrIsFree()
    {
        // With that network off, the reward video comes from the fallback network; two red
        // requests still leave one stacked power-up.
        s.ui.UseAdColony = false;
        Engine.Run(0.1f);
        PowerUpByVideo("red", "red");
        Assert.Contains("Chartboost shows rewarded video MainMenu", Log);
        Assert.Single(s.fish.StackPowerUp);
        Assert.True(s.ui.NoAds.activeSelf);
        new PlayerPrefsClass().setNoAds(1);
        // With no-ads set, the pink power-up is given free and goes on top of the stack.
        PowerUpByVideo("pink");
        Assert.Equal("FREE power up!", s.ui.TextPowerUpInfo[0].text);
        Assert.Equal(PowerUp.EnumPowerUp.pink, s.fish.StackPowerUp.Peek());
    }

    [Fact]
    public void PowerUpSpent_GreenClearsThisZone()
    {
        Engine.Run(1);
        PowerUpByVideo("green");
        Do("press");
        // The run spends green on its own and keeps going.
        Assert.True(Until(() => s.fish.StackPowerUp.Count == 0));
        Assert.True(gameManager.gameStarted);
        Assert.True(s.ui.PowerUpUsedPanel.transform.GetChild(2).gameObject.activeSelf);
        // While green is active the fish turns orange and plays the green animation.
        Assert.Equal(new Color(1, 0.6f, 0.2f), FishColor);
        Assert.Equal("GreenPowerUp", s.fish.GetComponent<Animator>().state);
        // Green disables exactly three bombs, all under one tile, and leaves three clover clones.
        KillObstacle[] zone = Bombs.Where(b => !b.activate).ToArray();
        Assert.Equal(3, zone.Length);
        Assert.Single(zone.Select(b => b.transform.parent).Distinct());
        Assert.Equal(3, All<Transform>("trevol(Clone)").Length);
        Engine.Run(1);
        Assert.False(s.ui.PowerUpUsedPanel.transform.GetChild(2).gameObject.activeSelf);
    }

    [Fact]
    public void PowerUps_StackedAreSpentLastFirstEachWithItsEffect()
    {
        Engine.Run(1);
        PowerUpByVideo("blue", "aqua", "white");
        // White went on last, so the fish shows white before the run starts.
        Assert.Equal(Color.white, FishColor);
        Do("press");
        // Power-ups are spent last in, first out; after each one is spent, the fish shows the
        // colour of the next on the stack.
        Assert.True(Until(() => s.fish.StackPowerUp.Count == 2));
        Assert.Equal("WhitePowerUp", s.fish.GetComponent<Animator>().state);
        Assert.Equal(new Color(0, 1, 1), FishColor);
        Assert.True(Until(() => s.fish.StackPowerUp.Count == 1));
        // While aqua is spent, three bombs are disabled and shrunk to zero and three icebergs
        // appear.
        Assert.Equal(3, Bombs.Count(b => !b.activate && b.transform.localScale.x == 0));
        Assert.Equal(3, All<Transform>("IceBerg(Clone)").Length);
        Assert.Equal(Color.blue, FishColor);
        Assert.True(Until(() => s.fish.StackPowerUp.Count == 0));
        // Blue, spent last, leaves six smoke clones.
        Assert.Equal(6, All<Transform>("Humo(Clone)").Length);
        Engine.Run(1.1f);
        // One second on, at least one tile has every bomb disabled and shrunk.
        Assert.Contains(Object.FindObjectsOfType<TileOffset>(), t => t.gameObject.GetComponentsInChildren<KillObstacle>().All(b => !b.activate && b.transform.localScale.x == 0));
    }

    [Fact]
    public void Fire_ShrinksTheBombItMeetsAndFliesOffRight()
    {
        Engine.Run(1);
        PowerUpByVideo("black");
        Do("press");
        Assert.True(Until(() => s.fish.StackPowerUp.Count == 0));
        // Black fires one projectile, which is gone within 0.05 seconds, and a bomb it met ends
        // disabled at scale zero.
        Assert.Single(Object.FindObjectsOfType<FireProjectile>());
        Engine.Run(0.05f);
        Assert.Empty(Object.FindObjectsOfType<FireProjectile>());
        Engine.Run(1);
        Assert.Contains(Bombs, b => !b.activate && b.transform.localScale.x == 0);
        // A projectile placed by hand flies right at 1000 and is gone within 1.1 seconds.
        GameObject fire = gameObjectUtil.Instantiate(s.fish.FireProjectile, new Vector3(0, 330));
        Engine.Run(0.1f);
        Assert.Equal(1000, fire.GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(Until(() => Object.FindObjectsOfType<FireProjectile>().Length == 0, 1.1f));
    }

    [Fact]
    public void BigFish_DarkensHuntsEndsTheRunAndLeaves()
    {
        // Dog mode stops bombs from ending the run, so the big fish, called after one second, is
        // what ends it.
        gameManager.DOGMODE = true;
        s.bigFish.delay = 1;
        Engine.Run(0.5f);
        Do("press");
        Assert.True(Until(() => DarknessColor.a > 0.5f));
        Assert.True(Until(() => !gameManager.gameStarted));
        Assert.True(s.ui.PanelGameOver.activeSelf);
        // After the run ends the big fish swims off to the left past -800, and the darkness fades
        // below 0.05 alpha within two seconds.
        Assert.True(Until(() => s.bigFish.transform.position.x <= -800));
        Engine.Run(2);
        Assert.True(DarknessColor.a < 0.05f);
    }

    [Fact]
    public void FastTravel_TurnsTheDarknessRedThenBack()
    {
        Engine.Run(1);
        PowerUpByVideo("red");
        Do("press");
        Assert.True(Until(() => s.fish.StackPowerUp.Count == 0));
        // Red turns the darkness red and doubles the scroll to -600; after three seconds the zone
        // colour and the -300 speed are back.
        Assert.Equal(Color.red, DarknessColor);
        Engine.Run(0.05f);
        Assert.Equal(-600, Object.FindObjectsOfType<TileOffset>()[0].GetComponent<Rigidbody2D>().velocity.x);
        Engine.Run(3);
        Assert.Equal(s.darkness.ZoneColor[0], DarknessColor);
        Assert.Equal(-300, gameManager.GAMESPEED);
    }

    [Fact]
    public void Retry_RemountsTheSameTypeAndTheTypeButtonSwitches()
    {
        Engine.Run(1);
        Do("press");
        Assert.True(Until(() => !gameManager.gameStarted));
        // Retry puts the fish back at (-300, 0), shows a try count of 1 and mounts one tile at the
        // origin.
        Do("retry");
        Assert.Equal(new Vector3(-300, 0), s.fish.transform.position);
        Assert.Equal("1", Scene.Shown(s.ui.TryDigits));
        Assert.True(s.ui.BTPress.activeSelf);
        Assert.Single(Object.FindObjectsOfType<TileOffset>(), t => t.transform.position.x > -10 && t.transform.position.x <= 0);
        Engine.Run(1.1f);
        Assert.False(s.ui.PanelGameOver.activeSelf);
        // The type button switches the next run to random and mounts one random tile in the same
        // place.
        Do("type");
        Assert.Equal(GameType.TYPE.random, s.ui.CurGametype);
        Assert.Equal("RandomTile", s.game.tileSpawner.tileType);
        Assert.Single(Object.FindObjectsOfType<TileOffset>(), t => t.transform.position.x > -10 && t.transform.position.x <= 0);
    }

    [Fact]
    public void RemoveAds_RefusedUnpaidAndStoredWhenTheTestPays()
    {
        Engine.Run(0.1f);
        // An unpaid purchase logs a refusal and leaves no-ads off and its tab shown.
        Do("noads", "buy");
        Assert.Contains("not paid", Log);
        Engine.Run(1.1f);
        Assert.False(s.ui.PanelAds.activeSelf);
        Assert.False(gameManager.NOADS);
        Assert.True(s.ui.AdsTab.activeSelf);
        // Once the purchaser reports payment, buying sets NOADS and hides the tab at once.
        PurchaserManager.Purchaser.paid = true;
        Do("noads", "buy");
        Assert.True(gameManager.NOADS);
        Assert.False(s.ui.AdsTab.activeSelf);
        Engine.Run(1.1f);
        Assert.False(s.ui.PanelAds.activeSelf);
    }

    [Fact]
    public void Rate_StoresOpensTheStoreThenTheGameOverShows()
    {
        Engine.Run(0.1f);
        // The seventh call is the rate step of the pattern with ads on, "GIGAIGR".
        for (int i = 0; i < 7; i++) s.ui.ShowRndAd();
        // The game-over panel is hidden here so its reappearance after rating shows that closing
        // the rate panel reopens it.
        s.ui.PanelGameOver.SetActive(false);
        Assert.True(s.ui.PanelRate.activeSelf);
        Do("rate");
        Assert.True(gameManager.ARDRATE);
        Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=com.Company.ProductName", Log);
        Engine.Run(1.1f);
        Assert.False(s.ui.PanelRate.activeSelf);
        Assert.True(s.ui.PanelGameOver.activeSelf);
    }

    [Fact]
    public void Settings_StopAndStartTime()
    {
        Engine.Run(0.1f);
        Do("settings");
        // With time scale 0, a second of frames leaves the tiles where they were.
        Assert.Equal(0, Time.timeScale);
        float x = Object.FindObjectsOfType<TileOffset>()[0].transform.position.x;
        Engine.Run(1);
        Assert.Equal(x, Object.FindObjectsOfType<TileOffset>()[0].transform.position.x);
        Do("resume");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BackKey_AsksThenKeepsPlayingOrQuitsAfterTheAd()
    {
        Engine.Run(0.1f);
        // Back asks first; keep closes the panel, while quit shows a quit interstitial and then
        // quits.
        Do("back");
        Assert.True(s.ui.PanelGiveUp.activeSelf);
        Do("keep");
        Engine.Run(1.1f);
        Assert.False(s.ui.PanelGiveUp.activeSelf);
        Do("back", "quit");
        Assert.Contains("Chartboost shows interstitial Quit", Log);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void GooglePlay_RankingAchievementsAndSignOut()
    {
        Engine.Run(0.1f);
        // Signed out: ranking shows today's leaderboard, achievements show, and sign out does
        // nothing, leaving the settings button up.
        Do("ranking", "achievements", "signout");
        Assert.Contains("PlayGames.ShowLeaderboardUI LEADERBOARD_ID_" + Today, Log);
        Assert.Contains("Social.ShowAchievementsUI", Log);
        Assert.DoesNotContain("SignOut", Log);
        Assert.True(s.ui.PrefabBTSettings.activeSelf);
        // Signed in, ranking follows the random type, sign out logs and hides the settings button,
        // and starting a run hides it as well.
        Social.user.authenticated = true;
        Do("type", "ranking", "signout");
        Assert.Contains("LEADERBOARD_ID_RANDOM", Log);
        Assert.Contains("PlayGames.SignOut", Log);
        Assert.False(s.ui.PrefabBTSettings.activeSelf);
        s.ui.PrefabBTSettings.SetActive(true);
        Do("press");
        Assert.False(s.ui.PrefabBTSettings.activeSelf);
    }

    [Fact]
    public void Share_LogsTheEvent()
    {
        Engine.Run(0.1f);
        Do("share");
        Assert.Contains("Analytics event GamePlay/SharePress", Log);
    }

    [Fact]
    public void Digits_WithAZeroInside()
    {
        Engine.Run(0.1f);
        // Values with inner zeros must keep every digit, and zero shows as a single "0".
        s.ui.UpdateCurDistance(105);
        s.ui.UpdateTryPanel(1000);
        s.ui.ShowFinalScore(2005);
        s.ui.PanelGameOver.SetActive(true);
        Assert.Equal("105", Scene.Shown(s.ui.CurDigits));
        Assert.Equal("1000", Scene.Shown(s.ui.TryDigits));
        Assert.Equal("2005", Scene.Shown(s.ui.ScoreDigits));
        s.ui.ShowFinalScore(0);
        Assert.Equal("0", Scene.Shown(s.ui.ScoreDigits));
    }

    [Fact]
    public void TileEditor_CopiesTheTileAndTheGizmoMarksAScreen()
    {
        var editor = new GameObject("Editor");
        TileEditor tiles = editor.AddComponent<TileEditor>();
        tiles.tile = s.tilePrefabs[0];
        // The copy is named "tile" plus the index, placed at the given point and parented under
        // the editor.
        GameObject copy = tiles.createTile(new Vector3(100, 50), 3);
        Assert.Equal("tile3", copy.name);
        Assert.Equal(editor.transform, copy.transform.parent);
        Assert.Equal(new Vector3(100, 50), copy.transform.position);
        var gizmo = new GameObject("Gizmo");
        gizmo.transform.position = new Vector3(10, 0);
        gizmo.AddComponent<TileGizmo>();
        gizmo.SendMessage("OnDrawGizmos");
        // The gizmo draws one screen from its position: 1024 to the right, 10 + 1024 = 1034, then
        // 300 up.
        Assert.Equal(new[] { (new Vector3(10, 0), new Vector3(1034, 0)), (new Vector3(1034, 0), new Vector3(1034, 300)) }, Gizmos.lines);
    }

    [Fact]
    public void DogMode_BombsIgnoreEveryContact()
    {
        gameManager.DOGMODE = true;
        Engine.Run(1);
        PowerUpByVideo("white");
        Do("press");
        // Eight seconds into a dog mode run, the run is still on and the white power-up is still
        // stacked.
        Engine.Run(8);
        Assert.True(gameManager.gameStarted);
        Assert.Single(s.fish.StackPowerUp);
    }
}
