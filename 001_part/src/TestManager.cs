using UnityEngine;

/// <summary>
/// 精灵管理器测试
/// </summary>
public class TestManager : MonoBehaviour {

    public SpriteRenderer spTest1;
    public SpriteRenderer spTest2;

    // Use this for initialization
    void Start () {
        // Works only if SpritesManager woke before this Start; an unknown name sets a null sprite.
        spTest1.sprite = SpritesManager.Instance.GetSprite("env_firepoint_red");
    }

    // Update is called once per frame
    void Update () {
		
	}
}
