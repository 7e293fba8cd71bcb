/*
 * Destroys its own game object eight seconds after it starts, through a coroutine launched from
 * Start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class destroiInimigo : MonoBehaviour {

	public int qtdInimigos = 50;
	public int objetivo;
		
		public void Start (){
		
		StartCoroutine(destruir());
		
		}
		
		public IEnumerator destruir (){
		
		//funcao destrui objeto pai..
			yield return new WaitForSeconds (8);
			Destroy(gameObject);
		}
		
}
