/*
 * Shows one of two promotion panels until the player clicks download or close. The choice is
 * stored in the "crossAds" preference, which keeps the panels hidden afterwards.
 */
using System;
using UnityEngine;

[Serializable]
public class crossAds : MonoBehaviour
{
	public GameObject pw;
	public GameObject rally;
	public int indice;

	
	public virtual void Start ()
	{
		// The int Range leaves out its upper bound, so indice falls in 0..99. Values up to 50 pick
		// pw, which gives 51 chances in 100.
		indice = UnityEngine.Random.Range(0,100);
	}
	
	public virtual void Update ()
	{
		// The chosen panel is re-activated every frame for as long as the stored value is exactly
		// "false".
		if (PlayerPrefs.GetString("crossAds") == "false"){
			if(indice <= 50) {
				pw.gameObject.SetActive(true);
			} else {
				rally.gameObject.SetActive(true);
			}
		}
		
		if(Input.GetMouseButtonDown(0)) {
			RaycastHit hit = new RaycastHit();
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit)) {
				if(hit.transform.tag == "baixar"){
					if(indice <= 50) {
						PlayerPrefs.SetString("crossAds","true");
						this.pw.gameObject.SetActive(false);
						Application.OpenURL("market://details?id=com.example.car.racing");
					} else {
						PlayerPrefs.SetString("crossAds","true");
						this.rally.gameObject.SetActive(false);
						Application.OpenURL("market://details?id=com.example.rally.racing");
					}
				}
				
				if(hit.transform.tag == "fecharAds"){
					pw.gameObject.SetActive(false);
					rally.gameObject.SetActive(false);
					PlayerPrefs.SetString("crossAds","true");
				}
			}
		}
	}
	
	public virtual void Main (  )
	{
	}
}
