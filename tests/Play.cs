using System;
using System.IO;
using Soomla.Store;
using UnityEngine;
using Xunit;

// The scripts share static state (PlayerPrefs, GameManager, Time), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A run through the start (example/): its scenes, its actions and the engine stand-in's frames,
/// with Unity's log captured.
/// </summary>
public abstract class Play : IDisposable
{
	readonly TextWriter standardError = Console.Error;
	protected readonly StringWriter Log = new StringWriter();
	protected Game Game;

	protected Play()
	{
		Console.SetError(Log);
		PlayerPrefs.SetInt("stringToStoreCoins", 100);
		PlayerPrefs.SetInt("trackcounter", 1);
		PlayerPrefsX.SetBool("cartransporter_unlock_remove_ads", false);
		PlayerPrefsX.SetBool("isFirstTime", true);
		PortDetection.PortDetected = false;
		SoomlaStore.Paid = false;
	}

	public void Dispose()
	{
		Console.SetError(standardError);
	}

	protected static GameLogicScript Logic
	{
		get { return Scenes.Logic; }
	}

	protected static GameManager Manager
	{
		get { return GameManager.Instance; }
	}

	protected void Start(int level, int mode = 2, int truck = 0)
	{
		Game = new Game(level, mode, truck);
	}

	/// <summary>Carries out the actions, each of which must be taken; returns the last status.</summary>
	protected string Do(params string[] actions)
	{
		string status = null;
		foreach (string action in actions)
		{
			status = Game.Do(action);
			Assert.False(status.StartsWith("?"), action + ": " + status);
		}
		return status;
	}

	/// <summary>Drives into the port, taps the parcel once the handover shows, waits for the stage to end.</summary>
	protected void Hand(string port, string parcel)
	{
		Do("enter " + port, "wait 1", "tap " + parcel, "wait 10");
	}

	protected static bool Shows(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static bool Playing(string sound)
	{
		return GameObject.Find(sound).GetComponent<AudioSource>().isPlaying;
	}

	protected int Count(string logged)
	{
		return Log.ToString().Split(logged).Length - 1;
	}
}
