using UnityEngine;

[System.Serializable]
public class missao2 : MonoBehaviour {

//colocando todos os personagens, pois com a funcao LOAD, todos desaparecem e assim como a camera.
	public GameObject m1;
	public GameObject m3;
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
     
     // Records mission 2, spawns the loader and removes this menu. No lock: mission 2 is always open.
     if(hit.transform.tag=="jogarM"){
   		
		//validar missao 2
		PlayerPrefs.SetInt("missao",2);
		Instantiate (carregar,transform.position, transform.rotation);
   		Destroy(gameObject);
   		
     }//jogar
     
     // Goes on to the mission 3 menu.
     if(hit.transform.tag=="nextM"){
   		
		Instantiate (m3,transform.position, transform.rotation);
   		Destroy(gameObject);
   		
     }//jogar
     
     // Goes back to the mission 1 menu.
     if(hit.transform.tag=="voltar"){
   		
		Instantiate (m1,transform.position, transform.rotation);
   		Destroy(gameObject);
   		
     }//jogar
     
     }//funcao fisica de raycast
   }//click do player
	
	}//update
}
