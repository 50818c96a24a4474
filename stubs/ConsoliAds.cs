// Stand-in for the ConsoliAds ad service, not the service itself: it records and logs what the game
// asks for and shows no ad. The start reports a rewarded video watched to the end (VideoWatched).
using System;
using System.Collections.Generic;
using UnityEngine;

public class ConsoliAds
{
	static ConsoliAds instance;

	public static ConsoliAds Instance
	{
		get
		{
			if (instance == null)
				instance = new ConsoliAds();
			return instance;
		}
	}

	/// <summary>Raised when a video that was asked for has been watched to the end.</summary>
	public event Action onRewardedVideoAdCompleted;

	public int BannerHides { get; private set; }

	/// <summary>The sequences asked for, in order.</summary>
	public readonly List<int> Sequences = new List<int>();

	bool videoAsked;

	public void HideBanner()
	{
		BannerHides++;
		Debug.Log("ConsoliAds: banner hidden");
	}

	public void ShowSequence(int index)
	{
		Sequences.Add(index);
		videoAsked = true;
		Debug.Log("ConsoliAds: sequence " + index + " shown");
	}

	/// <summary>The video last asked for was watched to the end; false when none was asked for.</summary>
	public bool VideoWatched()
	{
		if (!videoAsked)
			return false;
		videoAsked = false;
		if (onRewardedVideoAdCompleted != null)
			onRewardedVideoAdCompleted();
		return true;
	}
}
