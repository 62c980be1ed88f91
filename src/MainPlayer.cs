/*
 * Moves the fish up and down and applies its power-ups. TouchDelegate's touch event sets an upward
 * speed, and each frame of a run subtracts sinkSpeed from that speed and moves the fish, clamped
 * to the screen; when no run is going, the speed is reset and the fish stays put. A reward-video
 * event pushes gameManager.SELECTEDPOWERUP and recolours the fish, and the Activate methods carry
 * out each effect. Both events are joined in Awake and left in OnDestroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The fish, tagged "Player": swims up on a touch and sinks otherwise, and carries its power-ups.
/// </summary>
public class MainPlayer : MonoBehaviour
{
    public static event Action SendTravelFast = delegate { };
    public static event Action SendFinishFast = delegate { };

    /// <summary>
    /// The last power-up got is the first one spent.
    /// </summary>
    public Stack<PowerUp.EnumPowerUp> StackPowerUp = new Stack<PowerUp.EnumPowerUp>();

    /// <summary>
    /// One colour per power-up, at index (int)powerUp - 2.
    /// </summary>
    public Color[] PowerUpColors;
    public GameObject FireProjectile;
    public GameObject TouchParticle;
    public float particleDelay = 0.05f;
    public float swimSpeed = 400f;
    public float sinkSpeed = 900f;
    public float fastTravelTime = 3f;

    private SpriteRenderer _spriteRender;
    private Animator _anim;
    private Color _fishColor;
    private float _speedY;

    void Awake()
    {
        _spriteRender = GetComponent<SpriteRenderer>();
        _anim = GetComponent<Animator>();
        _fishColor = _spriteRender.color;
        TouchDelegate.TouchDetected += Swim;
        UIManager.SendRewardVideo += AddPowerUp;
    }

    void OnDestroy()
    {
        TouchDelegate.TouchDetected -= Swim;
        UIManager.SendRewardVideo -= AddPowerUp;
    }

    void Update()
    {
        if (!gameManager.gameStarted)
        {
            _speedY = 0;
            return;
        }
        // It sinks, and stays on the screen.
        _speedY -= sinkSpeed * Time.deltaTime;
        // This is half the screen height in units; with pixelPerfectCamera's scale of
        // Screen.height / 768, it comes to 384 on every screen.
        float edge = Screen.height / 2f / pixelPerfectCamera.pixelsToUnits;
        Vector3 pos = transform.position;
        transform.position = new Vector3(pos.x, Mathf.Clamp(pos.y + _speedY * Time.deltaTime, -edge, edge), pos.z);
    }

    private void Swim()
    {
        _speedY = swimSpeed;
        // The coroutine is started on the particle itself, so it runs on that object and not on
        // the fish.
        TouchParticle particle = gameObjectUtil.Instantiate(TouchParticle, transform.position).GetComponent<TouchParticle>();
        particle.StartCoroutine(particle.removeParticle(particleDelay));
    }

    private void AddPowerUp()
    {
        StackPowerUp.Push(gameManager.SELECTEDPOWERUP);
        SetNewFishColor(gameManager.SELECTEDPOWERUP);
    }

    public void SetFishColor()
    {
        _spriteRender.color = _fishColor;
    }

    public void SetNewFishColor(PowerUp.EnumPowerUp powerUp)
    {
        // Red (5) reads PowerUpColors[3].
        _spriteRender.color = PowerUpColors[(int)powerUp - 2];
    }

    public void ActivateWhitePowerUp()
    {
        _anim.Play("WhitePowerUp");
    }

    public void ActivateGreenPowerUp()
    {
        _anim.Play("GreenPowerUp");
    }

    public void ActivateAquaPowerUp()
    {
        _anim.Play("AquaPowerUp");
    }

    public void ActivatePinkPowerUp()
    {
        _anim.Play("PinkPowerUp");
    }

    public void ActivateRedPowerUp()
    {
        StartCoroutine(TravelFast());
    }

    public void ActivateBlackPowerUp()
    {
        gameObjectUtil.Instantiate(FireProjectile, transform.position);
    }

    public void ActivateBluePowerUp(List<GameObject> obstacles)
    {
        foreach (GameObject obstacle in obstacles)
        {
            obstacle.transform.DOScale(0, 1f);
        }
    }

    IEnumerator TravelFast()
    {
        SendTravelFast();
        // Writing GAMESPEED into setVelocity.x also doubles gameManager's distance count, from 3
        // to 6 metres a second at the default -300 and 0.01. Halving afterwards undoes it even
        // when two trips overlap: -300, -600, -1200, -600, -300.
        gameManager.GAMESPEED *= 2;
        objectsVelocity.setVelocity.x = gameManager.GAMESPEED;
        yield return new WaitForSeconds(fastTravelTime);
        gameManager.GAMESPEED /= 2;
        objectsVelocity.setVelocity.x = gameManager.GAMESPEED;
        SendFinishFast();
    }
}
