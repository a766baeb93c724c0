// The scenes in build order, as the engine would load them: the objects that each script's public
// fields and GameObject.Find names need, with the components that the code uses on them, and no art.
using System;
using System.Collections.Generic;
using UnityEngine;

static class Scenes
{
	internal static void Register()
	{
		Engine.scenes.Clear();
		Add("MainMenu", MainMenu);
		Add("MixingScene", Stage);
		Add("FreezerScene", Stage);
		Add("FlavorScene", Stage);
		Add("GrandingScene", Stage);
		Add("ConeScene", Stage);
		Add("SelectionScene", Selection);
		Add("ShopScene", Shop);
		Add("FinalScene", Final);
	}

	static void Add(string name, Action build) { Engine.scenes.Add(new KeyValuePair<string, Action>(name, build)); }

	static GameObject Obj(string name, float x, float y, GameObject parent = null)
	{
		var obj = new GameObject(name);
		if (parent != null)
			obj.transform.parent = parent.transform;
		obj.transform.localPosition = new Vector3(x, y);
		return obj;
	}

	static GameObject Sprite(string name, float x, float y, float alpha = 1f, GameObject parent = null)
	{
		var obj = Obj(name, x, y, parent);
		obj.AddComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, alpha);
		return obj;
	}

	static GameObject Animated(string name, float x, float y)
	{
		var obj = Sprite(name, x, y);
		obj.AddComponent<tk2dSpriteAnimator>();
		return obj;
	}

	static GameObject Scaled(GameObject obj, float x, float y)
	{
		obj.transform.localScale = new Vector3(x, y, 1f);
		return obj;
	}

	/// <summary>A tk2dButton with a BoxCollider that sends its actions to target.</summary>
	static GameObject Button(string name, float x, float y, GameObject target, string down, string up, GameObject parent = null)
	{
		var obj = Sprite(name, x, y, 1f, parent);
		obj.AddComponent<BoxCollider>();
		var button = obj.AddComponent<tk2dButton>();
		button.viewCamera = Camera.main;
		button.targetObject = target;
		button.ActionDown = down;
		button.ActionUp = up;
		return obj;
	}

	static void Sounds(params string[] names)
	{
		foreach (var name in names)
			Obj(name, 0f, 0f).AddComponent<AudioSource>();
	}

	static GameObject Particles(string name)
	{
		var obj = Obj(name, 0f, 0f);
		obj.AddComponent<ParticleSystem>();
		obj.AddComponent<Renderer>();
		return obj;
	}

	/// <summary>Every scene has a Main Camera; characters wait off screen left, dialogs above the
	/// screen.</summary>
	static void Stage()
	{
		var camera = Obj("Main Camera", 0f, 0f);
		camera.AddComponent<Camera>();
		camera.AddComponent<tk2dCamera>();
	}

	static T Script<T>() where T : MonoBehaviour
	{
		Stage();
		return Obj(typeof(T).Name, 0f, 0f).AddComponent<T>();
	}

	static GameObject Character() { return Animated("Character", -8.92f, -1f); }

	static GameObject Dialog() { return Sprite("Dialog", 0f, 6f); }

	/// <summary>Next waits off screen at x 10; Back stands on screen.</summary>
	static void Steps(MonoBehaviour scene)
	{
		Button("NextBtn", 10f, 0f, scene.gameObject, "", "NextBtnUp");
		Button("BackBtn", -4.8f, 3f, scene.gameObject, "", "BackBtnUp");
	}

	static void MainMenu()
	{
		var menu = Script<global::MainMenu>();
		menu.gameObject.name = "MenuObj";
		var root = Obj("MainMenu", 0f, 10f);
		menu.Shutter = Sprite("Shutter", 0f, -0.5f, 1f, root);
		menu.Truck = Sprite("Truck", -9f, 0.3f, 1f, root);
		menu.Wheel1 = Sprite("Wheel1", -0.8f, -0.6f, 1f, menu.Truck);
		menu.Wheel2 = Sprite("Wheel2", 0.8f, -0.6f, 1f, menu.Truck);
		menu.Character = Sprite("Character", -8.92f, -1.5f, 1f, root);
		menu.Hand = Sprite("Hand", 0.5f, 0.4f, 1f, menu.Character);
		menu.Title_En = Sprite("Title_En", 0f, 6f, 1f, root);
		menu.Title_Ch = Sprite("Title_Ch", 0f, 6f, 1f, root);
		menu.Title_Ind = Sprite("Title_Ind", 0f, 6f, 1f, root);
		menu.Title_Thi = Sprite("Title_Thi", 0f, 6f, 1f, root);
		foreach (var title in new[] { menu.Title_En, menu.Title_Ch, menu.Title_Ind, menu.Title_Thi })
			title.SetActive(false);
		foreach (var button in new[] { "BtnPlay", "BtnFun", "BtnRate" })
			Scaled(Sprite(button, button == "BtnPlay" ? 0f : button == "BtnFun" ? -3.5f : 3.5f, -2.3f, 1f, root), 0f, 0f)
				.AddComponent<BoxCollider>();

		var logo = Obj("LogoObject", 0f, 0f).AddComponent<Logo>().gameObject;
		foreach (var word in new[] { "Kids", "Fun", "Studio" })
			Scaled(Sprite(word, 0f, 0f, 1f, logo), 0f, 0f);
		Animated("HatAnim", 0f, 1f).transform.parent = logo.transform;

		var music = Obj("BgSound", 0f, 0f);
		music.AddComponent<AudioSource>().loop = true;
		music.AddComponent<BgSoundController>();
		Sounds("SteelDoor", "HornSound", "PopSound");
		Obj("AdsController", 0f, 0f).AddComponent<AdsController>();
		Obj("LockInApps", 0f, 0f).AddComponent<LockInApps>();

		var exit = Obj("ExitDialog", 10f, 0f).AddComponent<ExitDialog>();
		exit.Dialog = Sprite("Dialog", 0f, 0f, 1f, exit.gameObject);
		Button("BtnYes", -1f, -1f, exit.gameObject, "", "BtnYes", exit.gameObject);
		Button("BtnNo", 1f, -1f, exit.gameObject, "", "BtnNo", exit.gameObject);
	}

	static void Selection()
	{
		var selection = Script<SelectionScene>().gameObject;
		Button("BtnBowl", -2.5f, 0f, selection, "", "BowlBtnUp");
		Button("BtnCone", 2.5f, 0f, selection, "", "ConeBtnUp");
	}

	static void Shop()
	{
		var shop = Script<ShopScene>();
		shop.Character = Character();
		shop.Dialog = Dialog();
		shop.ShopKeeper = Animated("ShopKeeper", 3f, 0.5f);
		shop.Scoop1 = Sprite("Scoop1", -3f, 1.2f, 0f);
		shop.Scoop2 = Sprite("Scoop2", -3f, 1.7f, 0f);
		shop.Scoop3 = Sprite("Scoop3", -3f, 2.2f, 0f);
		shop.Bowl = Sprite("Bowl", -2.996624f, 0.4786275f);
		shop.Cone = Sprite("Cone", -2.996624f, 0.4786275f);
		shop.StarPar1 = Particles("StarPar1");
		for (int flavor = 1; flavor <= 4; flavor++)
			Button("BtnFlavor" + flavor, flavor * 1.2f - 1f, -2.5f, shop.gameObject, "", "Flavor" + flavor + "BtnUp");
		Sounds("Bingo", "TaskCompSound");
		Steps(shop);
	}

	static void Final()
	{
		var final = Script<FinalScene>();
		final.Cone = Sprite("Cone", -1f, -1f);
		final.Bowl = Sprite("Bowl", -1f, -1f);
		final.Character = Character();
		final.Car = Animated("Car", 0f, 8f);
		final.FinalPar = Particles("FinalPar");
		for (int cream = 1; cream <= 3; cream++)
			Sprite("Cream" + cream, -1f, cream * 0.5f - 0.5f);
		Button("BtnRate", -3f, -5f, final.gameObject, "", "RateBtnUp");
		Button("BtnHome", 0f, -5f, final.gameObject, "", "HomeBtnUp");
		Button("BtnReplay", 3f, -5f, final.gameObject, "", "ReplayBtnUp");
		Sounds("Brakes", "DoorSound", "YeeWithClap");
	}
}
