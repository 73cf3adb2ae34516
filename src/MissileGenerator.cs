/*
 * Spawns a Missile copy at one of three x positions on a repeating timer, from 5 seconds after
 * StartMissileSpawner until StopMissileSpawner.
 */
using UnityEngine;

public class MissileGenerator : MonoBehaviour {
	
	public Transform Missile;
	private float positionx;
	
	// Use this for initialization
	void Start () {
		
	}

	public void StartMissileSpawner()
	{
		// Integer Range gives 6 or 7, picked once per call, so the interval stays fixed for that
		// run.
		InvokeRepeating("GenerateMissile",5f, Random.Range(6,8));
	}

	public void StopMissileSpawner()
	{
		CancelInvoke();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	public void GenerateMissile () 
	{
		int positionPicker = Random.Range(1,4);
		if(positionPicker == 1)
		{
			positionx = -0.5f;
		}
		else if(positionPicker == 2)
		{
			positionx = 0.7f;
		}
		else if(positionPicker == 3)
		{
			positionx = 0.0f;
		}
		
		
		Instantiate(Missile,new Vector3(positionx,1.5f,transform.position.z), Missile.transform.rotation);
		
	}
	

	
}
