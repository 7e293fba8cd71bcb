/*
 * Removes its own GameObject once more than maxLifetime seconds have accumulated across fixed
 * steps, or as soon as it enters any trigger collider.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("ControlFreak-Demos-JS/BulletJS")]
public class BulletJS : MonoBehaviour {

	private GunJS gun;
	public float maxLifetime = 5;
	private float lifetime;

	public virtual void Init(GunJS gun) {
		this.gun = gun;
		lifetime = 0;
	}
	
	public virtual void FixedUpdate() {
		lifetime += Time.deltaTime;
		if (lifetime > maxLifetime) {
			Destroy(gameObject);
		}
	}
	
	public virtual void OnTriggerEnter(Collider objectHit) {
		Destroy(gameObject);
	}

	public virtual void Main() {}
}
