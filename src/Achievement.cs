/*
 * Builds a grid of achievement icons and buttons for every achievement whose saved value is
 * non-zero. Init waits for DataManager to finish loading, counts unlocked entries and lays them
 * out; Update recounts each frame and rebuilds the layout only when that count changes. Each entry
 * gets a holder object named after its key, which contains an icon and an AchievementButton that
 * is handed the icon; the button later reads its key from that holder's name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Achievement : MonoBehaviour
{
	private DataManager DM;
	private CommonSetting CS;
	private bool isUpdate;
	
	public GameObject button;
	public GameObject icon;
	private GameObject[] folder;
	/// <summary>
	/// Number of non-zero achievement entries last laid out; Update compares it against a fresh
	/// count.
	/// </summary>
	public int achieved = 0;
	private int oldPutCnt = 0;
	
	private int oldType = 0;
	

	void Start()
	{
		DM = DataManager.Instance;
		CS = GetComponent<CommonSetting>();
		StartCoroutine(Init());
	}
	
	IEnumerator Init()
	{
		while(!DM.isLoadedAll)
		{
			yield return new WaitForSeconds(0.1f);
		}
		
		int cnt = 0;
		foreach (KeyValuePair<string, int> pair in DM.achievement) {
			if( pair.Value == 0 ) {
				continue;
			}
			cnt++;
		}
		
		isUpdate = true;
		achieved = cnt;
		// One slot per achievement entry, so putCnt can never run past the end of the array.
		folder = new GameObject[DM.achievement.Count];
		PutOn();
	}
	
	void Update()
	{
		if(!isUpdate)
		{
			return;
		}

		int achieve = 0;
		foreach (KeyValuePair<string, int> pair in DM.achievement) {
			if( pair.Value == 0 ) {
				continue;
			}
			achieve++;
		}

		if(achieved != achieve)
		{
			achieved = achieve;
			PutOn();
		}
	}
	
	private void PutOn()
	{
		// 左上の位置(ポジションを入れてください)
		// 変数入れるだけで、いろんな場面で使えます
		float startX = 30;
		float startY = CS.y;
		float startZ = -10;
		
		// 改行数
		int breakLine = 4;
		
		// 縦、横の空白
		float dx = 110;
		float dy = 110;
		
		int putCnt = 0;
		
		int i = -1;		
		int stock = 0;
		int oldStock = 0;
		int type = 0;
		oldType = 0;
		foreach (KeyValuePair<string, int> pair in DM.achievement) {
			i++;

			if( pair.Value == 0 ) {
				continue;
			}
			
			// Slots filled by the previous layout are destroyed before being recreated at the same
			// index.
			if(oldPutCnt > putCnt)
			{
				Destroy(folder[putCnt]);
			}
			
			folder[putCnt] = new GameObject();
			folder[putCnt].transform.parent = gameObject.transform;
			folder[putCnt].name = pair.Key;
			
			type = int.Parse(DM.tableAchievement[pair.Key][3]);
			// A non-zero type different from the last one starts a new block of rows below the
			// previous block; type 0 entries join the current block. If the previous block ended
			// at stock 5, startY grows by (4/4)*110+110 = 220, two rows; for the first block stock
			// is 0 and (-1)/4 truncates to 0, so startY grows by 110.
			if(type != oldType && type != 0)
			{
				oldType = type;
				startY += (stock - 1) / breakLine * dy + dy;
				stock = 1;
			}
			else
			{
				stock ++;
			}
			
			GameObject Icon = Instantiate(icon);
			Icon.transform.parent = folder[putCnt].transform;
			Icon.name = pair.Key;
			// Column is (stock-1)%4 and row is (stock-1)/4, so the sixth item of a block sits at
			// column 1, row 1, with x = 30+110+45 = 185. The icon is offset 45 from its button and
			// placed one unit lower in z.
			Icon.GetComponent<CommonSetting>().x = startX + dx * ((stock - 1) % breakLine) + 45;
			Icon.GetComponent<CommonSetting>().y = startY + dy * ((stock - 1) / breakLine) + 45;
			Icon.GetComponent<CommonSetting>().z = startZ - 1;
			string path = "PurchaseScene/TuneUpItem/TuneUpItem/"+Icon.name+".png";
			if( type == 0 ) {
				path = "ProdScene/EnemyManager/"+Icon.name+".png";
			}
			Icon.GetComponent<SpriteSetting>().isDynamicSprite = true;
			Icon.GetComponent<SpriteSetting>().path = path;
			Icon.SetActive(true);
			
			GameObject button2 = Instantiate(button);
			button2.transform.parent = folder[putCnt].transform;
			button2.name = "AchieveButton";
			button2.GetComponent<CommonSetting>().x = startX + dx * ((stock - 1) % breakLine);
			button2.GetComponent<CommonSetting>().y = startY + dy * ((stock - 1) / breakLine);
			button2.GetComponent<CommonSetting>().z = startZ;
			button2.GetComponent<AchievementButton>().Icon = Icon;
			button2.SetActive(true);
			
			putCnt ++;
		}
		oldPutCnt = putCnt;
	}
}
