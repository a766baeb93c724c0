// The scenes in build order, as the engine would load them: the objects that each script's public
// fields and GameObject.Find names need, with the components that the code uses on them, and no art.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds each scene's objects from scratch; the engine calls a builder when it loads that scene,
/// after it has removed every object not kept by DontDestroyOnLoad.
/// </summary>
static class Scenes
{
	internal static void Register()
	{
		// Register runs on every Boot, so clearing keeps the list from growing; the order of the
		// Add calls gives the index that LoadLevel takes, from MainMenu at 0 to FinalScene at 8.
		Engine.scenes.Clear();
		Add("MainMenu", MainMenu);
		Add("MixingScene", Mixing);
		Add("FreezerScene", Freezer);
		Add("FlavorScene", Flavor);
		Add("GrandingScene", Granding);
		Add("ConeScene", Cone);
		Add("SelectionScene", Selection);
		Add("ShopScene", Shop);
		Add("FinalScene", Final);
	}

	static void Add(string name, Action build) { Engine.scenes.Add(new KeyValuePair<string, Action>(name, build)); }

	/// <summary>
	/// The parent is set before the position, so x and y are relative to the parent: a child at
	/// (0.8, -0.6) of a parent standing at (-9, 0.3) ends up at (-8.2, -0.3).
	/// </summary>
	static GameObject Obj(string name, float x, float y, GameObject parent = null)
	{
		var obj = new GameObject(name);
		if (parent != null)
			obj.transform.parent = parent.transform;
		obj.transform.localPosition = new Vector3(x, y);
		return obj;
	}

	/// <summary>
	/// Every sprite is white and only its alpha varies; an alpha of 0 gives a sprite that starts
	/// invisible, as CreamMachine and the shop scoops do.
	/// </summary>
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

