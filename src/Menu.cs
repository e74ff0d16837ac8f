/* Fonctionnement de l'écran de menu
 * 
 * 
 * 
 * 
 * */
using UnityEngine;

public class Menu : MonoBehaviour
{

	#region member
	public GUIStyle jouerStyle;
	public GUIStyle reglesStyle;
	public GUIStyle commandesStyle;

    public GUIStyle tonPseudoBouton;
    public GUIStyle retourStyle;
    public GUIStyle affichageScoreStyle;


	public GUIStyle tonPseudoString;
	/// <summary>
	/// This holds the text of the name field. It is saved as PlayerName when play starts.
	/// </summary>
	string pseudo;
	
	
	
	/// <summary>
	/// As an int field, it starts at 0, so the main menu shows first.
	/// </summary>
	int etat; //valeur 0 : menu, 1 : jouer, 2 : Regles, 3 : Commandes, 4 : Scores
	#endregion

	
	// Use this for initialization
	void Start ()
	{
		// This is placeholder text that the player is meant to overwrite.
		pseudo = "Efface moi et\necris ton pseudo :)";
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnGUI()
	{
		// Only the page chosen by etat is drawn on each GUI pass. A button press changes etat, and
		// the new page appears from the next pass on.
		switch(etat)
		{
			case 0:
				Texture2D drunkPirates = (Texture2D) Resources.Load("Textures/Interface/Menu/Drunken Pirates", typeof(Texture2D));
				GUI.DrawTexture(new Rect(0 ,0,Screen.width, Screen.height), drunkPirates);
			
				if(GUI.Button(new Rect(Screen.width/1.5f, Screen.height/2.9f, Screen.width/8, Screen.height/8), "", jouerStyle))
				{
                    GUIManager.clicClic = true;
					etat = 1;
				}
				if(GUI.Button(new Rect(Screen.width/1.5f, Screen.height/2, Screen.width/8, Screen.height/8), "", reglesStyle))
				{
                    GUIManager.clicClic = true;
					etat = 2;
				}

				if(GUI.Button(new Rect(Screen.width/1.5f, Screen.height/1.5f, Screen.width/8, Screen.height/8), "", commandesStyle))
				{
                    GUIManager.clicClic = true;
					etat = 3;
				}

                if (GUI.Button(new Rect(Screen.width / 1.5f, Screen.height / 1.2f, Screen.width / 8, Screen.height / 8), "", affichageScoreStyle))
                {
                    GUIManager.clicClic = true;
                    etat = 4;
                }
				
				break;
			
			case 1:

				Texture2D tonPseudo = (Texture2D) Resources.Load("Textures/Interface/Fond/TonPseudo", typeof(Texture2D));
				GUI.DrawTexture(new Rect(0 ,0,Screen.width, Screen.height), tonPseudo);
			
				// TextField returns the edited text on each pass. Storing it back in pseudo is
				// what keeps the player's typing.
				pseudo = GUI.TextField(new Rect(Screen.width * 0.18f, Screen.height * 0.715f, Screen.width * 0.275f, Screen.height * 0.255f), pseudo, tonPseudoString);

				if(GUI.Button(new Rect(Screen.width * 0.52f, Screen.height * 0.715f, Screen.width * 0.275f, Screen.height * 0.255f), "", tonPseudoBouton))
                {
                    GUIManager.clicClic = true;
                    // The name is saved before the game scene loads, so the scores page can show
                    // it later.
                    PlayerPrefs.SetString("PlayerName", pseudo);
                    PlayerPrefs.Save();
					// This loads the game scene, whose GameManager.Start resets the round.
					Application.LoadLevel("Drunken Pirates");
                }
				break;
			
			case 2:

				Texture2D regles = (Texture2D) Resources.Load("Textures/Interface/Fond/Regles", typeof(Texture2D));
				GUI.DrawTexture(new Rect(0 ,0,Screen.width, Screen.height), regles);
				break;

			case 3:

				Texture2D commandes = (Texture2D) Resources.Load("Textures/Interface/Fond/Commandes", typeof(Texture2D));
				GUI.DrawTexture(new Rect(0 ,0,Screen.width, Screen.height), commandes);
				break;

			case 4:
				Texture2D affichageScores = (Texture2D) Resources.Load("Textures/Interface/Fond/AffichageScores", typeof(Texture2D));
				GUI.DrawTexture(new Rect(0 ,0,Screen.width, Screen.height), affichageScores);

				// The page shows the stored name and the "score1" saved by the win screen. With
				// nothing stored, GetInt gives 0.
				GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.2f, Screen.width * 0.275f, Screen.height * 0.255f), PlayerPrefs.GetString("PlayerName"), tonPseudoString);
                GUI.Label(new Rect(Screen.width * 0.5f, Screen.height * 0.2f, Screen.width * 0.275f, Screen.height * 0.255f), "" + PlayerPrefs.GetInt("score1"), tonPseudoString);



				break;
		}
		
		// A back button appears on the rules, controls and scores pages. The name page has none,
		// so its only exit is starting the game.
		if (etat >= 2 && etat <=4)
		{
			if(GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * 0.8f, Screen.width/8, Screen.height/8), "", retourStyle))
		    {
                GUIManager.clicClic = true;
		        etat = 0;
                
		    }
		}
	}
	
	
	
}
