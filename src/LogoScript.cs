/*
 * Holds the logo animation frozen for sleep seconds after start, then plays it at 1.2 times speed.
 */
using System.Collections;
using UnityEngine;

public class LogoScript : MonoBehaviour
{
    public float sleep;

    private Animator _anim;

    private void Awake()
    {
        _anim = GetComponent<Animator>();
    }
    IEnumerator Start()
    {
        _anim.speed = 0;
        yield return new WaitForSeconds(sleep);
        _anim.speed = 1.2f;
    }
}
