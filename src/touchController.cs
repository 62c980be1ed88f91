/*
 * Empty component: its Update runs each frame with no effect.
 */
using UnityEngine;

public class touchController : MonoBehaviour
{

    void Update()
    {

    }

}
