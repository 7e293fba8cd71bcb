/*
 * Drives a three-weapon gun whose current weapon is a PlayerPrefs string under the key "arma":
 * "pistola", "shootgun" or "mp5". Start registers the fire and reload clips on each hand object.
 * SetTriggerState fires on press, and FixedUpdate keeps calling FireBullet while the trigger is
 * held. FireBullet limits the rate with shotInterval. Reload refills the ammo and clears
 * podeAtirar, which blocks shots until permitirAtirar sets it back.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[AddComponentMenu("ControlFreak-Demos-JS/GunJS")]
public class GunJS : MonoBehaviour {

	public AudioClip shotSound;
	public AudioClip shootgunSound;
	public AudioClip acwr;
	public AudioClip emptySound;
	public AudioClip reloadSound;
	
	private bool isFiring = false;
	public float shotInterval = 0.175f;
	private float lastShotTime;
	public bool unlimitedAmmo = false;
	public int bulletCapacity = 60;
	public int bulletCount = 60;
	public Transform projectileOrigin;
	public ParticleSystem muzzlePistolaObject;
	public ParticleSystem muzzleMP5Object;
	public ParticleSystem muzzleShotgunObject;
	public GameObject reloadImage;
	public UnityEngine.UI.Text contadorBalaTexto;
	public GameObject maoArma;
	public GameObject maoShootgun;
	public GameObject maoMP5;
	public AnimationClip atirarAni;
	public AnimationClip reloadAni;
	public bool podeAtirar = true;
	public AnimationClip atirarShootgun;
	public AnimationClip reloadShootgun;
	public AnimationClip atirarMP5;
	public AnimationClip reloadMP5;
	public GameObject bulletPref;
	public GameObject shootgunBullet;
	public GameObject posicaoBala;

	public virtual void Start() {
		// Every Start resets the stored choice to the pistol, whatever was saved before.
		PlayerPrefs.SetString("arma", "pistola");
		// The names registered here are the exact strings later passed to Play, Stop and the
		// indexer, so both sides must match.
		maoArma.animation.AddClip(atirarAni, "atirar");
		maoArma.animation.AddClip(reloadAni, "reload");
		maoShootgun.animation.AddClip(atirarShootgun, "atirarShootgun");
		maoShootgun.animation.AddClip(reloadShootgun, "reloadShootgun");
		maoMP5.animation.AddClip(atirarMP5, "atirarMP5");
		maoMP5.animation.AddClip(reloadMP5, "reloadMP5");
		maoArma.animation.Play("atirar");
		isFiring = false;
	}
	
	/// <summary>
	/// Only a change of state acts: a press fires at once instead of waiting for the next fixed
	/// step, and repeated true calls do nothing.
	/// </summary>
	public virtual void SetTriggerState(bool fire) {
		if (fire != isFiring) {
			isFiring = fire;
			if (fire) FireBullet();
		}
	}
	
	public virtual void FixedUpdate() {
		// With a 0.02 s fixed step and a 0.175 s interval, the first step to pass the gate is the
		// ninth (0.18 s).
		if (isFiring) FireBullet();
	}
	
	public virtual void Reload() {
		bulletCount = bulletCapacity;
		reloadImage.gameObject.SetActive(false);
		contadorBalaTexto.text = bulletCount.ToString() + "/20";
		// Without an AudioSource or a reload clip, the ammo is still refilled, but no animation
		// plays and podeAtirar is left unchanged.
		if (audio != null && reloadSound != null) {
			if (PlayerPrefs.GetString("arma") == "pistola") {
				podeAtirar = false;
				maoArma.animation["reload"].speed = 1.5f;
				maoArma.animation.Play("reload");
				maoShootgun.animation.Play("reloadShootgun");
				// Each reload starts its own coroutine, so an earlier one can set podeAtirar back
				// to true before a later reload finishes.
				StartCoroutine(permitirAtirar());
				audio.loop = false;
				audio.PlayOneShot(reloadSound);
			}
			if (PlayerPrefs.GetString("arma") == "shootgun") {
				podeAtirar = false;
				maoShootgun.animation["reloadShootgun"].speed = 1.5f;
				maoShootgun.animation.Play("reloadShootgun");
				StartCoroutine(permitirAtirar());
				audio.loop = false;
				audio.PlayOneShot(reloadSound);
			}
			if (PlayerPrefs.GetString("arma") == "mp5") {
				podeAtirar = false;
				maoMP5.animation["reloadMP5"].speed = 1.5f;
				maoMP5.animation.Play("reloadMP5");
				StartCoroutine(permitirAtirar());
				audio.loop = false;
				audio.PlayOneShot(reloadSound);
			}
		}
	}
	
	public virtual void FireBullet() {
		// The gate runs before the ammo check, so it also limits the empty sound, and lastShotTime
		// advances even while firing is blocked.
		if ((Time.time - lastShotTime) >= shotInterval) {
			lastShotTime = Time.time;
	        if (unlimitedAmmo || bulletCount > 0) {
				// While podeAtirar is false, no round is spent and nothing spawns, but the label
				// is still rewritten.
				if (!unlimitedAmmo && podeAtirar) bulletCount--;
				contadorBalaTexto.text = bulletCount.ToString() + "/20";
				// projectileOrigin only gates the shot; bullets spawn at posicaoBala.
				if (projectileOrigin != null && podeAtirar) {
					if (PlayerPrefs.GetString("arma") == "pistola") {
						maoArma.animation.Stop("atirar");
						maoArma.animation.Play("atirar");
						muzzle();
						Instantiate(bulletPref, posicaoBala.transform.position, posicaoBala.transform.rotation);
					}
					if (PlayerPrefs.GetString("arma") == "shootgun") {
						// shotInterval keeps the last value set here, so after using the MP5 the
						// pistol also fires every 0.1 s.
						shotInterval = 0.35f;
						maoShootgun.animation.Stop("atirarShootgun");
						maoShootgun.animation.Play("atirarShootgun");
						muzzleShootgun();
						Instantiate(shootgunBullet, posicaoBala.transform.position, posicaoBala.transform.rotation);
					}
					if (PlayerPrefs.GetString("arma") == "mp5") {
						shotInterval = 0.1f;
						maoMP5.animation.Stop("atirarMP5");
						maoMP5.animation.Play("atirarMP5");
						muzzleMP5();
						Instantiate(bulletPref, posicaoBala.transform.position, posicaoBala.transform.rotation);
					}
					if (audio != null && shotSound != null && PlayerPrefs.GetString("arma") == "pistola") {
						audio.loop = false;
						audio.PlayOneShot(shotSound);
					}
					if (audio != null && shootgunSound != null && PlayerPrefs.GetString("arma") == "shootgun") {
						audio.loop = false;
						audio.PlayOneShot(shootgunSound);
					}
					if (audio != null && acwr != null && PlayerPrefs.GetString("arma") == "mp5") {
						audio.loop = false;
						audio.PlayOneShot(acwr);
					}
				}
			}
			else {
				// Only reached with finite ammo at zero; it shows the reload prompt.
				reloadImage.gameObject.SetActive(true);
				if (audio != null && emptySound != null) {
					audio.loop = false;
					audio.PlayOneShot(emptySound);
				}
			}
			
		}
	}

	public virtual void muzzle() {
    	muzzlePistolaObject.Play();
  	}

	public virtual void muzzleShootgun() {
    	muzzleShotgunObject.Play();
  	}

	public virtual void muzzleMP5() {
    	muzzleMP5Object.Play();
  	}
	
	public virtual IEnumerator permitirAtirar() {
		// A delay of 1.75 s, measured from the moment Reload started this coroutine.
		yield return new WaitForSeconds(1.75f);
		podeAtirar = true;
	}

	public virtual void Main() {}
}
