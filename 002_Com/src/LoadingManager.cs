using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The script of "LoadingScene": loads the scene its caller stored in SceneName.
/// </summary>
public class LoadingManager : MonoBehaviour
{
    public static string SceneName;

    void Start()
    {
        Debug.Log("---- Loading Scene : " + SceneName);
        SceneManager.LoadScene(SceneName);
    }
}
