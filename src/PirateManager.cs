using UnityEngine;
using System.Collections;

/// <summary>
/// One instance per enemy ship; timePirateShoot is static, so on level 1 each new ship re-rolls the
/// interval for every ship already sailing, and later levels keep the one LevelInit picked.
/// </summary>
public class PirateManager : MonoBehaviour {
	public static float timePirateShoot;
	public BateauPlayer BateauP;
	public BoatManager BoatM;
	public static bool boatDead;
	public GameObject bottleEnnemi;
	public GameObject explosion;
	
	void Start () {
		AudioClip yoh = (AudioClip) Resources.Load("Sounds/Ha! Ha!", typeof(AudioClip));
		audio.PlayOneShot(yoh);
		
		// Level 1 picks it here, in seconds from 1 to 6.
		if (GameManager.level == 1) {
			timePirateShoot = Random.Range(1.0f, 6.0f);
		}
		StartCoroutine(Compteur());
	}
	
	IEnumerator Compteur() {
		while (true) {
			// Reads the static each pass, so a later ship's re-roll changes this ship's next wait.
			yield return new WaitForSeconds(timePirateShoot);
			TireEnnemi();
		}
	}
	
	void Update () {
		transform.Translate(new Vector3(0, 0, BoatManager.boatSpeed) * Time.deltaTime);
	}
	
	void OnTriggerEnter(Collider ObjetInfo) {
		GameObject ObjetTouche = ObjetInfo.gameObject;
		if (ObjetTouche.tag == "bottle") {
			Destroy(gameObject);
			Destroy(ObjetTouche);
			BoatM.boatLife = BoatM.boatLife - 30;
			GameManager.score = GameManager.score + 30;
			// The life check only runs after a bottle hit.
			if (BoatM.boatLife <= 0) {
				BoatManager.deadBoat = true;
				Destroy(gameObject);
				Destroy(transform.parent.gameObject);
				Instantiate(explosion, transform.position, transform.rotation);
			}		
		}	
	}
	
	void TireEnnemi() {
		// Only the direction is used; the force is always 750 whatever the distance.
		Ray ray = new Ray(transform.position, (BateauPlayer.positionPlayer - transform.position));
		GameObject bottle = Instantiate(bottleEnnemi, transform.position, transform.rotation) as GameObject;
		bottle.rigidbody.AddForce(ray.direction * 750);
	}
}
