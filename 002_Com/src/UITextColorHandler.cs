/*
 * Fades the tab labels to mark the active tab. UIText takes a label object's name, sets that
 * label's alpha to 0.2 and every other listed label's alpha to 1, keeping each label's RGB.
 * UIHandler reaches it through _this, which is set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

//NOTE: Changes the color of the text in UI main tabs

public class UITextColorHandler : MonoBehaviour
{
    public List<GameObject> _ListOfText;
    public static UITextColorHandler _this;

    public void Awake()
    {
        _this = this;
    }
    public void UIText(string UITextName)
    {
        Debug.Log("Text Name" + UITextName);
        for (int i = 0; i < _ListOfText.Count; i++)
        {
            // The name "HomeOffTxt" is handled apart: every label goes to 0.2. A name that matches
            // no label sets every label to 1.
            if (UITextName != "HomeOffTxt")
            {
                if (_ListOfText[i].gameObject.name == UITextName)
                {
                    Debug.Log("here text in if name" + _ListOfText[i].gameObject.name);
                    _ListOfText[i].GetComponent<Text>().color = new Color(_ListOfText[i].GetComponent<Text>().color.r, _ListOfText[i].GetComponent<Text>().color.g, _ListOfText[i].GetComponent<Text>().color.b, 0.2f);

                }
                else
                {
                    Debug.Log("we are in else condition");
                    _ListOfText[i].GetComponent<Text>().color = new Color(_ListOfText[i].GetComponent<Text>().color.r, _ListOfText[i].GetComponent<Text>().color.g, _ListOfText[i].GetComponent<Text>().color.b, 1f);
                    Debug.Log("here text name" + _ListOfText[i].gameObject.name);
                }
            }
            else
            {
                _ListOfText[i].GetComponent<Text>().color = new Color(_ListOfText[i].GetComponent<Text>().color.r, _ListOfText[i].GetComponent<Text>().color.g, _ListOfText[i].GetComponent<Text>().color.b, 0.2f);
            }
        }
    }
}
