/*
 * Tracks an enemy's health from collisions. Once health is zero or below, Update destroys the
 * enemy, adds 1 to 5 points to the shared score, counts a kill and spawns the explosion effects.
 */
using UnityEngine;

public class EnemyHealthScript : MonoBehaviour {
	
	public GameObject explosionPrefab;
	public GameObject shockwave;
	public GameObject smoke;
	
	public int health = 20;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(health <= 0)
		{
			SoundManager.PlaySFX("Explosion");

			int destroyScore = Random.Range(1,6);
			GameManager.Instance.Score += destroyScore;
			GameManager.Instance.EnemyKilled ++;

			GameObject.DestroyObject(gameObject);
			if (explosionPrefab != null) 
			{	
			Instantiate(explosionPrefab, transform.position, transform.rotation);}
			if(shockwave != null)
			{
				
			Instantiate(shockwave, transform.position, transform.rotation);}
			CameraScript.ShakeAmount = 2.0f;
		}
	}
	
	
	void OnCollisionEnter (Collision collision)
	{
		if(collision.gameObject.tag.Equals("seeker")) 
		{
			// A seeker hit kills outright, and the explosion and score follow in the next Update.
			health = -1;
			CameraScript.ShakeAmount = 8.0f;
		
		}
		else if(collision.gameObject.tag == "PlayerBullet")
		{
			// With the default health of 20, two player bullets destroy the enemy.
			health -= 10;
			Createsmoke();
		}
		
		else if(collision.gameObject.tag == "Player")
		{
			Destroy(gameObject);		
		}			
					
	}
	

	
	void Createsmoke ()
	{
		if (smoke != null) 
		{	
		  Instantiate(smoke, transform.position, transform.rotation);		
		}
	}
}
