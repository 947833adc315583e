/*
 * Opens the exception panel prefab from its resource path each time the attached button is
 * clicked.
 */
using UnityEngine;

public class ExceptionWidget : MonoBehaviour {
    public ComplexBtn openExceptionPanelBtn;

	// Use this for initialization
	void Start ()
    {
        openExceptionPanelBtn.AddListener(OpenExceptionPanel);
    }

    void OpenExceptionPanel()
    {
        PannelManager.CreatePannel("Prefabs/RobotExceptionWidget/ExceptionPanel");
    }
}
