// The start: plays the engine's part for the menu and HUD scripts. It builds the scene, wires the
// scripts' fields as the editor would, calls Awake and Start, then runs one frame a line read from
// standard input and prints what the screen shows.
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game stands in for the engine around the menu and HUD scripts. The constructor resets the static
/// engine state and builds every object and UI field the scripts read. Begin runs Awake and then
/// Start on each script found. Line applies one typed command, runs one Update pass and renders a
/// one-line summary of the screen. The panels array fixes the order in which active panels are
/// printed. Main drives these steps from standard input until it ends, and the tests call the same
/// three steps directly.
/// </summary>
public class Game
{
	public MainMenu menu;
	public gameStartPoint start;
	public StatusC stat;
	public HealthBar1 hud;
	GameObject[] panels;

	// A fresh launch: nothing saved, no objects, the engine's defaults.
	public Game()
	{
		// Clearing the shared object list must come first, since every GameObject below adds
		// itself to it and FindObjectsOfType searches it; without this a second Game in one
		// process would also run the earlier game's scripts.
		GameObject.all.Clear();
		PlayerPrefs.DeleteAll();
		// The static instance field would otherwise still name the menu of an earlier Game.
		MainMenu.instance = null;
		Time.timeScale = AudioListener.volume = 1;
		menu = new GameObject("Menu").AddComponent<MainMenu>();
		menu.gameObject.AddComponent<AudioSource>();
		start = new GameObject("StartPoint").AddComponent<gameStartPoint>();
		// Each assignment both sets the menu's field and yields the panel, so one expression fills
		// the fields and the array; only MainPanel starts active.
		panels = new[] { menu.MainPanel = Panel("MainPanel", true), menu.Rate = Panel("Rate"), menu.Exit = Panel("Exit"),
			menu.chooseGame = Panel("chooseGame"), menu.ChoosePlayerPnl = Panel("ChoosePlayerPnl"),
			menu.getBonusPnl = Panel("getBonusPnl"), menu.NamePnl = Panel("NamePnl"), menu.policy = Panel("policy"),
			start.InAppPnl = Panel("InAppPnl") };
		menu.PlayerName = Add<Text>("PlayerName");
		menu.PlayerNameInApp = Add<Text>("PlayerNameInApp");
		menu.msg = Add<Text>("msg");
		menu.playerImage = new[] { Blank("player1"), Blank("player2"), Blank("player3") };
		menu.volImg = new[] { Blank("volOff"), Blank("volOn") };
		menu.volumeBtn = Btn("volumeBtn");
		// The volume button starts showing the second sprite, volImg[1], with sound on at volume
		// 1.
		menu.volumeBtn.GetComponent<Image>().sprite = menu.volImg[1];
		menu.Player2Btn = Btn("Player2Btn");
		menu.Player3Btn = Btn("Player3Btn");
		menu.SelectGameBtn = Btn("SelectGameBtn");
		// The "Player" tag lets FindWithTag reach this object, whose StatusC is the one the hp and
		// mp commands change.
		var player = new GameObject("Player") { tag = "Player" };
		stat = player.AddComponent<StatusC>();
		hud = new GameObject("HUD").AddComponent<HealthBar1>();
		hud.hpBar = Add<Image>("hpBar");
		hud.mpBar = Add<Image>("mpBar");
		hud.hpText = Add<Text>("hpText");
		hud.mpText = Add<Text>("mpText");
	}

	static GameObject Panel(string name, bool active = false)
	{
		var panel = new GameObject(name);
		panel.SetActive(active);
		return panel;
	}
	static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
	static Sprite Blank(string name) => new Sprite { name = name };
	static Button Btn(string name)
	{
		var button = Add<Button>(name);
		button.gameObject.AddComponent<Image>();
		return button;
	}

	/// <summary>
	/// Runs the named parameterless method, public or not, on each MonoBehaviour in object creation
	/// order; the null-conditional skips scripts that lack it.
	/// </summary>
	static void Call(string method)
	{
		foreach (var script in MonoBehaviour.FindObjectsOfType<MonoBehaviour>())
			script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
	}

	public void Begin()
	{
		Call("Awake");
		Call("Start");
	}

	// One typed line, then one frame; returns what the screen shows.
	public string Line(string line)
	{
		// Splitting on the first space only turns "type Ann Lee" into the command "type" and the
		// argument "Ann Lee"; type, hp and mp without an argument throw on words[1].
		var words = line.Split(' ', 2);
		// A ChoosePlayer2 or ChoosePlayer3 line is dropped while its button is not interactable,
		// as a locked button ignores taps; other commands have no button and pass.
		var button = words[0] == "ChoosePlayer2" ? menu.Player2Btn : words[0] == "ChoosePlayer3" ? menu.Player3Btn : null;
		// Any other line is taken as the name of a public MainMenu method and invoked with no
		// arguments; a name matching none does nothing.
		if (words[0] == "type") menu.PlayerName.text = words[1];
		else if (words[0] == "back") ControlFreak2.CF2Input.released = KeyCode.Escape;
		else if (words[0] == "hp") stat.health = int.Parse(words[1]);
		else if (words[0] == "mp") stat.mana = float.Parse(words[1], CultureInfo.InvariantCulture);
		else if (!button || button.interactable) typeof(MainMenu).GetMethod(line)?.Invoke(menu, null);
		// Every frame counts as 0.1 seconds of unscaled time, so anything driven by
		// unscaledDeltaTime moves by a fixed step per line.
		Time.unscaledDeltaTime = 0.1f;
		Call("Update");
		// Clearing after Update means a back press is seen by exactly one frame.
		ControlFreak2.CF2Input.released = null;
		// The ?. operators print nothing where a sprite or a HUD text field is missing.
		return "panels: " + string.Join(" ", panels.Where(p => p.activeSelf).Select(p => p.name))
			+ " | volume: " + menu.volumeBtn.GetComponent<Image>().sprite?.name
			+ " | select: " + menu.SelectGameBtn.GetComponent<Image>().sprite?.name
			+ " | name: " + menu.PlayerName.text + " | in-app name: " + menu.PlayerNameInApp.text
			+ " | HP " + hud.hpBar.fillAmount + " " + hud.hpText?.text + " | MP " + hud.mpBar.fillAmount + " " + hud.mpText?.text;
	}

	/// <summary>
	/// Each input line yields one printed summary, which comes after any lines the scripts print
	/// during that frame.
	/// </summary>
	static void Main()
	{
		var game = new Game();
		game.Begin();
		for (string line; (line = System.Console.ReadLine()) != null;)
			System.Console.WriteLine(game.Line(line));
	}
}
