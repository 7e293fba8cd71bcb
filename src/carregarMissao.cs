/*
 * Reads the saved "missao" number and starts loading scene "cenario1" through "cenario4"
 * asynchronously. Any other value, including the 0 returned when nothing is saved, loads nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class carregarMissao : MonoBehaviour
{
	public virtual void Start ()
	{
		if (PlayerPrefs.GetInt("missao") == 1){
			Application.LoadLevelAsync("cenario1");
		}
		if (PlayerPrefs.GetInt("missao") == 2){
			Application.LoadLevelAsync("cenario2");
		}
		if (PlayerPrefs.GetInt("missao") == 3){
			Application.LoadLevelAsync("cenario3");
		}
		if (PlayerPrefs.GetInt("missao") == 4){
			Application.LoadLevelAsync("cenario4");
		}
	}
	
	public virtual void Main (  )
	{
	}
}
