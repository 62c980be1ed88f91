using UnityEngine;
public class FireProjectile : MonoBehaviour
{
	private Rigidbody2D rb2D;
	// Start is called before the first frame update
	void Start()
	{
		rb2D = GetComponent<Rigidbody2D> ();
	}

	void FixedUpdate()
	{
		// Reassigned every physics step, so collisions never slow the projectile.
		rb2D.velocity = Vector2.right * 1000;
		if(gameObject.transform.position.x > Screen.width / pixelPerfectCamera.pixelsToUnits) {
			gameObjectUtil.Destroy (this.gameObject);
		}
	}
}
