// Stand-in for the Android toast plugin (ToastMessage): a toast is written to the log and the
// last one is kept.
using UnityEngine;

public static class ToastMessage
{
    // The text of the last toast shown.
    public static string LastToast;

    public static void showToast(string text)
    {
        LastToast = text;
        Debug.Log("Toast: " + text);
    }
}
