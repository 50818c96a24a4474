using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Soomla.Store;
using UnityEngine;

/// <summary>
/// One run, as Unity would play it: puts the menu's choices on GameManager, loads the menu, runs a
/// frame, loads the level, and then carries out the player's actions, each in one frame.
/// </summary>
public class Game
{
	public const string Actions = "wait S | enter NAME | drop NAME | tap NAME | press NAME | watched | buy ID | load N";

	public Game(int level, int mode, int truck)
	{
		Scenes.Register();
		GameManager.Instance.currentLevel = level;
		GameManager.Instance.selectedMode = mode;
		GameManager.Instance.truckColor = truck;
		Application.LoadLevel(0);
		Engine.Frame();
		Application.LoadLevel(1);
		Engine.Frame();
	}

	/// <summary>Carries out one action and returns the status line; a wrong one is said and changes nothing.</summary>
	public string Do(string line)
	{
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words[0] : "";
		if (words.Length != (verb == "watched" ? 1 : 2))
			return "? one action a line: " + Actions;
		GameObject target = verb == "watched" ? null : GameObject.Find(words[1]);
		switch (verb)
		{
			case "wait":
				float seconds;
				if (!float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0 || seconds > 3600)
					return "? wait takes seconds, from 0 to 3600";
				for (int frames = (int)Math.Round(seconds / Engine.FrameStep); frames > 0; frames--)
					Engine.Frame();
				return Status();
			case "enter":
				GameObject truck = GameObject.FindGameObjectsWithTag("Player").FirstOrDefault();
				if (truck == null || target == null || target.GetComponent<Collider>() == null)
					return truck == null ? "? no truck is driving" : "? nothing to enter: " + words[1];
				Engine.Trigger(truck, target);
				break;
			case "drop":
				if (!Scenes.Road || target == null || target.GetComponent<Collider>() == null)
					return "? nothing to drop: " + words[1];
				Engine.Collide(target, Scenes.Road);
				break;
			case "tap":
				Camera camera = Camera.allCameras.FirstOrDefault();
				if (camera == null || target == null)
					return "? nothing to tap: " + words[1];
				Engine.Click(camera.WorldToScreenPoint(target.transform.position));
				break;
			case "press":
				if (target == null)
					return "? nothing to press: " + words[1];
				Engine.Press(target);
				break;
			case "watched":
				if (!ConsoliAds.Instance.VideoWatched())
					return "? no video was asked for";
				break;
			case "buy":
				SoomlaStore.BuyMarketItem(words[1], "");
				break;
			case "load":
				int scene;
				if (!int.TryParse(words[1], out scene) || scene < 0 || scene > 1)
					return "? load takes scene 0 or 1";
				Application.LoadLevel(scene);
				break;
			default:
				return "? one action a line: " + Actions;
		}
		Engine.Frame();
		return Status();
	}

	/// <summary>
	/// Scene, level, coins (the running count and the saved one), unlocked levels; in the level,
	/// also the timer, damage, the dialog's texts, stars, the active port, the parcel whose tap
	/// arrow shows, the other messages that show, the gear and the driving truck's camera angle;
	/// last, the sounds that play.
	/// </summary>
	public string Status()
	{
		GameManager manager = GameManager.Instance;
		string status = "scene " + Application.loadedLevel + " | level " + manager.currentLevel + " | coins " + GameLogicScript.coinsval
			+ " (saved " + PlayerPrefs.GetInt("stringToStoreCoins") + ") | track " + PlayerPrefs.GetInt("trackcounter");
		string sounds = " | sounds " + Showing(Scenes.Sounds.Where(sound => sound.GetComponent<AudioSource>().isPlaying));
		GameLogicScript logic = Scenes.Logic;
		if (!logic)
			return status + sounds;
		IEnumerable<GameObject> texts = OnScreen(GameObject.Find("DialogBox")) ? new[] { "WinText", "GameOverText", "PauseText" }.Select(GameObject.Find) : new GameObject[0];
		IEnumerable<GameObject> panels = new[] { "FuelRunout", "HelpScreen" }.Select(GameObject.Find).Where(OnScreen);
		return status + " | timer " + manager.timerTime.ToString("0.0", CultureInfo.InvariantCulture) + " | damage " + manager.damagePlayer
			+ " | dialog " + Showing(texts) + " | stars " + logic.starObjArry.Count(star => star.activeInHierarchy)
			+ " | port " + Showing(logic.DryPorts) + " | tap " + Showing(logic.DummyBoxes.Where((parcel, i) => logic.tapArrows[i].activeInHierarchy))
			+ " | shows " + Showing(Scenes.Messages.Concat(panels)) + " | gear " + Showing(new[] { logic.gearboxf, logic.gearboxr })
			+ " | camera " + Showing(logic.cameraArray1.Concat(logic.cameraArray2).Concat(logic.cameraArray3).Concat(logic.cameraArray4)) + sounds;
	}

	static bool OnScreen(GameObject panel)
	{
		return panel != null && panel.transform.localPosition.x == 0;
	}

	static string Showing(IEnumerable<GameObject> objects)
	{
		string names = string.Join(",", objects.Where(o => o != null && o.activeInHierarchy).Select(o => o.name));
		return names == "" ? "-" : names;
	}
}
