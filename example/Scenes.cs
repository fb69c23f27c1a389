// The engine's part for each scene: builds the objects the scripts read, with their components,
// inspector values and parents, as the scene files would in Unity.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Host.Scenes["Menu_New"] = Menu;
		Host.Scenes["Loading"] = () => Obj("LoadingManager").AddComponent<LoadingManager>();
		Host.Scenes["Upgrade"] = () => { };
		Host.Scenes["1_CityTheme"] = () => Level(true);
		Host.Scenes["2_ForestTheme"] = () => Level(false);
	}

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent ? parent.transform : null);
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>A GUITexture at a viewport position with a blank placeholder texture of its size.</summary>
	static GUITexture Tex(string name, GameObject parent, float x, float y, float w = 64, float h = 64, float alpha = 0.5f)
	{
		GUITexture t = Obj(name, parent, x, y).AddComponent<GUITexture>();
		t.texture = new Texture { name = name, width = (int)w, height = (int)h };
		t.pixelInset = new Rect(0, 0, w, h);
		t.color = new Color(0.5f, 0.5f, 0.5f, alpha);
		return t;
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text t = Add<Text>(name, parent);
		t.text = text;
		return t;
	}

	/// <summary>
	/// Fills a script's unassigned public fields: a GameObject or component field takes the scene
	/// object of the field's own name, and an unset array becomes empty, as the inspector leaves it.
	/// </summary>
	static T Wire<T>(T script) where T : Component
	{
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			if (f.GetValue(script) != null)
				continue;
			if (f.FieldType.IsArray) {
				f.SetValue(script, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			} else if (typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)) {
				foreach (GameObject g in Host.Objects.Where(g => g.name == f.Name)) {
					object value = f.FieldType == typeof(GameObject) ? g : typeof(Component).IsAssignableFrom(f.FieldType) ? g.GetComponent(f.FieldType) : null;
					if (value != null) {
						f.SetValue(script, value);
						break;
					}
				}
			}
		}
		return script;
	}

	/// <summary>The services object, built once and kept across scene loads.</summary>
	static void Services()
	{
		if (AdsManager.Instance)
			return;
		GameObject g = Obj("Services");
		AdsManager ads = g.AddComponent<AdsManager>();
		ads.isDiscountOn = true;
		ads.discountDescription = "All levels and dinosaurs at half price";
		ads.productIds = Enumerable.Range(1, 10).Select(i => new ProductEntry { id = "product_" + i }).ToArray();
		ads.levelCompleteAdDelay = 1;
		ads.levelFailAdDelay = 1;
		ads.storeUrl = "https://store.example.com/dinosaur";
		g.AddComponent<MyAdsManager>().moreGamesUrl = "https://store.example.com/developer";
		g.AddComponent<Purchaser>();
		g.AddComponent<FacebookHandler>();
		g.AddComponent<PlayGameServicesHandler>();
	}

	/// <summary>Rate or share pop-up: a backdrop, and buttons under a pop-up that starts off screen.</summary>
	static void Popup<T>(string name) where T : Component, new()
	{
		T script = Add<T>(name + "PopUp");
		GameObject popup = Obj(name + "Popup", null, 1, 2);
		typeof(T).GetField("RatePopup").SetValue(script, popup);
		typeof(T).GetField("BlackPng").SetValue(script, Tex(name + "_Black", null, 0, 0, 1280, 800, 0));
		typeof(T).GetField("Panel").SetValue(script, Tex(name + "_Panel", popup, 0.25f, 0.25f, 640, 400));
		typeof(T).GetField("Btn_Rate").SetValue(script, Tex(name + "_Yes", popup, 0.3f, 0.4f, 128));
		typeof(T).GetField("Btn_Cancel").SetValue(script, Tex(name + "_Cancel", popup, 0.45f, 0.4f, 128, 64, 0));
		typeof(T).GetField("Btn_Later").SetValue(script, Tex(name + "_Later", popup, 0.6f, 0.4f, 128));
	}

	static void Menu()
	{
		Services();
		SoundManager sound = Add<SoundManager>("SoundManager");
		sound.Sound_Btn = Add<AudioSource>("Sound_Btn", sound.gameObject);
		sound.Sound_MenuBG = Add<AudioSource>("Sound_MenuBG", sound.gameObject);
		GameObject canvas = Obj("Canvas");
		GameObject[] pages = new[] { "WelcomeBonus", "MainMenu", "Settings", "Store", "Themes", "CityLevels", "ForestLevels", "Packs", "FreeCoins", "RateUs", "RateThanks" }
			.Select(n => Obj(n, canvas)).ToArray();
		foreach (GameObject page in pages)
			Label(page.name + "_Title", page, page.name);

		LevelSelectionHandler levels = Add<LevelSelectionHandler>("LevelSelection");
		levels.LevelLockState = new[] { new Sprite { name = "Locked" }, new Sprite { name = "Unlocked" } };
		levels.mg_T1Levels = LevelButtons("City", 25, pages[5], out levels._scrRect1, out levels._T1contentRect);
		levels.mg_T2Levels = LevelButtons("Forest", 10, pages[6], out levels._scrRect2, out levels._T2contentRect);
		levels.mg_BtnUnlockall = new[] { Obj("Btn_UnlockAllCity", pages[5]), Obj("Btn_UnlockAllForest", pages[6]) };
		levels.mg_UnlockAllDinos = Obj("Btn_UnlockAllDinos", pages[4]);
		levels.mg_AllUnlock = Obj("Btn_AllUnlock", pages[1]);
		Add<UI_Handler>("UI_Handler").mg_UIPages = pages;

		MenuHandler menu = Add<MenuHandler>("MenuHandler");
		menu.Text_TotalCoins = new[] { Label("Coins", pages[1]), Label("Coins", pages[3]) };
		menu.Text_InAppCost = Enumerable.Range(1, 10).Select(i => Label("Price" + i, pages[3])).ToArray();
		menu.Btn_Rate = Obj("Btn_Rate", pages[1]);
		menu._SignInBtn = Add<Image>("Btn_SignIn", pages[2]).gameObject;
		menu.SignIN = new Sprite { name = "SignIn" };
		menu.SignOut = new Sprite { name = "SignOut" };

		DiscountPopup discount = Add<DiscountPopup>("Discount");
		GameObject myPopup = Obj("MyPopup", discount.gameObject);
		myPopup.SetActive(false);
		foreach (string n in new[] { "OldPrice", "DiscountPrice", "MatterExternal", "Avail_Cash" })
			Label(n, myPopup);
		Wire(discount);
		Add<BtnAct_AdsRelated>("BtnAct_AdsRelated");
		Popup<GUIRatePopUP>("Rate");
		Popup<GUISharePopup>("Share");
	}

	/// <summary>Level buttons (an Image with a child number Text) in a scrolled content rect.</summary>
	static GameObject[] LevelButtons(string theme, int count, GameObject page, out ScrollRect scroll, out RectTransform content)
	{
		scroll = Obj(theme + "Scroll", page, 100, 600).AddComponent<ScrollRect>();
		GameObject contentObj = Obj(theme + "Content", scroll.gameObject);
		content = contentObj.AddComponent<RectTransform>();
		GameObject[] buttons = new GameObject[count];
		for (int i = 0; i < count; i++) {
			buttons[i] = Obj(theme + (i + 1), contentObj, i % 5 * 150, -(i / 5) * 150);
			buttons[i].AddComponent<Image>();
			Label(theme + (i + 1) + "_Num", buttons[i], "" + (i + 1));
		}
		return buttons;
	}

	static void Level(bool city)
	{
		Services();
		int level = PlayerPrefs.GetInt(city ? MyGameprefs.Current1Level : MyGameprefs.Current2Level, 1);
		int[] targets = Enumerable.Range(0, city ? 25 : 10).Select(i => (city ? 3 : 4) + i / 2).ToArray();
		Obj("Main Camera").AddComponent<Camera>().gameObject.tag = "MainCamera";
		foreach (string n in new[] { "Sound_PlayArea", "Sound_TimeUp", "Sound_LevelComp", "Sound_LevelComp1", "Sound_LevelComp2", "Sound_LevelFail" })
			Add<AudioSource>(n);
		Add<languageSetup>("Language");

		// HUD buttons, scaled by GUIFixerNew; the round ones keep their aspect.
		GameObject hud = Obj("HUD");
		foreach (GUITexture b in new[] { Tex("Btn_Pause", hud, 0.02f, 0.88f), Tex("Btn_JoyStic1", hud, 0.02f, 0.02f, 64, 64, 0), Tex("Btn_JoyStic2", hud, 0.1f, 0.02f, 64, 64, 0),
			Tex("Btn_JoyStic3", hud, 0.82f, 0.02f), Tex("Btn_JoyStic4", hud, 0.9f, 0.02f) })
			b.gameObject.tag = "UIBTN";
		Tex("Btn_Cam", hud, 0.9f, 0.2f);
		Tex("Btn_Target", hud, 0.9f, 0.92f);
		Tex("TargetBtnHelp", hud, 0.82f, 0.92f, 64, 64, 0);
		foreach (string n in new[] { "Btn_Resume", "Btn_Retry", "Btn_Home" })
			Tex(n, hud, 0.3f + 0.1f * Array.IndexOf(new[] { "Btn_Resume", "Btn_Retry", "Btn_Home" }, n), 0.1f);
		GameObject targetPanel = Obj("TargetPanelNew", null, 0, 0.2f);
		Tex("TargetList", targetPanel, 0.6f, 0.8f, 192);

		// Panels and the full-screen backdrop, sized by GUIFixerArray.
		GUITexture[] panels = { Tex("TimePanel", null, 0.3f, 0.9f, 192), Tex("ScorePanel", null, 0.5f, 0.9f, 192), Tex("TargetPanel", null, 0.7f, 0.9f, 128),
			Tex("PopUpLevelFail", null, 0.25f, 0.2f, 640, 480, 0), Tex("Panel_Lf", null, 0.3f, 0.3f, 512, 320, 0) };
		Tex("BlackPNG", null, 0, 0, 1280, 800, 0);
		Tex("Ttl_Lf", null, 0.4f, 1.2f, 256);
		Tex("StarsAll", null, 0.4f, 0.45f, 256, 64, 0);
		Tex("Btn_Home_LF", null, 0.35f, -0.5f);
		Tex("Btn_Retry_LF", null, 0.45f, -0.5f);
		Tex("Btn_Mg_LF", null, 0.55f, -0.5f);
		Obj("MoreGames").SetActive(false);
		foreach (string n in new[] { "Text_Time", "Text_Score", "Text_TargetCount", "Text_TargetDone", "TargetBtnHelp_Text", "Help1_Text1", "Help1_Text2", "Text_Congo" })
			Add<GUIText>(n);
		GameObject.Find("Text_Score").GetComponent<GUIText>().text = "0";
		GameObject exit = Obj("ExitPopUp", null, -1.5f);
		Tex("Btn_YesExit", exit, 0.4f, 0.7f);
		Tex("Btn_NoExit", exit, 0.55f, 0.7f);

		GameObject task = Obj("MissionsTask");
		Tex("Panel_Task", task, 0.35f, 0.5f, 384, 160);
		if (city)
			task.AddComponent<CityTaskScript>().LevelTargets = targets;
		else
			task.AddComponent<ForestTaskScript>().LevelTargets = targets;
		Add<GamePlayScript>("GamePlay").TaskObj = task;

		GameObject dino = Obj("Dino");
		dino.tag = "Dino";
		dino.AddComponent<Animation>();
		GameObject collider = Obj("DinoCollider", dino);
		collider.tag = "Dinos";
		if (city) {
			dino.AddComponent<DinoController>();
			collider.AddComponent<DinoCollider>().Text_ScoreInGame = GameObject.Find("Text_Score").GetComponent<GUIText>();
		} else {
			dino.AddComponent<DinoCtrl_F>();
			collider.AddComponent<DinoCollider_F>().Text_ScoreInGame = GameObject.Find("Text_Score").GetComponent<GUIText>();
		}
		for (int i = 1; i <= targets[level - 1]; i++)
			Obj("Target" + i, null, 10 * i, 0).tag = "Target";
		RoamAnim1 animal = Add<RoamAnim1>("Animal1");
		animal.gameObject.tag = "Target";
		animal.gameObject.AddComponent<Animation>();
		animal.gameObject.AddComponent<AudioSource>();
		animal.transform.localPosition = new Vector3(0, 0, 20);
		animal.Animal1 = animal.gameObject;
		animal.Animal1Speed = 2;
		animal.DistanceToFind = 30;

		// In-game pages: level complete, level fail, watch to resume, pause.
		GameManager manager = Add<GameManager>("GameManager");
		GameObject[] pages = new[] { "LCPage", "LFPage", "LifePage", "PausePage" }.Select(n => Obj(n)).ToArray();
		foreach (GameObject page in pages) {
			Label(page.name + "_Title", page, page.name);
			page.AddComponent<PageAnimHandler>();
			page.SetActive(false);
		}
		manager.mg_LC = pages[0];
		manager.mg_LF = pages[1];
		manager.mg_Life = pages[2];
		manager.mg_Pause = pages[3];
		manager.Text_Score = Label("LC_Score", pages[0]);
		manager.Text_TotalScore = Label("LC_Total", pages[0]);
		manager.Text_TotalCoins = pages.Take(3).Select(p => Label(p.name + "_Coins", p)).ToArray();
		manager.mg_BtnDbleReward = Obj("Btn_DoubleReward", pages[0]);
		Add<BtnAct_AdsRelated>("BtnAct_AdsRelated");
		GUIText totalLc = Add<GUIText>("Text_Total_Lc", pages[0]);
		totalLc.gameObject.tag = "LCscore";

		PlayArea play = Wire(Add<PlayArea>("PlayArea"));
		play.Btn_Target1 = new Texture { name = "TargetClosed" };
		play.Btn_Target2 = new Texture { name = "TargetOpen" };
		// After PlayArea, so that the tap which closes the help reaches no button.
		HelpPopUp help = Add<HelpPopUp>("HelpPopUp");
		help._popupTexture = Tex("HelpTexture", help.gameObject, 0, 0, 1280, 800).gameObject;
		help._taskPanel = play.Panel_Task;
		help.TargetHelp = play.TargetBtnHelp;
		GameTimerHandler timer = GameObject.Find("Text_Time").AddComponent<GameTimerHandler>();
		timer.Obj = play.gameObject;
		timer.Dinos = dino;

		GUIFixerNew fixer = Wire(Add<GUIFixerNew>("GUIFixerNew"));
		fixer.GUIObj = hud;
		fixer.Texts = new[] { totalLc };
		GUIFixerArray fixerArray = Wire(Add<GUIFixerArray>("GUIFixerArray"));
		fixerArray.MyGUITextures = panels;
		fixerArray.Texts = new[] { play.TargetBtnHelp_Text, play.Help1_Text1, play.Help1_Text2 };
		fixerArray.FullScreenTex = new[] { play.BlackPNG };
		Popup<GUIRatePopUP>("Rate");
		Popup<GUISharePopup>("Share");
	}
}
