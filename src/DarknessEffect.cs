/*
 * Tints a sprite in response to static game events. It fades to ZoneColor[1] on danger and back to
 * ZoneColor[0] on safe. It snaps to red when fast travel starts and to ZoneColor[0] when it ends.
 * Handlers are subscribed in Awake and removed in OnDestroy. The current fade is kept in routine
 * so that each new change stops it first.
 */
using System.Collections;
using UnityEngine;

public class DarknessEffect : MonoBehaviour
{
    private SpriteRenderer _spriteRender;
    private bool _isAnimating;
    private Coroutine routine;
    /// <summary>
    /// Needs at least two entries: index 0 is the safe tint and index 1 the dark tint.
    /// </summary>
    public Color[] ZoneColor;
    private float smooth = 2f;

    private void Awake()
    {
        _spriteRender = GetComponent<SpriteRenderer>();
        BigFishIA.SendDanger += GoDark;
        BigFishIA.SendSafe += GoSafe;

        MainPlayer.SendFinishFast += FinishTravel;
        MainPlayer.SendTravelFast += FastTravel;
    }
    private void OnDestroy()
    {
        BigFishIA.SendDanger -= GoDark;
        BigFishIA.SendSafe -= GoSafe;

        MainPlayer.SendFinishFast -= FinishTravel;
        MainPlayer.SendTravelFast -= FastTravel;
    }
    private void FastTravel()
    {
        if (routine != null)
        {
            StopCoroutine(routine);
        }
        _spriteRender.color = Color.red;
    }
    private void FinishTravel()
    {

        _spriteRender.color = ZoneColor[0];
    }
    private void GoDark()
    {
        if (routine != null)
        {
            StopCoroutine(routine);
        }
        routine = StartCoroutine(AnimFade(ZoneColor[1], 25));
    }
    private void GoSafe()
    {
        if (routine != null)
        {
            StopCoroutine(routine);
        }
        routine = StartCoroutine(AnimFade(ZoneColor[0], 25));
    }
    IEnumerator AnimFade(Color toColor, float time)
    {
        // time drops by deltaTime*smooth each frame, so from 25 with smooth 2 the loop runs about
        // 12.5 seconds. Each frame closes a deltaTime*2 fraction of the remaining gap to toColor.
        while (time > 0.05f)
        {
            _spriteRender.color = Color.Lerp(_spriteRender.color, toColor, Time.deltaTime * smooth);
            time -= Time.deltaTime * smooth;
            yield return null;
        }
    }
}
