using UnityEngine;

public class cameraController : MonoBehaviour
{
	
	public tankController tankC;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Retries the lookup every frame until a Tank-tagged object exists. Until then no label is
		// drawn.
		if (tankC == null && GameObject.FindGameObjectWithTag("Tank") != null)
			tankC = (tankController)GameObject.FindGameObjectWithTag("Tank").GetComponent(typeof(tankController));

	}

	void OnGUI()
	{

		if(tankC != null)
			GUI.Label (new Rect(10,50,100,50), "lifes : "+tankC.lifes);
	}
}
