/*
 * Moves the object straight up by writing its CommonSetting coordinates for 2.5 seconds, then
 * fades its sprite out and destroys it. Start picks a random x and speed, computes the direction
 * and loads the two frames that OnAnim swaps every second.
 */
using UnityEngine;

public class ProdObject : MonoBehaviour
{
	CommonSetting CS;
	CommonSetting SCS;//Stage
	public GameObject Stage;

	private Vector3 stagePos;//ステージの位置

	private Vector3 direction;//方向ベクトル
	private float speed=1f;
	private Color oldColor;
	private string path1;
	private string path2;
	private int cnt=0;
	private Sprite sp1;
	private Sprite sp2;
	private SpriteRenderer SR;

	private float timer;
	private float alpha;
	private float animTimer;

	// Use this for initialization
	void Start ()
	{
		CS=GetComponent<CommonSetting> ();
		float x = Random.Range (10f,500f);
		// The integer overload with equal bounds returns 0, so y always starts at 0.
		float y = Random.Range (0,0);

		CS.x = x; CS.y = y;

		SCS=Stage.GetComponent<CommonSetting> ();
		float stageX = Random.Range(0,0);

		//ステージの位置はまだ無し(0,0)
		stagePos = new Vector3 (0f,0f,0f);

		//正規化できてる
		direction = new Vector3 (stagePos.x,stagePos.y+CS.y+50f,0f).normalized;
		// With CS.y at 0 the vector is (0, 50, 0), so the normalized direction is (0, 1, 0).
		Debug.Log("prod:"+direction.x+"/"+direction.y+"/"+direction.z);

		speed=Random.Range(3f,5f);
		oldColor=this.gameObject.GetComponent<SpriteRenderer> ().color;

		// Frames are loaded from Resources using the GameObject's name plus _0 or _1.
		path1="ProdScene/TouchProd/DataFile/"+this.gameObject.name+"_0";
		path2="ProdScene/TouchProd/DataFile/"+this.gameObject.name+"_1";
		sp1 = Resources.Load<Sprite>(path1);
		sp2 = Resources.Load<Sprite>(path2);
		SR = GetComponent<SpriteRenderer> ();

	}
	
	// Update is called once per frame
	void Update ()
	{
		Move();
		OnAnim();
	}
	void Move(){
		
		timer+=Time.deltaTime;

		if(timer>2.5f){
			// Alpha is 1.25 when the fade begins at 2.5 s and reaches 0 near 2.857 s, when the
			// object is destroyed.
			alpha = 10 - 3.5f * timer;
			SR.color = new Color(oldColor.r, oldColor.g, oldColor.b, alpha);
			if (SR.color.a <= 0f)
			{
				Destroy(this.gameObject);
			}
		}
		else
		{
		// Each frame adds speed units, not scaled by Time.deltaTime.
		CS.x += direction.x*speed;
		CS.y += direction.y*speed;
		}
	}

	void OnAnim(){

		animTimer+=Time.deltaTime;

		if(animTimer>1f)
		{
			// Even counts show sp1 and odd counts show sp2.
			if(cnt%2==0)
			{
			SR.sprite =sp1;
			cnt++;
			}
			else
			{
			SR.sprite = sp2;
			cnt++;
			}
			animTimer=0;
		}

	}
}
