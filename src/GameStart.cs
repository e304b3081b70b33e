using UnityEngine;

/// <summary>
/// The start of the game in the Main scene: loads the save and the chips, then makes ProdScene.
/// </summary>
public class GameStart : MonoBehaviour {
	void Start () {
		// セーブとチップをここで読み込む
		DataManager DM = DataManager.Instance;
		ServerManager SM = ServerManager.Instance;
		SoundManager.Instance.PlayBGM (0);
		SceneCreator.Instance.CreateDirectories ("ProdScene", 0);
	}
}
