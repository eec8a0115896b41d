/*
 * Ends a fired projectile on contact: the floor removes just it, a mine is removed along with it,
 * and a wall's parent is removed after one second.
 */
using UnityEngine;

public class projectileController : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnCollisionEnter (Collision collider)
	{
		
		if (collider.gameObject.tag == "Floor"){
			Destroy (gameObject);
		}
		
		if (collider.gameObject.tag == "Wall") {
			Destroy (gameObject);
    		// With this component the hit wall also removes the parent of any wall it touches, and
    		// that wall gets the component in turn.
    		collider.transform.gameObject.AddComponent("collidedWallController");
			Destroy (collider.transform.parent.gameObject, 1f);
		}
		
		if (collider.gameObject.tag == "Mine"){
			Destroy (gameObject);
			Destroy (collider.gameObject);
		}
		
	}
	
	void OnBecameInvisible()
	{
		Destroy (gameObject);
	}
}
