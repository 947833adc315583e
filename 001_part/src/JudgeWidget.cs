using UnityEngine;
using TMPro;

/// <summary>
/// Shows the judge comment of the number key held down (JudgeComment.txt, line "n、text"). While it
/// is open, clicking a robot row or a team sends GetMessage() to that robot's client or team.
/// </summary>
public class JudgeWidget : MonoBehaviour
{
    public TextMeshPro text;

    private int m_num = -1;
    private string m_message = string.Empty;

    /// <summary>
    /// UIWidgetFactory.CreateJudgeWidget has already checked that comment num exists.
    /// </summary>
    public void ChangeText(int num)
    {
        m_num = num;
        m_message = DataManager.Instance.judgeCommentArr[num];
        text.text = num + "、" + m_message;
    }

    public int GetNum()
    {
        return m_num;
    }

    public string GetMessage()
    {
        return m_message;
    }
}
