/*
 * Shows a death breakdown as four bars. The first three are the largest of ten damage-cause
 * shares, each with its name, bar width and rounded percentage; the fourth is an Others row
 * summing the rest. CopyToInjuryRate stores the shares in a fixed cause order and redraws at once.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DeathResultLayer : MonoBehaviour
{
    public TMPro.TextMeshPro[] TxtProInjuryNames;        /// <summary>
    /// 显示进条和进度条的名称的TMP格式
    /// </summary>

    public SpriteRenderer[] SpriteSliders;    /// <summary>
    /// 这个显示伤害占比的，进度条是SpriteRenderer格式
    /// </summary>
    public TMPro.TextMeshPro[] TxtInjuryRates;   /// <summary>
    /// 这个Array里放置排名后的伤害占比，对应在进度条进度百分比那个位置
    /// </summary>



    private float[] m_InjuryRates = new float[11];



    /// <summary>
    /// 放置 造成伤害的百分比 并且进行重排
    /// </summary>
    public void CopyToInjuryRate(float _hit, float _overspeed, float _overfreq, float _overpower, float _overheat, float _moduleoffline, float _punish, float _serverkill, float _crash, float _wifioffline)
    {
        // Array position fixes the cause and matches the order of strInjuryName.
        m_InjuryRates[0] = _hit;
        m_InjuryRates[1] = _overspeed;
        m_InjuryRates[2] = _overfreq;
        m_InjuryRates[3] = _overpower;
        m_InjuryRates[4] = _overheat;
        m_InjuryRates[5] = _moduleoffline;
        m_InjuryRates[6] = _punish;
        m_InjuryRates[7] = _serverkill;
        m_InjuryRates[8] = _crash;
        m_InjuryRates[9] = _wifioffline;

        UpdateRbInjuryRate();
    }


    /// <summary>
    /// 根据m_InjuryRates的值进行轮排 然后前三显示字符 后面几个列为其它   最终为4行
    /// </summary>
    private void UpdateRbInjuryRate()
    {
//压泡排序
        int[] idx = new int[m_InjuryRates.Length];
        // Sorts a list of indices rather than the rates, so each rank still knows which cause and
        // name it came from.
        for (int i = 0; i < idx.Length; i++)
        {
            idx[i] = i;
        }

            int temp = 0;//交换暂存
        for (int i = 0; i < idx.Length; i++)
        {
            for (int j = i + 1; j < idx.Length; j++)
            {
                // Descending order: after pass i, idx[i] points at the i-th largest share.
                if (m_InjuryRates[idx[j]] > m_InjuryRates[idx[i]])
                {
                    temp = idx[i];
                    idx[i] = idx[j];
                    idx[j] = temp;
                }
            }
        }
            float other = 0;
        //前三名开始显示
        for (int i=0;i<3;i++)
        {
            temp = idx[i];

             TxtProInjuryNames[i].text= strInjuryName[temp];
            // The share itself becomes the bar's width in sprite units.
            SpriteSliders[i].size = new Vector2(m_InjuryRates[temp], 1);
            // Rounds half up: 0.456 gives 45.6 + 0.5 = 46.1, which is cast to 46 and shown as 46%.
            TxtInjuryRates[i].text = ((int)(m_InjuryRates[temp] *100 + 0.5)).ToString()+"%";

            other += m_InjuryRates[temp];
        }

        //其它
        TxtProInjuryNames[3].text = "其它";

        float lastother = 0;
        // Every ranked entry from the fourth down is summed into the Others bar.
        for(int i=3; i< idx.Length; i++)
        {
            lastother+= m_InjuryRates[idx[i]];
        }

        SpriteSliders[3].size = new Vector2(lastother, 1);
        TxtInjuryRates[3].text = ((int)(lastother * 100 + 0.5)).ToString() + "%";
    }



    static string[] strInjuryName = new string[] { "受击", "超速", "超频", "超功率", "超热量", "模块离线", "惩罚", "服务器", "撞击", "wifi离线" };

}
