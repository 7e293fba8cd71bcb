/*
 * Hides the game-over renderer and shows the intro camera. After tempoAniIntro seconds it turns
 * the intro camera off and the main camera on.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class cameraSwicth2 : MonoBehaviour
{
	public GameObject save;
	public GameObject gameOver;
	public GameObject cameraMain;
	public GameObject cameraIntro;
	public int tempoAniIntro;
	
	public virtual void Start ()
	{
		gameOver.transform.renderer.enabled = false;
		cameraMain.camera.active = false;
		cameraIntro.camera.active = true;
		StartCoroutine(animacao());
	}
	
	public virtual IEnumerator animacao (  )
	{
		// tempoAniIntro is an int, so this delay comes in whole seconds.
		yield return new WaitForSeconds(tempoAniIntro);
		cameraMain.camera.active = true;
		cameraIntro.camera.active = false;
	}
	
	public virtual void Main (  )
	{
	}
}
