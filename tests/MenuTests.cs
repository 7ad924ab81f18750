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
	readonly Game game = new Game();

	public MenuTests() => Console.SetOut(log);

	[Fact]
	public void StartUpLocksPlayersResetsDemoAndTimeOnce()
	{
		PlayerPrefs.SetInt("demo", 1);
		Time.timeScale = 0;
		new GameObject("Menu2").AddComponent<MainMenu>();
		game.Begin();
		Assert.False(game.menu.Player2Btn.interactable);
		Assert.False(game.menu.Player3Btn.interactable);
		Assert.Equal(0, PlayerPrefs.GetInt("demo"));
		Assert.Equal(1, Time.timeScale);
		Assert.Same(game.menu, MainMenu.instance);
		Assert.Equal("analytics Start MainMenu" + Environment.NewLine, log.ToString());
		var bought = new Game();
		PlayerPrefs.SetInt("activeP2", 1);
		PlayerPrefs.SetInt("activeP3", 1);
		bought.Begin();
		Assert.True(bought.menu.Player2Btn.interactable);
		Assert.True(bought.menu.Player3Btn.interactable);
	}
}
