/*
 * Starts each grass Animator at a random speed from 0 to 1.
 */
using UnityEngine;

public class Grass : MonoBehaviour
{
    void Awake()
    {
        this.gameObject.GetComponent<Animator>().speed = Random.value;
    }
}
