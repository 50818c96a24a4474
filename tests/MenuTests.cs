/*
 * Tests that the menu scene and the shared scripts behave as the game rules expect: first-run
 * defaults, store purchases, the background music singleton, scene motion, the bob cycle and the
 * level's starting values. Every test first calls Start(2) and then steps the game with Do or
 * Engine.Frame. The Play base constructor has already reset the player prefs and store flags, so
 * each test begins from the same state.
 */
using System;
using System.Collections;
using Soomla;
using Soomla.Store;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

/// <summary>The menu scene (scene 0) and the rest of the scripts, each with the rules it rests on.</summary>
public class MenuTests : Play
{
	[Fact]
	public void FirstRunDefaultsAreWrittenOnce()
	{
		// These keys get non-default values first, so the asserts show that starting the game
		// rewrites them to 100, 1, 0, 0, clears remove-ads and sets isFirstTime.
		PlayerPrefsX.SetBool("isFirstTime", false);
		PlayerPrefs.SetInt("stringToStoreCoins", 7);
		PlayerPrefs.SetInt("trackcounter", 4);
		PlayerPrefs.SetInt("truckcounter", 2);
		PlayerPrefs.SetInt("rating_dialog", 1);
		PlayerPrefsX.SetBool("cartransporter_unlock_remove_ads", true);
		Start(2);
		Assert.True(PlayerPrefsX.GetBool("isFirstTime"));
		Assert.Equal((100, 1, 0, 0), (PlayerPrefs.GetInt("stringToStoreCoins"), PlayerPrefs.GetInt("trackcounter"), PlayerPrefs.GetInt("truckcounter"), PlayerPrefs.GetInt("rating_dialog")));
		Assert.False(PlayerPrefsX.GetBool("cartransporter_unlock_remove_ads"));
		// The 555 must survive the reload of scene 0, which shows the defaults are not written
		// again within the run.
		PlayerPrefs.SetInt("stringToStoreCoins", 555);
		Do("load 0");
		Assert.Equal(555, PlayerPrefs.GetInt("stringToStoreCoins"));
	}

	[Fact]
	public void StoreRemovesAdsOnlyForAPaidPurchase()
	{
		Start(2);
		Do("load 0");
		// The paid purchase is expected to hide the banner exactly once, so the count is taken as
		// a baseline first.
		int hides = ConsoliAds.Instance.BannerHides;
		// While the purchase is unpaid, buying only logs the store error and leaves the remove-ads
		// flag false.
		Do("buy remove_ads");
		Assert.Contains("OnUnexpectedErrorInStore", Log.ToString());
		Assert.False(PlayerPrefsX.GetBool("cartransporter_unlock_remove_ads"));
		SoomlaStore.Paid = true;
		Do("buy remove_ads");
		Assert.True(PlayerPrefsX.GetBool("cartransporter_unlock_remove_ads"));
		Assert.Equal(hides + 1, ConsoliAds.Instance.BannerHides);
	}

	[Fact]
	public void StoreGoodsAreLifetimeForRemoveAdsAndSingleUseElse()
	{
		Start(2);
		Assert.IsType<LifetimeVG>(SoomlaTest.goods[0]);
		Assert.IsType<SingleUseVG>(SoomlaTest.goods[1]);
	}

	[Fact]
	public void BackgroundMusicIsKeptAcrossLoads()
	{
		Start(2);
		BgSoundController first = BgSoundController.Instance;
		Do("load 0", "load 1", "load 0");
		Assert.Same(first, BgSoundController.Instance);
		// Unity's bool conversion is false for a destroyed object, so this checks that the kept
		// instance is still alive.
		Assert.True(first.gameObject);
	}

	[Fact]
	public void ASecondBgSoundControllerIsDestroyed()
	{
		Start(2);
		GameObject second = new GameObject("BgSound", typeof(BgSoundController));
		// One frame lets the newcomer start and destroy itself while the first instance survives.
		Engine.Frame();
		Assert.False(second);
		Assert.True(BgSoundController.Instance.gameObject);
	}

	[Fact]
	public void SceneBehavioursLookRotateAndScroll()
	{
		Start(2);
		Do("wait 0.5");
		Transform arrow = Logic.arrow.transform, marker = GameObject.Find("DirectionalArrowPoint").transform;
		Vector3 toMarker = marker.position - arrow.position;
		// The dot product of two unit vectors is near 1 only when they point the same way.
		Assert.InRange(Vector3.Dot(arrow.forward, toMarker * (1 / toMarker.magnitude)), 0.999f, 1.001f);
		Vector3 toCamera = Camera.main.transform.position - marker.position;
		// The y component is zeroed so the marker is compared with the camera only in the
		// horizontal plane.
		toCamera.y = 0;
		Assert.InRange(Vector3.Dot(marker.forward, toCamera * (1 / toCamera.magnitude)), 0.999f, 1.001f);
		Assert.True(GameObject.Find("FL").transform.forward.z < 0);
		Assert.InRange(Scenes.Road.GetComponent<Renderer>().materials[0].GetTextureOffset("_MainTex").x, 0.5f, 0.6f);
	}

	[Fact]
	public void BobCycleRisesToBobAmountAndBack()
	{
		Start(2);
		bl_LerpControlledBob bob = new bl_LerpControlledBob { BobDuration = 0.5f, BobAmount = 2 };
		Logic.StartCoroutine(bob.DoBobCycle());
		float highest = 0;
		for (int i = 0; i < 70; i++)
		{
			Engine.Frame();
			highest = Math.Max(highest, bob.Offset());
		}
		// The peak should come close to BobAmount 2, and the offset should be back at 0 once the
		// cycle ends.
		Assert.InRange(highest, 1.9f, 2f);
		Assert.Equal(0, bob.Offset());
	}

	[Fact]
	public void BobCycleWithBobDuration0EndsAt0()
	{
		Start(2);
		bl_LerpControlledBob bob = new bl_LerpControlledBob { BobDuration = 0.5f, BobAmount = 2 };
		IEnumerator cycle = bob.DoBobCycle();
		Logic.StartCoroutine(cycle);
		for (int i = 0; i < 20; i++)
			Engine.Frame();
		// The cycle is stopped halfway, while its offset is still positive.
		Logic.StopCoroutine(cycle);
		Assert.True(bob.Offset() > 0);
		bob.BobDuration = 0;
		Logic.StartCoroutine(bob.DoBobCycle());
		// With BobDuration 0 the restarted cycle resets the offset to 0 without any frame passing.
		Assert.Equal(0, bob.Offset());
	}

	[Fact]
	public void TestingSetsTheBeforeValuesWhenTheLevelStarts()
	{
		// The values are set to 5 first, so starting level 2 is shown to overwrite them with -1
		// and 2.
		Manager.beforevan = 5;
		Manager.beforelife = 5;
		Start(2);
		Assert.Equal((-1, 2), (Manager.beforevan, Manager.beforelife));
	}
}
