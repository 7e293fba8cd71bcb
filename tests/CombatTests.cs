using UnityEngine;
using Xunit;

/// <summary>The gun, bullets, keys, cameras, the hero's and the enemies' damage.</summary>
public class CombatTests : Cena
{
	/// <summary>
	/// Builds a gun that is ready to fire. Awake and Start only run inside an engine frame, so one
	/// second is run before the gun is returned.
	/// </summary>
	GunJS Gun()
	{
		var gun = Script<GunJS>("gun");
		gun.gameObject.AddComponent<AudioSource>();
		// Set before Fill, which only fills null fields. These stay prefabs outside the scene, so
		// each shot's copy is counted as "bullet(Clone)" or "shell(Clone)".
		gun.bulletPref = Engine.Prefab(Obj("bullet"));
		gun.shootgunBullet = Engine.Prefab(Obj("shell"));
		Fill(gun);
		// The hands need an Animation because the tests read the "atirar" and "reload" states on
		// them.
		foreach (GameObject hand in new[] { gun.maoArma, gun.maoShootgun, gun.maoMP5 }) hand.AddComponent<Animation>();
		Engine.Run(1);
		return gun;
	}

	[Fact]
	public void TriggerFiresAtOnceAndKeepsFiringPerIntervalWhileHeld()
	{
		GunJS gun = Gun();
		// The first shot comes from SetTriggerState itself, with no frame run, so its clone and
		// sound are already there.
		gun.SetTriggerState(true);
		Assert.Equal(1, Count("bullet(Clone)"));
		Assert.Equal("59/20", gun.contadorBalaTexto.text);
		Assert.True(gun.maoArma.animation.IsPlaying("atirar"));
		Assert.True(gun.muzzlePistolaObject.isPlaying);
		Assert.Equal(gun.shotSound, gun.audio.played[0]);

		// 0.175 s apart on a 0.02 s frame: a shot every 9 frames.
		Engine.Run(1);
		// The one second holds 50 frames, and at one shot per 9 frames that gives 5 more shots, 6
		// with the first.
		Assert.Equal(6, Count("bullet(Clone)"));
		gun.SetTriggerState(false);
		Engine.Run(1);
		// Once the trigger is released, a further second adds no shot.
		Assert.Equal(6, Count("bullet(Clone)"));
	}

	[Theory]
	[InlineData("shootgun", "shell(Clone)", 0.35f)]
	[InlineData("mp5", "bullet(Clone)", 0.1f)]
	public void ArmaPicksBulletSoundAndInterval(string arma, string bullet, float interval)
	{
		GunJS gun = Gun();
		// The "arma" pref is read when the trigger is pulled, so it is set after the gun has
		// started.
		PlayerPrefs.SetString("arma", arma);
		gun.SetTriggerState(true);
		Assert.Equal(1, Count(bullet));
		// Compared exactly as floats, so shotInterval must hold these very values.
		Assert.Equal(interval, gun.shotInterval);
		Assert.Equal(arma == "mp5" ? gun.acwr : gun.shootgunSound, gun.audio.played[0]);
		Assert.True((arma == "mp5" ? gun.muzzleMP5Object : gun.muzzleShotgunObject).isPlaying);
	}

	[Fact]
	public void EmptyGunShowsReloadPromptAndReloadBlocksFiring()
	{
		GunJS gun = Gun();
		gun.bulletCount = 0;
		// Hidden first, so the assertion below proves the empty click showed it.
		gun.reloadImage.SetActive(false);
		gun.SetTriggerState(true);
		Assert.True(gun.reloadImage.activeSelf);
		Assert.Equal(gun.emptySound, gun.audio.played[0]);
		Assert.Equal(0, Count("bullet(Clone)"));
		gun.SetTriggerState(false);

		// Reload refills the count to 60 and starts the hand's "reload" state at speed 1.5.
		gun.Reload();
		Assert.Equal("60/20", gun.contadorBalaTexto.text);
		Assert.False(gun.reloadImage.activeSelf);
		Assert.True(gun.maoArma.animation.IsPlaying("reload"));
		Assert.Equal(1.5f, gun.maoArma.animation["reload"].speed);
		Engine.Run(1);
		gun.SetTriggerState(true);
		gun.SetTriggerState(false);
		// One second after Reload, the trigger still fires nothing and the count stays 60. After a
		// second more it fires, so the block ends between 1 and 2 seconds after the reload.
		Assert.Equal(0, Count("bullet(Clone)"));
		Assert.Equal(60, gun.bulletCount);
		Engine.Run(1);
		gun.SetTriggerState(true);
		Assert.Equal(1, Count("bullet(Clone)"));
	}

