/*
 * On Player contact, plays a sound and raises the saved "chave" count by one. Exactly 7 loads
 * "pontosFase2"; a count already past 7 keeps rising and only removes the pickup.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class cadeado2 : MonoBehaviour
{
	public AudioClip chaveSom;
	
	public virtual void Start ()
	{
	}
	
	public virtual IEnumerator OnTriggerEnter ( Collider other  )
	{
		if(other.tag == "Player") {
			audio.PlayOneShot(chaveSom);
			int qtdChave = PlayerPrefs.GetInt("chave");
			qtdChave++;
			PlayerPrefs.SetInt("chave",qtdChave);
			if (qtdChave == 7){
				Application.LoadLevel("pontosFase2");
			} else  {	
				yield return new WaitForSeconds(0.3f);
				Destroy(gameObject);
			}
		}
	}
	
	public virtual void Main (  )
	{
	}
}
