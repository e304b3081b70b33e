/*
 * Scene-persistent singleton that shows a story. ChangeStoryScene loads the Story scene and
 * records the story number; once that scene is loaded, Update calls StartStory to instantiate the
 * background, banner, story image, scrolling text, skip button and filters under this object.
 * Update then moves the text toward topY one unit per frame, OnSlide lets the player drag it
 * between topY and bottomY, and OnEndStory destroys the spawned objects.
 */
using UnityEngine;
using SylaRiaFramework;

public class StoryManager : SMonoBehaviour<StoryManager>
{
	public GameObject story;
	public GameObject Text;
	public GameObject skipButton;
	public GameObject BG;
	public GameObject Banner;
	public GameObject Filter0;
	public GameObject Filter1;

	private TextMesh TM;
	private bool isStart;
	private CommonSetting CS;
	private float topY = -100;
	private float bottomY = 1400;
	
	private bool isTransStory;
	private bool isStop;

	private GameObject st;
	private GameObject t;
	private GameObject bt;
	private GameObject bg;
	private GameObject bn;
	private GameObject filter0;
	private GameObject filter1;

	private int storyNum;

	// Use this for initialization
	void Start () {	
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		
		// Nothing runs outside the Story scene, so the pending flag waits until the load has
		// finished.
		if( Application.loadedLevelName != "Story" ) {
			return ;
		}
		
		if( isStart && !isStop ) {
			// The text's y drops by one per frame, so starting from bottomY it takes 1500 frames
			// to reach topY.
			if( CS.y > topY && CS.y <= bottomY ) {
				CS.y -= 1;
			}
			if( CS.y <= topY ) {
				isStop = true;
			}
		}
		
		
		if( isTransStory == true && Application.loadedLevelName == "Story" ) {
			isTransStory = false;
			StartStory(storyNum);
		}
	}
	
	public void StartStory(int num) {
		bg = Instantiate(BG);
		bg.transform.parent = gameObject.transform;
		bg.SetActive(true);
		
		bn = Instantiate(Banner);
		bn.transform.parent = gameObject.transform;
		bn.SetActive(true);
		

		st = Instantiate(story);
		st.transform.parent = gameObject.transform;
		st.GetComponent<SpriteSetting>().SetSprite("StoryScene/story"+num+".png", true, false);
		st.SetActive(true);
		
		t = Instantiate(Text);
		t.transform.parent = gameObject.transform;
		t.GetComponent<SpriteSetting>().SetSprite("StoryScene/text"+num+".png", true, false);
		t.SetActive(true);
		
		// Story 1 hides the text's bt_start child.
		if(num == 1) {
			t.transform.FindChild("bt_start").gameObject.SetActive(false);
		}

		// CS points at the new text's CommonSetting; Update and OnSlide move that object.
		CS = t.GetComponent<CommonSetting>();		
		
		bt = Instantiate(skipButton);
		bt.transform.parent = gameObject.transform;
		bt.SetActive(true);

		filter0 = Instantiate(Filter0);
		filter0.transform.parent = gameObject.transform;
		filter0.SetActive(true);
		
		filter1 = Instantiate(Filter1);
		filter1.transform.parent = gameObject.transform;
		filter1.SetActive(true);

		isStart = true;
		isStop = false;
		SoundManager.Instance.PlayBGM(0);
	}
	
	public void OnEndStory() {
		isTransStory = false;

		Destroy(st);
		Destroy(t);
		Destroy(bt);
		Destroy(bg);
		Destroy(filter0);
		Destroy(filter1);
		Destroy(bn);
	}
	
	public void ChangeStoryScene(int num) {
		Application.LoadLevel("Story");
		isTransStory = true;
		storyNum = num;
	}
	
	private float nextY = 0;
	public void OnSlide(float dy) {
		nextY = CS.y - dy;
		// A drag is applied only if the result stays within -100 to 1400; at y 0, a dy of 150
		// would give -150, so the drag is ignored.
		if( nextY >= topY && nextY <= bottomY ) {
			CS.y -= dy;
		}
	}
}
