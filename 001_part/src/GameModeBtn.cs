/*
 * Shows the current game mode's name on a button and opens the game mode panel prefab when the
 * button is clicked. Update polls DataManager.GameMode each frame and relabels only when the value
 * changes.
 */
using UnityEngine;
using TMPro;

public class GameModeBtn : MonoBehaviour
{
    public GameObject btn_Mode;
    TextMeshPro textMode;
    int m_curMode;
    private DataManager m_data;
    void Start()
    {
        m_data = DataManager.Instance;
        textMode = gameObject.GetComponentInChildren<TextMeshPro>();
        // m_curMode is still 0 here, so the label first reads the invalid text. The first Update
        // corrects it if DataManager holds another mode.
        UpdateGameMode();
        InitButtonCallback();
    }

    void Update()
    {
        if(m_curMode != m_data.GameMode)
        {
            m_curMode = m_data.GameMode;
            UpdateGameMode();
        }
    }
    void InitButtonCallback()
    {
        btn_Mode.GetComponent<SpriteBtn>().AddListener(OnOpenModePanel);
    }
    void OnOpenModePanel()
    {
        PannelManager.CreatePannel("Prefabs/GameMode/GameModePanel");
    }
    void UpdateGameMode()
    {
        // Values without a case, including 0 and 3, show the invalid text.
        switch(m_curMode)
        {
            case 1:
                textMode.text = "Standard Competition System";
                break;
            case 2:
                textMode.text = "ICRA";
                break;
            case 4:
                textMode.text = "Competition System for Student";
                break;
            case 5:
                textMode.text = "Custom A";
                break;
            case 6:
                textMode.text = "Custom B";
                break;
            case 7:
                textMode.text = "Technical Challenge";
                break;
            default:
                textMode.text = "Invalid Competition System";
                break;
        }
    }
}
