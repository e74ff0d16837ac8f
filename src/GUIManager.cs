/*
 * Draws the in-game overlay and the end-of-round screens with immediate-mode GUI, reading and
 * writing the static state in GameManager. While the player has not lost a life, it draws the
 * timer, the deck picture, a crosshair at the mouse, and counters for life, alcohol, level,
 * ammunition and score, plus a short full-screen flash after BoatManager flags an offside boat.
 * When a round is over, it shows the between-level, lost-life, game-over or win screen. Each
 * screen's button calls back into GameManager or loads the Menu scene.
 */
using UnityEngine;


public class GUIManager : MonoBehaviour
{
#region member

public GameManager GameM;



public GUIStyle textStyle;
/// <summary>
/// Computed once from the screen width when the component is created, for example 1920 / 30 = 64
/// pixels.
/// </summary>
int CrosshairSize = Screen.width / 30; //taille du crosshair
float timerOffside = 0.5f;

/// <summary>
/// width and height are captured once when the component is created, so every rect built from them
/// keeps that size.
/// </summary>
int width = Screen.width;
int height = Screen.height;
public GUIStyle winButton;
public GUIStyle looseButton;
public GUIStyle gameOverButton;
public GUIStyle betweenLevelButton;

float startTime;


Texture2D alcoholTexture;

/// <summary>
/// Set to true by every button press here and in Menu.
/// </summary>
public static bool clicClic = false;
#endregion


	
	
