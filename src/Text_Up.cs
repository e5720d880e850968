/*
 * Shows "+N" popup labels with legacy GUIText. TextUp reuses this object's own label: it moves the
 * label to the source's position, snaps its alpha back to 1, writes the text, then fades it out
 * while it rises over one second. TextUpClone and TextUpClone2 instead spawn a copy of MainText or
 * MainText2 at the screen spot of a world point and size its font to the screen width. Awake
 * publishes the instance through the static myScript.
 */
using UnityEngine;

public class Text_Up : MonoBehaviour
{


    public static Text_Up myScript;
    public GameObject MainText;
    public GameObject MainText2;
    public GameObject Clone;
    public GameObject Clone2;
    void Awake()
    {
        myScript = this;
    }

    // Use this for initialization
    void Start()
    {



    }

    void OnEnable()
    {

    }
    // Update is called once per frame
    void Update()
    {

    }

    public void TextUp(GUIText Text_Source, int String_ToShow)
    {




        if (Text_Source != null)
        {
            transform.position = new Vector3(Text_Source.transform.localPosition.x, Text_Source.transform.localPosition.y, 50);

            // A zero-time fade to 1 runs first, so a label left faded out by the last popup is
            // visible again.
            iTween.FadeTo(gameObject, iTween.Hash("alpha", 1, "time", 0, "delay", 0, "easetype", iTween.EaseType.linear));

            GetComponent<GUIText>().text = "+" + String_ToShow;

            iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "time", 1, "delay", 0.1, "easetype", iTween.EaseType.linear));
            // The label rises 0.055 local units from the position set just above.
            iTween.MoveTo(gameObject, iTween.Hash("y", transform.localPosition.y + .055f, "time", 1, "islocal", true, "delay", 0.01, "easetype", iTween.EaseType.easeOutSine));

            print("Text_Up");

        }

    }

    public void TextUpClone(GUIText Text_Source, int String_ToShow, Vector3 Pos)
    {

        if (Text_Source != null)
        {
            // WorldToViewportPoint maps the view from 0 to 1 on each axis, so a point at the
            // view's center lands at (0.5, 0.5).
            Clone = (GameObject)Instantiate(MainText, Camera.main.WorldToViewportPoint(Pos), Quaternion.identity);
            Clone.gameObject.SetActive(true);

            Clone.GetComponent<GUIText>().text = "+" + String_ToShow;
            // This is integer division: a 1050-pixel-wide screen gives font size 30.
            Clone.GetComponent<GUIText>().fontSize = Screen.width / 35;

        }
    }

    public void TextUpClone2(GUIText Text_Source, int String_ToShow, Vector3 Pos)
    {

        if (Text_Source != null)
        {
            Clone2 = (GameObject)Instantiate(MainText2, Camera.main.WorldToViewportPoint(Pos), Quaternion.identity);
            Clone2.gameObject.SetActive(true);
            Clone2.GetComponent<GUIText>().text = "+" + String_ToShow;
            Clone2.GetComponent<GUIText>().fontSize = Screen.width / 35;




        }
    }
}
