/*
 * Fills the tournament's win and lose panels, with the level padded to two digits; Next and Replay
 * hide their panel before handing control back to MainScript.
 */
using UnityEngine;

public class TournamentScreen : MonoBehaviour
{
	public MainScript mainScript;
	public GameObject winPanel;
	public GameObject losePanel;
	
	public void showWin(int level, int score, int nextTarget)
	{
		winPanel.SetActive(true);
		label(winPanel, "level").text = string.Format("{0:00}", level);
		label(winPanel, "score").text = score.ToString();
		label(winPanel, "target").text = nextTarget.ToString();
	}
	
	public void showLose(int level, int score, int highscore, bool isHighscore)
	{
		losePanel.SetActive(true);
		label(losePanel, "level").text = string.Format("{0:00}", level);
		label(losePanel, "score").text = score.ToString();
		label(losePanel, "hscore").text = highscore.ToString();
		// Toggled both ways, so the mark is hidden again after a round with no new record.
		losePanel.transform.Find("new_highscore").gameObject.SetActive(isHighscore);
	}
	
	// the Next button
	public void Next()
	{
		winPanel.SetActive(false);
		mainScript.IncreaseTournamentLevel();
	}
	
	// the Replay button
	public void Replay()
	{
		losePanel.SetActive(false);
		mainScript.Replay();
	}
	
	UILabel label(GameObject panel, string name)
	{
		return panel.transform.Find(name).GetComponent<UILabel>();
	}
}
