/*
 * Keeps one flag for each explanation, sized by the highest N among the ExplainN keys of Something
 * and loaded from Memorizer. Explain(n) shows columns 1 and 2 of row n in the common popup only
 * the first time. The popup's ok sends OnBuy back here, which closes it.
 */
using UnityEngine;

/// <summary>
/// Shows each explanation (ExplainN rows of Something) once, and remembers which were shown.
/// </summary>
public class ExplainManager : SMonoBehaviour<ExplainManager> {
	public bool[] isExplained;

	void Awake () {
		DontDestroyOnLoad (gameObject);
		int max = 0;
		foreach (string key in DataManager.Instance.tableSomething.Keys) {
			int n;
			// Keys Explain2 and Explain7 give eight flags, 0 to 7.
			if (key.StartsWith ("Explain") && int.TryParse (key.Substring (7), out n) && n > max) {
				max = n;
			}
		}
		isExplained = new bool[max + 1];
		for (int i = 0; i <= max; i++) {
			isExplained [i] = Memorizer.Get ("isExplained" + i) == "True";
		}
	}

	public void Explain (int n) {
		if (isExplained [n]) {
			return;
		}
		isExplained [n] = true;
		Memorizer.Set ("isExplained" + n, "True");
		string[] row = DataManager.Instance.tableSomething ["Explain" + n];
		PopupInit.Instance.OnPopupUpdate (new string[]{ row [1], row [2], "", "ok" }, "", gameObject, 0);
	}

	void OnBuy () {
		PopupInit.Instance.OnClose (false);
	}
}
