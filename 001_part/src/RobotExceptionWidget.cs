/*
 * Shows one robot's health-check status as a line of text. Every 0.2 seconds it copies that
 * robot's status fields from the shared DataManager into private fields, then builds a list of
 * failed checks from them. The name label is set once at start from RobotID and the team. The
 * status text turns yellow and lists failures, or turns green and reads Normal. The copy step must
 * run before the text step on each tick, because the text is built only from the copied fields.
 */
using UnityEngine;
using System.Text;
using TMPro;

public class RobotExceptionWidget : MonoBehaviour
{
    /// <summary>
    /// Index into the DataManager robot and client-status tables; it also determines the displayed
    /// name.
    /// </summary>
    public int RobotID;
    private int m_robotType = 0;

    public bool isRedTeam;
    public TextMeshPro textException;
    public TextMeshPro textName;

    private DataManager m_data;
    private float m_time;

    bool bException = false;

    /*///////////////////////////////////////////////////////////////////////////*/
    /* 血条参数 */
    private bool m_wifi;
    private bool m_idconflict;
    private bool m_joinstate;
    bool m_keymoduleOnline;
    bool m_othermoduleOnline;

    int m_client;

    int m_ledNum;
    int m_strikeNum;
    int m_shootNum;
    int m_rfidNum;
    int m_cameraNum;
    bool m_camera;
    int m_uwbNum;
    bool m_uwb;

    /// <summary>
    /// The loops in UpdateExceptionBar index these arrays up to the counts read from DataManager,
    /// so those counts must not exceed 3, 10, 3 and 2.
    /// </summary>
    private bool[] m_led = new bool[3];
    private bool[] m_strike = new bool[10];
    private bool[] m_shooter = new bool[3];
    private bool[] m_rfid = new bool[2];
    /*///////////////////////////////////////////////////////////////////////////*/

    void Start()
    {
        // Caches the singleton so later reads go through m_data; the name label is fixed after
        // this and is not refreshed.
        m_data = DataManager.Instance;
        InitSlotName();
    }

    void Update()
    {
        m_time += Time.deltaTime;
        // Subtracting 0.2 instead of resetting keeps the leftover time, so ticks stay on a 0.2 s
        // cadence even with uneven frame times.
        if (m_time > 0.2f)
        {
            m_time -= 0.2f;
            SyncExceptionData();
            UpdateExceptionBar();
        }   
    }

    private void InitSlotName()
    {
        if (isRedTeam)
        {
            if (RobotID == (int)Constant.RobotID.RID_RedBase)
            {
                textName.text = "【RedBase】";
            }
            else
            {
                // Red robots use RobotID directly, for example 3 gives 【Red3】.
                textName.text = "【Red" + RobotID + "】";
            }
        }
        else
        {
            if (RobotID == (int)Constant.RobotID.RID_BlueBase)
            {
                textName.text = "【BlueBase】";
            }
            else
            {
                // Blue IDs are offset by 10, for example RobotID 13 shows 【Blue3】.
                textName.text = "【Blue" + (RobotID - 10) + "】";
            }
        }
    }

    public void OnDestroy()
    {
        
    }

