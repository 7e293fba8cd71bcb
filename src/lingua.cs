using UnityEngine;

[System.Serializable]
public class lingua : MonoBehaviour {
	

	public GameObject posicao;

	public GameObject menuPor;
	public GameObject menuEsp;
	public GameObject menuEng;
	//
	public GameObject crossPromotion;
	//editar clip de som...
	public AudioClip select;
	
	/// <summary>
	/// "refem" only rises: if "provisorio" holds a higher progress value, that value is copied in.
	/// Missions 3 and 4 read "refem" to unlock.
	/// </summary>
	public void Start () {
	
	//funcao para desbloquear missao 
		if(PlayerPrefs.GetInt("provisorio")>PlayerPrefs.GetInt("refem")){ PlayerPrefs.SetInt("refem",PlayerPrefs.GetInt("provisorio"));}   
	
	}

	public void Update () {

//funcao cria comandos quando clicado...
if (Input.GetMouseButtonDown(0)){
     RaycastHit hit;
     hit = new RaycastHit();
     Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
     if (Physics.Raycast(ray, out hit)) {
     
     // The chosen language is stored, that language's menu is spawned at posicao, cross-promotion
     // is shown, and this picker is removed.
     if(hit.transform.tag=="portugues"){
   		//lingua a utilizar no jogo
   		PlayerPrefs.SetString("lingua","portugues");
   		Instantiate (menuPor,posicao.transform.position, posicao.transform.rotation);
   		crossPromotion.gameObject.SetActive(true);
   		Destroy(gameObject);
   		
     }//jogar
     
     
     if(hit.transform.tag=="espanhol"){
   		//lingua a utilizar no jogo
   		PlayerPrefs.SetString("lingua","espanhol");
		Instantiate (menuEsp,posicao.transform.position, posicao.transform.rotation);
     	crossPromotion.gameObject.SetActive(true);
     	Destroy(gameObject);
   		
     }//jogar
     
     
     if(hit.transform.tag=="ingles"){
   		//lingua a utilizar no jogo
   		PlayerPrefs.SetString("lingua","ingles");
		Instantiate (menuEng,posicao.transform.position, posicao.transform.rotation);
		crossPromotion.gameObject.SetActive(true);
   		Destroy(gameObject);
   		
     }//jogar
     
     }//funcao fisica de raycast
   }//click do player
		
	}
}
