/*
 * Every 0.3 seconds, starting 4 seconds after Start, moves this object's x to firstPos while
 * PlayerController.SeekerTime is zero or less, and to a fixed x otherwise.
 */
using UnityEngine;

public class HideMachineGui : MonoBehaviour {

	public float firstPos = 0.5f;

	// Use this for initialization
	void Start () {
		InvokeRepeating("MissileUpdate",4f,0.3f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void MissileUpdate()
	{
		if(PlayerController.SeekerTime <= 0)
		{
			transform.position = new Vector3(firstPos,transform.position.y,transform.position.z);
		}
		else
		{
			transform.position = new Vector3(22.05f,transform.position.y,transform.position.z);
		}
	}

	public void ShipMiss()
	{
		gameObject.active = false;
	}
}
