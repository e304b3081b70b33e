/*
 * Free-offer popup. Start fills the texts from the FreePopup row and reads the pipe-separated
 * server value wall_order to choose a one-, two- or three-button layout. OnRecieve maps a pressed
 * button to an offer wall, and on close it hides the filter and refreshes Tapjoy points.
 */
using UnityEngine;
using SylaRiaFramework;
using UnityEngine.EventSystems;

[RequireComponent(typeof(UnityEngine.EventSystems.EventTrigger))]
public class WallController : MonoBehaviour , IRecieverMessage
{
	public TextMesh tmTitle;
	public TextMesh tmDisp;
	public GameObject Pattern1;
	public GameObject Pattern2;
	public GameObject Pattern3;

	private string[] wallOrders;
	public void OnRecieve(string callFuncName, GameObject sender, string param)
	{
		if (callFuncName == "OnClose")
		{
			SMonoBehaviour<FilterManager>.Instance.HideFilter();
			TapjoyLib.instance.GetTapPoints();
			Destroy(gameObject);
		}
		if(callFuncName == "Wall")
		{
			string[] orderString = sender.name.Split(new char[]{"_"[0]});
			if(orderString.Length < 3)
			{
				return;
			}
			
			int order = 0;
			int.TryParse(orderString[2], out order);

			// The button number is 1-based; numbers above the order count are ignored.
			if(wallOrders.Length < order)
			{
				return;
			}
			// Unknown names do nothing.
			switch(wallOrders[order-1])
			{
			case "ca":
				CARewardManager.instance.OnOpen();
				break;
			case "tapjoy":
				TapjoyLib.instance.GetShowOffers();
				break;
			case "noah":
				AD_NoahManager.instance.OpenWall();
				break;
			}
		}
	}
	
	private void Start() {
		SMonoBehaviour<FilterManager>.Instance.ShowFilter(-79);
		tmTitle.text = DataManager.Instance.tableSomething["FreePopup"][2];
		tmDisp.text = DataManager.Instance.tableSomething["FreePopup"][3];
		
		string orders = Server.GetBind("wall_order");
		Pattern1.SetActive(false);
		Pattern2.SetActive(false);
		Pattern3.SetActive(false);
		if(orders == string.Empty)
		{
			return;
		}

		if(AD_NoahManager.instance.IsOpenWallCheck() == false)
		{
			// When the Noah wall check fails, "noah" is cut out before splitting; for example,
			// "ca|noah|tapjoy" becomes "ca||tapjoy", the empty entry is dropped, and the two
			// remaining orders select Pattern2.
			orders = orders.Replace("noah",string.Empty);
		}

		wallOrders = orders.Split(new string[]{"|"}, System.StringSplitOptions.RemoveEmptyEntries);

		int cnt = wallOrders.Length;
		// More than three orders shows no layout.
		if(cnt == 1)
		{
			Pattern1.SetActive(true);
		}
		else if(cnt == 2)
		{
			Pattern2.SetActive(true);
		}
		else if(cnt == 3)
		{
			Pattern3.SetActive(true);
		}
	}
}