	// Use this for initialization
	void Start ()
	{
		Screen.showCursor = false;

	}
	
	
	void OnGUI()
	{
		if(!GameManager.loose)
		{
			// The cast drops the fraction, so 12.7 seconds left shows as 12.
			int timer = (int) GameManager.timerLevel;
			
			Texture2D Timer = (Texture2D) Resources.Load("Textures/Interface/Items/Timer", typeof(Texture2D));
			GUI.DrawTexture(new Rect(width * 0.87f, height * 0.01f, width * 0.15f, width * 0.15f), Timer);
			GUI.Label(new Rect(width * 0.915f, height * 0.12f, width * 0.5f, width * 0.5f), "" + timer, textStyle);
			
			Texture2D pont = (Texture2D) Resources.Load("Textures/Interface/Items/Pont", typeof(Texture2D));
			GUI.DrawTexture(new Rect(0 ,0,Screen.width, Screen.height), pont);

			Texture2D crosshair = (Texture2D) Resources.Load("Textures/Interface/Items/Crosshair", typeof(Texture2D));
			// Input.mousePosition counts y from the bottom, while GUI counts it from the top, so y
			// is flipped. For example, with a height of 1080 and a mouse y of 1000, the top is 80
			// minus half the crosshair size, which centres it on the pointer.
			GUI.DrawTexture(new Rect(Input.mousePosition.x - CrosshairSize/2 , Screen.height - Input.mousePosition.y - CrosshairSize/2 ,CrosshairSize, CrosshairSize), crosshair);
			
			Texture2D life = (Texture2D) Resources.Load("Textures/Interface/Items/Life", typeof(Texture2D));
			GUI.DrawTexture(new Rect(width * 0.02f, height * 0.89f, width * 0.06f, width * 0.06f), life);
			GUI.Label(new Rect(width * 0.085f, height * 0.9f, width * 0.06f, width * 0.06f), "" + GameManager.life, textStyle);

			// This draws the texture chosen on the previous OnGUI pass, because the selection
			// below comes after it.
			GUI.DrawTexture(new Rect(width * 0.15f, height * 0.89f, width * 0.06f, width * 0.06f), alcoholTexture);
			// Alcohol picks a texture in bands of ten, so 85 loads Alcohol80 and 100 or more loads
			// Alcohol100. A negative value matches no branch and keeps the last texture.
			if(GameManager.alcohol >= 100)
			{
				alcoholTexture = (Texture2D) Resources.Load("Textures/Interface/Items/AlcoholLevel/Alcohol100", typeof(Texture2D));
			}
			else if(GameManager.alcohol >= 90 && GameManager.alcohol < 100)
			{
				alcoholTexture = (Texture2D) Resources.Load("Textures/Interface/Items/AlcoholLevel/Alcohol90", typeof(Texture2D));
				// gui bouteille 90
			}
			else if(GameManager.alcohol >= 80 && GameManager.alcohol < 90)
            {
                alcoholTexture = (Texture2D)Resources.Load("Textures/Interface/Items/AlcoholLevel/Alcohol80", typeof(Texture2D));
				// gui bouteille 80
			}
			else if(GameManager.alcohol >= 70 && GameManager.alcohol < 80)
            {
                alcoholTexture = (Texture2D)Resources.Load("Textures/Interface/Items/AlcoholLevel/Alcohol70", typeof(Texture2D));
				// gui bouteille 70
			}
			else if(GameManager.alcohol >= 60 && GameManager.alcohol < 70)
            {
                alcoholTexture = (Texture2D)Resources.Load("Textures/Interface/Items/AlcoholLevel/Alcohol60", typeof(Texture2D));
				// gui bouteille 60
			}
			else if(GameManager.alcohol >= 50 && GameManager.alcohol < 60)
            {
                alcoholTexture = (Texture2D)Resources.Load("Textures/Interface/Items/AlcoholLevel/Alcohol50", typeof(Texture2D));
				// gui bouteille 50
			}
			else if(GameManager.alcohol >= 40 && GameManager.alcohol < 50)
            {
                alcoholTexture = (Texture2D)Resources.Load("Textures/Interface/Items/AlcoholLevel/Alcohol40", typeof(Texture2D));
				// gui bouteille 40
			}
			else if(GameManager.alcohol >= 30 && GameManager.alcohol < 40)
            {
                alcoholTexture = (Texture2D)Resources.Load("Textures/Interface/Items/AlcoholLevel/Alcohol30", typeof(Texture2D));
				// gui bouteille 30
			}
			else if(GameManager.alcohol >= 20 && GameManager.alcohol < 30)
            {
                alcoholTexture = (Texture2D)Resources.Load("Textures/Interface/Items/AlcoholLevel/Alcohol20", typeof(Texture2D));
				// gui bouteille 20
			}
			else if(GameManager.alcohol >= 10 && GameManager.alcohol < 20)
            {
                alcoholTexture = (Texture2D)Resources.Load("Textures/Interface/Items/AlcoholLevel/Alcohol10", typeof(Texture2D));
				// gui bouteille 10
			}
			else if(GameManager.alcohol >= 0 && GameManager.alcohol < 10)
            {
                alcoholTexture = (Texture2D)Resources.Load("Textures/Interface/Items/AlcoholLevel/Alcohol0", typeof(Texture2D));
				// gui bouteille 0
			}
			
			GUI.Label(new Rect(width * 0.21f, height * 0.9f, width * 0.06f, width * 0.06f), "" + GameManager.alcohol, textStyle);
			
			GUI.Label(new Rect(width * 0.385f, height * 0.9f, width * 0.06f, width * 0.06f), "Lvl " + GameManager.level, textStyle);
			
			Texture2D ammunition = (Texture2D) Resources.Load("Textures/Interface/Items/Ammunition", typeof(Texture2D));
			GUI.DrawTexture(new Rect(width * 0.59f, height * 0.89f, width * 0.06f, width * 0.06f), ammunition);
			GUI.Label(new Rect(width * 0.65f, height * 0.9f, width * 0.06f, width * 0.06f), "" + GameManager.ammunition, textStyle);
			
			Texture2D score = (Texture2D) Resources.Load("Textures/Interface/Items/Score", typeof(Texture2D));
			GUI.DrawTexture(new Rect(width * 0.78f, height * 0.89f, width * 0.06f, width * 0.06f), score);
			GUI.Label(new Rect(width * 0.845f, height * 0.9f, width * 0.06f, width * 0.06f), "" + GameManager.score, textStyle);

            // The offside flash stays for timerOffside seconds (0.5), counted once a frame on the
            // repaint pass, as OnGUI runs more than once a frame.
            if (BoatManager.offside)
            {
				if (Event.current.type == EventType.Repaint)
				{
					startTime += Time.deltaTime;
				}
				Texture2D offside = (Texture2D) Resources.Load("Textures/Interface/Items/Offside", typeof(Texture2D));
				GUI.DrawTexture(new Rect(0,0,width, height), offside);

                if (startTime > timerOffside)
                {
                    BoatManager.offside = false;
                    startTime = 0;
                }
            }
		}



		// Finishing level 5 leads to the win screen, not to another level.
		if (GameManager.betweenLevel)
		{
			Screen.showCursor = true;
            if (GameManager.level == 5)
		    {
		        GameManager.win = true;
		    }
		    if (GameManager.level != 5)
		    {
				// This is reset on every pass while the screen is up, because GameManager.Level
				// keeps counting down, so the next level starts from 45 seconds.
				GameManager.timerLevel = 45;
				Texture2D betweenLevel = (Texture2D) Resources.Load("Textures/Interface/Fond/BetweenLevel", typeof(Texture2D));
				GUI.DrawTexture(new Rect(0 ,0,Screen.width, Screen.height), betweenLevel);
		        if (GUI.Button(new Rect(Screen.width * 0.52f, Screen.height * 0.715f, width * 0.275f, height * 0.255f), "", betweenLevelButton))
		        {
                    clicClic = true;
		            // LevelInit clears betweenLevel, which hides this screen from the next pass
		            // on.
		            GameManager.LevelInit();
		        }
		    }   
		}	

		// The life != 0 check means a loss that takes the last life falls through to the game-over
		// screen.
		if(GameManager.loose && GameManager.life != 0)
        {
			Screen.showCursor = true;
            // This runs on every GUI pass while the screen shows. Life still drops only once,
            // because Life clears perdu1vie, and the timer and ammunition are simply refilled each
            // time.
            GameManager.Loose();
			Texture2D loose = (Texture2D) Resources.Load("Textures/Interface/Fond/Loose", typeof(Texture2D));
			GUI.DrawTexture(new Rect(0 ,0,Screen.width, Screen.height), loose);
            if(GUI.Button(new Rect(Screen.width * 0.52f, Screen.height * 0.715f, width * 0.275f, height * 0.255f), "", looseButton))
            {
                clicClic = true;
				Screen.showCursor = false;
                // Clearing loose lets PlayerControl, boat spawning and the HUD run again.
                GameManager.loose = false;
            }
		}
		
		if(GameManager.gameOver)
		{
			Screen.showCursor = true;
			// The timer is held at 45 while this screen shows, as on the between-level screen.
			GameManager.timerLevel = 45;
			Texture2D gameOver = (Texture2D) Resources.Load("Textures/Interface/Fond/GameOver", typeof(Texture2D));
			GUI.DrawTexture(new Rect(0 ,0,Screen.width, Screen.height), gameOver);
            if(GUI.Button(new Rect(Screen.width * 0.52f, Screen.height * 0.715f, Screen.width * 0.275f, height * 0.255f), "", gameOverButton))
            {
                clicClic = true;
				Screen.showCursor = false;
                // The game scene is left without clearing the static GameManager flags. The next
                // scene's GameManager.Start resets them.
                Application.LoadLevel("Menu");
            }
		}

		if(GameManager.win)
		{
			Screen.showCursor = true;
			GameManager.timerLevel = 45;
			Texture2D win = (Texture2D) Resources.Load("Textures/Interface/Fond/Win", typeof(Texture2D));
			GUI.DrawTexture(new Rect(0 ,0,Screen.width, Screen.height), win);
            if(GUI.Button(new Rect(Screen.width * 0.52f, Screen.height * 0.715f, width * 0.275f, height * 0.255f), "", winButton))
            {
                clicClic = true;
                // This saves the final score under "score1", the key Menu reads for its scores
                // page.
                PlayerPrefs.SetInt("score1",  GameManager.score);
                PlayerPrefs.Save();
				Screen.showCursor = false;
                Application.LoadLevel("Menu");
            }
		}

	}
}
