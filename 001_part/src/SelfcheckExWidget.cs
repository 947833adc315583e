/*
 * Watches DataManager every frame for robot, magazine, base and rune exception flags, and on the
 * first one seen sends a "-pause" GM command and shows the prompt object. Either button sends
 * "-resume" and hides the prompt. Continue rearms detection by clearing m_hasEx and the robot
 * flag, while Ignore stops checks until the progress value changes. A progress change rearms
 * checks only when the new value is 3; any other value suppresses them.
 */
using UnityEngine;

/// <summary>
/// 自检异常提示的组件脚本
/// </summary>
public class SelfcheckExWidget : MonoBehaviour
{
    // 按钮实例
    public ComplexBtn btnContinue;
    public ComplexBtn btnIgonore;

    // 游戏状态的数据的数据
    private DataManager m_dataMgr;
    // 游戏进度
    private int m_gameProgress;
    // 异常提示对象
    public GameObject m_exWidget;
    // 是否忽略
    private bool m_isIgnore;
    // 是否有异常
    private bool m_hasEx;

    /// <summary>
    /// 类似构造函数
    /// </summary>
    private void Start()
    {
        m_dataMgr = DataManager.Instance;
        // Starting at 0 means the first Update sees a change whenever DataManager.progress is
        // non-zero, so one of the reset branches runs.
        m_gameProgress = 0;
        m_exWidget.SetActive(false);

        btnContinue.AddListener(OnClickContinue);
        btnIgonore.AddListener(OnClickIgonore);
    }

    /// <summary>
    /// 点击需要处理时的回调
    /// </summary>
    private void OnClickContinue()
    {
        // 发送恢复命令
        GMWidget.SendGMComment("-resume");
        // 关闭异常提示的对象
        m_exWidget.SetActive(false);
        m_hasEx = false;
        // Only the robot flag is cleared here; the magazine, base and rune flags stay as
        // DataManager holds them, so if any is still set the next Update pauses and shows the
        // prompt again.
        ClearExceptionFlag();
    }

    /// <summary>
    /// 点击无视时的回调
    /// </summary>
    private void OnClickIgonore()
    {
        // 发送恢复命令
        GMWidget.SendGMComment("-resume");
        // 关闭异常提示的对象
        m_exWidget.SetActive(false);
        // 当前不处理
        m_isIgnore = true;
    }


    /// <summary>
    /// 每一帧进行的处理
    /// </summary>
    private void Update()
    {
        // 游戏阶段是否发生变化
        if (m_gameProgress != m_dataMgr.progress)
        {
            m_gameProgress = m_dataMgr.progress;
            // 等待开始的情况下，处理异常
            if (m_gameProgress == 3)
            {
                m_isIgnore = false;
                m_hasEx = false;
                ClearExceptionFlag();
            }
            // 非等待开始的情况下，取消处理
            else
            {
                m_isIgnore = true;
                m_hasEx = false;
                m_exWidget.SetActive(false);
                ClearExceptionFlag();
            }
        }

        // 根据状态判断是否要显示提示
        if (!m_isIgnore)
        {
            bool isEx = false;

            // 机器人异常判断
            isEx |= m_dataMgr.hasRobotException;

            // 弹药盒异常判断
            isEx |= m_dataMgr.hasMagazineException[1];
            isEx |= m_dataMgr.hasMagazineException[2];

            // 基地异常的情况下
            isEx |= m_dataMgr.hasBaseException[1];
            isEx |= m_dataMgr.hasBaseException[2];

            isEx |= m_dataMgr.hasRuneException[1];
            isEx |= m_dataMgr.hasRuneException[2];

            if (isEx && !m_hasEx)
            {
                m_hasEx = true;

                GMWidget.SendGMComment("-pause");
                m_exWidget.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 清除异常状态的标识
    /// </summary>
    private void ClearExceptionFlag()
    {
        m_dataMgr.hasRobotException = false;
    }
}
