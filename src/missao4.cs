using UnityEngine;

[System.Serializable]
public class missao4 : MonoBehaviour {

//colocando todos os personagens, pois com a funcao LOAD, todos desaparecem e assim como a camera.
	public GameObject m4b;
	/// <summary>
	/// Mission 4 needs "refem" of at least 5. While it is below that, play is untagged and clicks
	/// on it do nothing.
	/// </summary>
	public GameObject m4o;
	public GameObject play;
	//
	public GameObject m3;
	//
	public GameObject carregar;
	//editar clip de som...
	public AudioClip select;
	//
	
	public void Start () {
	
		//funcao para ativar missao
	if(PlayerPrefs.GetInt("refem")<5){
		m4o.transform.renderer.enabled=false;
		m4b.transform.renderer.enabled=true;
		play.tag = "Untagged";
	}
	//funcao para ativar missao
	if(PlayerPrefs.GetInt("refem")>=5){
		m4o.transform.renderer.enabled=true;
		m4b.transform.renderer.enabled=false;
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
     
     // Records mission 4, spawns the loader and removes this menu.
     if(hit.transform.tag=="jogarM"){
   		
		PlayerPrefs.SetInt("missao",4);
		Instantiate (carregar,transform.position, transform.rotation);
   		Destroy(gameObject);
   		
     }//jogar
     
     
     // Goes back to the mission 3 menu.
     if(hit.transform.tag=="voltar"){
   		
		Instantiate (m3,transform.position, transform.rotation);
   		Destroy(gameObject);
   		
     }//jogar
     
     }//funcao fisica de raycast
   }//click do player
	
	}//update
}
