using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerHealthScript : MonoBehaviour {

	
	public GameObject explosionPrefab;
	public GameObject shockwave;
	public GameObject smoke;

	private int explosionsLeft;

	
	
	// Use this for initialization
	void OnEnable () 
	{

		// Reset on each enable so the explosion plays once per life.
		explosionsLeft = 1;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionEnter(Collision collision)
	{
		// Damage only applies while life is above zero; life can still go negative on the hit that
		// crosses zero.
		if(GameManager.Instance.PlayerLife  > 0)
		{
			if(collision.gameObject.tag.Equals("enemy")) 
			{
				GameManager.Instance.PlayerLife -= 2;		
			}
			else if(collision.gameObject.tag.Equals("EnemyBullet")) 
			{
				GameManager.Instance.PlayerLife -= 5;
			}
		}

		// Runs on every collision once life is zero or below, but explosionsLeft keeps the explosion from
		// repeating.
		if(GameManager.Instance.PlayerLife <= 0)
		{
			MeshEnable();			
			Explosion();
		}
	}

	IEnumerator  GameOverWait()
	{
		yield return new WaitForSeconds(1);
		GameManager.Instance.GameEnd();
		// The coroutine ends after this anyway.
		StopCoroutine("GameOverWait");
	}

	public void Explosion ()
	 {
		// Runs at most once per enable, since explosionsLeft drops from 1 to 0.
		while (explosionsLeft == 1) 
		{
						SoundManager.PlaySFX ("Explosion");
						if (explosionPrefab != null) {
								Instantiate (explosionPrefab, transform.position, transform.rotation);
						}
						if (shockwave != null) {
								Instantiate (shockwave, transform.position, transform.rotation);
						}

						
						explosionsLeft--;
				}
		// Started on every call; the first GameEnd turns the jet off, which stops the others.
		StartCoroutine("GameOverWait");
	 }

	public void MeshEnable()
	{
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		// Hides all renderers when dead and shows them otherwise; GameStart calls it after
		// resetting life to 100.
		if (GameManager.Instance.PlayerLife <= 0) 
		{
			foreach(Renderer component in rendererComponents)
			{
				component.enabled = false;
			}
		} 
		else 
		{
			foreach(Renderer component in rendererComponents)
			{
				component.enabled = true;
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
