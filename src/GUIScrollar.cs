using UnityEngine;

public class GUIScrollar : MonoBehaviour {

	private float startTime;

	// Use this for initialization
	void Start () {

		startTime = Time.time;
		float startOffset = Random.Range(1f,2f);
		// Random.Range(-1,1) on ints gives only -1 or 0, so x starts at -startOffset or 0.
		transform.position = new Vector3(startOffset * (Random.Range(-1,1)), startOffset,transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {


		if (transform.position != Vector3.zero) {
			// The lerp factor grows with time since Start, reaches 1 after 2 seconds and then
			// snaps to zero.
			transform.position = new Vector3 (Mathf.Lerp (transform.position.x, 0, (Time.time - startTime) / 2), Mathf.Lerp (transform.position.y, 0, (Time.time - startTime) / 2), transform.position.z);
		} else
			enabled = false;
	}
}
