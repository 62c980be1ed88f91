using System;
using UnityEngine;

/// <summary>
/// On each popup panel beside its Animator: once "ClosePopUp" is set and the close has played through, the
/// panel goes away and PopUpClosed is raised.
/// </summary>
public class UIPopUp : MonoBehaviour
{
    public static event Action PopUpClosed = delegate { };

    private Animator _anim;

    void Awake()
    {
        _anim = GetComponent<Animator>();
    }

    void Update()
    {
        if (_anim.GetBool("ClosePopUp") && _anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
        {
            gameObject.SetActive(false);
            PopUpClosed();
        }
    }
}
