/*
 * Button that labels its Text object on Start, dims its sprite while long-touched, and on touch
 * opens the FreePopup prefab once explanation 17 is marked shown.
 */
using UnityEngine;

public class FreeADButton : MonoBehaviour
{
    SoundManager SM;
    public GameObject Text;
    void Start ()
    {
        if ( Text == null ) return;
        if ( Text.GetComponent<TextMesh> () == null ) return;
        Text.GetComponent<TextMesh>().text = "他のアプリで\nサンタ力GET!"; 
                
    }
    bool isUpdate;
    private void OnLongTouch()
    {
        GetComponent<SpriteRenderer>().color  = new Color(0.5f,0.5f,0.5f, 1 );
    }

    private void OnLongTouchEnd()
    {
        GetComponent<SpriteRenderer>().color  = new Color(1,1,1, 1 );
    }
    GameObject obj;

    private void OnTouch()
    {
        // Undimming first keeps the sprite from staying grey when the popup is blocked.
        OnLongTouchEnd();

        if ( !SMonoBehaviour<ExplainManager>.Instance.isExplained[17] ) return;

        GameObject popup = Instantiate ( Resources.Load ( "Prefab/FreePopup") ) as GameObject;
        // Renaming drops the "(Clone)" suffix Unity adds.
        popup.name = "FreePopup";

    }
   

}