	/// <summary>
	/// Works for bala, bala2 and balainimigo, which share a posicaoColider field but no common
	/// type, hence the reflection. The Rigidbody makes the stub move the bullet by its velocity
	/// each frame. Parenting the point keeps it at a fixed offset from the bullet.
	/// </summary>
	static GameObject Bullet<T>(out T script) where T : Component, new()
	{
		script = Fill(Script<T>("bala"));
		script.gameObject.AddComponent<Rigidbody>();
		GameObject point = (GameObject)script.GetType().GetField("posicaoColider").GetValue(script);
		point.transform.SetParent(script.transform);
		return script.gameObject;
	}

	static void Prefabs(params GameObject[] prefabs)
	{
		foreach (GameObject prefab in prefabs) Engine.Prefab(prefab);
	}

	[Fact]
	public void BalaFliesAlongItsFacingAndLeavesAHoleInWalls()
	{
		GameObject bullet = Bullet(out bala b);
		Prefabs(b.buracoParede, b.bulletImpact, b.bulletImpactMadeira, b.sangue);
		// A quarter turn about y. Through the stub's quaternion product, forward (0,0,1) gives tx
		// = 1.414 and thus (0.7071 × 1.414, 0, 1 − 0.7071 × 1.414) = (1, 0, 0), so the bullet
		// flies along x.
		bullet.transform.rotation = new Quaternion(0, 0.70710678f, 0, 0.70710678f);
		Engine.Run(1);
		// 50 units along x after one second; z stays at 0.
		Assert.Equal(50, b.posicaoColider.transform.position.x, 1);
		Assert.Equal(0, bullet.transform.position.z, 1);

		// A wall tagged "parede" removes the bullet at the end of the next frame. It leaves one
		// hole at the bullet's x of 50 and one impact.
		Engine.Collide(bullet, Obj("wall", "parede"));
		Engine.Run(0.02f);
		Assert.False(bullet);
		GameObject hole = GameObject.Find("buracoParede(Clone)");
		Assert.Equal(50, hole.transform.position.x, 1);
		Assert.Equal(1, Count("bulletImpact(Clone)"));

		bullet = Bullet(out b);
		// Wood tagged "madeira" gives the wood impact, and the hole count stays at the first
		// wall's single hole.
		Engine.Collide(bullet, Obj("door", "madeira"));
		Engine.Run(0.02f);
		Assert.Equal(1, Count("bulletImpactMadeira(Clone)"));
		Assert.Equal(1, Count("buracoParede(Clone)"));
	}

	[Fact]
	public void BalaBleedsOnHeadsAndGoesAfterTwoSeconds()
	{
		GameObject bullet = Bullet(out bala b);
		Prefabs(b.sangue);
		// Sent before any frame has run the bullet's Start. The bullet is still there 0.9 s after
		// the head hit and gone by 1.1 s.
		Engine.Trigger(bullet, Obj("head", "cabeca"));
		Engine.Run(0.9f);
		Assert.Equal(1, Count("sangue(Clone)"));
		Assert.True(bullet);
		Engine.Run(0.2f);
		Assert.False(bullet);

		bullet = Bullet(out b);
		// With no hit, it lives past 1.9 s and is gone by 2.1 s.
		Engine.Run(1.9f);
		Assert.True(bullet);
		Engine.Run(0.2f);
		Assert.False(bullet);
	}

	[Fact]
	public void Bala2IsFasterAndGoesWithItsBloodOnHeads()
	{
		GameObject bullet = Bullet(out bala2 b);
		Prefabs(b.sangue);
		Engine.Run(1);
		// No rotation, so it flies along z, 70 units in one second.
		Assert.Equal(70, bullet.transform.position.z, 1);
		Engine.Trigger(bullet, Obj("head", "cabeca"));
		Engine.Run(0.02f);
		Assert.Equal(1, Count("sangue(Clone)"));
		// Within 0.52 s of the head hit, both the bullet and its blood copy are gone.
		Engine.Run(0.5f);
		Assert.False(bullet);
		Assert.Equal(0, Count("sangue(Clone)"));
	}

