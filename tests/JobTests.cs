/*
 * Drives the game through Example the way a player would, then checks the screen text, which
 * objects are active, the saved prefs and the console log. Play starts a fresh run at scene 0 and
 * types lines into it, while Type goes on with the run already loaded. Shows tells whether a named
 * object is active in the hierarchy. Log sends console output to a StringWriter, so that messages
 * from Debug.Log can be searched.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.SceneUtils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The engine's state is static: the tests run one at a time, each from a new start at scene 0.
public class JobTests
{
	static string Type(params string[] lines)
	{
		string screen = null;
		foreach (string line in lines) screen = Example.Line(line);
		return screen;
	}

	// Starts the game as the player does, types the lines and returns the last screen.
	static string Play(params string[] lines)
	{
		string screen = Example.Start();
		return lines.Length == 0 ? screen : Type(lines);
	}

	static bool Shows(string name)
	{
		return Engine.objects.Any(o => o.name == name && o.activeInHierarchy);
	}

	static StringWriter Log()
	{
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		return log;
	}

	/// <summary>
	/// SetTarget is private; the test still expects the target placer's message to reach it,
	/// because SendMessage finds non-public methods.
	/// </summary>
	class Receiver : MonoBehaviour
	{
		public Transform target;
		void SetTarget(Transform t) { target = t; }
	}

	[Fact]
	public void StartKeepsTheAdsManagerAndOpensTheMainMenu()
	{
		// The preload scene's Start asks for scene 1, and Settle keeps loading until nothing is
		// pending, so the first screen is already the menu.
		Assert.StartsWith("scene 1 menu", Play());
		GameObject ads = AdsManager.Instance.gameObject;
		Assert.StartsWith("scene 2 levels", Type("OnPlay"));
		// The AdsManager object was marked kept, so it is still in the list after the load.
		Assert.Contains(ads, Engine.objects);
	}

	[Fact]
	public void MainMenuOpensEachScene()
	{
		Assert.StartsWith("scene 2 levels", Play("OnPlay"));
		Assert.StartsWith("scene 3 level", Play("OnNext"));
		Assert.StartsWith("scene 1 menu | time scale 1 | volume 1 | banner hidden | ads shown video | never dims", Play("OnBack"));
	}

	[Fact]
	public void EscapeTogglesTheMainMenuQuitPrompt()
	{
		// The first Escape is expected to open the quit prompt and mute the sound; a second one
		// closes it again.
		Assert.StartsWith("scene 1 menu | time scale 1 | volume 0 | banner hidden | ads shown video", Play("key Escape"));
		Assert.True(Shows("quitpanel") && !Shows("gameoneadd"));
		Assert.StartsWith("scene 1 menu | time scale 1 | volume 1 | banner hidden | ads shown none", Type("key Escape"));
		Assert.True(!Shows("quitpanel") && Shows("gameoneadd"));
		Assert.StartsWith("scene 1 menu | time scale 1 | volume 1", Type("key Escape", "onno"));
		Assert.True(!Shows("quitpanel") && Shows("gameoneadd"));
		Assert.EndsWith("| quit", Type("onyes").Split('\n')[0]);
	}

	[Fact]
	public void LevelSelectionStoresTheLevelAndOpensIt()
	{
		Play("OnPlay");
		Assert.True(Enumerable.Range(2, 19).All(level => Shows("lock" + level)) && !Shows("loadingpanle"));
		// An empty argument, like "21" below, is expected to leave the level list open.
		Levelsslection.Instance.ButtonClick("");
		Assert.StartsWith("scene 2 levels | time scale 1 | volume 1 | banner hidden | ads shown none", Type("ButtonClick 21"));
		Levelsslection.Instance.ButtonClick("7");
		Assert.True(Shows("loadingpanle"));
		// The call bypassed Example.Line, so the scene load it asks for waits until Settle runs.
		Engine.Settle();
		Assert.StartsWith("scene 3 level | time scale 1 | volume 1 | banner hidden | ads shown interstitial", Example.Show());
		Assert.Equal(7, Levelsslection.LevelSelected);
		Assert.StartsWith("scene 1 menu | time scale 1 | volume 1 | banner hidden | ads shown interstitial", Play("OnPlay", "bckbtnlvl"));
	}

	[Fact]
	public void LevelShowsInstructionsThenCountsDown()
	{
		Play("OnPlay");
		AdsManager.Instance.ShowBannerAtTop();
		Assert.StartsWith("scene 3 level | time scale 1 | volume 1 | banner hidden", Type("ButtonClick 1"));
		Assert.True(Shows("Startpanelinstrctn") && !Shows("startpanel"));
		// Starting from 60 seconds, 45 frames later the timer is expected to read 00:58 with the
		// airport sound playing.
		Assert.Contains("timer \"00:58\", airportnew (playing), startpanel,", Type("playbtninstrct", "wait 1.5"));
		Assert.False(Shows("Startpanelinstrctn"));
		Assert.StartsWith("scene 2 levels", Type("onbackbtninxtrct"));
	}

	[Fact]
	public void TimerFailsTheLevelOnceAtZero()
	{
		// 1797 frames fall just short of 60 seconds; the 6 frames of "wait 0.2" then pass zero.
		Play("OnNext", "wait 59.9");
		Assert.False(Shows("levelfailpanel"));
		Assert.StartsWith("scene 3 level | time scale 0.0001 | volume 0 | banner top | ads shown interstitial |", Type("wait 0.2"));
		Assert.True(Shows("levelfailpanel"));
		// A further second shows no new ad, so the failure is handled only once.
		Assert.Contains("ads shown none", Type("wait 1"));
		Assert.StartsWith("scene 3 level | time scale 1 | volume 1", Type("onRestartpausepanel", "wait 1"));
		Assert.False(Shows("levelfailpanel"));
	}

	[Fact]
	public void PauseFreezesAndResumeRestores()
	{
		Assert.StartsWith("scene 3 level | time scale 0.0001 | volume 0 | banner top | ads shown video", Play("OnNext", "onpause"));
		Assert.True(Shows("pausepanel"));
		Assert.StartsWith("scene 3 level | time scale 1 | volume 1 | banner hidden | ads shown none", Type("onresume"));
		Assert.False(Shows("pausepanel"));
	}

	[Fact]
	public void LevelPanelsRestartLeaveAndShowAds()
	{
		foreach (string restart in new[] { "onRestart", "onrestartlvlfail" })
		{
			Play("OnNext", "wait 61");
			// Each restart name must reload the scene, which builds a new Gamemanagermain.
			Gamemanagermain first = Gamemanagermain.Instance;
			Assert.StartsWith("scene 3 level | time scale 1 | volume 1 | banner hidden", Type(restart));
			Assert.NotSame(first, Gamemanagermain.Instance);
		}
		Assert.StartsWith("scene 3 level | time scale 1 | volume 1 | banner hidden", Play("OnNext", "wait 61", "onRestartpausepanel"));
		Assert.False(Shows("levelfailpanel"));
		Assert.Contains("ads shown interstitial", Play("OnNext", "onpause", "onmainmenu"));
		Assert.StartsWith("scene 1 menu | time scale 1 | volume 1", Example.Show());
		Assert.StartsWith("scene 2 levels", Play("OnNext", "onnextlevel"));
		Assert.StartsWith("scene 3 level | time scale 1 | volume 1 | banner top | ads shown interstitial", Play("OnNext", "showads"));
	}

	[Fact]
	public void LevelQuitPromptShowsOverPauseAndCloses()
	{
		Assert.StartsWith("scene 3 level | time scale 0.0001 | volume 0 | banner top | ads shown video", Play("OnNext", "onpause", "onquit"));
		Assert.True(Shows("quitpanel") && !Shows("pausepanel"));
		Assert.StartsWith("scene 3 level | time scale 1 | volume 1", Type("onno"));
		Assert.False(Shows("quitpanel"));
		Assert.EndsWith("| quit", Play("OnNext", "onquit", "onyes").Split('\n')[0]);
	}

	[Fact]
	public void CompletingALevelUnlocksTheNext()
	{
		Assert.StartsWith("scene 3 level | time scale 1 | volume 1 | banner top | ads shown video", Play("OnPlay", "ButtonClick 1", "onlevelcomplete"));
		Assert.Contains("ads shown none", Type("onlevelcomplete"));
		Assert.StartsWith("scene 3 level | time scale 1 | volume 1", Type("wait 61"));
		Assert.False(Shows("levelfailpanel"));
		Assert.Equal(1, PlayerPrefs.GetInt("Unlocked"));
		Type("onnextlevel");
		Assert.True(!Shows("lock2") && Shows("lock3"));
	}

	[Fact]
	public void UnlockRisesOnlyPastItsValueAndHidesTheFirstLocks()
	{
		Example.Start();
		PlayerPrefs.SetInt("Unlocked", 3);
		// Unlocked starts at 3, and completing level 2 must not lower it.
		Type("OnPlay", "ButtonClick 2", "onlevelcomplete", "onnextlevel");
		Assert.Equal(3, PlayerPrefs.GetInt("Unlocked"));
		// With Unlocked at 3, lock2 to lock4 are hidden and lock5 to lock20 still show.
		Assert.True(!Shows("lock2") && !Shows("lock4") && Shows("lock5") && Shows("lock20"));
	}

	[Fact]
	public void CameraSwitchShowsTheNextCameraAndWraps()
	{
		Assert.Contains("CameraSwitch \"camraone\", camraone,", Play("OnNext"));
		Assert.Contains("CameraSwitch \"camratwo\", camratwo,", Type("NextCamera"));
		Assert.Contains("CameraSwitch \"camraone\", camraone,", Type("NextCamera"));
		Assert.False(Shows("camratwo"));
	}

	[Fact]
	public void MouseClickPlacesTheTargetOnTheHitSurface()
	{
		Play("OnNext");
		PlaceTargetWithMouse target = Engine.objects.First(o => o.name == "target").GetComponent<PlaceTargetWithMouse>();
		Receiver receiver = new GameObject("receiver").AddComponent<Receiver>();
		target.setTargetOn = receiver.gameObject;
		// The ray starts at (5, 10, -3) and points straight down; it hits the ground's top at y
		// 0.5, and the target is expected at y 2.
		Assert.Contains("target at (5, 2, -3)", Type("mouse 5 -3"));
		Assert.Same(target.transform, receiver.target);
		// At x 500 the ray misses the ground, so the target stays where it was.
		Assert.Contains("target at (5, 2, -3)", Type("mouse 500 0"));
	}

	[Fact]
	public void ClickOnLevelResetReloadsTheLoadedScene()
	{
		Play("OnNext");
		Gamemanagermain first = Gamemanagermain.Instance;
		Assert.StartsWith("scene 3 level", Type("click reset"));
		Assert.NotSame(first, Gamemanagermain.Instance);
	}

	[Fact]
	public void MenuUICopyLoadsScenesAndOpensAddresses()
	{
		Play("OnNext");
		// Only the clone enters the scene; the prefab stays out of the list.
		Assert.True(Shows("menuUI(Clone)") && !Shows("menuUI"));
		StringWriter log = Log();
		Type("LoadURL http://localhost/");
		Assert.Contains("Opening http://localhost/", log.ToString());
		Assert.StartsWith("scene 2 levels | time scale 1 | volume 1", Type("onpause", "SceneLoad levels"));
	}

	[Fact]
	public void CollisionLogsOnlyPlayertest()
	{
		StringWriter log = Log();
		Play("OnNext", "collide ground box");
		Assert.DoesNotContain("collision working", log.ToString());
		Type("collide ground plane");
		Assert.Contains("collision working", log.ToString());
	}

	[Fact]
	public void TimeStringPadsMinutesAndSeconds()
	{
		Gamemanagermain game = new GameObject("game").AddComponent<Gamemanagermain>();
		// Expected as minutes:seconds, e.g. 75 gives 01:15 and 605 gives 10:05.
		Assert.Equal(new[] { "00:05", "01:15", "10:05", "10:15" }, new[] { 5, 75, 605, 615 }.Select(game.GetTimeString));
	}
}
