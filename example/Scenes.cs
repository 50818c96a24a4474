using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The two scenes, laid out in code the way Unity's scene files would lay them out: the objects with
/// the names, tags and components that the scripts look up, and every public field that the
/// scripts use set, buttons and triggers wired as the Inspector would. Scene 0 is the menu, scene 1
/// the level.
/// </summary>
public static class Scenes
{
	/// <summary>What the status line reads, set each time the level is built.</summary>
	public static GameLogicScript Logic;
	public static GameObject Road;
	public static List<GameObject> Messages;
	/// <summary>The scenes' AudioSources, kept across loads for the music that BgSoundController keeps.</summary>
	public static List<GameObject> Sounds = new List<GameObject>();

	public static void Register()
	{
		Engine.AddScene(0, BuildMenu);
		Engine.AddScene(1, BuildLevel);
	}

	static void BuildMenu()
	{
		Logic = null;
		new GameObject("LockInApps", typeof(LockInApps));
		new GameObject("Store", typeof(SoomlaFoo)).GetComponent<SoomlaFoo>().purchaseIDs = new[] { "remove_ads", "coin_pack" };
		Sound(new GameObject("BgSound", typeof(BgSoundController), typeof(AudioSource)), true);
	}

	static GameObject Make(string name, GameObject parent, Vector3 position, params Type[] components)
	{
		GameObject o = new GameObject(name, components);
		if (parent != null)
			o.transform.parent = parent.transform;
		o.transform.localPosition = position;
		return o;
	}

	static GameObject Make(string name, params Type[] components)
	{
		return Make(name, null, Vector3.zero, components);
	}

	static GameObject Hidden(GameObject o)
	{
		o.SetActive(false);
		return o;
	}

	/// <summary>A text or panel that the scripts show and hide; hidden at the start.</summary>
	static GameObject Message(string name, params Type[] components)
	{
		GameObject o = Hidden(Make(name, components));
		Messages.Add(o);
		return o;
	}

	/// <summary>An AudioSource that the status line lists while it plays; music plays on awake, as in Unity.</summary>
	static void Sound(GameObject o, bool playOnAwake)
	{
		Sounds.RemoveAll(sound => !sound);
		Sounds.Add(o);
		if (playOnAwake)
			o.GetComponent<AudioSource>().Play();
	}

	static GameObject[] Row(int count, Func<int, GameObject> make)
	{
		return Enumerable.Range(0, count).Select(make).ToArray();
	}

	/// <summary>A button whose onClick calls the methods on the target.</summary>
	static GameObject Wired(string name, GameObject parent, Object target, params string[] methods)
	{
		GameObject o = Make(name, parent, Vector3.zero, typeof(Button));
		foreach (string method in methods)
			o.GetComponent<Button>().onClick.AddPersistentListener(target, method);
		return o;
	}

	/// <summary>A control whose EventTrigger calls the methods on release, each on its target.</summary>
	static GameObject Control(string name, GameObject parent, params (Object target, string method)[] calls)
	{
		GameObject o = Make(name, parent, Vector3.zero, typeof(RCCUIController), typeof(Button), typeof(EventTrigger));
		EventTrigger.Entry entry = new EventTrigger.Entry { eventID = EventTriggerType.PointerUp };
		foreach ((Object target, string method) in calls)
			entry.callback.AddPersistentListener(target, method);
		o.GetComponent<EventTrigger>().triggers.Add(entry);
		return o;
	}

