using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Tracks the hero's life in phase 2: each bullet hit removes 1 from vida, which starts at 100, and
/// the HUD value "vida" goes from 5 down to 0 in steps.
/// </summary>
[System.Serializable]
public class danoHeroi2 : MonoBehaviour {

	public int vida;
	public bool morreu;
	public bool vida1,vida2,vida3,vida4,vida5;

	public GameObject telaDano;
	public AudioClip danoSom;

		
		public void Start (){
		
		// Resets the HUD life, dead-enemy and key values every time the scene starts, so nothing
		// carries over from an earlier run.
		PlayerPrefs.SetInt("vida",5);
		PlayerPrefs.SetInt("qtdInimigos",0);
		PlayerPrefs.SetInt("chave",0);
		//funcao vida para igualar o hud com heroi
		vida=100;

		telaDano.transform.renderer.enabled=false;
		
	} 
		
		
		//Função interna do Unity, executa os comandos quando houver uma colisão com o Player.
		public void OnTriggerEnter( Collider other ){
		//bloco de códigos de escolha entra espécie de inimigo		
			if(other.tag=="bala"){
				// The check runs before the decrement, so the death branch fires on the hit after
				// vida reaches 0. The vida5 flag keeps the scene from loading twice.
				if(vida<=0 && vida5==false)    
				{	
					PlayerPrefs.SetInt("vida",0);
					vida5=true;
					StartCoroutine(Dano());
					//morreu
					Application.LoadLevel("pontosFase2");
				}
				
				// The bands are open at both ends, so a hit at exactly 90, 70, 50, 30 or 10
				// matches no band. Each flag lets its step fire only once. Example: the hit that
				// finds vida at 89 sets the HUD to 4.
				if(vida<90 && vida>70 && vida1==false)    
				{
					PlayerPrefs.SetInt("vida",4);
					vida1=true;
					StartCoroutine(Dano());
				}
				if(vida<70 && vida>50 && vida2==false)    
				{
					PlayerPrefs.SetInt("vida",3);
					vida2=true;
					StartCoroutine(Dano());
				}
				if(vida<50 && vida>30 && vida3==false)    
				{
					PlayerPrefs.SetInt("vida",2);
					vida3=true;
					StartCoroutine(Dano());
				}
				if(vida<30 && vida>10 && vida4==false)    
				{
					PlayerPrefs.SetInt("vida",1);
					vida4=true;
					StartCoroutine(Dano());
				}
				
				//parte para descer a vida do personagem...
				vida-=1;
				print(vida);
				
			}//bala
		
		
		if(other.tag=="key"){
				print("pegou a chave");
			}

	}//TRigger
	
	
	public IEnumerator Dano(){
	
	//som de dano
	audio.PlayOneShot(danoSom);
	telaDano.transform.renderer.enabled=true;
	yield return new WaitForSeconds(.3f);
	telaDano.transform.renderer.enabled=false;
	yield return new WaitForSeconds(3);
	
	}

}
