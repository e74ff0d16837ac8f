using UnityEngine;

public class Tangage : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	private int  sens = 1;
	void Update () {
		transform.Rotate(0, 0, sens * (Time.deltaTime * 5));
		
		// Euler z is 0..360; folding above 180 gives -180..180, so 350 becomes -10.
		float up = transform.localRotation.eulerAngles.z;
		if (up > 180) {
			up -= 360;
		}
		// Flips direction past ±10 degrees; at 5 degrees per second one swing takes about 4
		// seconds.
		if (up > 10) {
			sens = -1;
		}
		if (up < -10) {
			sens = 1;
		}
	}
	
	
}
