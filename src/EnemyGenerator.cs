/*
 * Spawns waves of enemy prefabs on a timer. StartEnemySpawner schedules Enemy to run repeatedly.
 * Enemy rolls a wave size of one, two or three, and the matching GenerateEnemy method instantiates
 * that many random prefabs at one randomly chosen spawn point. StopEnemySpawner cancels the
 * schedule.
 */
using UnityEngine;

public class EnemyGenerator : MonoBehaviour {

	public Transform[] positions;	
	public Transform[] enemyprefeb;
	
	// Use this for initialization
	void Start () {

	}

	public void StartEnemySpawner()
	{
		// The repeat interval is rolled once per call and then stays fixed for that run, and the
		// first wave comes after 1 second.
		InvokeRepeating ("Enemy", 1.0f, Random.Range(0.8f,1.2f));   
	}

	public void StopEnemySpawner()
	{
		CancelInvoke();
	}

	
	// Update is called once per frame
	void Update () {
	
	}


	public void GenerateEnemy1 () 
	{
		// Integer Range excludes its upper bound, so this picks position 0 or 1 and prefab 0 to 4;
		// enemyprefeb needs at least five entries and positions at least two.
		int PositionPicker = Random.Range(0,2);
		int EnemyPicker = Random.Range(0,5);	
		
		Instantiate(enemyprefeb[EnemyPicker],positions[PositionPicker].transform.position, positions[PositionPicker].transform.rotation);
		
	}

	public void GenerateEnemy2 () 
	{
		int PositionPicker = Random.Range(0,2);
		int EnemyPicker = Random.Range(0,5);
		int EnemyPicker2 = Random.Range(0,5);	
		
		Instantiate(enemyprefeb[EnemyPicker],positions[PositionPicker].transform.position, positions[PositionPicker].transform.rotation);
		Instantiate(enemyprefeb[EnemyPicker2],positions[PositionPicker].transform.position, positions[PositionPicker].transform.rotation);		
		
	}

	public void GenerateEnemy3 () 
	{
		int PositionPicker = Random.Range(0,2);
		int EnemyPicker = Random.Range(0,5);
		int EnemyPicker2 = Random.Range(0,5);
		int EnemyPicker3 = Random.Range(0,5);	
		
		Instantiate(enemyprefeb[EnemyPicker],positions[PositionPicker].transform.position, positions[PositionPicker].transform.rotation);
		Instantiate(enemyprefeb[EnemyPicker2],positions[PositionPicker].transform.position, positions[PositionPicker].transform.rotation);	
		Instantiate(enemyprefeb[EnemyPicker3],positions[PositionPicker].transform.position, positions[PositionPicker].transform.rotation);	
		
	}

	public void Enemy()
	{

		var typePicker = Random.Range(0,3);
		
		
		if(typePicker==0) { GenerateEnemy1(); }
		if(typePicker==1) { GenerateEnemy2(); }
		if(typePicker==2) { GenerateEnemy3(); }
		
	}
	
}
