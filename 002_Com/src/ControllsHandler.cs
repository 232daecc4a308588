using UnityEngine;

/// <summary>
/// The control scheme options on the settings page: "steering", "buttons" or "tilt". The
/// option buttons call SelectedControlls with their scheme name.
/// </summary>
public class ControllsHandler : MonoBehaviour
{
    public static ControllsHandler _Instance;
    /// <summary>
    /// The "selected" mark of each option; only the chosen one is shown.
    /// </summary>
    public GameObject Img_SteeringSelected;
    public GameObject Img_ButtonsSelected;
    public GameObject Img_TiltSelected;

    void Awake()
    {
        _Instance = this;
    }

    /// <summary>
    /// Stores the scheme for the level (InGameUIHandler.Awake reads it) and marks its option.
    /// </summary>
    public void SelectedControlls(string name)
    {
        StaticVariables._iSelectedControlls = name;
        Debug.Log("---- Selected Controlls : " + name);

        Img_SteeringSelected.SetActive(name == "steering");
        Img_ButtonsSelected.SetActive(name == "buttons");
        Img_TiltSelected.SetActive(name == "tilt");
    }
}
