using UnityEngine;

[System.Serializable]
public class missao1 : MonoBehaviour {

//colocando todos os personagens, pois com a funcao LOAD, todos desaparecem e assim como a camera.
	public GameObject menu;
	//
	public GameObject m2;
	//
	public GameObject carregar;
	//editar clip de som...
	public AudioClip select;
	//
	
	public void Start () {
		
	
	}

	public void Update () {

//funcao cria comandos quando clicado...
if (Input.GetMouseButtonDown(0)){
     RaycastHit hit;
     hit = new RaycastHit();
     Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
     if (Physics.Raycast(ray, out hit)) {
     
     // Records mission 1 as the choice, spawns the loader and removes this menu.
     if(hit.transform.tag=="jogarM"){
   		
    	//validar missao 1 acw
		PlayerPrefs.SetInt("missao",1);
		Instantiate (carregar,transform.position, transform.rotation);
   		Destroy(gameObject);
   		
     }//jogar
     
     
     // Going to the next mission swaps this menu for the mission 2 menu.
     if(hit.transform.tag=="nextM"){
   		
		Instantiate (m2,transform.position, transform.rotation);
   		Destroy(gameObject);
   		
     }//jogar
     
     }//funcao fisica de raycast
   }//click do player
	
	}//update
}
