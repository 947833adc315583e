/*
 * Shows one supply station's connection, state, bullet counts and error text, reading
 * DataManager.supplyStatus[userid] each frame. When the station is offline, the UI is reset and
 * the remaining updates are skipped. Otherwise state, bullets and error level are refreshed in
 * that order. UpdateSupplyIsEmpty runs last, so it can replace the error text that
 * UpdateErrorLevel wrote.
 */
using TMPro;
using UnityEngine;

public class SupplyItem : MonoBehaviour
{
    /// <summary>
    /// Station index into supplyStatus. Only 1 to 4 are handled; any other value leaves the item
    /// idle.
    /// </summary>
    public byte userid = 0;

    public Sprite onlineSprite;

    public Sprite offlineSprite;

    public SpriteRenderer connect;

    public TextMeshPro bullets;

    public TextMeshPro state;

    public TextMeshPro errorLabel;

    private DataManager m_data;

    private byte m_connect;

    private byte m_state;

    /// <summary>
    /// Cached copies of the reported values. Texts are rewritten only when the fresh data differs
    /// from these.
    /// </summary>
    private int m_useable;
    private int m_used;

    private byte m_error;

    #region MonoBahviours

    void Start()
    {
        m_data = DataManager.Instance;
    }

    void Update()
    {
        if (userid != 1 && userid != 2 && userid != 3 && userid != 4)
        {
            return;
        }

        // update connection status
        if (!UpdateConnection())
        {
            return;
        }

        // update step
        UpdateState();

        // update bullets
        UpdateBullets();

        // update error level
        UpdateErrorLevel();

        // update supply is empty
        UpdateSupplyIsEmpty();
    }

    #endregion

    private bool UpdateConnection()
    {
        if (m_connect != m_data.supplyStatus[userid].connect)
        {
            m_connect = m_data.supplyStatus[userid].connect;
        }

        // Only exactly 0x01 counts as online. ClearUIData runs on every offline frame, and the
        // false result stops Update before the other refreshes.
        if (m_connect == 0x01)
        {
            connect.sprite = onlineSprite;
            return true;
        }
        else
        {
            connect.sprite = offlineSprite;
            ClearUIData();
            return false;
        }
    }

    private void UpdateBullets()
    {
        bool isUpdate = false;

        if (m_useable != m_data.supplyStatus[userid].usableBullets)
        {
            isUpdate = true;
            m_useable = m_data.supplyStatus[userid].usableBullets;
        }

        if (m_used != m_data.supplyStatus[userid].usedBullets)
        {
            isUpdate = true;
            m_used = m_data.supplyStatus[userid].usedBullets;
        }

        if (isUpdate)
        {
            // Usable count first, then used. For example, 120 usable and 30 used shows "120 / 30".
            bullets.text = m_useable + " / " + m_used;
        }
    }

    private void UpdateState()
    {
        if (m_state != m_data.supplyStatus[userid].state)
        {
            m_state = m_data.supplyStatus[userid].state;

            switch (m_state)
            {
                case (int)ECSUSupplyState.Free:
                    state.text = "空闲";
                    break;
                case (int)ECSUSupplyState.Reload:
                    state.text = "装填中";
                    break;
                case (int)ECSUSupplyState.Clear:
                    state.text = "清空中";
                    break;
                case (int)ECSUSupplyState.Export:
                    state.text = "释放中";
                    break;
                case (int)ECSUSupplyState.OpenBoard:
                    state.text = "开挡板";
                    break;
                case (int)ECSUSupplyState.CloseBoard:
                    state.text = "关挡板";
                    break;
            }
        }
    }

    private void UpdateErrorLevel()
    {
        if (m_error != m_data.supplyStatus[userid].errortype)
        {
            m_error = m_data.supplyStatus[userid].errortype;

            // m_error starts at zero. A value outside Ok, Error and FatalError leaves the label as
            // it was.
            if (m_error == (int)SupplyErrorType.Ok)
            {
                errorLabel.text = string.Empty;
            }

            if (m_error == (int)SupplyErrorType.Error)
            {
                errorLabel.text = "错误";
            }

            if (m_error == (int)SupplyErrorType.FatalError)
            {
                errorLabel.text = "致命错误";
            }
        }
    }

    /// <summary>
    /// Runs every online frame, but only while the cached error level is Ok. With usableBox at 0 or
    /// below it writes the empty-station text every frame; with boxes left it clears any text on
    /// the label.
    /// </summary>
    private void UpdateSupplyIsEmpty()
    {
        if (m_error != (int)SupplyErrorType.Ok)
        {
            return;
        }

        if (m_data.supplyStatus[userid].usableBox > 0)
        {
            if (errorLabel.text != string.Empty)
            {
                errorLabel.text = string.Empty;
            }
        }
        else
        {
            errorLabel.text = "补给站空";
        }
    }

    /// <summary>
    /// Resets the caches to match the texts written here. After reconnecting, the bullet and state
    /// labels change only if the reported values differ from 0 and Free. The bullet text here is
    /// "0/0", with no spaces.
    /// </summary>
    void ClearUIData()
    {
        bullets.text = 0 + "/" + 0;
        m_useable = 0;
        m_used = 0;

        state.text = "空闲";
        m_state = (byte)ECSUSupplyState.Free;
    }
}
