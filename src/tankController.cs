/*
 * Moves the player tank with the horizontal axis, keeps it right of the level's floorBegin, and on
 * reaching floorEnd scores the run, merges it into the player's five saved highscores and returns
 * to the menu. Walls and mines each cost a life, and running out of lives also returns to the
 * menu.
 */
using UnityEngine;
using UnityScript.Lang;

public class tankController : MonoBehaviour
{
	
	public float playerSpeed;
	
	public int lifes;

	public levelController levelC;
	
	public float score;
	
	public float timeLeft;
	public float lifesFloat;
	public MenuController menuC;
	// Use this for initialization
	void Start () 
	{
	 lifes = 3;
	}
	
	// Update is called once per frame
	void Update () 
	{
    
	levelC = (levelController)gameObject.transform.FindChild("Camera").GetComponent(typeof(levelController));

	transform.Translate ((Vector3.right) * (Input.GetAxis ("Horizontal")*Time.deltaTime*playerSpeed));	
		
    
    if(transform.position.x <= levelC.floorBegin)
    {
    	var pos = transform.position;
    	pos.x = levelC.floorBegin+1;
    	transform.position = pos;	
    }
    
    // Example: level 2 with 100 s left and 2 lives scores 100 × 2 × 2 = 400.
    if(transform.position.x >= levelC.floorEnd)
    {
    	timeLeft = levelC.timeShown;
    	lifesFloat = lifes;
    	
    	if(Application.loadedLevel == 1)
		{
			 score = timeLeft * lifesFloat;
		}
		else if(Application.loadedLevel == 2)
		{
			score = timeLeft * lifesFloat * 2;
		}
		else if(Application.loadedLevel == 3)
		{
			score = timeLeft * lifesFloat * 3;
		}
		
		var highscoreFloat = new Array();
		
		for (int j = 0; j < 5; j++)
		{
			highscoreFloat[j] = PlayerPrefs.GetFloat(storePlayerController.player+j);
		}
		
		highscoreFloat.Push(score);
	
		// The five saved scores plus the new one are sorted and reversed; only the first five are
		// written back under the same keys.
		highscoreFloat.Sort().Reverse();
		
        for (int i = 0; i < 5; i++)
		{
			PlayerPrefs.SetFloat(storePlayerController.player + i, (float)highscoreFloat[i]);
		}  
    	
    	Application.LoadLevel(0);
    }
    
    if(lifes <= 0)
    {
    
    	Application.LoadLevel(0);
    }
	}
	
	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.tag == "Wall")
			lifes --;
		if(collision.gameObject.tag == "Mine")
		{
			lifes --;	
			Destroy(collision.gameObject);
		}
	}
	
	void SaveScore()
	{

	}
}
