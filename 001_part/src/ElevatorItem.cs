/*
 * Summary row for the nine elevators: shows the connection sprite from
 * DataManager.elevatorInfo.connect and writes one of two words into each stateArr label from the
 * report's elevator_0 to elevator_8 fields. The sprite repaints only when the cached m_connect
 * changes, while the labels are rewritten every connected frame. Its button opens the full
 * ElevatorPanel prefab.
 */
using UnityEngine;
using TMPro;

public class ElevatorItem : MonoBehaviour {
    public SpriteRenderer connect;
    /// <summary>
    /// Needs at least nine labels, indexed 0 to 8 by UpdateState and Clear.
    /// </summary>
    public TextMeshPro[] stateArr;
    public ComplexBtn openElevatorPanel;

    private DataManager m_data;
    private byte m_connect;
    private byte[] m_stateArr;
    /// <summary>
    /// Elevator count, used as the loop bound in Clear and the size of m_stateArr.
    /// </summary>
    private byte lengh = 9;
    
	void Start () {
        m_stateArr = new byte[lengh];
        m_data = DataManager.Instance;
        openElevatorPanel.AddListener(OnOpenELevatorPanel);
    }
	
	void Update () {
        // Clear resets m_connect to match the error sprite, so after a reconnect the sprite
        // follows the current connect value.
        if (!Utility.IsConnectServer() || m_data.elevatorInfo == null || m_data.elevatorInfo.report == null) {
            Clear();
            return;
        }

        UpdateConncetion();
        UpdateState();
	}

    private void OnOpenELevatorPanel() {
        PannelManager.CreatePannel("Prefabs/EnvWidget/ElevatorPanel");
    }

    private void UpdateConncetion() {
        if (m_connect != m_data.elevatorInfo.connect) {
            m_connect= m_data.elevatorInfo.connect;
            if (m_connect == 0) {
                connect.sprite = SpritesManager.GetSprite_Static("robot_error");
            }

            if (m_connect == 1) {
                connect.sprite = SpritesManager.GetSprite_Static("robot_suc");
            }
        }
    }

    private void UpdateState() {
        // A field value of 1 selects the first word; 0 or any other value selects the second, the
        // same word Clear writes.
        if (m_data.elevatorInfo.report.elevator_0 == 1) {
            stateArr[0].text = "升";
        } else {
            stateArr[0].text = "降";
        }
        if (m_data.elevatorInfo.report.elevator_1 == 1) {
            stateArr[1].text = "升";
        }
        else {
            stateArr[1].text = "降";
        }
        if (m_data.elevatorInfo.report.elevator_2 == 1) {
            stateArr[2].text = "升";
        }
        else {
            stateArr[2].text = "降";
        }
        if (m_data.elevatorInfo.report.elevator_3 == 1) {
            stateArr[3].text = "升";
        }
        else {
            stateArr[3].text = "降";
        }
        if (m_data.elevatorInfo.report.elevator_4 == 1) {
            stateArr[4].text = "升";
        }
        else {
            stateArr[4].text = "降";
        }
        if (m_data.elevatorInfo.report.elevator_5 == 1) {
            stateArr[5].text = "升";
        }
        else {
            stateArr[5].text = "降";
        }
        if (m_data.elevatorInfo.report.elevator_6 == 1) {
            stateArr[6].text = "升";
        }
        else {
            stateArr[6].text = "降";
        }
        if (m_data.elevatorInfo.report.elevator_7 == 1) {
            stateArr[7].text = "升";
        }
        else {
            stateArr[7].text = "降";
        }
        if (m_data.elevatorInfo.report.elevator_8 == 1) {
            stateArr[8].text = "升";
        }
        else {
            stateArr[8].text = "降";
        }
    }

    private void Clear() {
        connect.sprite = SpritesManager.GetSprite_Static("robot_error");
        m_connect = 0;
        for (int i = 0; i < lengh; i++) {
            stateArr[i].text = "降";
        }
    }
}
