using UnityEngine;

/// <summary>
/// Has no behaviour of its own. Projectiles and the tank remove mines.
/// </summary>
public class mineController : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
				
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
