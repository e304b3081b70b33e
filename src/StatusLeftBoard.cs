using UnityEngine;

/// <summary>
/// Label column of the status board, taken from the StatusBoard table row.
/// </summary>
public class StatusLeftBoard : MonoBehaviour {
	private DataManager DM;

	// Use this for initialization
	void Start () {
		DM = DataManager.Instance;
	}
	
	// Update is called once per frame
	void Update () {
		if( Global.isTwoParamater ) {
			string statusText = "";
			// The first line joins the tensei count with the label in column 1.
			statusText += DM.tensei+DM.tableSomething["StatusBoard"][1]+"\n";
			statusText += DM.tableSomething["StatusBoard"][2]+"\n";
			statusText += DM.tableSomething["StatusBoard"][3]+"\n";
			statusText += DM.tableSomething["StatusBoard"][4]+"\n";
			statusText += DM.tableSomething["StatusBoard"][5]+"\n";
			statusText += DM.tableSomething["StatusBoard"][6]+"\n";
			statusText += DM.tableSomething["StatusBoard"][7]+"\n";
			statusText += DM.tableSomething["StatusBoard"][8]+"\n";
			statusText += DM.tableSomething["StatusBoard"][9]+"\n";
			statusText += DM.tableSomething["StatusBoard"][10]+"\n";

			GetComponent<TextMesh>().text = statusText;
		} else {
			// Empty labels still add a line here, while the value column skips them.
			string statusText = "";
			statusText += DM.tableSomething["StatusBoard"][2]+"\n";
			statusText += DM.tableSomething["StatusBoard"][3]+"\n";
			statusText += DM.tableSomething["StatusBoard"][4]+"\n";
			statusText += DM.tableSomething["StatusBoard"][5]+"\n";
			statusText += DM.tableSomething["StatusBoard"][6]+"\n";
			statusText += DM.tableSomething["StatusBoard"][7]+"\n";
			statusText += DM.tableSomething["StatusBoard"][8]+"\n";
			statusText += DM.tableSomething["StatusBoard"][9]+"\n";
			statusText += DM.tableSomething["StatusBoard"][10]+"\n";

			GetComponent<TextMesh>().text = statusText;
		}
	}
}
