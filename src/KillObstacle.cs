/*
 * Handles a bomb's triggers while gameManager.DOGMODE is false and the game has started. When the
 * player touches it, the player's top power-up is spent to neutralise this bomb and its
 * neighbours. With no power-up, the bomb plays its explosion and raises DestroyCallback. A
 * Bomb-tagged object entering it is destroyed while this bomb shrinks away. Disabling the object
 * resets its flags, animation and scale so that it can be reused.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class KillObstacle : MonoBehaviour {

    public delegate void onDestroy();
    public static event onDestroy DestroyCallback;

    /// <summary>
    /// Initialised with an empty handler so it can be invoked without a null check.
    /// </summary>
    public static event Action<PowerUp.EnumPowerUp> SendPowerUpUsed = (PowerUp.EnumPowerUp a) => { };

    public Animator bombAnimation;
    [HideInInspector]
    public Animator bombRotation;

    /// <summary>
    /// Set once this bomb explodes on the player, so later contacts are ignored until OnDisable
    /// clears it.
    /// </summary>
    private bool _hit = false;
    /// <summary>
    /// Cleared when a power-up or another bomb neutralises this one; a cleared bomb ignores both
    /// trigger branches.
    /// </summary>
    [HideInInspector]
    public bool activate = true;

    private MainPlayer _mainPlayerScript;
    private PowerUp.EnumPowerUp _powerUp;

    /// <summary>
    /// Undoes the triggers' changes: idle animation, a new random rotation speed from 0.5 to 3, and
    /// scale back to one after DOScale or the aqua shrink.
    /// </summary>
    private void ReEnableBomb()
    {
        _hit = false;
        activate = true;
        bombAnimation.Play("BombIddleAnimation");
        bombRotation.speed = UnityEngine.Random.Range(0.5f, 3f);
        gameObject.transform.localScale = Vector3.one;
    }
    private void Start()
    {
        bombRotation = GetComponent<Animator>();
    }
    private void OnEnable()
    {
    }
    private void OnDisable()
    {
        ReEnableBomb();
    }
    private void OnTriggerEnter2D(Collider2D col)
    {

        #region Dog_Mode
        if (!gameManager.DOGMODE) //If its not SuperDog
        {
            if (col.gameObject.tag == "Player" && gameManager.gameStarted && !_hit && activate)
            {
                // The MainPlayer is cached on first contact and reused by the power-up methods.
                if (_mainPlayerScript == null)
                {
                    _mainPlayerScript = col.gameObject.GetComponent<MainPlayer>();
                }
                if (_mainPlayerScript.StackPowerUp.Count != 0) //If the Player has a PowerUp
                {
                    // Only the most recent power-up is spent per hit; the fish is then recoloured
                    // for the next one, or reset when none remain.
                    _powerUp = _mainPlayerScript.StackPowerUp.Pop();
                    usePowerUp(_powerUp);
                    if (_mainPlayerScript.StackPowerUp.Count == 0) // If the player has no more PowerUps
                    {
                        _mainPlayerScript.SetFishColor();
                    }
                    else
                    {
                        _mainPlayerScript.SetNewFishColor(_mainPlayerScript.StackPowerUp.Peek());
                    }
                }
                else
                {
                    killOri();
                }
            }
            // Can run after the player branch; activate is cleared first so this bomb reacts to
            // only one other bomb.
            if (col.gameObject.tag == "Bomb" && gameManager.gameStarted && activate)
            {
                activate = false;
                gameObjectUtil.Destroy(col.gameObject);
                DestroyByFire();
            }
        }
            #endregion
    }
    private void DestroyByFire()
    {
        gameObject.transform.DOScale(0, 1).SetEase(Ease.OutBounce);

        // On completion the camera is put back at camPos so the shake leaves no offset.
        Camera.main.transform.DOShakePosition(0.5f, 50, 10, 90, false).OnComplete(
            () => { Camera.main.transform.position = pixelPerfectCamera.camPos; }
        );
    }
    private void usePowerUp(PowerUp.EnumPowerUp powerUp)
    {
        // Subscribers are told before the effect runs; enum values without a case are only
        // broadcast.
        SendPowerUpUsed(powerUp);

        switch (powerUp)
        {
            case PowerUp.EnumPowerUp.white:
                WhitePowerUp();
                break;
            case PowerUp.EnumPowerUp.black:
                BlackPowerUp();
                break;
            case PowerUp.EnumPowerUp.green:
                GreenPowerUp();
                break;
            case PowerUp.EnumPowerUp.red:
                RedPowerUp();
                break;
            case PowerUp.EnumPowerUp.aqua:
                AquaPowerUp();
                break;
            case PowerUp.EnumPowerUp.pink:
                PinkPowerUp();
                break;
            case PowerUp.EnumPowerUp.blue:
                BluePowerUp();
                break;
        }
    }
    private void BluePowerUp()
    {
        // Works two levels up: every grandparent child is a zone, and every zone child must carry
        // a KillObstacle. E.g. 3 zones of 4 bombs deactivate 12 bombs, spawn 12 smoke objects and
        // pass all 12 to the player.
        int numberOfZones = transform.parent.parent.childCount;
        GameObject[] zones = new GameObject[numberOfZones];
        var zoneObjects = new System.Collections.Generic.List<GameObject>();

        for (int i = 0; i < numberOfZones; i++)
        {
            zones[i] = transform.parent.parent.GetChild(i).gameObject;
            for (int j = 0; j < zones[i].transform.childCount; j++)
            {
                zoneObjects.Add(zones[i].transform.GetChild(j).gameObject);
                zones[i].transform.GetChild(j).gameObject.GetComponent<KillObstacle>().activate = false;
                gameObjectUtil.Instantiate(Resources.Load("PowerUp/Humo", typeof(GameObject)) as GameObject,
                    zones[i].transform.GetChild(j).position);
            }
        }
        _mainPlayerScript.ActivateBluePowerUp(zoneObjects);
    }
    private void PinkPowerUp()
    {
        _mainPlayerScript.ActivatePinkPowerUp();
    }
    private void AquaPowerUp()
    {
        _mainPlayerScript.ActivateAquaPowerUp();
        // Covers every sibling, this bomb included; each is shrunk to zero and deactivated, and
        // ReEnableBomb restores the scale on disable.
        int numberOfObstacles = transform.parent.childCount;
        for (int i = 0; i < numberOfObstacles; i++)
        {
            GameObject iceBerg = gameObjectUtil.Instantiate(Resources.Load("PowerUp/IceBerg", typeof(GameObject)) as GameObject
                , transform.parent.GetChild(i).position);
            iceBerg.transform.DOMoveY(1200f, 1f, false);
            var bomb = transform.parent.GetChild(i).GetComponent<KillObstacle>();
            transform.parent.GetChild(i).gameObject.transform.localScale = Vector3.zero;
            bomb.activate = false;
        }
    }
    private void RedPowerUp()
    {
        _mainPlayerScript.ActivateRedPowerUp();

    }
    private void BlackPowerUp()
    {
        _mainPlayerScript.ActivateBlackPowerUp();

    }
    private void WhitePowerUp()
    {
        _mainPlayerScript.ActivateWhitePowerUp();
    }
    private void GreenPowerUp()
    {
        _mainPlayerScript.ActivateGreenPowerUp();

        // Like the aqua case, but the bombs keep their size: each is deactivated and marked with a
        // spawned object.
        var numberOfObstacles = transform.parent.childCount;
        for (int i = 0; i < numberOfObstacles; i++)
        {
            var bomb = transform.parent.GetChild(i).GetComponent<KillObstacle>();
            bomb.activate = false;
            gameObjectUtil.Instantiate(Resources.Load("PowerUp/trevol", typeof(GameObject)) as GameObject, transform.parent.GetChild(i).position);
        }
    }
    private void killOri()
    {
        _hit = true;
        Camera.main.transform.DOShakePosition(1f, 50, 10, 90, false).
                              OnComplete(() => { Camera.main.transform.position = pixelPerfectCamera.camPos; });
        bombAnimation.Play("BombExplodeAnimation");

        if (DestroyCallback != null)
        {
            DestroyCallback();
        }
    }
}
