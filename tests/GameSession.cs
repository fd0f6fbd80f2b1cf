using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pokkt;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game as the start joins it: its scenes, MainMenu loaded, frames run by hand. Each session
// has its own prefs file; Restart keeps it, as a new run of the start would.
public class GameSession : IDisposable
{
	public const float FrameTime = 1f / 30f;
	public readonly List<string> Lines = new List<string>();
	readonly string prefs = Path.Combine(Path.GetTempPath(), "cricket-test-" + Guid.NewGuid() + ".txt");

	public GameSession(bool start = true)
	{
		Advertisement.AdsReady = true;
		PokktAds.CacheAds = true;
		Billing.PlayBilling.PayForTest(false);
		GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
		GameManager.m_CarrierBuild = false;
		PlayerPrefs.FilePath = prefs;
		if (start)
			Restart();
	}

	public GameManager Manager { get { return GameManager.SharedInstance; } }
	public GAME_STATE State { get { return GameStates.currentState; } }
	public IReadOnlyList<Drawn> Screen { get { return EngineHost.LastScreen; } }

	public void Restart()
	{
		EngineHost.Reset();
		gui.isBackKeyPressed = false;
		EngineHost.Output = Lines.Add;
		Scenes.Register();
		EngineHost.LoadScene("MainMenu");
		Frame();
	}

	public void Frame(int count = 1)
	{
		for (int i = 0; i < count; i++)
			EngineHost.Frame(FrameTime);
	}

	public void Wait(float seconds)
	{
		EngineHost.RunSeconds(seconds, FrameTime);
	}

	public Drawn Find(string name)
	{
		return Screen.LastOrDefault(d => d.Name == name);
	}

	public bool Shows(string name)
	{
		return Find(name) != null;
	}

	public void Click(float x, float y)
	{
		EngineHost.Click(x, y);
		Frame(2);
	}

	// Clicks the middle of the last thing drawn with that texture name or text.
	public void Click(string name)
	{
		Drawn drawn = Find(name);
		Assert.True(drawn != null, name + " is not on screen in " + State);
		Click(drawn.Rect.center.x, drawn.Rect.center.y);
	}

	public void Back()
	{
		EngineHost.KeyDown(KeyCode.Escape);
		Frame(3);
	}

	public void ClaimBonusIfShown()
	{
		if (State == GAME_STATE.DAILY_BONUS)
			Click("BTN_DAILY_BONUS_CLAIM_NORMAL");
	}

	public void Dispose()
	{
		EngineHost.Reset();
		EngineHost.Output = Console.WriteLine;
		File.Delete(prefs);
	}
}
