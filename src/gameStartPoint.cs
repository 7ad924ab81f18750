using UnityEngine;

// The menu scene's way into the game: the menu's play, name and bonus buttons go through it.
public class gameStartPoint : MonoBehaviour
{
	public GameObject InAppPnl;
	public void gotoInApp()
	{
		InAppPnl.SetActive (true);
	}
}
