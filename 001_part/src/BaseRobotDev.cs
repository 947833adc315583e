/*
 * Shows one base device's online icon, open/close phase and the health of its three motors from
 * DataManager.baseRobotDevStatus[baseRobotDevID], and keeps DataManager.hasBaseException for that
 * id in step. Update repaints the icon and phase text only when they change. CheckMotoStatus then
 * derives a code per motor every frame and repaints a motor label only when its code changes. The
 * exception flag is raised on an offline or motor-fault transition and lowered only once the
 * device is online and all three motors are normal. Three buttons send GM command strings for
 * devices 1 and 2.
 */
using UnityEngine;
using TMPro;

public class BaseRobotDev : MonoBehaviour {
    private DataManager m_data;

    /// <summary>
    /// Index into baseRobotDevStatus and hasBaseException; only 1 and 2 make the buttons send
    /// anything.
    /// </summary>
    public int baseRobotDevID = 0;

    private int online = 0;
    public TextMeshPro curStatusText;
    private int curStatus = 0;
    public SpriteRenderer onlineStatus;
    public Sprite iconOnline;
    public Sprite iconOffline;

    public ComplexBtn OpenBaseDev;
    public ComplexBtn CloseBaseDev;
    public ComplexBtn SelfCheck;

    public TextMeshPro moto1Status1;
    private int curStatus1 = 1;
    public TextMeshPro moto1Status2;
    private int curStatus2 = 1;
    public TextMeshPro moto1Status3;
    private int curStatus3 = 1;
    void Start () {
        m_data = DataManager.Instance;

        OpenBaseDev.AddListener(OnOpenBaseDev);
        CloseBaseDev.AddListener(OnCloseBaseDev);
        SelfCheck.AddListener(OnSelfCheck);

        // online and curStatus start at 0, so a device offline or in phase 0 on the first frame
        // keeps the prefab icon and text, and CheckBaseRobotDevOnline does not raise the flag for
        // it.
        online = 0;
        // 3 is outside the motor codes 0 to 2, so the first CheckMotoStatus paints all three motor
        // labels.
        curStatus1 = 3;
        curStatus2 = 3;
        curStatus3 = 3;
        curStatus = 0;
    }
	
	void Update () {
        if (online != m_data.baseRobotDevStatus[baseRobotDevID].online) {
            online = m_data.baseRobotDevStatus[baseRobotDevID].online;
            CheckBaseRobotDevOnline();
        }

        // Phases 0 to 3 each have their own label; any other value is cached without changing the
        // text.
        if (curStatus != m_data.baseRobotDevStatus[baseRobotDevID].status) {
            curStatus = m_data.baseRobotDevStatus[baseRobotDevID].status;
            if (curStatus == 0) {
                curStatusText.text = "闭合";
            }else if (curStatus == 1){
                curStatusText.text = "正在展开";
            }else if (curStatus == 2) {
                curStatusText.text = "正在闭合";
            }else if (curStatus == 3) {
                curStatusText.text = "展开";
            }
        }

        CheckMotoStatus();
    }

