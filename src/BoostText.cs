/*
 * Clears this object's TextMesh and the SubExplain TextMesh on Start, then fills the own one with
 * a fixed Japanese description.
 */
using UnityEngine;

public class BoostText : MonoBehaviour
{
    public TextMesh tm;
    public GameObject SubExplain;
    TextMesh Stm;
    // Use this for initialization
    void Start ()
    {
       
        tm = GetComponent<TextMesh>();
        tm.text = string.Empty;

        Stm = SubExplain.GetComponent<TextMesh>();
        Stm.text = string.Empty;

        Show ();
    }

    void Show()
    {
        string text = "サンタ力を全開にする。\nオーナメント上昇速度がぐんと上がる。\n\n";
        // Appends the count held in SylaRiaFramework.User.chip, read once at Start.
        text += "所持数:" + SylaRiaFramework.User.chip+"個";
        GetComponent<TextMesh>().text = text;

    }

}
