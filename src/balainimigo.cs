/*
 * Moves an enemy bullet forward at 50 units per second and destroys it after 2 seconds. Touching
 * walls, wood or floor removes it without any impact effect, and only a head hit spawns blood.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class balainimigo : MonoBehaviour
{
	public GameObject posicaoColider;
	public GameObject buracoParede;
	public GameObject sangue;
	public GameObject bulletImpact;
	public GameObject bulletImpactMadeira;
	
	public virtual void Start ()
	{
		StartCoroutine(destruir());
	}
	
	public virtual void FixedUpdate ()
	{
		// Overwriting velocity each physics step keeps the path straight regardless of collisions.
		rigidbody.velocity = transform.forward * 50;
	}
	
	public virtual void OnCollisionEnter ( Collision other  )
	{
		if(other.transform.tag == "parede") {
			Destroy(gameObject);
		}
		if(other.transform.tag == "madeira") {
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
		
		if(other.tag == "cabeca") {
			Instantiate(sangue, posicaoColider.transform.position, posicaoColider.transform.rotation);
			// The bullet lives one more second after the blood spawns, and the 2-second timeout
			// from Start can still remove it first.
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
