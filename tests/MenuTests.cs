/*
 * Tests drive the game's menu and scene scripts through the scene harness inherited from Cena.
 * Each test builds game objects and components, advances the clock with Engine.Run, simulates
 * clicks, then checks PlayerPrefs keys, the loaded level name, the store page opened and which
 * objects are active, spawned or destroyed. LanguageMenu, Ads, MissionMenus and StageMenu build
 * shared setups for several tests. MissionMenus must run before Spawn, because it fills the m1 to
 * loader fields that Spawn instantiates. Timed checks bracket each delay with two runs, such as
 * 1.9 s and then 0.2 s around a two-second wait.
 */
using UnityEngine;
using Xunit;

/// <summary>The menus, the loaders and the small scene scripts.</summary>
public class MenuTests : Cena
{
	[Fact]
	public void FlagStoresLanguageSpawnsItsMenuAndRemovesThePicker()
	{
		PlayerPrefs.SetInt("provisorio", 3);
		var picker = Script<lingua>("lingua");
		picker.menuPor = Engine.Prefab(Obj("menuPor"));
		picker.menuEsp = Engine.Prefab(Obj("menuEsp"));
		picker.menuEng = Engine.Prefab(Obj("menuEng"));
		Fill(picker).crossPromotion.SetActive(false);
		// A z of 7 gives a distinct position that the spawned Spanish menu must take from posicao.
		picker.posicao.transform.position = new Vector3(0, 0, 7);
		// The flag is tagged espanhol, the value the picker must store under "lingua" and the one
		// that selects menuEsp rather than the other two prefabs.
		GameObject flag = Obj("flag", "espanhol", picker.gameObject);
		Engine.Run(0.1f);
		Assert.Equal(3, PlayerPrefs.GetInt("refem"));

		// Clicking nothing keeps the picker alive and stores no language; GetString returns "" for
		// a missing key.
		Click(null);
		Assert.True(picker);
		Assert.Equal("", PlayerPrefs.GetString("lingua"));

		Click(flag);
		Assert.Equal("espanhol", PlayerPrefs.GetString("lingua"));
		Assert.Equal(7, GameObject.Find("menuEsp(Clone)").transform.position.z);
		Assert.Null(GameObject.Find("menuEng(Clone)"));
		Assert.True(picker.crossPromotion.activeSelf);
		// Unity's bool conversion of a destroyed object is false, so this checks that the picker
		// removed itself.
		Assert.False(picker);
	}

	/// <summary>
	/// A cross_promotion object is created before the run because the test never assigns
	/// menu.cross, yet JogarHidesCrossPromotionAndSpawnsMissionMenu reads it.
	/// </summary>
	escolha_Fase_lingua LanguageMenu()
	{
		Obj("cross_promotion");
		var menu = Script<escolha_Fase_lingua>("menuEng");
		menu.m1p = Engine.Prefab(Obj("m1"));
		Engine.Run(0.1f);
		return menu;
	}

	[Fact]
	public void JogarHidesCrossPromotionAndSpawnsMissionMenu()
	{
		escolha_Fase_lingua menu = LanguageMenu();
		Click(Obj("jogar", "jogar", menu.gameObject));
		Assert.False(menu.cross.activeSelf);
		Assert.Equal("false", PlayerPrefs.GetString("crossAds"));
		Assert.NotNull(GameObject.Find("m1(Clone)"));
		Assert.False(menu);
	}

	[Fact]
	public void CreditOpensTheStorePage()
	{
		escolha_Fase_lingua menu = LanguageMenu();
		Click(Obj("credit", "credit", menu.gameObject));
		Assert.Equal("market://details?id=com.example.gameone", Engine.openedURL);
		// Credit only opens the store page and spawns no mission menu.
		Assert.Null(GameObject.Find("m1(Clone)"));
	}

	/// <summary>
	/// Stores the given "crossAds" value, then builds the ads object with both panels hidden, so
	/// only the first run decides which panel shows.
	/// </summary>
	crossAds Ads(string stored)
	{
		PlayerPrefs.SetString("crossAds", stored);
		var ads = Fill(Script<crossAds>("cross_promotion"));
		ads.pw.SetActive(false);
		ads.rally.SetActive(false);
		Engine.Run(0.1f);
		return ads;
	}

