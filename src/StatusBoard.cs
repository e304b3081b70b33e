/*
 * Rebuilds the status value column every frame from DataManager's statistics, one value per line,
 * so that it lines up with the labels written by StatusLeftBoard.
 */
using UnityEngine;

public class StatusBoard : MonoBehaviour {
	private DataManager DM;
	private TextMesh TM;

	// Use this for initialization
	void Start () {
		DM = DataManager.Instance;
		TM = GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
		string statusText = "";
		// In two-parameter mode all nine values are shown after a blank first line, which sits
		// beside StatusLeftBoard's tensei line. N1 gives one decimal with group separators; G
		// gives the general format.
		if( Global.isTwoParamater ) {
			statusText += "\n";
			statusText += ""+DM.sumprod.ToString("N1")+"\n";
			statusText += ""+DM.maxprod.ToString("N1")+"\n";
			statusText += ""+DM.firstProdTime+"\n";
			statusText += ""+DM.touchSumProd.ToString("N1")+"\n";
			statusText += ""+DM.touch.ToString("G")+"\n";
			statusText += ""+DM.enemyEncount.ToString("G")+"\n";
			statusText += ""+DM.enemyBreakOnApp.ToString("G")+"\n";
			statusText += ""+DM.enemyBreakOnBack.ToString("G")+"\n";
			statusText += ""+DM.enemyDestroy.ToString("N1")+"\n";
		} else {
			// Otherwise a value is shown only when its label in StatusBoard columns 2 to 10 is
			// non-empty, matching the rows StatusLeftBoard prints.
			if( DataManager.Instance.tableSomething["StatusBoard"][2] != string.Empty ) {
				statusText += ""+DM.sumprod.ToString("N1")+"\n";
			}
			if( DataManager.Instance.tableSomething["StatusBoard"][3] != string.Empty ) {
				statusText += ""+DM.maxprod.ToString("N1")+"\n";
			}
			if( DataManager.Instance.tableSomething["StatusBoard"][4] != string.Empty ) {
				statusText += ""+DM.firstProdTime+"\n";
			}
			if( DataManager.Instance.tableSomething["StatusBoard"][5] != string.Empty ) {
				statusText += ""+DM.touchSumProd.ToString("N1")+"\n";
			}
			if( DataManager.Instance.tableSomething["StatusBoard"][6] != string.Empty ) {
				statusText += ""+DM.touch.ToString("G")+"\n";
			}
			if( DataManager.Instance.tableSomething["StatusBoard"][7] != string.Empty ) {
				statusText += ""+DM.enemyEncount.ToString("G")+"\n";
			}
			if( DataManager.Instance.tableSomething["StatusBoard"][8] != string.Empty ) {
				statusText += ""+DM.enemyBreakOnApp.ToString("G")+"\n";
			}
			if( DataManager.Instance.tableSomething["StatusBoard"][9] != string.Empty ) {
				statusText += ""+DM.enemyBreakOnBack.ToString("G")+"\n";
			}
			if( DataManager.Instance.tableSomething["StatusBoard"][10] != string.Empty ) {
				statusText += ""+DM.enemyDestroy.ToString("N1")+"\n";
			}
		}
		// If the TextMesh wasn't found in Start, it is fetched again here and the text is written
		// from the next frame on.
		if( TM == null ) {
			TM = GetComponent<TextMesh>();
		} else {
			TM.text = statusText;
		}
	}
}
