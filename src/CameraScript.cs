using UnityEngine;

public class CameraScript : MonoBehaviour {

	/// <summary>
	/// Set by a kill or a hit (2 to 20). While above 0 the camera shakes by it, and it falls off over time.
	/// </summary>
	public static float ShakeAmount;

	public float shakeScale = 0.02f;
	public float fallOff = 10f;

	private Vector3 restPosition;

	// Use this for initialization
	void Start () {
		restPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if (ShakeAmount > 0) {
			transform.position = restPosition + new Vector3(Random.Range(-1f,1f), Random.Range(-1f,1f), 0) * ShakeAmount * shakeScale;
			ShakeAmount -= fallOff * Time.deltaTime;
		} else {
			ShakeAmount = 0;
			transform.position = restPosition;
		}
	}
}
