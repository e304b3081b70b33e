/*
 * Skips the story: a touch plays a sound, loads Main and sets a flag. The object persists through
 * the load, so once Main is active, Update starts BGM 0, builds the ProdScene directories and
 * tears down the story objects.
 */
using UnityEngine;
using SylaRiaFramework;
using UnityEngine.EventSystems;

public class SkipButton : MonoBehaviour
{
	private SpriteRenderer SR;
	private SoundManager SM;
	private bool isTransMain;
	
	// Start is called before the first frame update
	void Start ()
	{
		SR = GetComponent<SpriteRenderer>();
		SM = SoundManager.Instance;
		
		DontDestroyOnLoad(this.gameObject);
	}
	
	void Update() {
		if( !isTransMain ) {
			return;
		}
		
		if( Application.loadedLevelName == "Main" ) {
			SM.PlayBGM(0);
			SceneCreator.Instance.CreateDirectories("ProdScene",0);
			StoryManager.Instance.OnEndStory();
		}
	}
	
	void OnTouch()
	{
		Debug.Log("SkipButtonタッチしました");
		SM.PlaySE(0);
		Application.LoadLevel("Main");
		isTransMain = true;
	}

	void OnLongTouch() {
		SR.color = new Color(0.5f, 0.5f, 0.5f, 1f);
	}
	
	void OnLongTouchEnd() {
		SR.color = new Color(1f, 1f, 1f, 1f);
	}
}