	[Fact]
	public void EnemyBulletLeavesNoHoleAndFloorRemovesIt()
	{
		GameObject bullet = Bullet(out balainimigo b);
		Prefabs(b.buracoParede, b.bulletImpact);
		// An enemy bullet on a wall is removed with neither a hole nor an impact copy.
		Engine.Collide(bullet, Obj("wall", "parede"));
		Engine.Run(0.02f);
		Assert.False(bullet);
		Assert.Equal(0, Count("buracoParede(Clone)") + Count("bulletImpact(Clone)"));

		bullet = Bullet(out b);
		// A trigger with the floor, tagged "chao", also removes it at the end of the frame.
		Engine.Trigger(bullet, Obj("floor", "chao"));
		Engine.Run(0.02f);
		Assert.False(bullet);
	}

	[Fact]
	public void BulletJSAndHolesAreRemovedInTime()
	{
		BulletJS shot = Script<BulletJS>("shot");
		GameObject hole = Script<buracoParede>("hole").gameObject;
		// The shot lives past 4.9 s and is gone by 5.1 s. The hole, made at the same time, lasts
		// past 9.9 s and is gone by 10.1 s.
		Engine.Run(4.9f);
		Assert.True(shot);
		Engine.Run(0.2f);
		Assert.False(shot);
		Engine.Run(4.8f);
		Assert.True(hole);
		Engine.Run(0.2f);
		Assert.False(hole);

		shot = Script<BulletJS>("shot");
		// Any trigger, even with an untagged object, removes the shot at the end of the next
		// frame.
		Engine.Trigger(shot.gameObject, Obj("wall"));
		Engine.Run(0.02f);
		Assert.False(shot);
	}

