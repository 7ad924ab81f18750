/*
 * The tests run the menu and HUD scripts through Game as the example does. The field initializers
 * build a fresh scene, and the constructor then sends console output into log, so printed
 * analytics events, opened pages, scene loads and quits can be checked as text. A typical test
 * sets prefs or fields, calls Begin, feeds Line commands, and asserts on panel flags, button
 * sprites and saved values. A second Game clears the shared scene, so from then on only that
 * game's scripts run.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test starts from a fresh launch of the example's scene. The engine's state is static, so
// all tests stand in one class, which xunit runs one at a time.
public class MenuTests
{
	readonly StringWriter log = new StringWriter();
	/// <summary>
	/// xunit makes a new class instance for each test, so each test gets its own scene.
	/// </summary>
	readonly Game game = new Game();

	/// <summary>
	/// Console.SetOut is process-wide, so each test swaps in its own writer and its log holds only
	/// its own output.
	/// </summary>
	public MenuTests() => Console.SetOut(log);

	[Fact]
	public void StartUpLocksPlayersResetsDemoAndTimeOnce()
	{
		// A saved demo flag, a stopped clock and a second MainMenu added after the example's menu
		// show that start-up resets both values and keeps the first menu as instance.
		PlayerPrefs.SetInt("demo", 1);
		Time.timeScale = 0;
		new GameObject("Menu2").AddComponent<MainMenu>();
		game.Begin();
		Assert.False(game.menu.Player2Btn.interactable);
		Assert.False(game.menu.Player3Btn.interactable);
		Assert.Equal(0, PlayerPrefs.GetInt("demo"));
		Assert.Equal(1, Time.timeScale);
		Assert.Same(game.menu, MainMenu.instance);
		// Exact equality, not Contains: only one event is expected, though two MainMenu scripts
		// ran Awake and Start.
		Assert.Equal("analytics Start MainMenu" + Environment.NewLine, log.ToString());
		var bought = new Game();
		// Prefs are set after new Game(), whose constructor deletes them, but before Begin, so
		// Start sees both players bought.
		PlayerPrefs.SetInt("activeP2", 1);
		PlayerPrefs.SetInt("activeP3", 1);
		bought.Begin();
		Assert.True(bought.menu.Player2Btn.interactable);
		Assert.True(bought.menu.Player3Btn.interactable);
	}

	[Fact]
	public void BackKeyAndRateAndExitPrompts()
	{
		var m = game.menu;
		game.Begin();
		game.Line("back");
		Assert.True(m.Rate.activeSelf);
		Assert.False(m.MainPanel.activeSelf);
		game.Line("Ratelater");
		Assert.True(m.Exit.activeSelf && !m.Rate.activeSelf);
		game.Line("ExitNo");
		Assert.True(m.MainPanel.activeSelf && !m.Exit.activeSelf);
		game.Line("back");
		game.Line("RateNow");
		Assert.True(m.MainPanel.activeSelf && !m.Rate.activeSelf);
		game.Line("Exityes");
		// A string with a line break needs those two lines printed one right after the other.
		Logged("Rate No", "Rate Yes\nopen page https://play.google.com/store/apps/details?id=com.solnovik.lion.sim", "GameExit Level0\nquit");
	}

	[Fact]
	public void LinksOpenTheirPages()
	{
		game.Begin();
		game.Line("rateUrl");
		game.Line("PolicyUrl");
		game.Line("moregames");
		Logged("open page https://play.google.com/store/apps/details?id=com.solnovik.lion.sim", "open page http://glufungames.example/privacy-policy/",
			"open page https://play.google.com/store/apps/dev?id=DEVELOPER_ID_PLACEHOLDER");
	}

	[Fact]
	public void ChoosingAPlayerStoresItAndShowsItsImage()
	{
		game.Begin();
		game.Line("play");
		// Player 2 is still locked in this first game, so the click is dropped and the player
		// panel stays open.
		game.Line("ChoosePlayer2");
		Assert.True(game.menu.ChoosePlayerPnl.activeSelf && !game.menu.chooseGame.activeSelf);
		var bought = new Game();
		var m = bought.menu;
		PlayerPrefs.SetInt("activeP2", 1);
		PlayerPrefs.SetInt("activeP3", 1);
		bought.Begin();
		for (int i = 0; i < 3; i++)
		{
			bought.Line("play");
			Assert.True(m.ChoosePlayerPnl.activeSelf && !m.MainPanel.activeSelf);
			// ChoosePlayer1 to 3 store indexes 0 to 2: for i = 1, ChoosePlayer2 must save Player 1
			// and show playerImage[1].
			bought.Line("ChoosePlayer" + (i + 1));
			Assert.Equal(i, PlayerPrefs.GetInt("Player"));
			Assert.Same(m.playerImage[i], m.SelectGameBtn.GetComponent<Image>().sprite);
			Assert.True(m.chooseGame.activeSelf && !m.ChoosePlayerPnl.activeSelf);
		}
	}

	[Fact]
	public void NameIsAskedOnFirstPlayThenSavedAndChanged()
	{
		var m = game.menu;
		var inApp = game.start.InAppPnl;
		game.Begin();
		game.Line("PlayGame");
		Assert.True(m.NamePnl.activeSelf && !inApp.activeSelf);
		game.Line("type Ann");
		game.Line("SaveName");
		Assert.Equal("Ann", PlayerPrefs.GetString("PlayerName"));
		Assert.Equal("Ann", m.PlayerNameInApp.text);
		Assert.Equal(1, PlayerPrefs.GetInt("Started"));
		Assert.True(inApp.activeSelf && !m.NamePnl.activeSelf);
		// Closing the in-app panel by hand shows whether the later steps reopen it: after a change
		// of name SaveName must not.
		inApp.SetActive(false);
		game.Line("type Bob");
		game.Line("ChangeName");
		Assert.True(m.NamePnl.activeSelf);
		// ChangeName puts the saved name back in the field, replacing the typed "Bob".
		Assert.Equal("Ann", m.PlayerName.text);
		game.Line("SaveName");
		Assert.False(m.NamePnl.activeSelf || inApp.activeSelf);
		game.Line("PlayGame");
		Assert.True(inApp.activeSelf && !m.NamePnl.activeSelf);
	}

	[Fact]
	public void SoundTurnsOffAndOn()
	{
		var m = game.menu;
		game.Begin();
		game.Line("triggerAudio");
		Assert.Equal(0, AudioListener.volume);
		Assert.Same(m.volImg[0], m.volumeBtn.GetComponent<Image>().sprite);
		game.Line("triggerAudio");
		Assert.Equal(1, AudioListener.volume);
		Assert.Same(m.volImg[1], m.volumeBtn.GetComponent<Image>().sprite);
	}

	[Fact]
	public void BonusOfferAndFreeModeLeadInApp()
	{
		var m = game.menu;
		game.Begin();
		foreach (var click in new[] { "YesToBonus", "NoToBonus", "PlayFreeMode", "ExitPnl" })
		{
			// Each click starts with the bonus panel open and in-app closed; all but ExitPnl open
			// in-app, and only PlayFreeMode leaves the bonus panel open.
			m.getBonusPnl.SetActive(true);
			game.start.InAppPnl.SetActive(false);
			game.Line(click);
			Assert.Equal(click != "ExitPnl", game.start.InAppPnl.activeSelf);
			Assert.Equal(click == "PlayFreeMode", m.getBonusPnl.activeSelf);
		}
		Assert.True(m.MainPanel.activeSelf);
	}

	[Fact]
	public void DemoAndMultiplayerLoadTheirScenes()
	{
		game.Begin();
		PlayerPrefs.SetInt("Player", 2);
		PlayerPrefs.SetInt("setTexture", 1);
		game.Line("playDemo");
		Assert.Equal(1, PlayerPrefs.GetInt("demo"));
		// The sum is zero only if playDemo reset both the player and the texture pref.
		Assert.Equal(0, PlayerPrefs.GetInt("Player") + PlayerPrefs.GetInt("setTexture"));
		game.Line("MultipPlayer");
		Logged("load scene Loading\n", "load scene Multiplayer");
	}

	[Fact]
	public void HudBarsFollowHealthAndMana()
	{
		var hud = game.hud;
		game.Begin();
		game.Line("hp 50");
		// One frame after hp 50 the bar has gone from 1 to 0.9, a step of 0.1, so four more frames
		// reach 0.5.
		Assert.Equal(0.9f, hud.hpBar.fillAmount, 0.0001f);
		for (int i = 0; i < 4; i++) game.Line("");
		Assert.Equal(0.5f, hud.hpBar.fillAmount);
		game.Line("hp 80");
		game.Line("mp 37.8");
		// Going from 0.5 toward 0.8 at 0.1 a frame takes three frames, so after two it reads 0.7;
		// the mana bar, set in the second frame, is already at 0.378, and its text later shows the
		// whole part, 37.
		Assert.Equal(0.7f, hud.hpBar.fillAmount, 0.0001f);
		Assert.Equal(37.8f / 100, hud.mpBar.fillAmount);
		game.Line("");
		Assert.Equal(0.8f, hud.hpBar.fillAmount);
		Assert.Equal("80/100", hud.hpText.text);
		Assert.Equal("37/100", hud.mpText.text);
		var bare = new Game();
		// A HUD without text fields must still fill its bars.
		bare.hud.hpText = bare.hud.mpText = null;
		bare.Begin();
		bare.Line("mp 20");
		Assert.Equal(0.2f, bare.hud.mpBar.fillAmount);
	}

	/// <summary>
	/// Each string only has to appear somewhere in the output; the order between strings is not
	/// checked.
	/// </summary>
	void Logged(params string[] lines)
	{
		foreach (var line in lines) Assert.Contains(line, log.ToString());
	}
}
