using UnityEngine;

public class TangageMenu : MonoBehaviour {
	public int sens = 1;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	
	void Update () {
		transform.Rotate(0, 0, sens * (Time.deltaTime * 1));
		
		float up = transform.localRotation.eulerAngles.z;
		if (up > 180) {
			up -= 360;
		}
		// Same rocking as Tangage, but slower (1 degree per second) within ±5 degrees.
		if (up > 5) {
			sens = -1;
		}
		if (up < -5) {
			sens = 1;
		}
	}
}