	[Fact]
	public void OneAdShowsUntilBaixarOpensItsPage()
	{
		crossAds ads = Ads("false");
		// indice picks the ad: a value up to 50 shows pw, above 50 shows rally, and the expected
		// store page follows the same split.
		bool pw = ads.indice <= 50;
		Assert.Equal(pw, ads.pw.activeSelf);
		Assert.Equal(!pw, ads.rally.activeSelf);

		Click(Obj("baixar", "baixar"));
		Assert.Equal("true", PlayerPrefs.GetString("crossAds"));
		Assert.False(ads.pw.activeSelf || ads.rally.activeSelf);
		Assert.Equal(pw ? "market://details?id=com.example.car.racing" : "market://details?id=com.example.rally.racing", Engine.openedURL);
	}

	[Fact]
	public void FecharAdsHidesBothAndNoAdShowsOnceStoredTrue()
	{
		crossAds ads = Ads("false");
		Click(Obj("fechar", "fecharAds"));
		Assert.Equal("true", PlayerPrefs.GetString("crossAds"));
		Assert.False(ads.pw.activeSelf || ads.rally.activeSelf);
		// Closing sets the flag to "true" and hides both panels without opening any page.
		Assert.Null(Engine.openedURL);

		NewScene();
		// After a fresh scene, an empty stored value also keeps both panels hidden, unlike the
		// "false" case above.
		ads = Ads("");
		Assert.False(ads.pw.activeSelf || ads.rally.activeSelf);
	}

	/// <summary>
	/// Filled by MissionMenus so that tests can spawn menus and reach their scripts.
	/// </summary>
	GameObject m1, m2, m3, m4, loader;

	/// <summary>The mission menus and the loader as prefabs; buttons are named after their tags.</summary>
	void MissionMenus()
	{
		(m1, m2, m3, m4, loader) = (Obj("m1"), Obj("m2"), Obj("m3"), Obj("m4"), Obj("carregar"));
		// Each mission script gets the neighbouring menus and the loader, so m1 to m4 form a chain
		// browsed with nextM and voltar.
		loader.AddComponent<carregarMissao>();
		var one = m1.AddComponent<missao1>();
		(one.m2, one.carregar) = (m2, loader);
		var two = m2.AddComponent<missao2>();
		(two.m1, two.m3, two.carregar) = (m1, m3, loader);
		var three = m3.AddComponent<missao3>();
		(three.m2, three.m4, three.carregar) = (m2, m4, loader);
		(three.play, three.m3b, three.m3o) = (Obj("jogarM", "jogarM", m3), Obj("m3b", "Untagged", m3), Obj("m3o", "Untagged", m3));
		var four = m4.AddComponent<missao4>();
		(four.m3, four.carregar) = (m3, loader);
		(four.play, four.m4b, four.m4o) = (Obj("jogarM", "jogarM", m4), Obj("m4b", "Untagged", m4), Obj("m4o", "Untagged", m4));
		Obj("jogarM", "jogarM", m1);
		Obj("jogarM", "jogarM", m2);
		foreach (GameObject menu in new[] { m1, m2, m3, m4 })
		{
			Obj("nextM", "nextM", menu);
			Obj("voltar", "voltar", menu);
		}
		foreach (GameObject prefab in new[] { m1, m2, m3, m4, loader }) Engine.Prefab(prefab);
	}

	static void Spawn(GameObject menu)
	{
		// Instantiates at the origin, then runs 0.1 s so the clone's startup code runs before any
		// click.
		Object.Instantiate(menu, new Vector3(), Quaternion.identity);
		Engine.Run(0.1f);
	}

	[Fact]
	public void Mission1JogarMLoadsCenario1()
	{
		MissionMenus();
		Spawn(m1);
		Click(GameObject.Find("jogarM"));
		Assert.Equal(1, PlayerPrefs.GetInt("missao"));
		Assert.Equal("cenario1", Application.loadedLevelName);
	}

