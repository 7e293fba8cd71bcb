/*
 * Drives the main menu scene. Start counts launches in the PlayerPrefs key start, keeps the rate
 * prompt only on the second launch, and shows rank badges and unlocks level buttons from the
 * stored rank. Update turns each left click into a main-camera raycast and acts on the tag of the
 * object hit: playing menu animations, opening the store page, or setting fase and loading a level
 * scene. Levels 1 and 3 load after a two second coroutine delay, while level 2 starts an
 * asynchronous load at once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class menuIntro : MonoBehaviour {
	
	//editar clip de som...
	public AudioClip select;
	//audio porta
	public AudioClip porta;
	//funcao porta
	public GameObject posicaoPortaAk;
	public GameObject posicaoPortaACW;
	public GameObject posicaoPortaMP;
	//
	public GameObject portaAk;
	
	public AsyncOperation async;
	
	public AnimationClip animacao1;
	//finaliza personagem
	public AnimationClip b1;
	public AnimationClip f1;
	public AnimationClip f2;
	public AnimationClip b2;
	public AnimationClip b3;
	
	//credito
	public AnimationClip credit;
	public AnimationClip exitCredit;
	
	//ranking
	public GameObject rankA;
	public GameObject rankB;
	public GameObject rankC;
	public GameObject rankD;
	//
	public GameObject rankAA;
	public GameObject rankBB;
	public GameObject rankCC;
	public GameObject rankDD;
	//
	public GameObject rankAAA;
	public GameObject rankBBB;
	public GameObject rankCCC;
	public GameObject rankDDD;
	//
	public GameObject start2;
	public GameObject start3;
	//
	public GameObject needRankC;
	public GameObject proibido2;
	//
	public GameObject needRankB;
	public GameObject proibido3;
	//
	//Avaliar Jogo
	public GameObject rate;
	public GameObject yes;
	public GameObject no;
	
	//funcao start de jogo
	
	public int contStart;
	
	
	public void Start () {
	
	// The counter persists across launches; a missing key reads as 0, so the first launch stores
	// 1.
	contStart=PlayerPrefs.GetInt("start");
	//somando
	contStart++;
	//
	PlayerPrefs.SetInt("start",contStart);
	
	// Together with the next check, the rate prompt survives only when the counter is exactly 2:
	// launch 1 gives 1 and launch 3 gives 3, and both are destroyed.
	if(PlayerPrefs.GetInt("start")<2){
	Destroy(rate);
	Destroy(yes);
	Destroy(no);
	}
	if(PlayerPrefs.GetInt("start")>2){
	Destroy(rate);
	Destroy(yes);
	Destroy(no);
	}
	
	// Registers the clip under the name PlayToAk so the play tag can start it by name in Update.
	animation.AddClip(animacao1, "PlayToAk");

	//amscarar ranking para ninguem ver sem motivo
	start2.transform.renderer.enabled=false;
	start3.transform.renderer.enabled=false;
	//
	rankA.transform.renderer.enabled=false;
	rankAA.transform.renderer.enabled=false;
	rankAAA.transform.renderer.enabled=false;
	rankB.transform.renderer.enabled=false;
	rankBB.transform.renderer.enabled=false;
	rankBBB.transform.renderer.enabled=false;
	rankC.transform.renderer.enabled=false;
	rankCC.transform.renderer.enabled=false;
	rankCCC.transform.renderer.enabled=false;
	rankD.transform.renderer.enabled=false;
	rankDD.transform.renderer.enabled=false;
	rankDDD.transform.renderer.enabled=false;

	//funcao para desbloquear missao 
	if(PlayerPrefs.GetInt("rank")>=1){
		// Rank thresholds are cumulative: a stored rank of 3 passes the first three checks,
		// showing the D, C and B badge rows and unlocking start2 and start3, while the A row needs
		// 4.
		rankD.transform.renderer.enabled=true;	
		rankDD.transform.renderer.enabled=true;	
		rankDDD.transform.renderer.enabled=true;
	}	
	//funcao para desbloquear missao 
	if(PlayerPrefs.GetInt("rank")>=2){
		//
		start2.transform.renderer.enabled=true;
		// Hiding the lock overlay and giving it the start2 tag makes a click on either object run
		// the start2 branch in Update.
		needRankC.transform.renderer.enabled=false;
		proibido2.transform.renderer.enabled=false;
		needRankC.tag = "start2";
		start2.tag = "start2";
		//
		rankC.transform.renderer.enabled=true;
		rankCC.transform.renderer.enabled=true;
		rankCCC.transform.renderer.enabled=true;
	}
	//funcao para desbloquear missao 
	if(PlayerPrefs.GetInt("rank")>=3){
		//
		start3.transform.renderer.enabled=true;
		// Same unlock for level 3, with its overlay retagged start3.
		needRankB.transform.renderer.enabled=false;
		proibido3.transform.renderer.enabled=false;
		needRankB.tag = "start3";
		start3.tag = "start3";
		//
		rankB.transform.renderer.enabled=true;
		rankBB.transform.renderer.enabled=true;
		rankBBB.transform.renderer.enabled=true;
	}
	//funcao para desbloquear missao 
	if(PlayerPrefs.GetInt("rank")>=4){
		rankA.transform.renderer.enabled=true;	
		rankAA.transform.renderer.enabled=true;	
		rankAAA.transform.renderer.enabled=true;
	}
	
	}

	public void Update () {

//funcao cria comandos quando clicado...
if (Input.GetMouseButtonDown(0)){
     RaycastHit hit;
     hit = new RaycastHit();
     // Converts the mouse position into a ray from the main camera; only clicks over a collider
     // reach the tag checks.
     Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
     if (Physics.Raycast(ray, out hit)) {
     
     if(hit.transform.tag=="play"){
   		animation.Play("PlayToAk");
   		GetComponent<AudioSource>().PlayOneShot(select);
   		
     }//jogar
     
     // Yes and no both destroy the three prompt objects; yes also opens the store page first.
     if(hit.transform.tag=="yes"){
   		//avaliar jogo
   		Application.OpenURL("market://details?id=com.example.gametwo");
   		//finalizar classes pais
   		Destroy(rate);
   		Destroy(yes);
   		Destroy(no);
   		
     }//jogar
     
     if(hit.transform.tag=="no"){
   		//antes de ir para outro lugar
   		//finalizar classes pais
   		Destroy(rate);
   		Destroy(yes);
   		Destroy(no);
   		
     }//jogar
     
     // Each tap registers its clip under the same name again before playing it, so the clip
     // assigned in the inspector is the one that plays.
     if(hit.transform.tag=="b1"){
   		animation.AddClip(b1, "b1");
   		animation.Play("b1");
   		
     }//jogar
     
     if(hit.transform.tag=="f1"){
   		animation.AddClip(f1, "f1");
   		animation.Play("f1");
   		
     }//jogar
     
     
     if(hit.transform.tag=="f2"){
   		animation.AddClip(f2, "f2");
   		animation.Play("f2");
   		
     }//jogar
     
     if(hit.transform.tag=="b2"){
   		animation.AddClip(b2, "b2");
   		animation.Play("b2");
   		
     }//jogar
     
     if(hit.transform.tag=="b3"){
   		animation.AddClip(b3, "b3");
   		animation.Play("b3");
   		
     }//jogar
     
     
     if(hit.transform.tag=="credit"){
   		GetComponent<AudioSource>().PlayOneShot(select);
   		animation.AddClip(credit, "credit");
   		animation.Play("credit");
     }//jogar
     
     if(hit.transform.tag=="exitCredit"){
   		GetComponent<AudioSource>().PlayOneShot(select);
   		animation.AddClip(exitCredit, "exitCredit");
   		animation.Play("exitCredit");
     }//jogar
     
     
     //funcao para fases ACW e MP
     if(hit.transform.tag=="start1"){
     //informacao da fase 1
      PlayerPrefs.SetInt("fase",1);
   		// Level 1 stores fase 1, plays the door sound, spawns a door at its marker, and leaves the
   		// scene load to level1.
   		GetComponent<AudioSource>().PlayOneShot(porta);
   		Instantiate (portaAk,posicaoPortaAk.transform.position, posicaoPortaAk.transform.rotation);
   		StartCoroutine(level1());
   		
     }//jogar
     
     if(hit.transform.tag=="start2"){
     //informacao da fase 2
      PlayerPrefs.SetInt("fase",2);
   		GetComponent<AudioSource>().PlayOneShot(porta);
   		// Unlike levels 1 and 3, level 2 begins its asynchronous load right away, with no two
   		// second wait.
   		Instantiate (portaAk,posicaoPortaACW.transform.position, posicaoPortaACW.transform.rotation);
   		//
   		Application.LoadLevelAsync("cenario2");
   		
     }//jogar
		
		
		//funcao para fases ACW e MP
     if(hit.transform.tag=="start3"){
     //informacao da fase 3
      PlayerPrefs.SetInt("fase",3);
   		GetComponent<AudioSource>().PlayOneShot(porta);
   		Instantiate (portaAk,posicaoPortaMP.transform.position, posicaoPortaMP.transform.rotation);
   		StartCoroutine(level3());
   		
     }//jogar
     
     }//funcao fisica de raycast
   }//click do player
	
	}
	
	/// <summary>
	/// The two second wait lets the door sound and spawned door play before LoadLevel replaces the
	/// scene.
	/// </summary>
	public IEnumerator level1 (){
	yield return new WaitForSeconds(2);
	Application.LoadLevel("cenario1");
	
	}
	
	public IEnumerator level3 (){
	yield return new WaitForSeconds(2);
	Application.LoadLevel("cenario3");
	
	}
	
}
