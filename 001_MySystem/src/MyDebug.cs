/*
 * Sends messages to Unity's Debug.Log, LogError and LogWarning only while the PlayerPrefs string
 * "islog" is "true", rereading the flag on every call.
 */
using UnityEngine;

namespace MySystem
{
    /// <summary>
    /// 自定义调试系统
    /// </summary>
    public class MyDebug
    {
        /// <summary>
        /// 调试普通信息
        /// </summary>
        /// <param name="_string">需要打印的字符串</param>
        public static void Log(string _string)
        {
            // Exact, case-sensitive match; a missing key gives an empty string, so logging stays
            // off by default.
            if (PlayerPrefs.GetString("islog") == "true")
            {
                // Null messages are printed as empty strings.
                Debug.Log(_string ?? "");
            }
             
        }
        /// <summary>
        /// 调试错误信息
        /// </summary>
        /// <param name="_string">需要打印的字符串</param>
        public static void LogError(string _string)
        {
            if (PlayerPrefs.GetString("islog") == "true")
            {
                Debug.LogError(_string ?? "");
            }

        }
        /// <summary>
        /// 调试警告信息
        /// </summary>
        /// <param name="_string">需要打印的字符串</param>
        public static void LogWarning(string _string)
        {
            if (PlayerPrefs.GetString("islog") == "true")
            {
                // Warnings and errors share the same gate, so all three levels switch on and off
                // together.
                Debug.LogWarning(_string ?? "");
            }

        }
    }
}
