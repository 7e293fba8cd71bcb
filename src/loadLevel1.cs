/*
 * Begins loading scene cenario1 asynchronously when this component starts.
 */
using UnityEngine;

[System.Serializable]
public class loadLevel1 : MonoBehaviour {

	public void Start () {
	 
	 Application.LoadLevelAsync("cenario1");
	
	}

	public void Update () {
		

	}
}
