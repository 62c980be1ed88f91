/*
 * Wraps the object horizontally: once its x is left of minus the native resolution width, it jumps
 * to plus that width, keeping y and z.
 */
using UnityEngine;

public class FrontGroundScroll : MonoBehaviour {
  

    // Update is called once per frame
    void Update () {
        if(this.transform.position.x < pixelPerfectCamera.nativeResolution.x*-1){
        this.transform.position = new Vector3(pixelPerfectCamera.nativeResolution.x,
                                               this.transform.position.y,
                                               this.transform.position.z);
        }
	}
}
