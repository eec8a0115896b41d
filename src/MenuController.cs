/*
 * Draws the main menu each OnGUI call: title labels, fields for a player name and a details
 * string, and buttons to save details, quit, open the highscores scene (index 4) or start levels 1
 * to 3. Each button that loads a scene first copies the typed name into the static
 * storePlayerController.player, which the level and highscore scenes read.
 */
using UnityEngine;

public class MenuController : MonoBehaviour
{
	public GUISkin skinGui;
	public string playername;
    public GUIStyle style;
    public storePlayerController playerSave;
    public string test;
    public string highscores;
    public string details;
	
	// Use this for initialization
	void Start () 
	{
        // Needs an object tagged PlayerStore with storePlayerController in this scene, or
        // GetComponent is called on null.
        playerSave = (storePlayerController)GameObject.FindGameObjectWithTag("PlayerStore").GetComponent(typeof(storePlayerController));
        // The name carried back from a level or the highscores fills the player field again.
        playername = storePlayerController.player;
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	void OnGUI()
	{
	GUI.skin = skinGui;
	GUI.Label(new Rect(370 , 30 , 500 , 100), "Tank Escape");
	GUI.Label(new Rect(400, 100, 500, 100), "Main Menu");
	GUI.Label(new Rect(445, 255, 100, 30), "Player: ", style); 
	
	playername = GUI.TextField(new Rect(550 , 250 , 200 , 30), playername);
	GUI.Label(new Rect(760, 255, 100, 30), "Details: ", style);
    details = GUI.TextField(new Rect(870, 250, 200, 30), details);
    if (GUI.Button(new Rect(760, 300, 200, 30), "Save Details"))
    {
        storePlayerController.player = playername;
        // Details are kept under the player name as key, so there is one string per name and each
        // save overwrites it.
        PlayerPrefs.SetString(playername, details);
    }

    if (GUI.Button(new Rect(760 , 400 , 100 , 30), "Quit"))
		Application.Quit();
	
	if (GUI.Button(new Rect(150, 255, 230, 50), "Load Highscores"))
	{
        storePlayerController.player = playername;
        Application.LoadLevel (4);
	}
	
	if(GUI.Button(new Rect(450 , 300 , 300 , 100), "Level 1 'Easy Stuff!'"))
	{
        storePlayerController.player = playername;
        Application.LoadLevel(1);
    }
	
	if(GUI.Button(new Rect(450 , 400 , 300 , 100), "Level 2 'HMMMMMM'"))
	{
        storePlayerController.player = playername;
        Application.LoadLevel (2);
	}

	if(GUI.Button(new Rect(450 , 500 , 300 , 100), "Level 3 'Uh-Oh!'"))
	{
        storePlayerController.player = playername;
        Application.LoadLevel (3);
	}
}	 
}