	static void BuildLevel()
	{
		Messages = new List<GameObject>();
		GameLogicScript logic = Logic = Make("GameLogic", typeof(GameLogicScript)).GetComponent<GameLogicScript>();

		// The areas of the stops and their ports; the truck drives into a port's trigger.
		logic.allLevelsArrayObj = Row(17, i => Make("Area" + i));
		logic.DryPorts = Row(17, i => Make("Port" + i, null, new Vector3(10 * i, -100, 0), typeof(PortDetection), typeof(TargetOnTrigger), typeof(Collider)));
		foreach (string sound in new[] { "FuelSound", "BackGround", "GameOverSound", "WinSound", "coinssound", "brakesound" })
			Sound(Make(sound, typeof(AudioSource)), sound == "BackGround");

		// The dialog, which Start parks off screen, with its texts, stars and buttons.
		GameObject dialog = Make("DialogBox");
		foreach (string text in new[] { "WinText", "GameOverText", "PauseText" })
			Make(text, dialog, Vector3.zero);
		logic.starObjArry = Row(3, i => Make("Star" + i, dialog, new Vector3(60 * i - 60, 100, 0)));
		Wired("ResumeBtn", dialog, logic, "resumeBtn");
		Wired("NextButton", dialog, logic, "NextBtn");
		Wired("RestartBtn", dialog, logic, "replayBtn");
		Wired("MainMenuBtn", dialog, logic, "mainMenuBtn");

		// Panels found by name; the fuel panels wait off screen until the fuel runs out.
		Wired("hideHelpScreen", Make("HelpScreen"), logic, "hideHelpScreen");
		Wired("WatchVideo_To_GetTime", Make("FuelRunout", null, new Vector3(900, 0, 6.9f)), logic, "WatchVideo_To_GetTime");
		Make("BuyFuelDiaLog", null, new Vector3(900, 0, 6.9f));
		logic.levelCompleteBarObj = Make("LevelCompleteBar");
		Make("LevelProBar", logic.levelCompleteBarObj, Vector3.zero);
		GameObject marker = Make("DirectionalArrowPoint", null, new Vector3(0, 0, 50), typeof(bl_MiniMapItem), typeof(LookAtCameraBehaviour));
		foreach (string wheel in new[] { "FL", "RR" })
			Make(wheel, typeof(RotateBehaviour)).GetComponent<RotateBehaviour>().RotationAmount = new Vector3(360, 0, 0);
		Make("ResettingObject");

		// The trucks, each with its four camera angles; the six boxes ride on truck 0.
		GameObject hurdle1Message = Message("Hurdle1Message"), hurdle2Message = Message("Hurdle2Message");
		logic.playerVehiclesArray = Row(4, i =>
		{
			GameObject truck = Make("PlayerTruck" + i, null, new Vector3(20 * i, -200, 0), typeof(Rigidbody), typeof(Collider), typeof(DamageCar));
			truck.tag = "Player";
			truck.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
			truck.GetComponent<DamageCar>().hurdle1Message = hurdle1Message;
			truck.GetComponent<DamageCar>().hurdle2Message = hurdle2Message;
			return truck;
		});
		GameObject[][] angles = logic.playerVehiclesArray.Select((truck, i) => Row(4, k => Make("Truck" + i + "Camera" + k, truck, Vector3.zero))).ToArray();
		logic.cameraArray1 = angles[0];
		logic.cameraArray2 = angles[1];
		logic.cameraArray3 = angles[2];
		logic.cameraArray4 = angles[3];
		logic.Boxes = Row(6, i => Make("Box00" + (i + 1), logic.playerVehiclesArray[0], new Vector3(i - 2.5f, 2, 0), typeof(Collider)));
		foreach (GameObject box in logic.Boxes)
			box.tag = "boxes";

		// The truck's camera, and the one that looks at the van at a handover.
		logic.mainCamera = Make("MainCamera", null, new Vector3(0, 5, -10), typeof(Camera), typeof(RCCCarCamera));
		logic.mainCamera.tag = "MainCamera";
		logic.animationCamera = Make("AnimationCamera", null, new Vector3(0, 1, 0), typeof(Camera));

		// The handover: the van with six parcels a little apart, each with its tap arrow, the
		// receiver's spot and the two waving receivers.
		GameObject van = Hidden(Make("DummyVan", null, new Vector3(0, 0, 20)));
		logic.DummyVans = new[] { van };
		logic.DummyBoxes = Row(6, i => Hidden(Make("Parcel" + i, van, new Vector3(1.2f * i - 3, 1, 0), typeof(Collider))));
		foreach (GameObject parcel in logic.DummyBoxes)
			parcel.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		logic.tapArrows = Row(6, i => Hidden(Make("TapArrow" + i, logic.DummyBoxes[i], new Vector3(0, 1, 0))));
		logic.boxrec = Make("Receiver", null, new Vector3(0, 1, 22));
		logic.p1 = Make("p1", null, new Vector3(-2, 0, 22), typeof(Animation), typeof(animation));
		logic.p2 = Make("p2", null, new Vector3(2, 0, 22), typeof(Animation));
		logic.AnimationBus = Make("AnimationBus");
		logic.busBody = Make("BusBody");
		logic.arrow = Hidden(Make("Arrow", null, new Vector3(0, 3, -5), typeof(ArrowLook_Level), typeof(LookAtBehaviour)));
		logic.arrow.GetComponent<LookAtBehaviour>().Target = marker.transform;
		logic.coins = Make("Coins", typeof(Text));

		// The ten driving controls, each with its tutorial label; the controls tutorial and the
		// on-foot controls that it switches to.
		tutorial lesson = Make("Tutorial", typeof(tutorial)).GetComponent<tutorial>();
		logic.controlsObj = Make("mainControls");
		logic.buttons = Row(10, i => Control("Control" + i, logic.controlsObj, (logic, "switchToNextButton"), (lesson, "onButtonUp")));
		logic.labels = Row(10, i => Message("Label" + i));
		lesson.buttons = (GameObject[])logic.buttons.Clone();
		lesson.tutPopups = Row(7, i => Message("TutPopup" + i, typeof(RectTransform)));
		GameObject onFoot = Make("DualTouchControls (1)");
		Row(3, i => Control("DualTouch" + i, onFoot, (lesson, "onButtonUp")));
		Wired("OnFootButton", null, lesson, "assignValues", "disablePlayerButtons");

		// The road, where dropped boxes land, and the hurdles.
		Road = Make("Road", null, new Vector3(0, -300, 0), typeof(collisionDetection), typeof(Collider), typeof(Renderer), typeof(ScrollBehaviour));
		Road.GetComponent<Renderer>().materials = new[] { new Material() };
		Road.GetComponent<collisionDetection>().boxDropText = Message("BoxDropText");
		foreach (string hurdle in new[] { "hurdle1", "hurdle2", "Tree1" })
			Make(hurdle, null, new Vector3(0, -150, 10), typeof(Collider)).tag = hurdle;

		// What the stops show.
		logic.reqtext = Message("ReqText");
		logic.tapdialogue = Message("TapDialogue");
		logic.boxpicktxt = Message("BoxPickText");
		logic.boxdeliverdtxt = Message("BoxDeliveredText");
		logic.level5text = Message("Level5Text");
		logic.allBoxDroppedText = Message("AllBoxDroppedText");
		logic.missions = Row(6, i => Message("Mission" + (i + 1)));
		logic.damagedtruck = Message("DamagedTruck");
		logic.damagetruckboxes = Row(12, i => Make("DamagedTruckBox" + i, logic.damagedtruck, Vector3.zero));
		logic.planes = Row(2, i => Hidden(Make("Plane" + i)));
		logic.timerBar = Make("TimerBar");

		// The gearbox and the other buttons, each wired to the handler of its name.
		logic.gearboxf = Make("GearForward");
		logic.gearboxr = Hidden(Make("GearReverse"));
		logic.forwardbtn = Wired("gearboxforward", null, logic, "gearboxforward");
		logic.reversebtn = Hidden(Wired("gearboxreverse", null, logic, "gearboxreverse"));
		foreach (string handler in new[] { "pauseButton", "CameraChange_Method", "showHelpScreen", "showInfo", "hideInfo", "breakSoundPlay" })
			Wired(handler, null, logic, handler);
		Make("Testing", typeof(Testing));
	}
}
