using UnityEngine;

/// <summary>
/// Objectives controller of the phase, on "Main Camera". Objectives 1, 3 and 5 are the kill
/// objectives: danoInimigo calls atualizarStatus after each kill counted in "qtdInimigos".
/// </summary>
[System.Serializable]
public class controladorObjetivos : MonoBehaviour {

	//inimigos a matar
	public int qtdInimigos = 50;
	//objetivo atual da fase
	public int objetivo;
	public UnityEngine.UI.Text contadorInimigosTexto;

		public void Start (){
		
		PlayerPrefs.SetInt("objetivo",objetivo);
		}
		
		//funcao chamada a cada inimigo morto...
		public void atualizarStatus (){
		
		int mortos=PlayerPrefs.GetInt("qtdInimigos");
		contadorInimigosTexto.text = mortos.ToString() + "/" + qtdInimigos.ToString();
		
		// Once all the enemies are dead, the phase moves to its next objective.
		if(mortos>=qtdInimigos){
			objetivo++;
			PlayerPrefs.SetInt("objetivo",objetivo);
		}
		}
}
