using UnityEngine;

/// <summary>
/// Scene loader: danoHeroi and fimGame send it "CarregarFase" with the name of the scene to load.
/// </summary>
[System.Serializable]
public class sceneLoader : MonoBehaviour {

	//carrega a cena pedida...
	public void CarregarFase (string nome) {
		Application.LoadLevel(nome);
	}
}
