/*
 * Handles a dropped bomb: it changes material at mid height, and on touching the floor, a tank, a
 * wall or a mine it becomes a unit-size explosion, retags itself Explosion and is destroyed half a
 * second later.
 */
using UnityEngine;

public class bombController : MonoBehaviour 
{
	public Texture explosion;
	public Material bomb2;
	
	public tankController tankC;

	// Use this for initialization
	void Start () 
	{
				
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The second material is used only while height is strictly between 1 and 3.
		if (transform.position.y < 3 && transform.position.y > 1)
			renderer.material = bomb2;

	}
	
	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.tag == "Floor"){
			transform.localScale = new Vector3 (1,1,1);	
			
			renderer.material.mainTexture = explosion;
			gameObject.tag = "Explosion";
			Destroy (gameObject, 0.50f);
		}
		// The tag test stops a bomb that is already exploding from costing the tank a second life
		// during its 0.5 s.
		if (collision.gameObject.tag == "Tank" && gameObject.tag != "Explosion"){
			tankC = (tankController)collision.gameObject.GetComponent(typeof(tankController));
			tankC.lifes = tankC.lifes - 1;
			
			transform.localScale = new Vector3 (1,1,1);	
			
			renderer.material.mainTexture = explosion;
			gameObject.tag = "Explosion";
			Destroy (gameObject, 0.50f);
		}
		if (collision.gameObject.tag == "Wall"){
			transform.localScale = new Vector3 (1,1,1);	
			
			renderer.material.mainTexture = explosion;
			gameObject.tag = "Explosion";
			Destroy (gameObject, 0.50f);
		}
		if (collision.gameObject.tag == "Mine"){
			transform.localScale = new Vector3 (1,1,1);	
			
			renderer.material.mainTexture = explosion;
			gameObject.tag = "Explosion";
			Destroy (gameObject, 0.50f);
		}
	}
	
	/// <summary>
	/// A bomb that leaves every camera's view is removed at once.
	/// </summary>
	void OnBecameInvisible()
	{
		Destroy (gameObject);
	}
}
