using UnityEngine;

public class BoatManager : MonoBehaviour
{
#region member
/// <summary>
/// Set when a boat is sunk; nothing in this file clears it.
/// </summary>
public static bool deadBoat;
public GameObject explosion;
// vitesse du bateau
public static int boatSpeed = -3;
public int boatLife = 50;

public int point;

public static bool offside;
#endregion

    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        // Boats are removed on any end or pause state; destroying the parent takes the whole boat
        // prefab with it.
        if (GameManager.loose || GameManager.betweenLevel || GameManager.gameOver || GameManager.win)
        {
             Destroy(transform.parent.gameObject);
        }
        // Les bateaux ennemis doivent avancer
        transform.Translate(new Vector3(0, 0, boatSpeed) * Time.deltaTime);
    }

    void OnTriggerEnter(Collider ObjetInfo) //on regarde comment on est rentre en collision
    {
        // Reaching the back trigger means the boat got past the player: costs 10 alcohol and
        // raises the offside flash shown by GUIManager.
        if (ObjetInfo.gameObject.tag == "fond")
        {
            GameManager.alcohol = GameManager.alcohol - 10;
            Destroy(transform.parent.gameObject); // On détruit le bateau lorsqu'il est hors champs
            offside = true;
        }

        if (ObjetInfo.gameObject.tag == "bottle")
        {
            Destroy(ObjetInfo.gameObject); //on supprime la bouteille
            AudioClip noise = (AudioClip)Resources.Load("Sounds/Bouteille", typeof(AudioClip));
            audio.PlayOneShot(noise);

            //baisse de points de vie
            boatLife = boatLife - 15;
            point = 15;

            // Every hit scores 15, including the sinking one.
            GameManager.score = GameManager.score + point;
            if (boatLife <= 0)
            {
                deadBoat = true;
                AudioClip noise2 = (AudioClip)Resources.Load("Sounds/Explosion", typeof(AudioClip));
                audio.PlayOneShot(noise2);
                Destroy(transform.parent.gameObject);
                Destroy(gameObject);

                // Destroy is deferred to the end of the frame, so transform is still readable here
                // for the explosion position.
                Instantiate(explosion, transform.position, transform.rotation);
            }
            
        }

    }
}
