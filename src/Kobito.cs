/*
 * Small sprite that is launched toward a point above the origin with a randomised force. It
 * alternates between two sprites every 0.3 s and shrinks every frame. Once it has passed its peak
 * and dropped to y ≤ 1, it fades out over 0.1 s and destroys itself.
 */
using UnityEngine;

public class Kobito : MonoBehaviour {
	public float force;

	float timer = 0;
	public GameObject Stage;
	public bool isTop;

	SpriteRenderer SR;
	Color oldColor;
	Vector3 stagePos = new Vector3(0,2,0);

	float alpha = 0;
	float r = 0;

	string path1;
	string path2;

	Sprite sp1;
	Sprite sp2;

	int cnt = 0;
	float animTimer;
	float topY = -100;

	void Start () {
		// A factor between 0.8 and 1.0 reduces the inspector force by up to 20%.
		r = Random.Range (0.8f, 1.0f);
		force = r * force;

		SR = GetComponent<SpriteRenderer> ();
		oldColor = SR.color;

		// Dividing the x gap by 4 makes the launch more vertical. From (4,0), the vector (-1,2)
		// normalises to about (-0.45, 0.89).
		Vector2 dire = new Vector2 ((stagePos.x - transform.position.x) / 4f, stagePos.y - transform.position.y).normalized;
		GetComponent<Rigidbody2D> ().AddForce (new Vector2 (dire.x * force, dire.y * force));
			
		// Sprite paths come from the object name set by the spawner. For example, "kobito2" loads
		// kobito2_0 and kobito2_1.
		path1 = "ProdScene/TouchProd/DataFile/" + gameObject.name + "_0";
		path2 = "ProdScene/TouchProd/DataFile/" + gameObject.name + "_1";
		sp1 = Resources.Load<Sprite> (path1);
		sp2 = Resources.Load<Sprite> (path2);
	}

	void Update () {
		OnAnim ();
		//だんだん小さくなります
		transform.localScale = new Vector3 (transform.localScale.x * 0.985f, transform.localScale.y * 0.985f,transform.localScale.z);

		//頂点まで行くとフラグが立ちます
		if (transform.position.y >= topY) {
			topY = transform.position.y;
		}else {
			isTop = true;
		}

		/*非表示になるスピードを上げたいので頂点まで行ったら*/
		if (isTop) {
			/* stageの上辺まで行ったら */
			if (transform.position.y <= 1) {
				/* 0.1秒かけて消えていきます。 */
				timer += Time.deltaTime;
				// Alpha drops from 1 to 0 over 0.1 s. For example, at 0.05 s alpha is 0.5.
				alpha = 1 - 10 * timer;

				/* 色の変更 */
				SR.color = new Color (oldColor.r, oldColor.g, oldColor.b, alpha);
				/* 完全に透明になったらオブジェクト消滅 */
				if (SR.color.a <= 0) {
					Destroy (gameObject);
				}
			}
		}
	}

	void OnAnim(){
		animTimer += Time.deltaTime;
		// An even count shows sp1 and an odd count shows sp2, switching every 0.3 s.
		if (animTimer > 0.3f) {
			if (cnt % 2 == 0) {
				SR.sprite = sp1;
				cnt++;
			} else {
				SR.sprite = sp2;
				cnt++;
			}
			animTimer = 0;
		}
	}
}
