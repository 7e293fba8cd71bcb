using UnityEngine;

[System.Serializable]
public class missao3 : MonoBehaviour {

//colocando todos os personagens, pois com a funcao LOAD, todos desaparecem e assim como a camera.
	public GameObject m3b;
	/// <summary>
	/// Mission 3 stays locked until "refem" reaches 3. Removing the play tag makes clicks on it do
	/// nothing.
	/// </summary>
	public GameObject m3o;
	public GameObject play;
	//
	public GameObject m2;
	public GameObject m4;
	//
	public GameObject carregar;
	//editar clip de som...
	public AudioClip select;
	//
	
	public void Start () {
	
	//funcao para ativar missao
	if(PlayerPrefs.GetInt("refem")<3){
		m3o.transform.renderer.enabled=false;
		m3b.transform.renderer.enabled=true;
		play.tag = "Untagged";
	}
	//funcao para ativar missao
	if(PlayerPrefs.GetInt("refem")>=3){
		m3o.transform.renderer.enabled=true;
		m3b.transform.renderer.enabled=false;
		play.tag = "jogarM";
	}
	
	}

	public void Update () {

//funcao cria comandos quando clicado...
if (Input.GetMouseButtonDown(0)){
     RaycastHit hit;
     hit = new RaycastHit();
     Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
     if (Physics.Raycast(ray, out hit)) {
     
     // Records mission 3, spawns the loader and removes this menu.
     if(hit.transform.tag=="jogarM"){
   		
		//validar missao3
		PlayerPrefs.SetInt("missao",3);
		Instantiate (carregar,transform.position, transform.rotation);
   		Destroy(gameObject);
   		
     }//jogar
     
     if(hit.transform.tag=="nextM"){
   		
		Instantiate (m4,transform.position, transform.rotation);
   		Destroy(gameObject);
   		
     }//jogar
     
     // Goes back to the mission 2 menu.
     if(hit.transform.tag=="voltar"){
   		
		Instantiate (m2,transform.position, transform.rotation);
   		Destroy(gameObject);
   		
     }//jogar
     
     }//funcao fisica de raycast
   }//click do player
	
	}//update
}
