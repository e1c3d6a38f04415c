using UnityEngine;

/// <summary>
/// The game scene's UI: the empty / occupied car sign, the black fade and the end screen.
/// </summary>
public class GameUIControllerNew : MonoInstance<GameUIControllerNew>
{
	public GameObject emptycarSign;
	public GameObject fullcarSign;
	/// <summary>
	/// The black screen's alpha tween (from 0 to 1): forward darkens, reverse clears.
	/// </summary>
	public TweenAlpha blackTween;
	public GameObject gameoverPanel;
	public UILabel resultLabel;
	public GameObject backBtn;
	/// <summary>
	/// The end screen's text by type: 0 failed, 1 task done ({0} is the money), 2 guide done.
	/// </summary>
	public string[] resulttexts = { "Task failed!", "Task complete! +{0}", "Tutorial complete!" };
	public int gameovertype = -1;

	void Start()
	{
		if (gameoverPanel != null) {
			gameoverPanel.SetActiveRecursively(false);
		}
		if (backBtn != null) {
			UIEventListener.Get(backBtn).onClick = OnClickBackBtn;
		}
	}

	public void ChangeEmptycarState(bool isempty)
	{
		if (emptycarSign != null) {
			emptycarSign.SetActiveRecursively(isempty);
		}
		if (fullcarSign != null) {
			fullcarSign.SetActiveRecursively(!isempty);
		}
	}

	/// <summary>
	/// Darkens the screen, then clears it again from 0.5 s on.
	/// </summary>
	public void blackappear()
	{
		if (blackTween != null) {
			blackTween.PlayForward();
		}
		Invoke("blackdisappear", 0.5f);
	}

	void blackdisappear()
	{
		if (blackTween != null) {
			blackTween.PlayReverse();
		}
	}

	/// <summary>
	/// Shows the end screen and stops the clock. The guide's end (type 2) marks the first ride as
	/// done, so the menu's next start runs the chosen mode.
	/// </summary>
	public void GameOverUIEnter(int type, int money)
	{
		gameovertype = type;
		if (GameController.instance != null && GameController.instance.curMode != null) {
			GameController.instance.curMode.timestop = true;
		}
		if (type == 2) {
			// The keys PlayerPrefsController reads the two flags from.
			PlayerPrefs.SetInt("modefirsttime", 0);
			PlayerPrefs.SetInt("FirstTime", 0);
			GameController.modefirsttime = 0;
		}
		if (resultLabel != null) {
			string text = "";
			if (resulttexts != null && type >= 0 && type < resulttexts.Length) {
				text = string.Format(resulttexts[type], money);
			}
			resultLabel.text = text;
		}
		if (gameoverPanel != null) {
			gameoverPanel.SetActiveRecursively(true);
		}
	}

	public void OnClickBackBtn(GameObject btn)
	{
		GameController.instance.curMode.Exit();
	}
}
