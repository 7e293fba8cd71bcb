/*
 * Follows the target's x and z in LateUpdate while keeping this object's own height.
 */
using System;
using UnityEngine;

[Serializable]
public class cameraSegue : MonoBehaviour
{
	public Transform target;
	
	public virtual void LateUpdate ()
	{
		transform.position = new Vector3(target.position.x, transform.position.y, target.position.z);
	}
	
	public virtual void Main (  )
	{
	}
}
