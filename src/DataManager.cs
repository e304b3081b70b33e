/*
 * Keeps the game's data tables and saved state in one object that survives level loads. Awake
 * reads four CSV tables from Resources/Data, restores saved values from Memorizer, and only then
 * sets isLoadedAll, which Inited waits for. Each frame, Update counts the boost down and adds
 * production at Speed. SetAddProd also takes touch production. SaveSaveData writes the same keys
 * back into Memorizer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Holds the tables of Resources/Data and the game's saved state, and adds the production each frame.
/// </summary>
public class DataManager : SMonoBehaviour<DataManager> {
	public Dictionary<string, string[]> tableSomething;
	public Dictionary<string, string[]> tableAchievement;
	public Dictionary<string, string[]> tableCharaStatus;
	Dictionary<string, string[]> tableItem;

	public bool isLoadedAll;

	public double sumprod;
	public double maxprod;
	public string firstProdTime = "";
	public double touchSumProd;
	public int touch;
	public int enemyEncount;
	public int enemyBreakOnApp;
	public int enemyBreakOnBack;
	public double enemyDestroy;
	public int tensei;
	public int charaLevel;
	public double boost;
	public double boostX;
	public string TouchprodName;
	public Dictionary<string, int> achievement = new Dictionary<string, int> ();
	public Dictionary<string, int> AutoprodNum = new Dictionary<string, int> ();
	public Dictionary<string, int> autoprodStatus = new Dictionary<string, int> ();

	// Memorizerにそのままの名前で保存する値
	static readonly string[] savedFields = {
		"sumprod", "maxprod", "firstProdTime", "touchSumProd", "touch", "enemyEncount", "enemyBreakOnApp",
		"enemyBreakOnBack", "enemyDestroy", "tensei", "charaLevel", "boost", "boostX", "TouchprodName"
	};

	void Awake () {
		DontDestroyOnLoad (gameObject);
		tableSomething = LoadTable ("Something");
		tableAchievement = LoadTable ("Achievement");
		tableCharaStatus = LoadTable ("CharaStatus");
		tableItem = LoadTable ("Item");
		LoadSaveData ();
		isLoadedAll = true;
	}

	// CSV: a header line, then rows keyed by their first column (row[n] is column n)
	Dictionary<string, string[]> LoadTable (string name) {
		Dictionary<string, string[]> table = new Dictionary<string, string[]> ();
		string[] lines = Resources.Load<TextAsset> ("Data/" + name).text.Split ('\n');
		// Starts at 1 to skip the header. Trimming the carriage return lets CRLF files work, and
		// rows with an empty first column, such as the one after a final newline, are skipped. A
		// repeated key keeps the later row.
		for (int i = 1; i < lines.Length; i++) {
			string[] row = lines [i].TrimEnd ('\r').Split (',');
			if (row [0] != string.Empty) {
				table [row [0]] = row;
			}
		}
		return table;
	}

	void LoadSaveData () {
		// Default set before the saved values are read: the Item table's first key in dictionary
		// order, replaced when a TouchprodName was saved. An empty table throws here.
		TouchprodName = new List<string> (tableItem.Keys) [0];
		foreach (string name in savedFields) {
			string value = Memorizer.Get (name);
			if (value != null) {
				// Fields are found by name, so each savedFields entry must be a public field of
				// this class; ChangeType turns the stored text into that field's type, as "12.5"
				// into a double.
				FieldInfo field = GetType ().GetField (name);
				field.SetValue (this, System.Convert.ChangeType (value, field.FieldType));
			}
		}
		foreach (string key in tableAchievement.Keys) {
			// A missing or unreadable value gives 0.
			int.TryParse (Memorizer.Get ("achievement_" + key), out int value);
			achievement [key] = value;
		}
		foreach (KeyValuePair<string, string[]> item in tableItem) {
			if (item.Key.StartsWith ("AutoProd")) {
				int.TryParse (Memorizer.Get ("AutoprodNum_" + item.Key), out int num);
				AutoprodNum [item.Key] = num;
				// Only AutoProd items are counted; a status that was never saved starts from
				// column 5 of the item's row.
				autoprodStatus [item.Key] = int.Parse (Memorizer.Get ("autoprodStatus_" + item.Key) ?? item.Value [5]);
			}
		}
		WeaponButton.isFirstBuy = Memorizer.Get ("isFirstBuy") == "True";
	}

	public void SaveSaveData () {
		foreach (string name in savedFields) {
			Memorizer.Set (name, GetType ().GetField (name).GetValue (this).ToString ());
		}
		foreach (KeyValuePair<string, int> pair in achievement) {
			Memorizer.Set ("achievement_" + pair.Key, pair.Value.ToString ());
		}
		foreach (KeyValuePair<string, int> pair in AutoprodNum) {
			Memorizer.Set ("AutoprodNum_" + pair.Key, pair.Value.ToString ());
			Memorizer.Set ("autoprodStatus_" + pair.Key, autoprodStatus [pair.Key].ToString ());
		}
		Memorizer.Set ("isFirstBuy", WeaponButton.isFirstBuy.ToString ());
	}

	public IEnumerator Inited () {
		while (!isLoadedAll) {
			yield return null;
		}
	}

	public string[] TableItemAt (string name) {
		string[] row;
		return tableItem.TryGetValue (name, out row) ? row : new string[0];
	}

	// 毎秒の生産量（ブースト中はboostX倍）
	public double Speed {
		get {
			double speed = 0;
			foreach (KeyValuePair<string, int> pair in AutoprodNum) {
				// Each count times column 4 of its item's row, summed: 3 of an item at 1.5 and 2
				// of one at 10 give 24.5 per second, or 49 while boost runs with boostX 2.
				speed += pair.Value * double.Parse (TableItemAt (pair.Key) [4]);
			}
			return boost > 0 ? speed * boostX : speed;
		}
	}

	void Update () {
		// boost is the seconds left, kept at 0 or more: 0.02 left minus 1/30 becomes 0.
		boost = System.Math.Max (0, boost - Time.deltaTime);
		double speed = Speed;
		SetAddProd (speed * Time.deltaTime, false);
		if (speed > maxprod) {
			maxprod = speed;
		}
	}

	public void SetAddProd (double num, bool isTouch) {
		sumprod += num;
		if (isTouch) {
			touchSumProd += num;
			touch++;
		}
		// Stamped once, at the first positive amount; later calls leave it as it is.
		if (firstProdTime == string.Empty && num > 0) {
			firstProdTime = System.DateTime.Now.ToString ("yyyy/MM/dd HH:mm");
		}
	}
}
