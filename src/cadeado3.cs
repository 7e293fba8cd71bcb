/*
 * On Player contact, plays a sound and raises the saved "chave" count by one. Exactly 10 loads
 * "pontosFase3"; any other value removes the pickup after 0.3 seconds.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class cadeado3 : MonoBehaviour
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
			if (qtdChave == 10){
				Application.LoadLevel("pontosFase3");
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
