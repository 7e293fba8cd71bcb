/*
 * On Player contact, plays a sound and adds one to the saved "chave" count. When the count reaches
 * exactly 5 it loads "pontosFase1"; otherwise the pickup is destroyed after 0.3 seconds.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class cadeado : MonoBehaviour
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
			if (qtdChave == 5){
				Application.LoadLevel("pontosFase1");
			} else {	
				yield return new WaitForSeconds(0.3f);
				Destroy(gameObject);
				
			}
		}
	}
	
	public virtual void Main (  )
	{
	}
}
