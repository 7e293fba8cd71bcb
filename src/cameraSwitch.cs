/*
 * Shows the intro camera for a fixed 11 seconds and then the main camera. A trigger hit from an
 * object tagged "bala" starts the game-over sequence and returns to "menu" 3 seconds later.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class cameraSwitch : MonoBehaviour
{
	public GameObject save;	
	public GameObject gameOver;
	public GameObject cameraMain;
	public GameObject cameraIntro;
	
	public virtual void Start ()
	{
		gameOver.transform.renderer.enabled = false;
		cameraMain.camera.active = false;
		cameraIntro.camera.active = true;
		StartCoroutine(animacao());
	}
	
	public virtual IEnumerator animacao (  )
	{
		yield return new WaitForSeconds(11);
		cameraMain.camera.active = true;
		cameraIntro.camera.active = false;
	}
	
	public virtual IEnumerator fimGame (  )
	{
		yield return new WaitForSeconds(3);
		Application.LoadLevel("menu");
	}
	
	public virtual void OnTriggerEnter ( Collider other  )
	{
		if(other.tag == "bala") {
			// Plays the death pose on this object and reuses the intro camera for its "gameOver1"
			// animation. It then hides the save object and shows the game-over object.
			animation.Play("Going_asleep");
			cameraIntro.camera.active = true;
			cameraMain.camera.active = false;
			cameraIntro.animation.Play("gameOver1");
			audio.Play();
			save.transform.renderer.enabled = false;
			gameOver.transform.renderer.enabled = true;
			StartCoroutine(fimGame());
		}
	}
	
	public virtual void Main (  )
	{
	}
}
