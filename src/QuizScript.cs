using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The quiz dialog: a random question from Resources/CSV/quiz (question,answer), at most two a
/// day.
/// </summary>
public class QuizScript : MonoBehaviour {

	const int MAX_PER_DAY = 2;
	const string KEY_DATE = "quiz_date";
	const string KEY_COUNT = "quiz_count";

	[SerializeField]
	UILabel questionLabel;

	// Shared, since the dialog shown is a copy of the one InitQuiz ran on.
	static List<string[]> questions;

	public void InitQuiz() {
		questions = new List<string[]>();
		var lines = Resources.Load<TextAsset>("CSV/quiz").text.Replace("\r", string.Empty).Split('\n');
		for (int i = 1; i < lines.Length; i++) {
			if (lines[i] != string.Empty) questions.Add(lines[i].Split(','));
		}
	}

	public bool CheckQuizAllowed() {
		return TodayCount() < MAX_PER_DAY;
	}

	public void SetQuizQuestion() {
		questionLabel.text = questions[UnityEngine.Random.Range(0, questions.Count)][0];
		int count = TodayCount() + 1;
		PlayerPrefs.SetString(KEY_DATE, Today());
		PlayerPrefs.SetInt(KEY_COUNT, count);
		PlayerPrefs.Save();
	}

	static string Today() {
		return DateTime.Now.ToString("yyyyMMdd");
	}

	static int TodayCount() {
		return PlayerPrefs.GetString(KEY_DATE, string.Empty) == Today() ? PlayerPrefs.GetInt(KEY_COUNT, 0) : 0;
	}
}
