using System;
using UnityEngine;

/// <summary>
/// The game's flow: lays the world out, starts a run, counts its distance and ends it on a game over.
/// </summary>
public class gameManager : MonoBehaviour
{
    public static bool gameStarted;

    /// <summary>
    /// Invincibility switch: bombs ignore every contact.
    /// </summary>
    public static bool DOGMODE = false;

    /// <summary>
    /// Read from PlayerPrefsClass each time, so a purchase or a rating counts from then on.
    /// </summary>
    public static bool NOADS { get { return new PlayerPrefsClass().getNoAds() == 1; } }
    public static bool ARDRATE { get { return new PlayerPrefsClass().getAlrdRate() == 1; } }

    /// <summary>
    /// The world's speed along x; negative, so the world moves left.
    /// </summary>
    public static float GAMESPEED = -300f;

    public static PowerUp.EnumPowerUp SELECTEDPOWERUP;

    public static event Action<int> SendAchievement = delegate { };

    public UIManager uiManager;
    public TileSpawner tileSpawner;
    public TileStruct[] tileStructs;
    public MainPlayer player;

    /// <summary>
    /// Distances, in metres, that unlock achievement 0, 1, 2 ...
    /// </summary>
    public int[] achievements;
    public float metresPerUnit = 0.01f;

    private PlayerPrefsClass _playerPrefs = new PlayerPrefsClass();
    private float _distance;
    private int _best;
    private int _nextAchievement;
    private Vector3 _playerStart;

    void Awake()
    {
        gameStarted = false;
        _playerStart = player.transform.position;
        KillObstacle.DestroyCallback += GameOver;
        KillBigFish.DestroyCallback += GameOver;
    }

    void OnDestroy()
    {
        KillObstacle.DestroyCallback -= GameOver;
        KillBigFish.DestroyCallback -= GameOver;
    }

    void Start()
    {
        // UIManager hides itself at the end of its Awake.
        uiManager.gameObject.SetActive(true);
    }

    /// <summary>
    /// Lays the world out anew for the current game type: today's tiles in daily, the random ones in random.
    /// </summary>
    public void PlaceObjects()
    {
        foreach (TileOffset tile in FindObjectsOfType<TileOffset>())
        {
            gameObjectUtil.Destroy(tile.gameObject);
        }
        EnumDay.dailyName day = uiManager.CurGametype == GameType.TYPE.daily ? (EnumDay.dailyName)DateTime.Now.DayOfWeek : EnumDay.dailyName.RandomTile;
        TileStruct tiles = Array.Find(tileStructs, t => t.day == day);
        tileSpawner.prefabs = tiles.tiles;
        tileSpawner.tileType = day.ToString();
        tileSpawner.counter = 0;
        // The first tile sits at x = 0; ReplaceTile brings the next ones as it moves.
        gameObjectUtil.Instantiate(tileSpawner.prefabs[tileSpawner.counter++], Vector3.zero);
    }

    /// <summary>
    /// The start button.
    /// </summary>
    public void StartGame()
    {
        gameStarted = true;
        _distance = 0;
        _nextAchievement = 0;
        _best = _playerPrefs.getBestDistance();
        _playerPrefs.setTry("tryCounter", _playerPrefs.getTry("tryCounter") + 1);
        uiManager.HideUI();
    }

    /// <summary>
    /// The retry button.
    /// </summary>
    public void Retry()
    {
        PlaceObjects();
        player.transform.position = _playerStart;
        uiManager.UpdateTryPanel(_playerPrefs.getTry("tryCounter"));
        uiManager.MountSameGameType();
    }

    /// <summary>
    /// The game type button.
    /// </summary>
    public void ChangeGameType()
    {
        uiManager.CurGametype = uiManager.CurGametype == GameType.TYPE.daily ? GameType.TYPE.random : GameType.TYPE.daily;
        uiManager.ChangeGameType();
        PlaceObjects();
    }

    void Update()
    {
        if (!gameStarted)
        {
            return;
        }
        _distance -= objectsVelocity.setVelocity.x * metresPerUnit * Time.deltaTime;
        int distance = (int)_distance;
        uiManager.UpdateCurDistance(distance);
        uiManager.UpdateDistanceLeft(Mathf.Max(_best - distance, 0));
        if (_nextAchievement < achievements.Length && distance >= achievements[_nextAchievement])
        {
            SendAchievement(_nextAchievement++);
        }
    }

    private void GameOver()
    {
        // A bomb and the big fish can both end the run in the same step.
        if (!gameStarted)
        {
            return;
        }
        gameStarted = false;
        int distance = (int)_distance;
        if (distance > _best)
        {
            _playerPrefs.setBestDistance(distance);
        }
        uiManager.ShowFinalScore(distance);
        uiManager.ShowRndAd();
    }
}
