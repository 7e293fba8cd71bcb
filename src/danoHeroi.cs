/*
 * Tracks the hero's health, which starts at 100 and loses one point per trigger hit from a "bala"
 * object. It swaps life-bar images at set thresholds and flashes a damage screen. Once health runs
 * out, it shows the end screen, hides the controls and asks sceneLoader to load "gameover".
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class danoHeroi : MonoBehaviour
{
	public int vida;
	public bool morreu;
	public bool vida1;
	public bool vida2;
	public bool vida3;
	public bool vida4;
	public bool vida5;
	public GameObject l100;
	public GameObject l80;
	public GameObject l60;
	public GameObject l40;
	public GameObject l20;
	public GameObject telaDano;
	public AudioClip danoSom;


	//Telas
	public GameObject controles;
	public GameObject accomplished;	
	public GameObject sceneLoader;	
	
	public virtual void Start ()
	{
		vida = 100;
		telaDano.transform.renderer.enabled = false;
	}
	
	public virtual IEnumerator OnTriggerEnter ( Collider other  )
	{
		if(other.tag == "bala") {
			//Condição de parada do jogo pela vida
		if(vida <= 0 && vida5 == false) {	
			vida5 = true;
			StartCoroutine(Dano());
			yield return new WaitForSeconds(1);
			accomplished.SetActive(true);
			controles.SetActive(false);
			yield return new WaitForSeconds(1);
			StartCoroutine(carregarFase("gameover"));
		}
			//Lifebar
			if(vida < 90 && vida > 70 && vida1 == false) {
				l100.transform.renderer.enabled = false;
				l80.transform.renderer.enabled = true;
				vida1 = true;
				StartCoroutine(Dano());
			}
			if(vida < 70 && vida > 50 && vida2 == false) {
				l80.transform.renderer.enabled = false;
				l60.transform.renderer.enabled = true;
				vida2 = true;
				StartCoroutine(Dano());
			}
			if(vida < 50 && vida > 30 && vida3 == false) {
				l60.transform.renderer.enabled = false;
				l40.transform.renderer.enabled = true;
				vida3 = true;
				StartCoroutine(Dano());
			}
			if(vida < 30 && vida > 10 && vida4 == false) {
				l40.transform.renderer.enabled = false;
				l20.transform.renderer.enabled = true;
				vida4 = true;
				StartCoroutine(Dano());
			}
			// Health drops only after the checks, so each band reacts one hit late.
			vida--;
		}
	}
	
	public virtual IEnumerator Dano (  )
	{
		audio.PlayOneShot(danoSom);
		telaDano.transform.renderer.enabled = true;
		yield return new WaitForSeconds(0.3f);
		telaDano.transform.renderer.enabled = false;
		// This trailing wait only delays the end of the coroutine, since callers start it without
		// waiting on it.
		yield return new WaitForSeconds(3);
	}
	
	public virtual IEnumerator carregarFase ( string nome  )
	{
		yield return new WaitForSeconds(1f);
		// DontRequireReceiver means no error is raised if nothing on sceneLoader handles
		// CarregarFase.
		sceneLoader.SendMessage("CarregarFase",nome,SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void Main (  )
	{
	}
}
