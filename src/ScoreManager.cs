using UnityEngine;

/// <summary>
/// Counts the kills of the level and of the current wave, and pays score and XP for each.
/// </summary>
public class ScoreManager : MonoBehaviour {

	public int Score;
	public int Enemycounter;
	public int EnemyWaveCount;
	public int ScorePerKill = 10;
	// UiController.XpAndLevel rolls XP over at 1, so four kills fill the bar.
	public float XpPerKill = 0.25f;

	public static ScoreManager myInstance;

	public static ScoreManager Instance
	{
		get
		{
			if(myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(ScoreManager)) as ScoreManager;
			}
			return myInstance;
		}
	}

	public void EnemyKilled()
	{
		Enemycounter++;
		EnemyWaveCount++;
		Score += ScorePerKill;
		PlayerPrefs.SetFloat("XP", PlayerPrefs.GetFloat("XP") + XpPerKill);
	}
}
