using System;
using UnityEngine;

public class BateauPlayer : MonoBehaviour
{
#region member

public GameManager GameM;

public GameObject posLanceur = null;

public Camera mainCamera = null;
public GameObject bottle = null;

/// <summary>
/// Static so other scripts can read the player position through positionPlayer without holding a
/// reference; only valid after Start has run.
/// </summary>
static Transform mouvementPlayer;

private Vector3         startPosition;              //position de depart de la camera
private bool            shake;                  //activation du shake
private float           startTime;                  //timer du shake

private float timerShake = 0.15f;

private float SpeedTranslationPlayer = 10;
private float  LimitLeft = -10;
private float LimitRight = 10;

#endregion


	/// <summary>
	/// Throws if read before any BateauPlayer has run Start, since mouvementPlayer is still null
	/// then.
	/// </summary>
	public static Vector3  positionPlayer
	{
		get { return mouvementPlayer.position; }
	}
	

	void Start ()
	{
		shake = false;
		mouvementPlayer = this.transform;
	}

	
	void Update ()
	{
        // Shake
        if(shake)
        {
            // The shake accumulates random offsets each frame and lasts timerShake seconds (0.15),
            // after which the camera snaps back to the saved start position.
            startTime += Time.deltaTime;
            // Horizontal jitter only; y is always zero and z stays fixed.
            float x = UnityEngine.Random.Range(-3f, 3f);
            float y = UnityEngine.Random.Range(0.0f, 0.0f);
            float z = 0.0f;

            mainCamera.transform.position += new Vector3(x, y, z);
            if (startTime > timerShake)
            {
                // Restoring the saved position undoes all the jitter added during the shake, so
                // the camera never drifts.
                mainCamera.transform.position = startPosition;
                shake = false;
            }
        }

	 	PlayerControl();
	 }
	

	private void PlayerControl()
	{
        // Movement and firing are frozen whenever any end, loss or between-level screen is up.
        if (!GameManager.loose && !GameManager.betweenLevel && !GameManager.gameOver && !GameManager.win)
        {
            // Deplacement du bateau
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                // The bound is checked before moving, so the boat can overshoot the limit by one
                // frame's step (about 10 × deltaTime) before it stops.
                if (this.gameObject.transform.position.x >= LimitLeft)
                {
                    this.gameObject.transform.Translate(Vector3.left * SpeedTranslationPlayer * Time.deltaTime);
                }
            }

            if (Input.GetKey(KeyCode.RightArrow))
            {
                if (this.gameObject.transform.position.x <= LimitRight)
                {
                    this.gameObject.transform.Translate(Vector3.right * SpeedTranslationPlayer * Time.deltaTime);
                }
            }




            // Tirer projectile
            if (GameManager.fireOK && Input.GetMouseButtonDown(0)) //Input.GetMouseButtonDown(0) signifie clic gauche
            {
                GameManager.ammunition--;
                Ray ray = mainCamera.ScreenPointToRay(Input.mousePosition); //le rayon à partir du point ou a cliqué le joueur vers l'endroi en visé
                //instantie la bouteille
                GameObject bottleInstance = Instantiate(bottle, posLanceur.transform.position, this.transform.rotation) as GameObject; //génère une bouteille à la position du lanceur
                // The force scales with the ray direction, a unit vector, so every throw has the
                // same strength whatever the click position.
                bottleInstance.rigidbody.AddForce(ray.direction * 1500f); //on pousse la bouteille dans la direction du rayon
            }
        }
        else // pour eviter que le joueur se deplace en gameOver, betweenlevel ou en perdant une life
        {
        }
	}


	
	
	
	
	void OnTriggerEnter(Collider ObjetInfo)
	{
        if (ObjetInfo.gameObject.tag == "ennemyBottle")
		{
            // collision avec une boutelle
            AudioClip aie = (AudioClip)Resources.Load("Sounds/Aie", typeof(AudioClip));
            audio.PlayOneShot(aie);
            // Only the first hit saves the camera position; a hit during a shake must not save a
            // jittered position as the rest point.
            if (!shake)
            {
                startPosition = mainCamera.transform.position;  //position de depart de la camera
                shake = true;                               //bool vrai aie aie, le shake est de nouveau actif
                startTime = 0;
            }
          
            Destroy(ObjetInfo.gameObject);  //on détruit la bouteille
            // Each hit costs 5 alcohol; GameManager turns zero or less into a lost life.
            GameManager.alcohol = GameManager.alcohol - 5;  //on baisse le taux d'alcool


		}


	}
}