	[Fact]
	public void BrowsingTheMenusAndChoosingMission2LoadsCenario2()
	{
		// A refem of 5 is at or above both thresholds seen in LockedMissionsNeedRefem.
		PlayerPrefs.SetInt("refem", 5);
		MissionMenus();
		Spawn(m1);
		// Trace: three nextM go from m1 to m4, three voltar go back to m1, and a last nextM lands
		// on m2; the counts then show that each step replaced the previous menu.
		foreach (string button in new[] { "nextM", "nextM", "nextM", "voltar", "voltar", "voltar", "nextM" })
			Click(GameObject.Find(button));
		Assert.Equal(1, Count("m2(Clone)"));
		Assert.Equal(0, Count("m1(Clone)") + Count("m3(Clone)") + Count("m4(Clone)"));
		Click(GameObject.Find("jogarM"));
		Assert.Equal(2, PlayerPrefs.GetInt("missao"));
		Assert.Equal("cenario2", Application.loadedLevelName);
	}

	/// <summary>
	/// Mission 3 opens at refem 3 and mission 4 at 5, while 2 and 4 keep them locked; a locked
	/// click loads nothing and leaves missao at 0.
	/// </summary>
	[Theory]
	[InlineData(3, 2, "")]
	[InlineData(3, 3, "cenario3")]
	[InlineData(4, 4, "")]
	[InlineData(4, 5, "cenario4")]
	public void LockedMissionsNeedRefem(int mission, int refem, string loaded)
	{
		PlayerPrefs.SetInt("refem", refem);
		MissionMenus();
		Spawn(mission == 3 ? m3 : m4);
		bool locked = loaded == "";
		Assert.Equal(locked, Shown(GameObject.Find("m" + mission + "b")));
		Assert.Equal(!locked, Shown(GameObject.Find("m" + mission + "o")));
		// The play button keeps its jogarM tag in both states, so locking shows only in the click
		// result.
		Assert.Equal("jogarM", (mission == 3 ? m3.GetComponent<missao3>().play : m4.GetComponent<missao4>().play).tag);

		Click(GameObject.Find("jogarM"));
		Assert.Equal(loaded, Application.loadedLevelName);
		Assert.Equal(locked ? 0 : mission, PlayerPrefs.GetInt("missao"));
	}

	[Theory]
	[InlineData(0, "")]
	[InlineData(2, "cenario2")]
	[InlineData(4, "cenario4")]
	public void LoaderLoadsTheChosenMission(int mission, string scene)
	{
		// A missao of 0 loads no scene; loadLevel1 then loads cenario1 whatever missao holds.
		PlayerPrefs.SetInt("missao", mission);
		Script<carregarMissao>("carregar");
		Engine.Run(0.1f);
		Assert.Equal(scene, Application.loadedLevelName);

		Script<loadLevel1>("load");
		Engine.Run(0.1f);
		Assert.Equal("cenario1", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0, false)]
	[InlineData(1, true)]
	[InlineData(2, false)]
	public void RatePromptOnlyOnTheSecondLaunch(int launches, bool prompt)
	{
		// The counter rises by one at each menu start, and the prompt shows only when the stored
		// count was 1 before that increase.
		PlayerPrefs.SetInt("start", launches);
		menuIntro menu = StageMenu();
		Assert.Equal(launches + 1, PlayerPrefs.GetInt("start"));
		Assert.Equal(prompt, (bool)menu.rate);
		Assert.Equal(prompt, (bool)menu.no);
		if (!prompt) return;
		Click(menu.yes);
		Assert.Equal("market://details?id=com.example.gametwo", Engine.openedURL);
		// Yes opens the store and destroys rate, yes and no.
		Assert.False(menu.rate || menu.yes || menu.no);
	}

	menuIntro StageMenu()
	{
		var menu = Script<menuIntro>("menu");
		// Added because the tests read menu.animation and menu.audio.played.
		menu.gameObject.AddComponent<Animation>();
		menu.gameObject.AddComponent<AudioSource>();
		menu.portaAk = Engine.Prefab(Obj("portaAk"));
		Fill(menu);
		Engine.Run(0.1f);
		return menu;
	}

