using UnityEngine;
using System.Collections;

[System.Serializable]
public class liberarlevel : MonoBehaviour {
	
	/// <summary>
	/// Hides the next-level button for 20 seconds and then shows it again.
	/// </summary>
	public IEnumerator Start () {
	
	//liberando manualmente o botao desativado do próximo level
	transform.renderer.enabled=false;
	
	yield return new WaitForSeconds(20);
	
	  transform.renderer.enabled=true;
	
	}

	public void Update () {
		
	}
}
