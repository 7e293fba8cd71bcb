using UnityEngine;

/// <summary>
/// Enemy life. It is set to 1 in Start, so the first normal bullet only brings it to 0 and the
/// second one kills.
/// </summary>
[System.Serializable]
public class danoInimigo : MonoBehaviour {

	public int vida;
	public GameObject inimigoMorto;
	//
	public bool morreu;
	
		
		public void Start (){
		
		//funcao vida para igualar o hud com heroi
		vida=1;
		} 
		
		
		//Função interna do Unity, executa os comandos quando houver uma colisão com o inimigo.
		public void OnTriggerEnter( Collider other ){
		//bloco de códigos de escolha entra espécie de inimigo
		
			if(other.tag=="balaPlayer"){
				
				// The check comes before the decrement here, so a normal bullet kills on the hit
				// after vida reaches 0. The morreu flag stops a double count in "qtdInimigos".
				if(vida<=0 && morreu==false)    
				{
				
					morreu=true;
					//funcao contador de limite de inimigos
					PlayerPrefs.SetInt("qtdInimigos", PlayerPrefs.GetInt("qtdInimigos") + 1);
					
					morreuInimigo();
				}
				
				//parte para descer a vida do personagem...
				vida-=1;
			}
			
			
			// The shotgun subtracts before checking, so with vida 1 a single hit (1-2=-1) kills at
			// once.
			if(other.tag=="bala_shotgun"){
				
				//parte para descer a vida do personagem...
				vida-=2;
				if(vida<=0 && morreu==false)    
				{
				
					morreu=true;
					//funcao contador de limite de inimigos
					PlayerPrefs.SetInt("qtdInimigos", PlayerPrefs.GetInt("qtdInimigos") + 1);
					
					morreuInimigo();
				}
				
				
			}

	}//TRigger

//funcao do inimigo morto aparecer na cena...
	public void morreuInimigo(){
	//informacao da fase e seu objetivo atual
	int objetivo=PlayerPrefs.GetInt("objetivo");
	
	// Only objectives 1, 3 and 5 count kills. Any other value skips the update, and the body is
	// still replaced.
	switch (objetivo) {
		case 1:
			//atualizar objetivos
			GameObject objetivos = GameObject.Find("Main Camera");
			objetivos.GetComponent<controladorObjetivos>().atualizarStatus();
			break;
			
		case 3:
			//atualizar objetivos
			GameObject objetivos2 = GameObject.Find("Main Camera");
			objetivos2.GetComponent<controladorObjetivos>().atualizarStatus();
			break;
			
		case 5:
			//atualizar objetivos
			GameObject objetivos3 = GameObject.Find("Main Camera");
			objetivos3.GetComponent<controladorObjetivos>().atualizarStatus();
			break;
		
	}
		
		Instantiate (inimigoMorto,transform.position, transform.rotation);
		Destroy(gameObject);
	
	}

}
