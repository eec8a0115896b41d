using UnityEngine;

public class storePlayerController : MonoBehaviour
{

    public static string player;
	// Use this for initialization
	void Start()
	{

	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	/// <summary>
	/// Keeps this object across scene loads. The player name is static anyway.
	/// </summary>
	void Awake () {
	    DontDestroyOnLoad (this);
		DontDestroyOnLoad (gameObject.GetComponent(typeof(storePlayerController)));
	}
}
