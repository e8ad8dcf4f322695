/*
 * Fills this object's TextMesh with the entry of TextLangs picked by GameStat.Lang, turning
 * literal backslash-n pairs into line breaks. With ShowAtConvState of -1 the text always shows;
 * otherwise Update shows it only while GameStat.ConvState matches and blanks it between. Both
 * Refresh overloads swap in new strings at runtime.
 */
using UnityEngine;

public class IIIDText : MonoBehaviour {

    public string[] TextLangs = new string[2];
    public int ShowAtConvState;

    GameObject ThisObject;
    string ThisText;

    // Refresh can come before Start, while the object is only briefly active.
    void Awake()
    {
        ThisObject = gameObject;
    }

    // Use this for initialization
    void Start()
    {
        ThisObject = gameObject;
        ThisText = TextLangs[GameStat.Lang];
        // The unconverted text is written first; only the -1 case overwrites it here, while other
        // states wait for Update.
        ThisObject.GetComponent<TextMesh>().text = ThisText;
        ThisText = ThisText.Replace("\\n", "\n");

        if (ShowAtConvState == -1) {
            ThisObject.GetComponent<TextMesh>().text = ThisText;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // States other than -1 rewrite the mesh every frame, so text set by Refresh appears at the
        // next matching frame.
        if (ShowAtConvState != -1) {
            if (ShowAtConvState == GameStat.ConvState) {
                ThisObject.GetComponent<TextMesh>().text = ThisText;
            }
            else {
                ThisObject.GetComponent<TextMesh>().text =  " ";
            }
        }    
    }

    public void Refresh(string Msg)
    {
        // Languages are separated by '/', so "A/B" gives two entries; the string needs at least
        // GameStat.Lang + 1 parts, and a '/' inside a phrase splits it.
        TextLangs = Msg.Split('/');
        ThisText = TextLangs[GameStat.Lang];
        ThisObject.GetComponent<TextMesh>().text = ThisText;
        ThisText = ThisText.Replace("\\n", "\n");
        if (ShowAtConvState == -1) {
            ThisObject.GetComponent<TextMesh>().text = ThisText;
        }
    }

    /// <summary>
    /// Overwrites slots 0 and 1 in place, keeping any further entries.
    /// </summary>
    public void Refresh(string EngT, string RusT) {
        TextLangs[0] = EngT;
        TextLangs[1] = RusT;
        ThisText = TextLangs[GameStat.Lang];
        ThisObject.GetComponent<TextMesh>().text = ThisText;
        ThisText = ThisText.Replace("\\n", "\n");
        if (ShowAtConvState == -1) {
            ThisObject.GetComponent<TextMesh>().text = ThisText;
        }
    }

}
