/*
 * Faster bullet with no timeout: it holds a forward speed of 70 and disappears only when its
 * trigger meets a wall, floor or head.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class bala2 : MonoBehaviour
{
	public GameObject posicaoColider;
	public GameObject buracoParede;
	public GameObject sangue;
	
	public virtual void Start ()
	{
	}
	
	public virtual void FixedUpdate ()
	{
		rigidbody.velocity = transform.forward * 70;
	}
	
	public virtual IEnumerator OnTriggerEnter ( Collider other  )
	{
		if(other.tag == "parede") {
			Destroy(gameObject);
		}
		
		if(other.tag == "chao") {
			Destroy(gameObject);
		}
		
		if(other.tag == "cabeca") {
			GameObject cabecaSangue = (GameObject) Instantiate(sangue, posicaoColider.transform.position, posicaoColider.transform.rotation);
			yield return new WaitForSeconds(0.5f);
			// The blood object is kept for half a second and then removed together with the
			// bullet.
			Destroy(cabecaSangue);
			Destroy(gameObject);
		}
	}
	
	public virtual void Main (  )
	{
	}
}
