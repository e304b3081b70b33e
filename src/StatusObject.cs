/*
 * Tracks the character level and drives the stage. It uses a per-scene instance that TouchProd
 * reads openProd from. Init waits for the data load and for Stage/Stage, records the table keys in
 * order, and counts the unlocked auto producers. Update then raises the level when speed reaches
 * the current row's threshold, sends ad-network events at configured levels, and swaps the stage
 * sprite when the stage number changes. It also spawns kobito on a randomised interval and flips
 * the stage animation frame every second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StatusObject : SMonoBehaviour<StatusObject> {

	DataManager DM;
	ServerManager SM;
	SoundManager Sm;

	public List<string> key;
	public GameObject Stage;
	SpriteSetting stageSS;
	SpriteRenderer sr;

	public string path;

	//実行値を保持するために必要なフィールド
	float timer = 0;
	/// <summary>
	/// Rerolled between 1 and 10 after each spawn.
	/// </summary>
	float spread;		//間隔の倍率(出すたびに決める)
	float animTimer = 0;
	int animCnt = 0;
	/// <summary>
	/// Exclusive upper bound for the random kobito variant number.
	/// </summary>
	public int openProd = 0;
	/// <summary>
	/// The stage number (column 6) whose sprite is currently shown.
	/// </summary>
	int oldNum;

	void Start () {
		DM = DataManager.Instance;
		SM = ServerManager.Instance;
		Sm = SoundManager.Instance;
		spread = Random.Range(1f,10f);
		StartCoroutine (Init ());
	}

	IEnumerator Init(){

		//準備できるまで待機
		while (!DM.isLoadedAll) {
			yield return new WaitForSeconds (0.1f);
		}
		while (GameObject.Find ("Stage/Stage") == null) {
			yield return new WaitForSeconds (0.1f);
		}

		Stage = GameObject.Find ("Stage/Stage");
		sr = Stage.GetComponent<SpriteRenderer> ();
		stageSS = Stage.GetComponent<SpriteSetting> ();

		//キャラステータスのテーブルにアクセスし宣言＆インスタンス
		key = new List<string> ();
		// Keys are stored in enumeration order, and charaLevel indexes this list, so that order
		// defines the level order.
		foreach(KeyValuePair<string, string[]> data in DM.tableCharaStatus) {
			key.Add (data.Key);
		}

		//キャラステータスのテーブルに参照してアップデート
		name = key[DM.charaLevel];

		foreach (KeyValuePair<string,int> data in DM.autoprodStatus) {
			// Counts entries whose value is 0 or below.
			if (data.Value <= 0) {
				openProd++;
			}
		}
			
		isUpdate = true;
	}
	public bool isUpdate;

	void OnEnable(){

		// On the first enable, OnEnable runs before Start, so oldNum stays 0 until ChangeSprite or
		// Update sets it.
		if (!isUpdate) {
			return;
		}

		int.TryParse ( DM.tableCharaStatus [key [DM.charaLevel]] [6],out oldNum);

	}

	void Update () {

		//ゲーム開始時の待機

		if (!isUpdate) {
			return;
		}
		if (!DM.isLoadedAll) {
			return;
		}

		timer += Time.deltaTime;

		//キャラクターレベルを経験値スピードから計算
		double requiredSpeed = double.Parse (DM.tableCharaStatus [key [DM.charaLevel]] [3]);
		if (DM.Speed >= requiredSpeed) {

			// The level is capped at the last row, Count − 1. At the cap, this branch keeps
			// running without changing the level.
			if (DM.charaLevel < DM.tableCharaStatus.Count - 1) {
				DM.charaLevel++;
				Debug.Log(string.Format("CHARA LV CAReward/lv={0}/{1}",SylaRiaFramework.Server.GetBind("careward_key_chara",0),"Stage" + DM.charaLevel));
				// The level is compared as a label. For example, level 5 becomes "Stage5", which
				// is matched against each bind.
				if("Stage" + DM.charaLevel == SylaRiaFramework.Server.GetBind("careward_key_chara",0)){
					AD_IGAWorks.instance.FirstTimeExperience("NotifyPid");
				}
				Debug.Log(string.Format("CHARA LV TAPJOY/lv={0}/{1}",SylaRiaFramework.Server.GetBind("tapjoy_chara_cpe",0),"Stage" + DM.charaLevel));
				if("Stage" + DM.charaLevel == SylaRiaFramework.Server.GetBind("tapjoy_chara_cpe",0)){
					TapjoyLib.instance.NotifyPid(SylaRiaFramework.Server.GetBind("tapjoy_chara_cpe_id",0));
				}
			}

			name = key [DM.charaLevel];

			// The sprite swap and sound 6 happen only when the stage number changes.
			if (oldNum != int.Parse (DM.tableCharaStatus [key [DM.charaLevel]] [6])) {
				stageSS.SetSprite("ProdScene/Stage/Stage"+int.Parse (DM.tableCharaStatus [key [DM.charaLevel]] [6])+".png");
				Sm.PlaySE(6);
				oldNum = int.Parse (DM.tableCharaStatus [key [DM.charaLevel]] [6]);
			}
		}

		// Interval = (1 / column 4) × spread. For example, column 4 = 2 with spread 5 gives 2.5 s.
		float interval = 1f / float.Parse(DM.tableCharaStatus[key[DM.charaLevel]][4]) * spread;
		if (timer  > interval && DM.AutoprodNum["AutoProd0"] > 0) {
			// Column 5 is the number of kobito per spawn.
			AutoProd(int.Parse (DM.tableCharaStatus[key[DM.charaLevel]][5]));
			timer = 0;
			spread = Random.Range(1f,10f);
		}
		animTimer += Time.deltaTime;
		// animCnt cycles 1, 2, 1, 2, one step per second. The final sprite comes from the parsed
		// stage number.
		if (animTimer > 1) {
			animTimer = 0;
			animCnt++;
			if (animCnt > 2) {
				animCnt = 1;
			} else if (animCnt <= 0) {
				animCnt = 1;
			}

			//テクスチャ切り替え
			Debug.Log("ProdScene/Stage/DataFile/Stage" + DM.tableCharaStatus[key[DM.charaLevel]][6] + "_" + animCnt);
			sr.sprite = Resources.Load<Sprite>("ProdScene/Stage/DataFile/Stage" + DM.tableCharaStatus[key[DM.charaLevel]][6] + "_" + animCnt);
			int num = 0;
			int.TryParse (DM.tableCharaStatus [key [DM.charaLevel]] [6],out num);
			sr.sprite = Resources.Load<Sprite>("ProdScene/Stage/DataFile/Stage" + num + "_" + animCnt);
		}
	}

	/// <summary>
	/// Plays sound 6 unless oldNum is still 0, destroys the waiting canvas, then resyncs oldNum to
	/// column 6.
	/// </summary>
	public void ChangeSprite(){
		if (oldNum != 0) {
			Sm.PlaySE(6);
		}
		Destroy (SylaRiaFramework.App.waitingCanvas);

		int.TryParse (DM.tableCharaStatus [key [DM.charaLevel]] [6],out oldNum);
		Debug.Log(oldNum);

	}

	/// <summary>
	/// Each spawned kobito gets variant r in [0, openProd). With openProd at 0, r is 0. The name is
	/// the prefab name plus r, which Kobito.Start uses to build its sprite paths.
	/// </summary>
	public void AutoProd(int loop){
		for (int c = 0; c < loop; c++) {
			//ランダムで取得
			int r = Random.Range (0, openProd);
			GameObject touch = Instantiate(Resources.Load ("ProdScene/TouchProd/kobito")) as GameObject;
			touch.name = Resources.Load ("ProdScene/TouchProd/kobito").name + r.ToString();
			touch.transform.parent = GameObject.Find ("ProdScene/TouchProd").transform;
			touch.SetActive (true);
		}
	}
}
