using UnityEngine;

/// <summary>
/// Carries no behaviour, since Start and Update are empty.
/// </summary>
public class brickController : MonoBehaviour 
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
