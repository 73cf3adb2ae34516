/*
 * Health logic for either an enemy or the player, chosen by the object's own tag. Collisions lower
 * health or set it to -1, and Update destroys the object with explosion effects and a strong
 * camera shake once health reaches zero. Unlike EnemyHealthScript, it adds no score or kill count.
 */
using UnityEngine;

public class HealthScript : MonoBehaviour {
	
	
	public GameObject explosionPrefab;
	public GameObject shockwave;
	public GameObject smoke;
	public GameObject nextStageGameObj;

	public int health = 100;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(health <= 0)
		{
			GameObject.DestroyObject(gameObject);
			if (explosionPrefab != null) 
			{	
				Instantiate(explosionPrefab, transform.position, transform.rotation);
			}
			if(shockwave != null)
			{

				Instantiate(shockwave, transform.position, transform.rotation);
			}
			CameraScript.ShakeAmount = 20.0f;
		}
	}
	
	
	void OnCollisionEnter (Collision collision)
	{
		if(gameObject.tag == "enemy")
		{
			if(collision.gameObject.tag == "seeker") 
			{
				health = -1;
				CameraScript.ShakeAmount = 8.0f;
				
			}
			else if(collision.gameObject.tag == "PlayerBullet")
			{
				health -= 10;
				Createsmoke();
			}			
			else if(collision.gameObject.tag == "Player")
			{
				Destroy(gameObject);		
			}			
		}

		if(gameObject.tag == "Player")
		{
			if(collision.gameObject.tag == "enemy") 
			{
				// Ramming an enemy kills the player at once.
				health = -1;				
			}
			
			else if(collision.gameObject.tag == "EnemyBullet")
			{
				Destroy(collision.gameObject);	
				// Each enemy bullet costs 50, so two kill a player at the default 100.
				health -= 50;
				CameraScript.ShakeAmount = 15.0f;
			}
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
