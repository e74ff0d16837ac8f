/*
 * Holds the round state in static fields that the player, boats, bottles and GUI all read and
 * change. Start resets everything to level 1 and begins a coroutine that spawns a boat every
 * freqBoat seconds while play is active. Each frame, Update turns that state into outcomes: it
 * blocks firing at zero ammunition, turns empty alcohol into a lost life, counts down the level
 * timer and chooses the skybox, and flags game over at zero lives. GUIManager calls the static
 * LevelInit and Loose from its end-of-round screens to move on or restart the round.
 */
using System;
using System.Collections;
using UnityEngine;
public class GameManager : MonoBehaviour
{

	#region member
	/// <summary>
	/// This is the number of seconds between boat spawns.
	/// </summary>
	public static float freqBoat;
	
	/// <summary>
	/// This is set when alcohol runs out and cleared once Life has taken one life, so a single loss
	/// costs exactly one life.
	/// </summary>
	public static bool perdu1vie;
	
	public static bool betweenLevel;
	public static bool win;
	public static bool gameOver;
	public static bool loose;

	public static float timerLevel;
	public static int life;
	public static int alcohol;
	public static int level;
	public static int score;
	public static int ammunition;

	public GameObject boat;
	public static bool fireOK;
	
	#endregion
	

#region methode

	// Use this for initialization
	void Start ()
	{
		// Fog is turned off here and back on at the end of Start.
		RenderSettings.fog = false;
		
		ammunition = 100;
		fireOK = true;
		loose = false;
		gameOver = false;
		win = false;
		betweenLevel = false;
		
		perdu1vie = false;
		
		alcohol = 100;
		score = 0;
		timerLevel = 45;
		level = 1;
		life = 3;
		freqBoat = 3;

		RenderSettings.fog = true;
		StartCoroutine(Compteur());
	}
	
	IEnumerator Compteur()
	{
		while(true)
		{
			// freqBoat is read again on each wait, so a change from LevelInit applies after the
			// current wait ends.
			yield return new WaitForSeconds(freqBoat); //freqBoat est l'interval de temps que l'on souhaite entre chaque instatiation
			InstantiateBoat();
		}
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		//fonction perdre des vies
		Ammunition();
		Alcohol();
		Level();
		GameOver();
	}
	
	private void Alcohol()
	{
		// At zero alcohol or less, the player loses a life. Alcohol is refilled at once so this
		// check does not fire again next frame.
		if(alcohol <= 0)
		{
			perdu1vie = true;
			loose = true;
			alcohol = 100;
		}
	}
	
	public static void Life()
	{
		if(perdu1vie == true)
		{
			life = life - 1;
			perdu1vie = false;
		}
	}
	
	private void InstantiateBoat()
	{
		if(!loose && !betweenLevel && !gameOver && !win)
        {
            // The int overload of Random.Range excludes its maximum, so x runs from -20 to 19.
            // Boats appear at z = 60.
            Instantiate(boat, new Vector3(UnityEngine.Random.Range(-20, 20), 0,60), boat.transform.rotation); //on creer des boats aux positions random
        }
	}
	
	private void Ammunition()
	{
		// Only exactly zero blocks firing. Any other value allows it.
		if(ammunition == 0)
		{
			fireOK = false;
		}
		else
		{
			fireOK = true; 
		}
	}
	
	private void Level()
	{

        // Every frame while the level is between 1 and 5, the timer drops by the frame time. At
        // zero or below, it raises betweenLevel, and GUIManager then takes over.
        if(level >= 1 && level <= 5)
        {
            timerLevel = timerLevel - Time.deltaTime;
			if(timerLevel <= 0)
			{
				betweenLevel = true;
			}
		}
		
		if(level == 1)
		{
			// The skybox for the current level is loaded again every frame.
			Material skybox = (Material) Resources.Load("Skyboxes/DawnDusk Skybox", typeof(Material));
			RenderSettings.skybox = skybox;
		}
		else if(level == 2)
		{
			Material skybox = (Material) Resources.Load("Skyboxes/Sunny2 Skybox", typeof(Material));
			RenderSettings.skybox = skybox;

		}
		else if(level == 3)
		{
			Material skybox = (Material) Resources.Load("Skyboxes/Overcast2 Skybox", typeof(Material));
			RenderSettings.skybox = skybox;
		}
		else if(level == 4)
		{
			Material skybox = (Material) Resources.Load("Skyboxes/Eerie Skybox", typeof(Material));
			RenderSettings.skybox = skybox;
		}
		else if(level == 5)
		{
			Material skybox = (Material) Resources.Load("Skyboxes/MoonShine Skybox", typeof(Material));
			RenderSettings.skybox = skybox;
		}
	}
	
	/// <summary>
	/// Each call moves up one level. It refills alcohol and ammunition, shortens the spawn
	/// interval, speeds up boats and narrows the pirate fire range. At level 5, no branch matches
	/// and only betweenLevel is cleared.
	/// </summary>
	public static void LevelInit()
	{
		Screen.showCursor =false;
		betweenLevel = false;
		
		if(level == 1)
		{
			RenderSettings.fog = false;
			
			level = 2;
			alcohol = 100;
			freqBoat = 3;
            BoatManager.boatSpeed = -3;
			ammunition = 100;
            PirateManager.timePirateShoot = UnityEngine.Random.Range(1f, 5f);
		}
		
		else if(level == 2)
		{
			RenderSettings.fog = true;
			level = 3;
			alcohol = 100;
			freqBoat = 2;
            BoatManager.boatSpeed = -4;
			ammunition = 100;
            PirateManager.timePirateShoot = UnityEngine.Random.Range(1f, 4f);
		}
		
		else if(level == 3)
		{
			RenderSettings.fog = false;
			level = 4;
			alcohol = 100;
			freqBoat = 2;
            BoatManager.boatSpeed = -4;
			ammunition = 100;
            PirateManager.timePirateShoot = UnityEngine.Random.Range(1f, 3f);
		}
		
		else if(level == 4)
		{
			RenderSettings.fog = true;
			level = 5;
			alcohol = 100;
			// Level 5 spawns a boat every 1.5 seconds at speed -5 and gives 150 ammunition.
			freqBoat = 1.5f;
            BoatManager.boatSpeed = -5;
			ammunition = 150;
            PirateManager.timePirateShoot = UnityEngine.Random.Range(1f, 3f);
		}
	}
	
	/// <summary>
	/// Called by GUIManager while the lost-life screen is up. It takes the pending life and refills
	/// the timer and ammunition, with 150 ammunition on level 5 to match LevelInit.
	/// </summary>
	public static void Loose()
	{
		Life();
		
		timerLevel = 45;
		ammunition = 100;

        if (level == 5)
	    {
	        ammunition = 150;
	    }
		
	}
	
	private void GameOver()
	{
		// Only exactly zero lives ends the game.
		if(life == 0)
		{
			gameOver = true;
		}
		
	}

#endregion

}
