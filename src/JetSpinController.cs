using UnityEngine;

public class JetSpinController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// 80 degrees per second around local up, one full turn every 4.5 s.
		transform.Rotate (Vector3.up * Time.deltaTime * 80.0f , Space.Self);

	}

}
