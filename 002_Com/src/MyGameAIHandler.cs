/*
 * Logs every collider entering this trigger, plus a message for tags containing AICarTrigger.
 */
using UnityEngine;

public class MyGameAIHandler : MonoBehaviour
{
    public void OnTriggerEnter(Collider col)
    {
        Debug.Log("name of object" + col.gameObject.name);
        if(col.gameObject.tag.Contains("AICarTrigger"))
        {
            Debug.Log("Your Condition is working");
        }
    }
}
