using UnityEngine;

public class BarrelShoot : MonoBehaviour
{
	public Rigidbody projectile;
	public float force;
	bool released;
	// Use this for initialization
	void Start () 
	{				
	}
	
	// Update is called once per frame
	void Update ()
	{				
		// Key events last one frame, which may hold no physics step or several: keep the release for one.
		if (Input.GetKeyUp ("space"))
			released = true;
	}
	
	/// <summary>
	/// Holding space adds elapsed time to force. Releasing it fires one projectile with force
	/// scaled by 5000 at the next physics step. Otherwise force goes back to zero.
	/// </summary>
	void FixedUpdate()
	{
		if (Input.GetKey ("space"))
			force += Time.deltaTime;
		else
			if (released) 
			{
				released = false;
				Rigidbody instantiatedProjectile = Instantiate (projectile, transform.position, transform.rotation) as Rigidbody;
				instantiatedProjectile.AddRelativeForce (Vector3.right * force*5000);
			} 
			else
				force = 0;	
	}
}
