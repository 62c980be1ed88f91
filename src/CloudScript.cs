/*
 * Plays each cloud's animation at a random speed from 0.2 to 0.8.
 */
using UnityEngine;

public class CloudScript : MonoBehaviour
{
    private Animator _anim;

    private void Awake()
    {
        _anim = GetComponent<Animator>();
    }
    void Start()
    {
        _anim.speed = Random.Range(0.2f, 0.8f);
    }
}
