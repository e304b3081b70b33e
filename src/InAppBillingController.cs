/*
 * Purchase popup: Start dims the screen, fills the title and body from the IABPopup table row, and
 * labels Pattern3's buttons from the pipe-separated server value iab_button_name. Button presses
 * arrive through OnRecieve.
 */
using UnityEngine;
using SylaRiaFramework;
using UnityEngine.EventSystems;

[RequireComponent(typeof(UnityEngine.EventSystems.EventTrigger))]
public class InAppBillingController : MonoBehaviour, IRecieverMessage {
	public TextMesh tmTitle;
	public TextMesh tmDisp;
	public GameObject Pattern3;

	public void OnRecieve(string callFuncName, GameObject sender, string param)
	{
		Debug.Log("callFuncName:" + callFuncName);
		
		if (callFuncName == "OnClose")
			{
			SMonoBehaviour<FilterManager>.Instance.HideFilter();			
			Destroy(gameObject);
			}
		if(callFuncName == "Wall")
		{
			// The sender's name is split on "_" and its third part is a 1-based button number, so
			// a name like "bt_iab_2" buys index 1; a non-numeric part leaves order at 0.
			string[] orderString = sender.name.Split(new char[]{"_"[0]});
			if(orderString.Length < 3)
			{
				return;
			}

			int order = 0;
			int.TryParse(orderString[2], out order);

			InAppBillingManager.instance.OnBuy(order - 1);
		}
	}
	
	private void Start() {
		SMonoBehaviour<FilterManager>.Instance.ShowFilter(-79);
		tmTitle.text = DataManager.Instance.tableSomething["IABPopup"][2];
		tmDisp.text = DataManager.Instance.tableSomething["IABPopup"][3];

		string[] ss = Server.GetBind("iab_button_name").Split(new char[]{"|"[0]});

		int cnt = 0;
		// Children beyond the number of labels are hidden.
		foreach(Transform t in Pattern3.transform)
		{
			if(cnt >= ss.Length)
			{
				t.gameObject.SetActive(false);
				continue;
			}

			t.FindDeep("text").GetComponent<TextOutLine>().text = ss[cnt];
			cnt ++;
		}
	}
}
