/*
 * Fades this object's SpriteRenderer and a TextMeshPro together between full and zero opacity with
 * a DOTween yoyo, starting an endless blink in Awake.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary> 绑定在ModuleOfflineText的最外层的物体上 对透明度进行操作 实现闪烁的效果（必须同时存在SpriteRenderer和TextMeshPro组件）
/// 
/// </summary>
    public class ModuleOfflineShine : MonoBehaviour
{

    public TMPro.TextMeshPro txtMesh;

    private SpriteRenderer render;

    private Tweener m_tweener;




    private void Awake()
    {


        ResetDoTweenTime(-1);
    }

    //当出现服务器报警的时候 这里开始闪光效果

   

    public void ResetDoTweenTime(int cnt)
    {
        if (m_tweener != null) //初始化一次之后 m_tweener就一直不为空
        {
            //如果当前是因为已经得到服务器signal而开始的，那么直接返回
            if (cnt == -1 && m_tweener.Loops() == -1)
                return;

            
            m_tweener.Complete();
            m_tweener.SetAutoKill(false);
            m_tweener.Kill(false);//回收tween
            m_tweener = null;
            Debug.Log("释放成功");
        }

        StartAnimation(cnt);
    }





    //创造新的tween
    private void StartAnimation(int cnt)
    {
        //control RenderComponent
        render = transform.GetComponent<SpriteRenderer>();
        DG.Tweening.Core.DOSetter<float> value = new DG.Tweening.Core.DOSetter<float>((x) =>
        {
            Color c = render.color;
            c.a = x;
            render.color = c;

            //control textMesh
            txtMesh.alpha = x;
        });

        // Each 0.5 s loop moves alpha linearly from 1 to 0, and Yoyo reverses the next loop. cnt
        // sets the number of loops, with -1 meaning forever.
        m_tweener = DOTween.To(value, 1, 0, 0.5f).SetEase(Ease.Linear).SetLoops(cnt, LoopType.Yoyo);//放在Awake里做 或者确保以后不会多次调用 才不会产生多次循环的问题
    }
}
