/*
 * Destroys the current panel through PannelManager when this mask object is clicked and released.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 遮罩层的对象
/// </summary>
public class MaskPannelWidget : MonoBehaviour
{
    private void OnMouseUpAsButton()
    {
        // 销毁当前事件交互界面
        PannelManager.DestroyPannel();
    }
}
