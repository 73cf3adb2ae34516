using UnityEngine;

public class Mover : MonoBehaviour {

	public float  valuez;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves 20 units per second along local back.
		transform.Translate(Vector3.back * 20.0f * Time.deltaTime);

		// Wraps from z -40 to 247, a 287-unit loop taking about 14.35 s.
		if (transform.position.z <= -40f)
		{
			transform.position = new Vector3(transform.position.x, transform.position.y, 247f);
		}
	}
}
