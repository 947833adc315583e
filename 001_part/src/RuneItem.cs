/*
 * A read-only row for one rune, indexed by userid into DataManager.runeInfo. Each frame it first
 * checks the connect byte, and only while that byte is 1 does it refresh the state text, ring
 * count and countdown, each redrawn only when its cached byte changes. While disconnected, Offline
 * resets the cached state and round and blanks the labels every frame.
 */
using UnityEngine;
using TMPro;

public class RuneItem : MonoBehaviour {
    public byte userid;
    public SpriteRenderer connect;
    public TextMeshPro state;
    public TextMeshPro round;
    public TextMeshPro timedown;


    private byte m_connect;
    private byte m_state;
    private byte m_round;
    private byte m_time;
    private DataManager m_data;


    // Use this for initialization
    void Start () {
        m_data = DataManager.Instance;
	}

    void Update()
    {
        if(!this.UpdateConnection())
        {
            return;
        }

        this.UpdateState();
        this.UpdateRound();
        this.UpdateTimeDown();
    }

    private bool UpdateConnection()
    {
        m_connect = m_data.runeInfo[userid].connect;
        if (m_connect == 1)
        {
            connect.sprite = SpritesManager.GetSprite_Static("robot_suc");
            return true;
        }
        else
        {
            // Offline resets m_state to stop and m_round to 0. After reconnecting, UpdateState and
            // UpdateRound therefore redraw only if the live values differ from stop and 0, which
            // matches the text Offline already wrote.
            this.Offline();
            return false;
        }
    }

    private void Offline()
    {
        m_round = 0;
        m_state = RuneStateType.stop;
        round.text = "环数：0";
        state.text = "不可激活";
        timedown.text = string.Empty;
        connect.sprite = SpritesManager.GetSprite_Static("robot_error");
    }

    private void UpdateState()
    {
        if (m_state != m_data.runeInfo[userid].state)
        {
            m_state = m_data.runeInfo[userid].state;
            if(m_state == RuneStateType.stop)
            {
                this.state.text = "不可激活";
            }

            if(m_state == RuneStateType.disable)
            {
                this.state.text = "可激活";
            }

            if(m_state == RuneStateType.available)
            {
                this.state.text = "激活中";
            }

            if(m_state == RuneStateType.achieved)
            {
                this.state.text = "已激活";
            }

        }
    }

    private void UpdateRound()
    {
        if (m_round != m_data.runeInfo[userid].round)
        {
            m_round = m_data.runeInfo[userid].round;
            this.round.text = "环数：" + m_round;
        }
    }

    private void UpdateTimeDown()
    {
        // The countdown shows only in the achieved state; otherwise the label is cleared.
        // UpdateState runs just before this in Update, so the check sees this frame's state.
        if (m_state != RuneStateType.achieved)
        {
            if (!string.IsNullOrEmpty(timedown.text))
            {
                timedown.text = string.Empty;
            }
            return;
        }

        if (m_time != m_data.runeInfo[userid].time)
        {
            m_time = m_data.runeInfo[userid].time;
            timedown.text = m_time + string.Empty;
        }
    }
}
