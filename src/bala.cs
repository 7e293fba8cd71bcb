/*
 * Moves a bullet straight ahead and removes it when it times out or hits tagged objects. Hit
 * effects spawn at the posicaoColider marker's position and rotation.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class bala : MonoBehaviour
{
	public GameObject posicaoColider;
	public GameObject buracoParede;
	public GameObject sangue;
	public GameObject bulletImpact;
	public GameObject bulletImpactMadeira;
	
	public virtual void Start ()
	{
		// Destroys the bullet after 2 seconds if nothing else has removed it first.
		StartCoroutine(destruir());
	}
	
	public virtual void FixedUpdate ()
	{
		// Velocity is overwritten every physics step, so the bullet keeps flying along its forward
		// axis at 50 units per second even after contacts.
		rigidbody.velocity = transform.forward * 50;
	}
	
	public virtual void OnCollisionEnter ( Collision other  )
	{
		if(other.transform.tag == "parede") {
			Instantiate(buracoParede, posicaoColider.transform.position, posicaoColider.transform.rotation);
			Instantiate(bulletImpact, posicaoColider.transform.position, posicaoColider.transform.rotation);
			Destroy(gameObject);
		}
		if(other.transform.tag == "madeira") {
			Instantiate(bulletImpactMadeira, posicaoColider.transform.position, posicaoColider.transform.rotation);
			Destroy(gameObject);
		}
	}
	
	public virtual IEnumerator OnTriggerEnter ( Collider other  )
	{
		if(other.tag == "parede" || other.tag == "madeira") {
			Destroy(gameObject);
		}
		
		if(other.tag == "chao") {
			Destroy(gameObject);
		}
		
		// This handler runs as a coroutine, so the blood spawns at once but the bullet keeps
		// moving for one more second before it is destroyed.
		if(other.tag == "cabeca") {
			Instantiate(sangue, posicaoColider.transform.position, posicaoColider.transform.rotation);
			yield return new WaitForSeconds(1);
			Destroy(gameObject);
		}
		
	}
	
	public virtual IEnumerator destruir (  )
	{
		yield return new WaitForSeconds(2);
		Destroy(gameObject);
	}
	
	public virtual void Main (  )
	{
	}
}
