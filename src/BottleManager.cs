/*
 * Gives each thrown bottle its behaviour: it spins fast about x every frame, is set to vanish
 * after five seconds, and is removed at once when play stops. Meeting an enemy bottle destroys
 * both and gives 5 ammunition and 10 points.
 */
using UnityEngine;

public class BottleManager : MonoBehaviour
{
#region member
#endregion

	
	// Update is called once per frame
	void Update ()
	{
		transform.Rotate(new Vector3(1000,0,0) * Time.deltaTime);
		Destroy(gameObject, 5);
		if (GameManager.loose || GameManager.betweenLevel || GameManager.gameOver || GameManager.win)
		{
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter(Collider ObjetInfo)
	{
		if(ObjetInfo.gameObject.tag == "ennemyBottle")
		{
			Destroy(gameObject);
            Destroy(ObjetInfo.gameObject);
            GameManager.ammunition = GameManager.ammunition + 5;
            GameManager.score = GameManager.score + 10;
		}
	}
}