	/// <summary>
	/// Called several times in one test, so it makes its own fresh scene. The pref starts two below
	/// the last key. The untagged enemy's trigger changes nothing, and the player's trigger raises
	/// the count to last − 1 without loading. The second key then loads the score scene inside
	/// Trigger, before any frame runs.
	/// </summary>
	static void Key<T>(int last, string scene) where T : MonoBehaviour, new()
	{
		NewScene();
		PlayerPrefs.SetInt("chave", last - 2);
		GameObject player = Obj("player", "Player");
		var key = Script<T>("chave");
		key.gameObject.AddComponent<AudioSource>();
		Engine.Trigger(key.gameObject, Obj("enemy"));
		Engine.Trigger(key.gameObject, player);
		Engine.Run(0.4f);
		Assert.False(key);
		Assert.Equal(last - 1, PlayerPrefs.GetInt("chave"));
		Assert.Equal("", Application.loadedLevelName);

		key = Script<T>("chave");
		key.gameObject.AddComponent<AudioSource>();
		Engine.Trigger(key.gameObject, player);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void TheLastKeyLoadsTheScoreScene()
	{
		// The last key is 5 for cadeado, 7 for cadeado2 and 10 for cadeado3.
		Key<cadeado>(5, "pontosFase1");
		Key<cadeado2>(7, "pontosFase2");
		Key<cadeado3>(10, "pontosFase3");
	}

	[Fact]
	public void KeysPastTheLastLoadNothing()
	{
		// Already at cadeado's last of 5, so the pickup goes to 6. It loads nothing but still
		// plays chaveSom.
		PlayerPrefs.SetInt("chave", 5);
		var key = Script<cadeado>("chave");
		key.gameObject.AddComponent<AudioSource>();
		Engine.Trigger(key.gameObject, Obj("player", "Player"));
		Engine.Run(0.4f);
		Assert.Equal(6, PlayerPrefs.GetInt("chave"));
		Assert.Equal("", Application.loadedLevelName);
		Assert.Equal(key.chaveSom, key.audio.played[0]);
	}

	[Fact]
	public void CameraFollowsTheTargetInXAndZ()
	{
		// After one frame the camera takes the target's x and z and keeps its own height: (0,10,0)
		// with a target at (3,1,4) gives (3,10,4).
		var follow = Script<cameraSegue>("camera");
		follow.transform.position = new Vector3(0, 10, 0);
		follow.target = Obj("hero").transform;
		follow.target.position = new Vector3(3, 1, 4);
		Engine.Run(0.02f);
		Assert.Equal(new Vector3(3, 10, 4), follow.transform.position);
	}

	[Fact]
	public void IntroCameraHandsOverToTheMainCamera()
	{
		var two = Fill(Script<cameraSwicth2>("two"));
		var three = Fill(Script<cameraSwitch3>("three"));
		// At 1 s both intro cameras are on and both main cameras off. At 3 s only the 2-second one
		// has switched, and at 5 s the 4-second one has too.
		two.tempoAniIntro = 2;
		three.tempoAniIntro = 4;
		foreach (GameObject camera in new[] { two.cameraMain, two.cameraIntro, three.cameraMain, three.cameraIntro }) camera.AddComponent<Camera>();
		Engine.Run(1);
		Assert.False(Shown(two.gameOver) || Shown(three.gameOver));
		Assert.True(two.cameraIntro.activeSelf && three.cameraIntro.activeSelf);
		Assert.False(two.cameraMain.activeSelf || three.cameraMain.activeSelf);
		Engine.Run(2);
		Assert.True(two.cameraMain.activeSelf);
		Assert.False(two.cameraIntro.activeSelf || three.cameraMain.activeSelf);
		Engine.Run(2);
		Assert.True(three.cameraMain.activeSelf);
	}

	[Fact]
	public void ABulletEndsTheGameAndLoadsMenu()
	{
		var player = Fill(Script<cameraSwitch>("player"));
		// The stub's Animation.Play starts nothing for a name with no clip, so both clips are
		// added for IsPlaying to come true.
		player.gameObject.AddComponent<Animation>().AddClip(new AnimationClip(), "Going_asleep");
		player.gameObject.AddComponent<AudioSource>();
		player.cameraMain.AddComponent<Camera>();
		player.cameraIntro.AddComponent<Camera>();
		player.cameraIntro.AddComponent<Animation>().AddClip(new AnimationClip(), "gameOver1");
		// By 11.1 s the intro has handed over to the main camera.
		Engine.Run(11.1f);
		Assert.True(player.cameraMain.activeSelf);

		// A "bala" trigger at once brings back the intro camera playing gameOver1 and hides the
		// main camera and save. It shows gameOver and puts the player to sleep. "menu" loads
		// between 2.9 and 3.0 s later.
		Engine.Trigger(player.gameObject, Obj("bala", "bala"));
		Assert.True(player.cameraIntro.activeSelf && player.cameraIntro.animation.IsPlaying("gameOver1"));
		Assert.False(player.cameraMain.activeSelf || Shown(player.save));
		Assert.True(Shown(player.gameOver) && player.animation.IsPlaying("Going_asleep"));
		Engine.Run(2.9f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.1f);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	/// <summary>Hits the hero with enemy bullets; the returned hero keeps its damage screen.</summary>
	static T Hero<T>(out GameObject screen) where T : MonoBehaviour, new()
	{
		// The three hero scripts share a telaDano field but no common type, hence the reflection.
		// One frame runs their Start.
		var hero = Fill(Script<T>("hero"));
		hero.gameObject.AddComponent<AudioSource>();
		screen = (GameObject)typeof(T).GetField("telaDano").GetValue(hero);
		Engine.Run(0.02f);
		return hero;
	}

	static void Hit(GameObject hero, int times)
	{
		// One "bala" object is reused for every hit; each Trigger is one hit.
		for (GameObject bullet = Obj("bala", "bala"); times > 0; times--) Engine.Trigger(hero, bullet);
	}

	/// <summary>
	/// Life starts at 100 and each hit takes one. The "vida" pref falls in bands: 89 life gives 5,
	/// 88 gives 4, 49 gives 3, 48 gives 2 and 10 gives 1. The damage screen shows below 5 and is
	/// hidden again within 0.3 s.
	/// </summary>
	[Theory]
	[InlineData(11, 5)]
	[InlineData(12, 4)]
	[InlineData(51, 3)]
	[InlineData(52, 2)]
	[InlineData(90, 1)]
	public void LifeStepsDownInBands(int hits, int hud)
	{
		danoHeroi2 hero = Hero<danoHeroi2>(out GameObject screen);
		Hit(hero.gameObject, hits);
		Assert.Equal(hud, PlayerPrefs.GetInt("vida"));
		Assert.Equal(100 - hits, hero.vida);
		Assert.Equal(hud < 5, Shown(screen));
		Engine.Run(0.3f);
		Assert.False(Shown(screen));
	}

	[Fact]
	public void HeroDiesOnceOnThe101stHit()
	{
		foreach (string scene in new[] { "pontosFase2", "pontosFase3" })
		{
			NewScene();
			PlayerPrefs.SetInt("chave", 4);
			MonoBehaviour hero = scene == "pontosFase2" ? Hero<danoHeroi2>(out _) : Hero<danoHeroi3>(out _);
			// Starting the hero sets "chave" back to 0 from the 4 stored above.
			Assert.Equal(0, PlayerPrefs.GetInt("chave"));
			// 100 hits load nothing. The 101st sets "vida" to 0 and loads the score scene at once,
			// and after 106 hits in all, 5 clips have been played.
			Hit(hero.gameObject, 100);
			Assert.Equal("", Application.loadedLevelName);
			Hit(hero.gameObject, 1);
			Assert.Equal(0, PlayerPrefs.GetInt("vida"));
			Assert.Equal(scene, Application.loadedLevelName);
			Hit(hero.gameObject, 5);
			Assert.Equal(5, hero.audio.played.Count);
		}
	}

	[Fact]
	public void The101stHitShowsTheEndScreenAndLoadsGameover()
	{
		danoHeroi hero = Hero<danoHeroi>(out GameObject screen);
		// Added here because the hero sends its scene request to this object.
		hero.sceneLoader.AddComponent<sceneLoader>();
		Hit(hero.gameObject, 12);
		Assert.False(Shown(hero.l100));
		// After 12 hits, l100 is hidden and l80 and the damage screen are shown.
		Assert.True(Shown(hero.l80) && Shown(screen));
		Hit(hero.gameObject, 89);
		Engine.Run(1);
		Assert.True(hero.accomplished.activeSelf);
		Assert.False(hero.controles.activeSelf);
		Hit(hero.gameObject, 1);
		// After 101 hits and one second, accomplished is on and controles off. Nothing loads until
		// after 2.9 s from the 101st hit, and "gameover" is loaded by 3.1 s.
		Engine.Run(1.9f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("gameover", Application.loadedLevelName);
		Assert.Equal(5, hero.audio.played.Count);
	}

	[Fact]
	public void EnemiesDieOnceAndMoveTheObjectives()
	{
		var objectives = GameObject.Find("Main Camera").AddComponent<controladorObjetivos>();
		(objectives.objetivo, objectives.qtdInimigos) = (1, 2);
		objectives.contadorInimigosTexto = Obj("contador").AddComponent<UnityEngine.UI.Text>();
		// Stored as 7, yet it reads 0 after the first hit, so the kill count starts afresh.
		PlayerPrefs.SetInt("qtdInimigos", 7);
		GameObject corpse = Engine.Prefab(Obj("corpo"));
		corpse.AddComponent<destroiInimigo>();
		danoInimigo[] enemies = { Script<danoInimigo>("a"), Script<danoInimigo>("b"), Script<danoInimigo>("c") };
		foreach (danoInimigo enemy in enemies) enemy.inimigoMorto = corpse;
		Hero<danoHeroi2>(out _);
		// A pistol bullet, tagged "balaPlayer", kills on the third hit; one shotgun shell, tagged
		// "bala_shotgun", kills outright.
		GameObject pistol = Obj("bala", "balaPlayer"), shotgun = Obj("shell", "bala_shotgun");

		Engine.Trigger(enemies[0].gameObject, pistol);
		Assert.Equal(0, PlayerPrefs.GetInt("qtdInimigos"));
		Engine.Trigger(enemies[0].gameObject, pistol);
		Engine.Trigger(enemies[0].gameObject, pistol);
		Assert.Equal(1, PlayerPrefs.GetInt("qtdInimigos"));
		// The first kill shows "1/2", which is below qtdInimigos of 2, so the objective stays 1.
		Assert.Equal("1/2", objectives.contadorInimigosTexto.text);
		Assert.Equal(1, PlayerPrefs.GetInt("objetivo"));

		Engine.Trigger(enemies[1].gameObject, shotgun);
		Assert.Equal("2/2", objectives.contadorInimigosTexto.text);
		// The second kill reaches 2/2 and moves the objective to 2.
		Assert.Equal(2, PlayerPrefs.GetInt("objetivo"));
		Engine.Trigger(enemies[2].gameObject, shotgun);
		Assert.Equal(3, PlayerPrefs.GetInt("qtdInimigos"));
		// With the objective now 2, the third kill raises the pref to 3 but leaves the text at
		// 2/2.
		Assert.Equal("2/2", objectives.contadorInimigosTexto.text);

		Engine.Run(0.02f);
		// The dead enemies go at the end of the next frame, each leaving one corpse copy.
		// destroiInimigo removes the corpses within 8 seconds.
		Assert.DoesNotContain(enemies, enemy => enemy);
		Assert.Equal(3, Count("corpo(Clone)"));
		Engine.Run(8);
		Assert.Equal(0, Count("corpo(Clone)"));
	}
}
