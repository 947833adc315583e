using UnityEngine;
using TMPro;

/// <summary>
/// 计时器界面Prefab加载完成后所需要的设置
/// </summary>
public class TimingWidget : MonoBehaviour
{
    /// <summary>
    /// 结束的按钮
    /// </summary>
    public ComplexBtn btn;

    /// <summary>
    /// 显示时间的组件
    /// </summary>
    public TextMeshPro time;

    /// <summary>
    /// 计时器维护的时间数据
    /// </summary>
    private float m_time;

	// Use this for initialization
    void Start ()
    {
        // 重置时间
        m_time = 0;

        // 设置关闭时的回调
        btn.AddListener(OnClose);
	}

    // Update is called once per frame
    void Update()
    {
        // Counts unscaled game time from Start; Time.timeScale changes affect it.
        m_time += Time.deltaTime;
        SetTimeUI();
    }

    /// <summary>
    /// 设置时间界面
    /// </summary>
    private void SetTimeUI()
    {
        string str = null;
        if (m_time < 60)
        {
            // Under a minute shows 00:SS; from one hour on the format gains an hours field, so
            // 3725 s shows 01:02:05.
            str = string.Format("00:{0:D2}", (int)m_time);
        }
        else if (m_time < 3600)
        {
            str = string.Format("{0:D2}:{1:D2}", (int)(m_time / 60), (int)(m_time % 60));
        }
        else
        {
            str = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)(m_time / 3600), (int)((m_time % 3600) / 60), (int)(m_time % 60));
        }

        // 设置字样
        time.text = str;
    }

    /// <summary>
    /// 在需要关闭时的回调
    /// </summary>
    private void OnClose()
    {
        // Closing the timer ends the pause by resuming the match before it removes itself.
        GMWidget.SendGMComment("-resume");
        GameObject.Destroy(this.gameObject);
    }
}
