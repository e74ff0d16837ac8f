/*
 * Polls static flags every frame, plays the click or explosion clip once for each flag raised,
 * then clears that flag.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
		if (GUIManager.clicClic) {
			AudioClip clicSon = (AudioClip) Resources.Load("Sounds/Clic", typeof(AudioClip));
			audio.PlayOneShot(clicSon);
			GUIManager.clicClic = false;
		}
		if (BoatManager.deadBoat) {
			AudioClip deadSon = (AudioClip) Resources.Load("Sounds/Explosion", typeof(AudioClip));
			audio.PlayOneShot(deadSon);
			// Clearing it stops the explosion replaying on every later frame.
			BoatManager.deadBoat = false;
		}
	}
}
