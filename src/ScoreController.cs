/*
 * Keeps the run's score, tap points and loops in static fields, and draws the score as a centred
 * row of digit sprites near the top of the screen. Digit objects are recycled through a pool
 * matched by object name. Each HUD refresh returns the shown digits to the pool and takes matching
 * ones back out, creating a new digit only when no free one matches.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScoreController : MonoBehaviour
{
	public const float POINTS_SMALL = 0.3f;
	public const float POINTS_BIG = 0.7f;
	public const float POINTS_COIN = 1;
	
	public GameObject[] numberPrefabs;
	
	private static int score;
	private static float tapScore;
	private static int loops;
	private static int coins;
	private static int lives;
	private Vector3 scorePos;
	public static float LETTER_SPACING = 0.75f;
	private List<GameObject> scoreObjects;
	private List<GameObject> scoreObjectPool;
	private List<int> scoreUpdates;

	public void Start()
	{
		scoreObjects = new List<GameObject>();
		scoreObjectPool = new List<GameObject>();
		scoreUpdates = new List<int>();

		// The row sits half a digit height below the top of the screen area.
		scorePos = new Vector3(0, Game.screenArea.yMax - numberPrefabs[0].GetComponent<Renderer>().bounds.size.y * 0.5f);

		// Resetting the tap score also adds 1 to the score, which is why the score is reset last.
		UpdateLoop(0, true);
		UpdateTapScore(0, true);
		UpdateScore(0, true);
	}
	
	public void AddObjectPool()
	{
		// Creates two instances of each digit 0 to 9, named by their digit so UpdateScoreHUD can
		// find them.
		for (int j = 0; j < 2; j++)
		{
			for (int i = 0; i < 10; i++)
			{
				scoreObjectPool.Add(Instantiate(numberPrefabs[i], Vector3.one * Game.screenArea.height, Quaternion.identity) as GameObject);
				scoreObjectPool[scoreObjectPool.Count - 1].name = i.ToString();
				SetEnable(scoreObjectPool[scoreObjectPool.Count - 1], false);
			}
		}
	}

	public static int Coins
	{
		get 
		{
			// Example: a tap score of 4.3 with 5 loops gives 3 stars and 454.3, which rounds to
			// 454.
			return Mathf.RoundToInt(TapScore + Stars * 150); 
		}
	}
	
	public static int Stars
	{
		get 
		{ 
			// Caps stars at 3 and also writes the capped value back into Loops.
			return Loops = Loops < 4 ? Loops : 3; 
		}
	}
	
	public static int Score
	{
		get { return score; }
		// Clamping at 0 keeps a minus sign out of the score string, so every character parses as a
		// digit.
		set { score = value >= 0 ? value : 0; }
	}
	
	public static float TapScore
	{
		get { return tapScore; }
		set { tapScore = value >= 0 ? value : 0; }
	}
	
	public static int Loops
	{
		get { return loops; }
		set { loops = value >= 0 ? value : 0; }
	}
	
	public void UpdateScore(int val, bool set = false)
	{
		Score = set ? val : score + val;
		scoreUpdates.Add(0);
		UpdateScoreHUD ();
	}
	
	public void UpdateTapScore(float val, bool set = false)
	{
		TapScore = set ? val : TapScore + val;
		// Each tap adds one to the shown score, whatever its point value.
		UpdateScore(1);
	}
	
	public void UpdateLoop(int val, bool set = false)
	{
		Loops = set ? val : Loops + val;
	}

	private void SetEnable(GameObject target, bool val) 
	{
		target.SetActive(val);
	}

	public void UpdateScoreHUD()
	{
		for (int i = scoreObjects.Count - 1; i > -1; i--)
		{
			scoreObjects[i].transform.position = Vector3.one * Game.screenArea.height;
			scoreObjectPool.Add(scoreObjects[i]);
			SetEnable(scoreObjects[i], false);
			scoreObjects.RemoveAt(i);
		}
		
		string scoreString = Score.ToString();
		
		// Centres the row on x = 0. Example: for "123" the digits sit at -0.75, 0 and 0.75.
		scorePos = new Vector3((scoreString.Length - 1) * -LETTER_SPACING / 2f, scorePos.y);
		for (int i = 0; i < scoreString.Length; i++)
		{
			string numString = scoreString.Substring(i, 1);
			int numInt = int.Parse(numString);
			
			Vector3 newPos = scorePos + new Vector3(i * LETTER_SPACING, 0); 
			
			GameObject num;
			int poolIndex = -1;
			
			for (int j = 0; j < scoreObjectPool.Count; j++)
			{
				if (scoreObjectPool[j].name == numString)
				{
					poolIndex = j;
					break;
				}
			}
			
			if (poolIndex != -1)
			{
				num = scoreObjectPool[poolIndex];
				scoreObjectPool.RemoveAt(poolIndex);
				SetEnable(num, true);
			}
			else
			{
				// A newly created digit is not added to the pool here; it joins the pool on the
				// next refresh.
				num = Instantiate(numberPrefabs[numInt], newPos, Quaternion.identity) as GameObject;
			}

			num.transform.position = newPos;
			num.name = numString;
			scoreObjects.Add(num);
		}
	}
}