    /* 更新异常数据 */
    void SyncExceptionData()
    {
        m_robotType = m_data.robots[RobotID].type;

        m_joinstate = m_data.robots[RobotID].robotStatus.joinState;
        m_idconflict = m_data.robots[RobotID].robotStatus.idConflict;
        m_wifi = m_data.robots[RobotID].robotStatus.connState;

        // Client status comes from a separate table indexed by the same RobotID.
        m_client = m_data.clientStatusData[RobotID];

                // Each module group copies a count plus per-slot flags; a false flag marks that
                // slot as failed.
                m_strikeNum = m_data.robots[RobotID].strikeNum;
        m_strike[0] = m_data.robots[RobotID].strike0;
        m_strike[1] = m_data.robots[RobotID].strike1;
        m_strike[2] = m_data.robots[RobotID].strike2;
        m_strike[3] = m_data.robots[RobotID].strike3;
        m_strike[4] = m_data.robots[RobotID].strike4;
        m_strike[5] = m_data.robots[RobotID].strike5;
        m_strike[6] = m_data.robots[RobotID].strike6;
        m_strike[7] = m_data.robots[RobotID].strike7;
        m_strike[8] = m_data.robots[RobotID].strike8;
        m_strike[9] = m_data.robots[RobotID].strike9;

        m_shootNum = m_data.robots[RobotID].shooterDetectNum;
        m_shooter[0] = m_data.robots[RobotID].shooterDetect0;
        m_shooter[1] = m_data.robots[RobotID].shooterDetect1;
        m_shooter[2] = m_data.robots[RobotID].shooterDetect2;

                m_rfidNum = m_data.robots[RobotID].rfidNum;
        m_rfid[0] = m_data.robots[RobotID].rfid0;
        m_rfid[1] = m_data.robots[RobotID].rfid1;

                m_cameraNum = m_data.robots[RobotID].cameraNum;
                m_camera = m_data.robots[RobotID].camera;

                m_uwbNum = m_data.robots[RobotID].uwbNum;
                m_uwb = m_data.robots[RobotID].uwb;

                m_ledNum = m_data.robots[RobotID].bloodNum;
        m_led[0] = m_data.robots[RobotID].blood0;
        m_led[1] = m_data.robots[RobotID].blood1;
        m_led[2] = m_data.robots[RobotID].blood2;
    }

    void UpdateExceptionBar()
    {
        var sb = new StringBuilder();
        bException = false;

        // Client authority is checked even when WiFi is down, but ARMOR and SENTRY robot types are
        // never flagged for it.
        if (m_client != (int)Constant.ClientAuthority.OPEN && m_robotType != (int)Constant.RobotTypeDef.ARMOR && m_robotType != (int)Constant.RobotTypeDef.SENTRY)
        {
            sb.Append("Client ");
            bException = true;
        }

        // Without WiFi only the WiFi entry, and possibly Client, is shown; every module check in
        // the else branch is skipped.
        if(!m_wifi)
        {
            sb.Append("WiFi ");
            bException = true;
        }
        else
        {
            if (m_idconflict)
            {
                sb.Append("ID_Conflict ");
                bException = true;
            }

            // Each group writes its tag once, then the index of every failed slot, then one space;
            // for example, strikeNum 4 with slots 1 and 3 false gives "Armor13 ".
            bool bAl = false;
            for (int i = 0; i < m_strikeNum; i++)
            {
                if (!m_strike[i])
                {
                    if (!bAl)
                    {
                        sb.Append("Armor");
                        bException = true;
                        bAl = true;
                    }
                    sb.Append(i);
                }
            }
            if (bAl)
                sb.Append(" ");

            bool bSp = false;
            for (int i = 0; i < m_shootNum; i++)
            {
                if (!m_shooter[i])
                {
                    if (!bSp)
                    {
                        sb.Append("Speed");
                        bException = true;
                        bSp = true;
                    }
                    sb.Append(i);
                }
            }
            if (bSp)
                sb.Append(" ");

            bool bLi = false;
            for (int i = 0; i < m_ledNum; i++)
            {
                if (!m_led[i])
                {
                    if (!bLi)
                    {
                        sb.Append("Light");
                        bException = true;
                        bLi = true;
                    }
                    sb.Append(i);
                }
            }
            if (bLi)
                sb.Append(" ");

            bool bRfid = false;
            for (int i = 0; i < m_rfidNum; i++)
            {
                if (!m_rfid[i])
                {
                    if (!bRfid)
                    {
                        sb.Append("RFID");
                        bException = true;
                        bRfid = true;
                    }
                    sb.Append(i);
                }
            }
            if (bRfid)
                sb.Append(" ");

            // Camera and UWB are single flags, checked only when the robot reports at least one
            // such module.
            if (m_cameraNum > 0 && !m_camera)
            {
                sb.Append("VTM ");
                bException = true;
            }

            if (m_uwbNum > 0 && !m_uwb)
            {
                sb.Append("UWB");
                bException = true;
            }
        }

        // The shared hasRobotException flag is only set here, never cleared by this widget.
        if (bException)
        {
            textException.color = ColorDef.Yellow;
            textException.text = sb.ToString();
            m_data.hasRobotException = true;
        }
        else
        {  
            textException.color = ColorDef.LightGreen;
            textException.text = "Normal";
        } 
    }
}
