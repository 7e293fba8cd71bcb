/*
 * Wall-hole decal that removes itself 10 seconds after it starts, through the destroiB coroutine.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class buracoParede : MonoBehaviour
{
	public virtual void Start ()
	{
		StartCoroutine(destroiB());
	}
	
	public virtual void Update ()
	{
	
	}
	
	public virtual IEnumerator destroiB (  )
	{
		yield return new WaitForSeconds(10);
		Destroy(gameObject);
	}
	
	public virtual void Main (  )
	{
	}
}
