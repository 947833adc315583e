/*
 * Drives a sprite-and-text button from Unity mouse callbacks. When isTransScale is on, enter,
 * press, release and exit each add a linear DOTween scale step to one shared sequence and set the
 * matching colour. A completed click invokes every callback registered through AddListener. Start
 * must run before any mouse event because it creates the sequence and records the resting scales
 * that exit returns to.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;

/// <summary>
/// 按钮控制脚本
/// </summary>
public class SpriteBtn : MonoBehaviour
{
    // 按钮上的图片
    public SpriteRenderer sprite;
    // 图片的初始大小
    private Vector2 sp_normalScale;
    // 按钮上的文字
    public TextMeshPro text;
    // 文字的初始大小
    private Vector2 text_normalScale;
    // 点击按钮时需要执行的函数委托
    private System.Delegate del;
    // 伸缩动画的缓动序列
    private Sequence seq;
    // 是否使用伸缩效果
    public bool isTransScale = false;
    // 伸缩速度
    private const float transSpeed = 0.2f;
    // 最大倍数
    public float maxScale = 0;
    // 最小倍数
    public float minScale = 0;
    // 是否正在接触按钮
    private bool bEnter = false;
    // 正常状态颜色
    public Color color_Normal = Color.white;
    // 接触状态颜色
    public Color color_Highlight = Color.white;
    // 按压状态颜色
    public Color color_Pressed = Color.white;
    // 禁用状态颜色
    public Color color_Disable = Color.white;

    /// <summary>
    /// 类似构造函数
    /// </summary>
    private void Start()
    {
        if (isTransScale)
        {
            // 创建缓动序列
            seq = DOTween.Sequence();
            // 如果存在图片对象
            if (sprite != null)
            {
                // 记录初始大小
                sp_normalScale = sprite.transform.localScale;
                // 未设置倍数时，使用初始大小计算
                if (maxScale == 0)
                {
                    // With no inspector value, the bound is the product of the x and y scale. For
                    // a sprite at (2, 3, 1), both maxScale and minScale become 6, and DOScale with
                    // a float applies that value to all three axes.
                    maxScale = sprite.transform.localScale.x * sprite.transform.localScale.y;
                }
                if (minScale == 0)
                {
                    minScale = sprite.transform.localScale.x * sprite.transform.localScale.y;
                }
            }
            // 如果存在文字对象，记录大小
            if (text != null)
            {
                // Only the resting scale is recorded for the text; the text tweens to the
                // sprite-derived maxScale and minScale values.
                text_normalScale = text.transform.localScale;
            }
        }
    }

    /// <summary>
    /// 析构函数
    /// </summary>
    private void OnDestroy()
    {
        // Dropping the delegate releases the registered callbacks and their targets along with
        // this object.
        del = null;
    }

    /// <summary>
    /// 确认鼠标接触到按钮
    /// </summary>
    private void OnMouseEnter()
    {
        // 记录状态
        bEnter = true;
        // 执行状态改变的动画
        if (isTransScale)
        {
            if (sprite != null)
            {
                // The sprite tween is appended to the shared seq and the text tween inserted at
                // position 0 of it, while the colour changes apply at once rather than over the
                // tween.
                seq.Append(sprite.transform.DOScale(maxScale, transSpeed).SetEase(Ease.Linear));
                sprite.color = color_Highlight;
            }
            if (text != null)
            {
                seq.Insert(0, text.transform.DOScale(maxScale, transSpeed).SetEase(Ease.Linear));
                text.color = color_Highlight;
            }
        }
    }

    /// <summary>
    /// 确认鼠标离开按钮
    /// </summary>
    private void OnMouseExit()
    {
        // 记录状态
        bEnter = false;
        // 执行状态改变的动画
        if (isTransScale)
        {
            if (sprite != null)
            {
                seq.Append(sprite.transform.DOScale(sp_normalScale, transSpeed)).SetEase(Ease.Linear);
                sprite.color = color_Normal;
            }
            if (text != null)
            {
                seq.Insert(0, text.transform.DOScale(text_normalScale, transSpeed)).SetEase(Ease.Linear);
                text.color = color_Normal;
            }
        }
    }

    /// <summary>
    /// 确认按下按钮
    /// </summary>
    private void OnMouseDown()
    {
        // 执行状态改变的动画
        if (isTransScale)
        {
            if (sprite != null)
            {
                seq.Append(sprite.transform.DOScale(minScale, transSpeed).SetEase(Ease.Linear));
                sprite.color = color_Pressed;
            }
            if(text != null)
            {
                seq.Insert(0, text.transform.DOScale(minScale, transSpeed)).SetEase(Ease.Linear);
                text.color = color_Pressed;
            }
        }
    }

    /// <summary>
    /// 确认抬起按钮
    /// </summary>
    private void OnMouseUp()
    {
        // 只有当光标此时在按钮上方时
        // 执行状态改变的动画
        if (bEnter && isTransScale)
        {
            if (sprite != null)
            {
                seq.Append(sprite.transform.DOScale(maxScale, transSpeed)).SetEase(Ease.Linear);
                sprite.color = color_Highlight;
            }
            if (text != null)
            {
                seq.Insert(0, text.transform.DOScale(maxScale, transSpeed)).SetEase(Ease.Linear);
                text.color = color_Highlight;
            }
        }
    }

    /// <summary>
    /// 确认按下完成
    /// </summary>
    private void OnMouseUpAsButton()
    {
        // 执行委托
        if (del != null)
        {
            // DynamicInvoke calls each combined Action in the order it was added. It runs only
            // from OnMouseUpAsButton, which Unity raises when press and release both happen over
            // this collider.
            del.DynamicInvoke();
        }
    }

    /// <summary>
    /// 设置点击时需要执行的函数
    /// </summary>
    public void AddListener(System.Action callback)
    {
        // Null callbacks are skipped so nothing empty enters the invocation list.
        if (callback == null)
        {
            return;
        }
        if (del == null)
        {
            del = callback;
        }
        else
        {
            // Delegate.Combine builds a new multicast delegate, so registering the same method
            // twice makes it run twice per click.
            del = System.Delegate.Combine(del, callback);
        }
    }
}
