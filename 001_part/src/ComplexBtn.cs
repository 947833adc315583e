/*
 * Turns a collider-bearing object into a clickable button. Unity mouse messages tween btn_obj's
 * scale with DOTween over 0.2 s, and a click released over the object invokes every callback added
 * through AddListener, in the order added. SetIsAble(false) stops both the tweens and the
 * callbacks.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// UI控件按钮通用类
/// 支持缩放动画，点击监听
/// </summary>
public class ComplexBtn : MonoBehaviour {
    /// <summary>
    /// 关联对象(哪个对象需要交互式按钮表现)
    /// </summary>
	public GameObject btn_obj;

    /// <summary>
    /// 保存监听方法
    /// </summary>
	private System.Delegate del;

    /// <summary>
    /// 保存关联对象缩放
    /// </summary>
	private Vector3 obj_normalScale;

    /// <summary>
    /// 是否可用标志
    /// </summary>
	private bool isAble;

    /// <summary>
    /// 进入标志
    /// </summary>
	private bool bEnter = false;

    /// <summary>
    /// 进入进程中关联对象缩放的最大比例
    /// </summary>
	public float maxScale = 0;
    /// <summary>
    /// 左键按下时的缩放比例
    /// </summary>
    public float minScale = 0;

    void Start()
    {
		isAble = true;
        // The scale captured at Start is what OnMouseExit restores, so btn_obj must be assigned
        // before Start.
        obj_normalScale = btn_obj.transform.localScale;
    }
    
    void OnDestroy()
    {
        del = null;
    }

	void OnMouseEnter()
	{
		if (!isAble)
			return;

		bEnter = true;

		// A maxScale of 0 switches off the hover tween, and a minScale of 0 likewise switches off
		// the press tween below.
		if (maxScale == 0)
			return;

		btn_obj.transform.DOScale(maxScale,0.2f).SetEase(Ease.Linear);
	}

	void OnMouseExit()
	{
		if (!isAble)
			return;

		bEnter = false;
		btn_obj.transform.DOScale(obj_normalScale ,0.2f).SetEase(Ease.Linear);
	}

	void OnMouseDown()
	{
		if (!isAble)
			return;
		
		if (minScale == 0)
			return;

		btn_obj.transform.DOScale(minScale,0.2f).SetEase(Ease.Linear);
	}

	void OnMouseUp()
	{
		if (!isAble)
			return;

		// After a press, the hover scale is restored only while the pointer is still over the
		// object.
		if (bEnter)
		{
			if (maxScale == 0)
				return;

			btn_obj.transform.DOScale(maxScale, 0.2f).SetEase(Ease.Linear);
		}
	}

	void OnMouseUpAsButton()
	{
		if (!isAble)
			return;

		if (del != null)
		{
			del.DynamicInvoke();
		}
	}
	
    /// <summary>
    /// 监听方法
    /// </summary>
	public void AddListener(System.Action callback)
	{
		if (callback == null)
		{
			return;
		}

		// Callbacks are chained into one multicast delegate, so a callback added twice runs twice.
		if (del == null)
		{
			del = callback;
		}
		else
		{
			del = System.Delegate.Combine(del, callback);
		}
    }

    /// <summary>
    /// 设置开启
    /// </summary>
    /// <param name="enable"></param>
    public void SetIsAble(bool enable)
    {
        isAble = enable;
    }
}
