/*
 * Tappable producer placed in pixel coordinates from Global.BaseTopLeft. Init parks it at z −999
 * until DataManager.Inited completes, then fits a collider and saves its scales. Update rebuilds
 * the position from x and y every frame and runs a hide-and-return scroll. A tap adds production
 * from item column 4, shows a floating "+n", marks the achievement, triggers explanation 2 on the
 * 15th tap and spawns column-9 kobito.
 */
using UnityEngine;
using System.Collections;

public class TouchProd : MonoBehaviour {
	Animator animator;
	bool isReadyTouch;
	int cntTouch;

	DataManager DM;

	public bool isAutoAddCollision;
	public bool isCameraFollow;

	public float x;		//X座標の位置
	public float y;		//Y座標の位置
	public float z;

	Vector2 v;

	bool isHide;
	bool isAppear;
	bool isStart;
	bool isArrive;

	Vector3 scale;
	Vector3 miniScale;

	static int tap_interstitial_cnt = 0;

	//実際にuniteに反映する前の場所の初期化(ワールド座標)
	IEnumerator Init(){
		// Moves the object far back until its position is known.
		transform.position = new Vector3 (0, 0, -999f);

		DM = DataManager.Instance;
		yield return StartCoroutine (DM.Inited ());

		if (isAutoAddCollision) {
			// Removes any existing collider so the added one is sized to the current sprite.
			if (gameObject.GetComponent<BoxCollider2D> () != null) {
				Destroy (gameObject.GetComponent<BoxCollider2D> ());
			}
			gameObject.AddComponent<BoxCollider2D> ();
		}

		// Pixel y grows downward, so it is subtracted. With x = 100 and PixelToUnits = 100, world
		// x is BaseTopLeftX + 1.
		v = new Vector2 (Global.BaseTopLeftX + x/Global.PixelToUnits, Global.BaseTopLeftY - y/Global.PixelToUnits);

		transform.position = new Vector3 (v.x, v.y, z);

		scale = transform.localScale;
		// The press scale is 90% in x and y.
		miniScale = new Vector3 (scale.x * 0.9f,scale.y * 0.9f,scale.z * 1f);

		// Gates both Update and OnTouch.
		isReadyTouch = true;
	}

	void Start () {
		cntTouch = 0;
		animator = GetComponent<Animator> ();

		StartCoroutine (Init ());
	}

	void Update () {
		if (!isReadyTouch) {
			return;
		}

		//ワールド座標上の場所に(キャンバスから現在の場所(上の方に行くと値が上がる))
		//ワールド座標での場所=左上の場所の時の座標 + 加算する値 / 加算する値の単位(Uniteの作成単位でpixelを変換するといいかも
		//ピクセルで指定したいときはPixelToUnitsでかけたり割ったりするといいかも

		v = new Vector2 (Global.BaseTopLeftX + x/Global.PixelToUnits, Global.BaseTopLeftY - y/Global.PixelToUnits);
		if (isCameraFollow) {
			// Adding the camera y keeps the object at the same screen height.
			v.y += Camera.main.transform.position.y;
		}

		/*遷移時のスクロール→消してスクロールする"演出"*/
		transform.position = new Vector3 (transform.position.x,v.y,z);

		//stageの下辺(0,-5)にオブジェクト右上の辺(0,-4.9)がふれたら
		if (transform.position.y < -4.0f && !isHide) {
			//yをプラスしていきます
			y += 50;
			// Raising pixel y by 50 per frame moves the object down. At 800 it is capped and
			// marked hidden.
			if (y > 800f) {
				y = 800f;
				isHide = true;
				isAppear = false;
			}
		}
		//stageの下辺より少し下(0,-6)がオブジェクトの中心に来たら またはstartがtrueの時
		if (transform.position.y > -6f || isStart) {
			if (!isAppear && isHide) {
				//isStartをtrueにして
				isStart = true;
				// Worked trace from 800: y falls by 50 per frame to 450, then the next frame hits
				// 400 and sets isArrive, which adds 50 back to 450. It then rises 500, 550, 600,
				// snaps to 550 and clears every flag.
				if (!isArrive) {
					y -= 50;
				}
				if (y < 450f || isArrive) {
					isArrive = true;
					y += 50;
					if (y > 550f) {
						//isAppearをfalse
						y = 550f;
						isAppear = true;
						isHide = false;
						isStart = false;
						isArrive = false;
					}
				}
			}
		}
	}

	void OnLongTouchEnd(){
		transform.localScale = scale;
	}

	void OnLongTouch(){
		transform.localScale = miniScale;
	}

	//タッチ時の処理
	void OnTouch(){
		if (!isReadyTouch) {
			return;
		}

		OnLongTouchEnd ();

		double num = 0;

		// An empty item row for TouchprodName ends the tap with no effect.
		if (DM.TableItemAt (DM.TouchprodName).Length <= 0) {
			return;
		}
		// Column 4 gives the amount. If it fails to parse, the amount is 0.
		double.TryParse (DM.TableItemAt (DM.TouchprodName) [4], out num);
		DM.SetAddProd (num,true);


		GameObject obj = SylaRiaFramework.Util.CreateGameObject (
			                 "Lib/EnemyManager/DamageTemplate", "DamageTemplate", this.transform);
		SylaRiaFramework.TextData textData = new SylaRiaFramework.TextData ();
		textData.color = Color.green;
		// The popup text is offset 0.5 up and right, with ±0.1 random jitter in x.
		textData.pos = new Vector3 (
			transform.position.x + Random.Range (-0.1f, 0.1f) + 0.5f,
			transform.position.y + 0.5f,
			transform.position.z);
		textData.mes = "+" + num;
		textData.VeilScene = new string[] {"PurchaseScene","StatusScene"};
		obj.SendMessage ("Init", textData);

		if (DM.achievement.ContainsKey (DM.TouchprodName)) {
			// Only moves the achievement from 0 to 1. A missing key is left alone.
			if (DM.achievement [DM.TouchprodName] == 0) {
				DM.achievement [DM.TouchprodName] = 1;
			}
		} else {
		}

		//解説
		cntTouch++;

		// Fires only on exactly the 15th tap since this instance started.
		if (cntTouch == 15) {
			ExplainManager.Instance.Explain (2);
		}

		// Column 9 is the kobito count. int.Parse throws on a non-integer cell.
		Prod (int.Parse (DM.TableItemAt (DM.TouchprodName) [9]));

		SoundManager.Instance.PlaySE (0);
	}

	void OnAnimation(){
		//アニメーションの切り替えは、アニメーターのフラグ
		animator.SetBool ("touch", false);
	}

	public GameObject kobito;

	/// <summary>
	/// Each copy of the kobito prefab is parented beside this object at a random x in ±2.4. It gets
	/// variant r below StatusObject.openProd, its name and its _0 sprite before activation, so
	/// Kobito.Start loads the matching pair.
	/// </summary>
	void Prod(int num){
		for (int c = 0; c < num; c++) {
			GameObject newKobito = Instantiate(kobito);
			newKobito.transform.parent = transform.parent;
			//移動値に幅を出す
			float x = Random.Range (-2.4f,2.4f);
			newKobito.transform.position = new Vector3(x,newKobito.transform.position.y,newKobito.transform.position.z);

			//ランダムで表示画像を切り替え
			int r = Random.Range (0, StatusObject.Instance.openProd);
			newKobito.name = "kobito"+r;
			newKobito.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("ProdScene/TouchProd/DataFile/kobito" + r + "_"+0);

			newKobito.SetActive (true);

		}
	}
		
}