	/// <summary>
	/// Only the x and y scale are set, and z stays 1; the same object is returned, so the call can
	/// wrap a Sprite call.
	/// </summary>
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
		// Camera.main is the first active object that has a Camera, so the scene's Stage must have
		// run before any button is made; down and up are method names for target, and "" is passed
		// for a phase with no action.
		button.viewCamera = Camera.main;
		button.targetObject = target;
		button.ActionDown = down;
		button.ActionUp = up;
		return obj;
	}

	/// <summary>
	/// Each name becomes its own object at the origin with an AudioSource, so sounds are told apart
	/// only by object name.
	/// </summary>
	static void Sounds(params string[] names)
	{
		foreach (var name in names)
			Obj(name, 0f, 0f).AddComponent<AudioSource>();
	}

	static GameObject Particles(string name)
	{
		var obj = Obj(name, 0f, 0f);
		// A Renderer goes along with the ParticleSystem so that the object's renderer property is
		// not null.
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
		// Stage comes first because AddComponent runs Awake at once on an active object, and the
		// camera must already be there by then; the script's object is named after the type, such
		// as "MixingScene".
		Stage();
		return Obj(typeof(T).Name, 0f, 0f).AddComponent<T>();
	}

	static GameObject Character() { return Animated("Character", -8.92f, -1f); }

	static GameObject Dialog() { return Sprite("Dialog", 0f, 6f); }

	static GameObject Arrow() { return Sprite("Arrow", -10f, 0f); }

	static GameObject Dragged(string name, float x, float y)
	{
		var obj = Sprite(name, x, y);
		obj.AddComponent<Drag>();
		return obj;
	}

	/// <summary>Next waits off screen at x 10; Back stands on screen.</summary>
	static GameObject Next(MonoBehaviour scene) { return Button("NextBtn", 10f, 0f, scene.gameObject, "", "NextBtnUp"); }

	static GameObject Back(MonoBehaviour scene) { return Button("BackBtn", -4.8f, 3f, scene.gameObject, "", "BackBtnUp"); }

	static void MainMenu()
	{
		// Script names this object "MainMenu", the same name as the root made next; renaming it
		// leaves the root as the only object with that name.
		var menu = Script<global::MainMenu>();
		menu.gameObject.name = "MenuObj";
		// The root stands at y 10, well above the top edge at 3.5, and every child is placed
		// relative to it, so the whole menu starts out of sight.
		var root = Obj("MainMenu", 0f, 10f);
		menu.Shutter = Sprite("Shutter", 0f, -0.5f, 1f, root);
		menu.Truck = Sprite("Truck", -9f, 0.3f, 1f, root);
		// The wheels are children of the truck so that they move with it; each stands 0.8 to one
		// side of its centre.
		menu.Wheel1 = Sprite("Wheel1", -0.8f, -0.6f, 1f, menu.Truck);
		menu.Wheel2 = Sprite("Wheel2", 0.8f, -0.6f, 1f, menu.Truck);
		menu.Character = Sprite("Character", -8.92f, -1.5f, 1f, root);
		menu.Hand = Sprite("Hand", 0.5f, 0.4f, 1f, menu.Character);
		menu.Title_En = Sprite("Title_En", 0f, 6f, 1f, root);
		menu.Title_Ch = Sprite("Title_Ch", 0f, 6f, 1f, root);
		menu.Title_Ind = Sprite("Title_Ind", 0f, 6f, 1f, root);
		menu.Title_Thi = Sprite("Title_Thi", 0f, 6f, 1f, root);
		// Inactive titles are skipped by GameObject.Find and by the engine's Start and Update
		// calls.
		foreach (var title in new[] { menu.Title_En, menu.Title_Ch, menu.Title_Ind, menu.Title_Thi })
			title.SetActive(false);
		// The three buttons sit at x 0, -3.5 and 3.5 with zero scale, and their world y is 10 -
		// 2.3 = 7.7, beyond the 3.5 edge, so a tap on them is refused until the root moves down.
		foreach (var button in new[] { "BtnPlay", "BtnFun", "BtnRate" })
			Scaled(Sprite(button, button == "BtnPlay" ? 0f : button == "BtnFun" ? -3.5f : 3.5f, -2.3f, 1f, root), 0f, 0f)
				.AddComponent<BoxCollider>();

		// Logo's Awake runs inside this AddComponent, before the three word sprites and HatAnim
		// become its children; its Start, which runs in the first frame, already sees them.
		var logo = Obj("LogoObject", 0f, 0f).AddComponent<Logo>().gameObject;
		foreach (var word in new[] { "Kids", "Fun", "Studio" })
			Scaled(Sprite(word, 0f, 0f, 1f, logo), 0f, 0f);
		// The parent is set after the position, so (0, 1) becomes its offset from the logo.
		Animated("HatAnim", 0f, 1f).transform.parent = logo.transform;

		var music = Obj("BgSound", 0f, 0f);
		// A looping source reports isPlaying from its first Play until Stop.
		music.AddComponent<AudioSource>().loop = true;
		music.AddComponent<BgSoundController>();
		Sounds("SteelDoor", "HornSound", "PopSound");
		Obj("AdsController", 0f, 0f).AddComponent<AdsController>();
		Obj("LockInApps", 0f, 0f).AddComponent<LockInApps>();

		// The dialog waits at x 10, so its Yes and No buttons, at local x -1 and 1, stand at world
		// x 9 and 11 and are out of reach until the dialog moves in.
		var exit = Obj("ExitDialog", 10f, 0f).AddComponent<ExitDialog>();
		exit.Dialog = Sprite("Dialog", 0f, 0f, 1f, exit.gameObject);
		// Each button's up action has the same name as the button itself.
		Button("BtnYes", -1f, -1f, exit.gameObject, "", "BtnYes", exit.gameObject);
		Button("BtnNo", 1f, -1f, exit.gameObject, "", "BtnNo", exit.gameObject);
	}

	static void Mixing()
	{
		var mixing = Script<MixingScene>();
		var scene = mixing.gameObject;
		mixing.Par1 = Particles("Par1");
		mixing.Par2 = Particles("Par2");
		mixing.Par3 = Particles("Par3");
		mixing.Par4 = Particles("Par4");
		mixing.StarPar1 = Particles("StarPar1");
		mixing.ParSugar = Particles("ParSugar");
		mixing.ParFilling = Particles("ParFilling");
		// The switch acts on press rather than on release, and it also carries a ButtonEffect.
		mixing.Switch = Button("Switch", -4.5f, 1f, scene, "SwitchBtnDown", "");
		mixing.Switch.AddComponent<ButtonEffect>();
		mixing.Light = Sprite("Light", 0f, 3f);
		mixing.Bowl = Sprite("Bowl", 8f, 1f);
		// Bowl and Sugar get a collider and so can be touched, but both start at x 8, off the
		// screen.
		mixing.Bowl.AddComponent<BoxCollider>();
		mixing.InBowl = Sprite("InBowl", 0f, 0.2f, 1f, mixing.Bowl);
		mixing.Sugar = Sprite("Sugar", 8f, 1.5f);
		mixing.Sugar.AddComponent<BoxCollider>();
		mixing.Character = Character();
		mixing.Dialog = Dialog();
		mixing.Machine = Sprite("Machine", 2.7f, 1.5f);
		// The cream machine starts fully transparent.
		mixing.CreamMachine = Sprite("CreamMachine", 0.3f, 1.83f, 0f);
		mixing.Spoon = Dragged("Spoon", 0.4236012f, 1.961297f);
		// CreamSpoon is a child of the draggable Spoon, so it follows the spoon; it starts at
		// alpha 0.
		mixing.CreamSpoon = Sprite("CreamSpoon", 0f, 0f, 0f, mixing.Spoon);
		// The cream bowl starts off the screen to the left at x -10.79, and CreamInBowl, which no
		// field holds, rides along as its child.
		mixing.CreamBowl = Sprite("CreamBowl", -10.79f, 0.8f);
		Sprite("CreamInBowl", 0f, 0.2f, 1f, mixing.CreamBowl);
		mixing.BtnOn = Button("BtnOn", 4f, -0.5f, scene, "", "MachineBtnOn");
		mixing.BtnFill = Button("BtnFill", 4f, -2.5f, scene, "BtnFillDown", "BtnFillUp");
		// The four boxes share one spot off the screen at x 10.
		mixing.Box1 = Sprite("Box1", 10f, -1.5f);
		mixing.Box2 = Sprite("Box2", 10f, -1.5f);
		mixing.Box3 = Sprite("Box3", 10f, -1.5f);
		mixing.Box4 = Sprite("Box4", 10f, -1.5f);
		// Each cream sprite is scaled (1, 0), full width with zero height.
		mixing.Cream1 = Scaled(Sprite("Cream1", 0f, 0f, 1f, mixing.Box1), 1f, 0f);
		mixing.Cream2 = Scaled(Sprite("Cream2", 0f, 0f, 1f, mixing.Box2), 1f, 0f);
		mixing.Cream3 = Scaled(Sprite("Cream3", 0f, 0f, 1f, mixing.Box3), 1f, 0f);
		mixing.Cream4 = Scaled(Sprite("Cream4", 0f, 0f, 1f, mixing.Box4), 1f, 0f);
		// The timer text sits on the screen at the top left, at (-4, 3).
		var timer = Obj("Timer", -4f, 3f);
		timer.AddComponent<tk2dTextMesh>();
		timer.AddComponent<TimeHandler>();
		Sounds("PopSound", "BowlSound", "TaskCompSound", "SugarPouring", "ClockSound", "GreatJob");
		Next(mixing);
		Back(mixing);
	}

	static void Freezer()
	{
		var freezer = Script<FreezerScene>();
		freezer.StarPar = Particles("StarPar");
		freezer.Character = Character();
		freezer.Dialog = Dialog();
		freezer.BtnMirror = Button("BtnMirror", -2.43f, 1f, freezer.gameObject, "MirrorBtnDown", "");
		freezer.Arrow = Arrow();
		// All four cream boxes start on the same spot off the screen to the right, and each has
		// its own Drag.
		freezer.CreamBox1 = Dragged("CreamBox1", 10f, -1.56f);
		freezer.CreamBox2 = Dragged("CreamBox2", 10f, -1.56f);
		freezer.CreamBox3 = Dragged("CreamBox3", 10f, -1.56f);
		freezer.CreamBox4 = Dragged("CreamBox4", 10f, -1.56f);
		freezer.NextBtn = Next(freezer);
		freezer.BackBtn = Back(freezer);
		Sounds("GreatJob", "TaskCompSound");
	}

	static void Flavor()
	{
		var flavor = Script<FlavorScene>();
		flavor.ChocPar = Particles("ChocPar");
		flavor.PurplePar = Particles("PurplePar");
		flavor.VenPar = Particles("VenPar");
		flavor.GreenPar = Particles("GreenPar");
		// A single button object fills both fields, BtnFlavor and FlavorBtn.
		flavor.BtnFlavor = flavor.FlavorBtn = Button("FlavorBtn", 1.7f, 1.5f, flavor.gameObject, "", "FlavorBtnUp");
		flavor.Character = Character();
		flavor.Dialog = Dialog();
		flavor.Arrow = Arrow();
		flavor.StarPar1 = Particles("StarPar1");
		// Flv1 to Flv4 stand at x = i * 1.5 - 3.75, that is -2.25, -0.75, 0.75 and 2.25, all at
		// zero scale; no field holds them.
		for (int i = 1; i <= 4; i++)
			Scaled(Sprite("Flv" + i, i * 1.5f - 3.75f, -1.5f), 0f, 0f);
		Sounds("TaskCompSound");
		flavor.NextBtn = Next(flavor);
		flavor.BackBtn = Back(flavor);
	}

	static void Granding()
	{
		var granding = Script<GrandingScene>();
		granding.Par1 = Particles("Par1");
		granding.Par2 = Particles("Par2");
		granding.Par3 = Particles("Par3");
		granding.Par4 = Particles("Par4");
		granding.StarPar = Particles("StarPar");
		granding.Character = Character();
		granding.Dialog = Dialog();
		// The packet can be touched but starts off the screen at x 10.
		granding.Packet = Sprite("Packet", 10f, 1.5f);
		granding.Packet.AddComponent<BoxCollider>();
		granding.Mixer = Sprite("Mixer", 0f, 0.21f);
		// InBowl and Powder share the spot (0, -1) and both start at zero scale.
		granding.InBowl = Scaled(Sprite("InBowl", 0f, -1f), 0f, 0f);
		granding.Powder = Scaled(Sprite("Powder", 0f, -1f), 0f, 0f);
		// The clock waits above the screen at y 6, and its needle is a child that moves with it.
		granding.Clock = Animated("Clock", -3.5f, 6f);
		granding.ClockNeedle = Sprite("ClockNeedle", 0f, 0f, 1f, granding.Clock);
		Sounds("SugarPouring", "ClockDrop", "ClockSound", "Excellant", "TaskCompSound");
		Next(granding);
		Back(granding);
	}

	static void Cone()
	{
		var cone = Script<ConeScene>();
		var scene = cone.gameObject;
		cone.Character = Character();
		cone.Dialog = Dialog();
		cone.Arrow = Arrow();
		// The cone machine is itself a button and acts on release.
		cone.ConeMachine = Button("ConeMachine", 0f, 0f, scene, "", "MachineBtnUp");
		// The dough machine, like Cover below, starts half transparent.
		cone.DoughMach = Sprite("DoughMach", 0f, 0f, 0.5f);
		cone.DoughDrag = Dragged("DoughDrag", 10f, -2f);
		// DoughBtn and Cone1Btn share the spot (-3, -2.5); Reach finds each by its name, so either
		// one can be tapped while it is active.
		cone.DoughBtn = Button("DoughBtn", -3f, -2.5f, scene, "", "DoughBtnUp");
		// This clock waits higher than the grinding scene's, at y 10.93.
		cone.Clock = Sprite("Clock", -3.5f, 10.933428f);
		Sprite("ClockNeedle", 0f, 0f, 1f, cone.Clock);
		cone.Cover = Sprite("Cover", 0f, 0.5f, 0.5f);
		cone.CoverDrag = Dragged("CoverDrag", 10f, -2f);
		cone.Cone1Btn = Button("Cone1Btn", -3f, -2.5f, scene, "", "Cone1BtnUp");
		cone.Cone2Btn = Button("Cone2Btn", -1.5f, -2.5f, scene, "", "Cone2BtnUp");
		cone.StarPar1 = Particles("StarPar1");
		cone.ArrowLeft = Sprite("ArrowLeft", -2.3f, -1.5f, 0f);
		cone.ArrowRight = Sprite("ArrowRight", -3.7f, -1.5f, 0f);
		Sounds("PopSound", "ClockSound", "TaskCompSound");
		Next(cone);
		Back(cone);
	}

	static void Selection()
	{
		var selection = Script<SelectionScene>().gameObject;
		// This scene holds only the camera, its script and these two buttons, with no Next or
		// Back.
		Button("BtnBowl", -2.5f, 0f, selection, "", "BowlBtnUp");
		Button("BtnCone", 2.5f, 0f, selection, "", "ConeBtnUp");
	}

	static void Shop()
	{
		var shop = Script<ShopScene>();
		shop.Character = Character();
		shop.Dialog = Dialog();
		shop.ShopKeeper = Animated("ShopKeeper", 3f, 0.5f);
		// The three scoops stack 0.5 apart above the bowl, and all start at alpha 0.
		shop.Scoop1 = Sprite("Scoop1", -3f, 1.2f, 0f);
		shop.Scoop2 = Sprite("Scoop2", -3f, 1.7f, 0f);
		shop.Scoop3 = Sprite("Scoop3", -3f, 2.2f, 0f);
		// The bowl and the cone share one spot.
		shop.Bowl = Sprite("Bowl", -2.996624f, 0.4786275f);
		shop.Cone = Sprite("Cone", -2.996624f, 0.4786275f);
		shop.StarPar1 = Particles("StarPar1");
		// The buttons stand at x = flavor * 1.2 - 1, that is 0.2, 1.4, 2.6 and 3.8, and each sends
		// its own action name; BtnFlavor3 sends Flavor3BtnUp.
		for (int flavor = 1; flavor <= 4; flavor++)
			Button("BtnFlavor" + flavor, flavor * 1.2f - 1f, -2.5f, shop.gameObject, "", "Flavor" + flavor + "BtnUp");
		Sounds("Bingo", "TaskCompSound");
		Next(shop);
		Back(shop);
	}

	static void Final()
	{
		var final = Script<FinalScene>();
		final.Cone = Sprite("Cone", -1f, -1f);
		final.Bowl = Sprite("Bowl", -1f, -1f);
		final.Character = Character();
		// The car waits above the screen at y 8.
		final.Car = Animated("Car", 0f, 8f);
		final.FinalPar = Particles("FinalPar");
		// Cream1 to Cream3 stack at y 0, 0.5 and 1, above the cone and bowl.
		for (int cream = 1; cream <= 3; cream++)
			Sprite("Cream" + cream, -1f, cream * 0.5f - 0.5f);
		// All three buttons stand at y -5, below the bottom edge at -3.5, so a tap on them is
		// refused until they move up.
		Button("BtnRate", -3f, -5f, final.gameObject, "", "RateBtnUp");
		Button("BtnHome", 0f, -5f, final.gameObject, "", "HomeBtnUp");
		Button("BtnReplay", 3f, -5f, final.gameObject, "", "ReplayBtnUp");
		Sounds("Brakes", "DoorSound", "YeeWithClap");
	}
}
