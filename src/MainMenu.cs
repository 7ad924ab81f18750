/*
 * Runs the main menu screen. On start-up it claims the static instance slot, starts analytics and
 * ads, locks landscape orientation, resets the demo flag and enables the second and third player
 * buttons from saved flags. UI buttons call its public methods, which switch which panels are
 * active, save the chosen player index and name in PlayerPrefs, and then hand off to a
 * gameStartPoint found in the scene or load another scene. Pressing Escape opens the rate prompt,
 * and choosing "later" there leads to the exit prompt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MainMenu : MonoBehaviour
{

	public static MainMenu instance;
	public GameObject MainPanel;
	public GameObject Rate;
	public GameObject chooseGame;
	public GameObject Exit;
	public GameObject ChoosePlayerPnl;
	public GameObject getBonusPnl;
	public GameObject NamePnl;
	public GameObject policy;
	public Text PlayerName;
	public Text PlayerNameInApp;
	public Button volumeBtn;
	public Button Player2Btn;
	public Button Player3Btn;
	public Sprite[] playerImage;
	public static bool purchase;
	public Text msg;
	public Button SelectGameBtn;
	public Sprite[] volImg;
	public AudioSource sound;
	private gameStartPoint start;
	void Awake()
	{
		// Only the first MainMenu registers itself; a later one returns before any setup, so its
		// start field and button states stay unset.
		if (instance == null)
		{
			instance = this;
		}
		else
		{
			return;
		}
		GameAnalyticsSDK.GameAnalytics.Initialize ();
		GameAnalyticsSDK.GameAnalytics.NewProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Start,"MainMenu");
		// "demo" goes back to 0 each time the menu loads; only playDemo sets it to 1.
		PlayerPrefs.SetInt("demo",0);
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		sound = GetComponent<AudioSource>();
		// WaitForSeconds counts scaled time, so with a time scale of 0 the Wait and playTheGame
		// coroutines would never resume.
		Time.timeScale = 1;
		// start is looked up once here; if no gameStartPoint is in the scene, every method that
		// calls gotoInApp throws a NullReferenceException.
		start = FindObjectOfType (typeof(gameStartPoint)) as gameStartPoint;
		ConsoliAds.Instance.initialize (true);
		ConsoliAds.Instance.setAdNetworkQueueType(ConsoliAdsShowAdMechanism.RoundRobin);
		// A missing key reads as 0, so players 2 and 3 stay locked until "activeP2" or "activeP3"
		// has been saved as 1.
		if (PlayerPrefs.GetInt ("activeP2") == 1) {
			Player2Btn.interactable = true;
		} else {
			Player2Btn.interactable = false;
		}
		if (PlayerPrefs.GetInt ("activeP3") == 1) {
			Player3Btn.interactable = true;
		} else {
			Player3Btn.interactable = false;
		}
	}

	IEnumerator Wait()
	{
		yield return new WaitForSeconds (5);
		if (!purchase) {
			purchase = true;

		}
	}
	public void Purchasedclose()
	{
	}
	void Update () {

		if (ControlFreak2.CF2Input.GetKeyUp(KeyCode.Escape))
		{
			ExitWindow();
		}


	}
public void play(){
	Rate.SetActive (false);
	Exit.SetActive (false);
	MainPanel.SetActive(false);
	ChoosePlayerPnl.SetActive (true);
}
	IEnumerator playTheGame(){
		yield return new WaitForSeconds (2);
		Application.LoadLevel ("Loading");
	}
	public	void rateUrl()
	{
		GameAnalyticsSDK.GameAnalytics.NewProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Undefined, "Level" + PlayerPrefs.GetInt ("currentQuest"),"Rate","Yes");
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.solnovik.lion.sim");
	}
	public void PolicyUrl(){
		Application.OpenURL("http://glufungames.example/privacy-policy/");
	}
	public void moregames()
	{
		GameAnalyticsSDK.GameAnalytics.NewProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Undefined, "More");
		Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID_PLACEHOLDER");
	}
	/// <summary>
	/// This shows the rate panel rather than the exit panel; Ratelater then moves on to Exit, and
	/// ExitNo goes back to the main panel.
	/// </summary>
	public void ExitWindow()
	{
		Exit.SetActive (false);
		Rate.SetActive (true);
		MainPanel.SetActive (false);
	}
	public void Exityes()
	{
		GameAnalyticsSDK.GameAnalytics.NewProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Undefined, "GameExit","Level"+PlayerPrefs.GetInt("currentQuest"));
		Application.Quit();
	}
	public void ExitNo()
	{
		MainPanel.SetActive (true);
		Exit.SetActive (false);
	}
	public void RateNow()
	{
		GameAnalyticsSDK.GameAnalytics.NewProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Undefined, "Level"+PlayerPrefs.GetInt("currentQuest"), "Rate", "Yes");
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.solnovik.lion.sim");
		MainPanel.SetActive (true);
		Rate.SetActive (false);
		Exit.SetActive (false);
	}
	public void Ratelater()
	{
		GameAnalyticsSDK.GameAnalytics.NewProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Undefined, "Level"+PlayerPrefs.GetInt("currentQuest"), "Rate", "No");
		Rate.SetActive (false);
		Exit.SetActive (true);
		MainPanel.SetActive (false);
	}

	public void triggerAudio()
	{
		// Any volume above 0, for example 0.5, is muted, and unmuting always restores full volume
		// 1; volImg[0] is shown while muted and volImg[1] while sound is on, so volImg needs two
		// entries.
		if (AudioListener.volume > 0) {
			AudioListener.volume = 0;
			volumeBtn.GetComponent<Image> ().sprite = volImg [0];
		} else {
			AudioListener.volume = 1;
			volumeBtn.GetComponent<Image> ().sprite = volImg [1];
		}
	}
	public void YesToBonus(){
		start.gotoInApp ();
		getBonusPnl.SetActive (false);
	}
	public void NoToBonus(){
		start.gotoInApp ();
		getBonusPnl.SetActive (false);
	}
	public void ExitPnl(){
		getBonusPnl.SetActive (false);
		MainPanel.SetActive (true);
	}
	/// <summary>
	/// Each ChoosePlayer method saves index 0, 1 or 2 under "Player" and shows the matching
	/// playerImage sprite, so playerImage needs at least three entries.
	/// </summary>
	public void ChoosePlayer1(){
		PlayerPrefs.SetInt ("Player", 0);
		SelectGameBtn.GetComponent<Image> ().sprite = playerImage [0];

		ChoosePlayerPnl.SetActive (false);
		chooseGame.SetActive (true);
	}
	public void ChoosePlayer2(){
		PlayerPrefs.SetInt ("Player", 1);
		SelectGameBtn.GetComponent<Image> ().sprite = playerImage [1];

		ChoosePlayerPnl.SetActive (false);
		chooseGame.SetActive (true);
	}
	public void ChoosePlayer3(){
		PlayerPrefs.SetInt ("Player", 2);
		SelectGameBtn.GetComponent<Image> ().sprite = playerImage [2];


		ChoosePlayerPnl.SetActive (false);
		chooseGame.SetActive (true);
	}
	public void PlayGame(){
		// "Started" stays 0 until SaveName first runs, so the first play asks for a name and
		// SaveName then continues into gotoInApp; later plays skip the name panel.
		if (PlayerPrefs.GetInt ("Started") == 0) {
			NamePnl.SetActive (true);
		} else {
			start.gotoInApp ();
		}
	}
	public void MultipPlayer(){
		SceneManager.LoadScene ("Multiplayer");
	}
	public void PlayFreeMode(){
		start.gotoInApp ();


	}
	public void playDemo(){
		// A demo run always uses player 0 and a "setTexture" value of 0, whatever was chosen
		// before.
		PlayerPrefs.SetInt ("demo", 1);
		PlayerPrefs.SetInt ("Player", 0);
		PlayerPrefs.SetInt ("setTexture", 0);
		SceneManager.LoadScene ("Loading");

	}
	public void ChangeName(){
		NamePnl.SetActive (true);
		PlayerName.text = PlayerPrefs.GetString ("PlayerName");
	}
	public void SaveName(){
		string p= PlayerName.text;
		PlayerPrefs.SetString ("PlayerName", p);
		PlayerNameInApp.text = p;
		// This is the same first-run check as PlayGame: the first save marks the game as started
		// and continues into play, while later saves made through ChangeName only close the panel.
		if (PlayerPrefs.GetInt ("Started") == 0) {
			PlayerPrefs.SetInt ("Started", 1);
			NamePnl.SetActive(false);
			start.gotoInApp ();

		} else {
			NamePnl.SetActive(false);
		}
	}
}
