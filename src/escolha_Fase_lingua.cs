using UnityEngine;

[System.Serializable]
public class escolha_Fase_lingua : MonoBehaviour {

//colocando todos os personagens, pois com a funcao LOAD, todos desaparecem e assim como a camera.
	public GameObject m1p;
	
	public GameObject cross;

	public void Start () {
		cross=GameObject.Find("cross_promotion");
	}

	/// <summary>
	/// Menu clicks are found by raycasting from the main camera and checking the tag of the object
	/// that was hit.
	/// </summary>
	public void Update () {
		
//funcao cria comandos quando clicado...
if (Input.GetMouseButtonDown(0)){
     RaycastHit hit;
     hit = new RaycastHit();
     Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
     if (Physics.Raycast(ray, out hit)) {
     
     // The cross-promotion object is hidden and the "crossAds" preference is turned off before the
     // mission menu replaces this one.
     if(hit.transform.tag=="jogar"){
   		
   		//antes de ir para a proxima cena desabilitar o cross-promotion da cena...
   		cross.gameObject.SetActive(false);
   		
   		//desabilitar ads cross_promotion
   		PlayerPrefs.SetString("crossAds", "false");
   		
   		//carregando as outras fases para entrar na escolha das missoes
   		Instantiate (m1p,transform.position, transform.rotation);
   		Destroy(gameObject);
   		
     }//jogar
     
     // Opens the store page and then removes this menu.
     if(hit.transform.tag=="credit"){
   		
		Application.OpenURL("market://details?id=com.example.gameone");
   		Destroy(gameObject);
   		
     }//jogar
     
     }//funcao fisica de raycast
   }//click do player
	
	}//update
}