    void CheckMotoStatus() {
        

        int tempMoto1 = 0;
        int tempMoto2 = 0;
        int tempMoto3 = 0;


        // Per motor code: a block flag of 1 gives 2 and takes precedence, otherwise an online flag
        // of 1 gives 1, otherwise 0. Example: block 0 and online 1 give code 1.
        if (m_data.baseRobotDevStatus[baseRobotDevID].base_moto_one_block_status == 1) {
            tempMoto1 = 2;
        }else if (m_data.baseRobotDevStatus[baseRobotDevID].base_moto_one_online_status == 1) {
            tempMoto1 = 1;
        }else {
            tempMoto1 = 0;
        }

        if (m_data.baseRobotDevStatus[baseRobotDevID].base_moto_two_block_status == 1) {
            tempMoto2 = 2;
        }else if (m_data.baseRobotDevStatus[baseRobotDevID].base_moto_two_online_status == 1) {
            tempMoto2 = 1;
        }else {
            tempMoto2 = 0;
        }

        if (m_data.baseRobotDevStatus[baseRobotDevID].base_moto_three_block_status == 1) {
            tempMoto3 = 2;
        }else if (m_data.baseRobotDevStatus[baseRobotDevID].base_moto_three_online_status == 1) {
            tempMoto3 = 1;
        }else {
            tempMoto3 = 0;
        }


        // Code 0 paints white; codes 1 and 2 paint light red and raise the exception flag, only on
        // the frame the code changes.
        if (tempMoto1 != curStatus1) {
            curStatus1 = tempMoto1;
            if (curStatus1 == 0) {
                moto1Status1.text = "1-正常";
                moto1Status1.color = ColorDef.White;

            } else if (curStatus1 == 1){
                moto1Status1.text = "1-离线";
                moto1Status1.color = ColorDef.LightRed;
                m_data.hasBaseException[baseRobotDevID] = true;

            }else if (curStatus1 == 2) {

                moto1Status1.text = "1-堵转";
                moto1Status1.color = ColorDef.LightRed;
                m_data.hasBaseException[baseRobotDevID] = true;

            }
        }

        if (tempMoto2 != curStatus2) {
            curStatus2 = tempMoto2;

            if (curStatus2 == 0) {

                moto1Status2.text = "2-正常";

                moto1Status2.color = ColorDef.White;


            } else if (curStatus2 == 1) {
                moto1Status2.text = "2-离线";
                moto1Status2.color = ColorDef.LightRed;
                m_data.hasBaseException[baseRobotDevID] = true;

            }
            else if (curStatus2 == 2) {
                moto1Status2.text = "2-堵转";
                moto1Status2.color = ColorDef.LightRed;
                m_data.hasBaseException[baseRobotDevID] = true;

            }
        }

        if (tempMoto3 != curStatus3) {
            curStatus3 = tempMoto3;

            if (curStatus3 == 0) {

                moto1Status3.text = "3-正常";
                moto1Status3.color = ColorDef.White;


            }
            else if (curStatus3 == 1) {

                moto1Status3.text = "3-离线";

                moto1Status3.color = ColorDef.LightRed;
                m_data.hasBaseException[baseRobotDevID] = true;

            }
            else if (curStatus3 == 2) {
                moto1Status3.text = "3-堵转";
                moto1Status3.color = ColorDef.LightRed;
                m_data.hasBaseException[baseRobotDevID] = true;

            }
        }

        // This runs every frame, so the flag returns to false as soon as the device is online and
        // all three codes are 0, whichever path set it.
        if (online ==1 && curStatus1 == 0 && curStatus2 ==0 && curStatus3 ==0) {


            m_data.hasBaseException[baseRobotDevID] = false;
        }


    }

    /// <summary>
    /// Open sends action 1, close 2 and self-check 0 after the device id; for other ids nothing is
    /// sent.
    /// </summary>
    void OnOpenBaseDev() {
        if (baseRobotDevID == 1) {
            GMWidget.SendGMComment("-basedev 1 1");
        }else if (baseRobotDevID == 2) {
            GMWidget.SendGMComment("-basedev 2 1");
        }

    }

    void OnCloseBaseDev() {
        if (baseRobotDevID == 1) {
            GMWidget.SendGMComment("-basedev 1 2");
        }
        else if (baseRobotDevID == 2) {
            GMWidget.SendGMComment("-basedev 2 2");
        }
    }

    void OnSelfCheck() {
        if (baseRobotDevID == 1) {
            GMWidget.SendGMComment("-basedev 1 0");
        }
        else if (baseRobotDevID == 2) {
            GMWidget.SendGMComment("-basedev 2 0");
        }
    }

    /// <summary>
    /// Going offline raises the exception flag; coming back online leaves clearing it to
    /// CheckMotoStatus.
    /// </summary>
    void CheckBaseRobotDevOnline() {
        if (online == 0) {
            onlineStatus.sprite = iconOffline;
            m_data.hasBaseException[baseRobotDevID] = true;
        } else if (online == 1) {
            onlineStatus.sprite = iconOnline;
        }
    }
}
