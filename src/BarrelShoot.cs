using UnityEngine;

public class BarrelShoot : MonoBehaviour
{
	public Rigidbody projectile;
	public float force;
	// Use this for initialization
	void Start () 
	{				
	}
	
	// Update is called once per frame
	void Update ()
	{				
	}
	
	/// <summary>
	/// Holding space adds elapsed time to force. Releasing it fires one projectile with force
	/// scaled by 5000. Otherwise force goes back to zero.
	/// </summary>
	void FixedUpdate()
	{
		if (Input.GetKey ("space"))
			force += Time.deltaTime;
		else
			if (Input.GetKeyUp ("space")) 
			{
				Rigidbody instantiatedProjectile;
				instantiatedProjectile = Instantiate (projectile, transform.position, transform.rotation) as Rigidbody;
				instantiatedProjectile.AddRelativeForce (Vector3.right * force*5000);
			} 
			else
				force = 0;	
	}
}
