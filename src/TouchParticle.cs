/*
 * Removes a particle object through gameObjectUtil.Destroy after waiting twenty times the given
 * delay.
 */
using UnityEngine;
using System.Collections;

public class TouchParticle : MonoBehaviour {

    public IEnumerator removeParticle(float d)
    {
        yield return new WaitForSeconds(d * 20f);
        gameObjectUtil.Destroy(gameObject);
    }


}
