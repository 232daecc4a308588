/*
 * Debug page switcher: pressing M waits 0.1 s, tweens every listed page out, then tweens in the
 * page at index 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIRef : MonoBehaviour
{
	public List<PageAnimHandler> UI_Obj;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.M))
        {
			StartCoroutine(Enable_UIObj(0));
        }
    }

    public IEnumerator Enable_UIObj(int ID)
    {
        yield return new WaitForSeconds(0.1f);
        foreach (PageAnimHandler Obj in UI_Obj)
        {
            Obj.Call_TweenOut();
        }

        // ID must be a valid index into UI_Obj, or the list indexer throws.
        UI_Obj[ID].Call_TweenIn();
    }

}
