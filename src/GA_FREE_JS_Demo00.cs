/*
 * Plays a short intro, then loads the next scene. Awake turns off GUIAnimSystemFREE's automatic
 * animation while this component is enabled. Start then runs ShowText, which moves a named panel
 * in, holds it for three seconds, moves it out and loads the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


////////////////////////////////////////////////////////////////////////
// Define Class GA_FREE_JS_Demo00 ...
////////////////////////////////////////////////////////////////////////


[System.Serializable]
public class GA_FREE_JS_Demo00 : MonoBehaviour
{
    public virtual void Awake()
    {
        if(enabled)
            GUIAnimSystemFREE.Instance.m_AutoAnimation = false;  
            
    }
    
    public virtual void Start()
    {
       StartCoroutine(ShowText(1.0f));
    }
        
    
    public virtual void Update()
    {
    
    }
    
    public virtual IEnumerator ShowText(float Delay)
    {
        GameObject go = GameObject.Find("Panel (Middle Center)");
        // Find returns null when no object has this name; the animations are then skipped, but the
        // scene still loads.
        if(go)
            GUIAnimSystemFREE.Instance.MoveIn(go.transform,true);
            
        yield return new WaitForSeconds(3);
    
        if(go)
            GUIAnimSystemFREE.Instance.MoveOut(go.transform,true);
   
        // Start passes a Delay of 1.0, so this waits 0.5 seconds before the scene changes.
        yield return new WaitForSeconds(Delay / 2);
        
        Application.LoadLevel("GA FREE JS - Demo00 (960x600px)");
    }
}
