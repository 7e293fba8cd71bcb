/*
 * Returns to the level menu: menu plays the shot sound, shows the loading object, and menuAux
 * waits two seconds before asking the scene loader object to load MenuFases.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class fimGame : MonoBehaviour {

	public AudioClip select;
	public GameObject loading;
	public AudioClip audioTiro;
	public GameObject sceneLoader;

	public void Start () {
	
	}

	//funcao para voltar ao menu de fases
	public void menu () {
		audio.PlayOneShot(audioTiro);
		loading.gameObject.SetActive(true);
		StartCoroutine(menuAux());
	}

	public IEnumerator menuAux () {
		yield return new WaitForSeconds(2);
		carregarFase("MenuFases");
	}

	public void carregarFase (string nome) {
		sceneLoader.SendMessage("CarregarFase", nome, SendMessageOptions.DontRequireReceiver);
	}
}
