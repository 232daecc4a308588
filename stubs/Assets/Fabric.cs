// Stand-in for the Fabric Answers analytics SDK (namespace Fabric.Answers): each event is
// written to the log instead of being sent.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Fabric.Answers
{
    public static class Answers
    {
        public static void LogCustom(string eventName, Dictionary<string, object> customAttributes = null)
        {
            string attributes = customAttributes == null ? "" :
                string.Join(", ", customAttributes.Select(a => a.Key + " " + a.Value));
            Debug.Log("Answers : LogCustom : " + eventName + " { " + attributes + " }");
        }

        public static void LogLevelEnd(string levelName)
        {
            Debug.Log("Answers : LogLevelEnd : " + levelName);
        }
    }
}
