// The start: does the engine's part for the game's menus on the stand-in of stubs/. It builds the
// menus' scene as the engine would hold it; then, for each word on the command line, it clicks the
// live object carrying that tag (or nothing), runs a second of frames and prints what the game did.
// A word name=value first stores that pref, as the rest of the game would have saved it.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null)
	{
		var o = new GameObject(name) { tag = tag };
		o.AddComponent<Renderer>();
		if (parent) o.transform.SetParent(parent.transform);
		return o;
	}

	static void Buttons(GameObject menu, params string[] tags)
	{
		foreach (string tag in tags) Obj(tag, tag, menu);
	}

	static void Main(string[] words)
	{
		Obj("Main Camera", "MainCamera").AddComponent<Camera>();

		// The mission menus and the loader, as prefabs.
		GameObject m1 = Obj("m1"), m2 = Obj("m2"), m3 = Obj("m3"), m4 = Obj("m4"), loader = Obj("carregar");
		loader.AddComponent<carregarMissao>();
		var one = m1.AddComponent<missao1>();
		(one.m2, one.carregar) = (m2, loader);
		var two = m2.AddComponent<missao2>();
		(two.m1, two.m3, two.carregar) = (m1, m3, loader);
		var three = m3.AddComponent<missao3>();
		(three.m2, three.m4, three.carregar, three.m3b, three.m3o) = (m2, m4, loader, Obj("m3b", parent: m3), Obj("m3o", parent: m3));
		three.play = Obj("play", "jogarM", m3);
		var four = m4.AddComponent<missao4>();
		(four.m3, four.carregar, four.m4b, four.m4o) = (m3, loader, Obj("m4b", parent: m4), Obj("m4o", parent: m4));
		four.play = Obj("play", "jogarM", m4);
		Buttons(m1, "jogarM", "nextM");
		Buttons(m2, "jogarM", "nextM", "voltar");
		Buttons(m3, "nextM", "voltar");
		Buttons(m4, "voltar");

		// The cross-promotion, hidden until a language is chosen, with its two hidden ads.
		GameObject cross = Obj("cross_promotion");
		var ads = cross.AddComponent<crossAds>();
		(ads.pw, ads.rally) = (Obj("pw", parent: cross), Obj("rally", parent: cross));
		foreach (GameObject ad in new[] { ads.pw, ads.rally, cross })
		{
			Buttons(ad, "baixar", "fecharAds");
			ad.SetActive(false);
		}

		// The language picker and the three language menus, as prefabs.
		var picker = Obj("lingua").AddComponent<lingua>();
		(picker.posicao, picker.crossPromotion) = (Obj("posicao"), cross);
		GameObject[] menus = { Obj("menuPor"), Obj("menuEsp"), Obj("menuEng") };
		foreach (GameObject menu in menus)
		{
			menu.AddComponent<escolha_Fase_lingua>().m1p = m1;
			Buttons(menu, "jogar", "credit");
		}
		(picker.menuPor, picker.menuEsp, picker.menuEng) = (menus[0], menus[1], menus[2]);
		Buttons(picker.gameObject, "portugues", "espanhol", "ingles");
		foreach (GameObject prefab in menus.Concat(new[] { m1, m2, m3, m4, loader })) Engine.Prefab(prefab);

		foreach (string word in words)
		{
			string[] pref = word.Split('=', 2);
			if (pref.Length == 2)
			{
				if (int.TryParse(pref[1], out int number)) PlayerPrefs.SetInt(pref[0], number);
				else PlayerPrefs.SetString(pref[0], pref[1]);
				continue;
			}
			Engine.Click(Engine.Objects.FirstOrDefault(o => o.tag == word && o.activeInHierarchy));
			Engine.Run(1);
			Console.WriteLine($"{word}: scene \"{Application.loadedLevelName}\", url \"{Engine.openedURL}\", lingua \"{PlayerPrefs.GetString("lingua")}\", crossAds \"{PlayerPrefs.GetString("crossAds")}\", missao {PlayerPrefs.GetInt("missao")}");
		}
	}
}