	[Theory]
	[InlineData(0)]
	[InlineData(3)]
	public void RankUnlocksStagesAndShowsBadges(int rank)
	{
		PlayerPrefs.SetInt("rank", rank);
		menuIntro menu = StageMenu();
		// Rank 3 unlocks stages 2 and 3 and the D, C and BBB badges; at rank 0 the lock and
		// needRankB show instead, and rankA stays hidden in both.
		bool open = rank >= 3;
		Assert.Equal(open, Shown(menu.start2) && Shown(menu.start3));
		Assert.Equal(!open, Shown(menu.proibido2) && Shown(menu.needRankB));
		Assert.Equal(open ? "start3" : "needRankB", menu.needRankB.tag);
		Assert.Equal(open, Shown(menu.rankD) && Shown(menu.rankC) && Shown(menu.rankBBB));
		Assert.False(Shown(menu.rankA));
	}

	[Fact]
	public void StageMenuClicksPlayAnimationsAndOpenDoors()
	{
		PlayerPrefs.SetInt("rank", 2);
		menuIntro menu = StageMenu();
		Click(Obj("play", "play"));
		Assert.True(menu.animation.IsPlaying("PlayToAk"));
		Click(Obj("credit", "credit"));
		Assert.True(menu.animation.IsPlaying("credit"));
		// Each of the two clicks plays the select sound once.
		Assert.Equal(new[] { menu.select, menu.select }, menu.audio.played);

		// At 1.5 s after the click, fase is 1 and one door is spawned but no level is loaded;
		// cenario1 loads within the next 0.6 s.
		Click(Obj("start1", "start1"), 1.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("fase"));
		Assert.Equal(1, Count("portaAk(Clone)"));
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.6f);
		Assert.Equal("cenario1", Application.loadedLevelName);

		NewScene();
		menu = StageMenu();
		// start2 loads its scene within 0.02 s, without the delay that start1 showed.
		Click(menu.start2, 0.02f);
		Assert.Equal("cenario2", Application.loadedLevelName);
	}

	[Fact]
	public void MenuGoesBackToMenuFasesTwoSecondsLater()
	{
		var end = Fill(Script<fimGame>("fim"));
		end.gameObject.AddComponent<AudioSource>();
		end.sceneLoader.AddComponent<sceneLoader>();
		end.loading.SetActive(false);
		// menu() shows loading and plays audioTiro at once; MenuFases loads after 1.9 s and by 2.1
		// s.
		end.menu();
		Assert.True(end.loading.activeSelf);
		Assert.Equal(end.audioTiro, end.audio.played[0]);
		Engine.Run(1.9f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("MenuFases", Application.loadedLevelName);
	}

	[Fact]
	public void PanelMovesInThenOutAndTheDemoReloads()
	{
		GameObject panel = Obj("Panel (Middle Center)");
		Script<GA_FREE_JS_Demo00>("demo");
		// At 3 s auto animation is off and the panel is still active; the panel is off by 3.5 s
		// and the demo scene reloads by 4 s.
		Engine.Run(3);
		Assert.False(GUIAnimSystemFREE.Instance.m_AutoAnimation);
		Assert.True(panel.activeSelf);
		Engine.Run(0.5f);
		Assert.False(panel.activeSelf);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.5f);
		Assert.Equal("GA FREE JS - Demo00 (960x600px)", Application.loadedLevelName);
	}

	[Fact]
	public void ExitQuitsAtStart()
	{
		Script<exit>("exit");
		Engine.Run(0.02f);
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void NextLevelButtonIsHiddenFor20Seconds()
	{
		GameObject button = Script<liberarlevel>("next").gameObject;
		// The button is still hidden at 19.9 s and shown by 20.1 s.
		Engine.Run(19.9f);
		Assert.False(Shown(button));
		Engine.Run(0.2f);
		Assert.True(Shown(button));
	}
}
