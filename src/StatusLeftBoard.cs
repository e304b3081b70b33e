/*
 * Rebuilds the label column of the status board every frame from the StatusBoard row of
 * tableSomething, one label per line, matching the values written by StatusBoard.
 */
using UnityEngine;

public class StatusLeftBoard : MonoBehaviour {
	private DataManager DM;

	// Use this for initialization
	void Start () {
		DM = DataManager.Instance;
	}
	
	// Update is called once per frame
	void Update () {
		// Two-parameter mode prints all ten label rows, and the first is prefixed with
		// DataManager's tensei value; for example, tensei 3 and label "X" give "3X".
		if( Global.isTwoParamater ) {
			string statusText = "";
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

			// GetComponent runs on every frame here, unlike StatusBoard, which caches its
			// TextMesh.
			GetComponent<TextMesh>().text = statusText;
		} else {
			// Empty labels are skipped, as the value column skips their values.
			string statusText = "";
			// Column 1 is never shown in this mode, so the label column starts at column 2, like
			// the value column.
			if( DM.tableSomething["StatusBoard"][2] != string.Empty ) statusText += DM.tableSomething["StatusBoard"][2]+"\n";
			if( DM.tableSomething["StatusBoard"][3] != string.Empty ) statusText += DM.tableSomething["StatusBoard"][3]+"\n";
			if( DM.tableSomething["StatusBoard"][4] != string.Empty ) statusText += DM.tableSomething["StatusBoard"][4]+"\n";
			if( DM.tableSomething["StatusBoard"][5] != string.Empty ) statusText += DM.tableSomething["StatusBoard"][5]+"\n";
			if( DM.tableSomething["StatusBoard"][6] != string.Empty ) statusText += DM.tableSomething["StatusBoard"][6]+"\n";
			if( DM.tableSomething["StatusBoard"][7] != string.Empty ) statusText += DM.tableSomething["StatusBoard"][7]+"\n";
			if( DM.tableSomething["StatusBoard"][8] != string.Empty ) statusText += DM.tableSomething["StatusBoard"][8]+"\n";
			if( DM.tableSomething["StatusBoard"][9] != string.Empty ) statusText += DM.tableSomething["StatusBoard"][9]+"\n";
			if( DM.tableSomething["StatusBoard"][10] != string.Empty ) statusText += DM.tableSomething["StatusBoard"][10]+"\n";

			GetComponent<TextMesh>().text = statusText;
		}
	}
}
