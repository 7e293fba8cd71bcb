/*
 * Starts on the intro camera with the game-over renderer hidden. After tempoAniIntro seconds it
 * disables the intro camera and enables the main camera.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class cameraSwitch3 : MonoBehaviour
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
		// The wait is counted from Start, so the intro length runs from when this object starts.
		yield return new WaitForSeconds(tempoAniIntro);
		cameraMain.camera.active = true;
		cameraIntro.camera.active = false;
	}
	
	public virtual void Main (  )
	{
	}
}
