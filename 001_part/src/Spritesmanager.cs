/*
 * Scene-attached registry that gathers sprites into one name-keyed dictionary during Awake, which
 * GetSprite and the static accessor read. It first takes sprites from the inspector-assigned
 * SpriteAtlas array, then from every AssetBundle listed in the StreamingAssets manifest. Because
 * atlas sprites are added first and duplicates are rejected, an atlas sprite takes precedence over
 * a bundle sprite with the same name. Instance stays null until Awake has run, so callers such as
 * BuffFactory need the manager awake before first use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;

/// <summary>
/// 精灵管理类，需挂载到场景上
/// </summary>
public class SpritesManager : MonoBehaviour {

    private static SpritesManager m_mgr;

    //精灵字典
    private Dictionary<string, Sprite> m_spritesDic = new Dictionary<string, Sprite>();
    public static SpritesManager Instance { get { return m_mgr; } }
    
    //Unity图集数组(贴图的碎图单位)
    public SpriteAtlas[] atlaseArray;
    private void Awake()
    {
        // Assigned before loading so Instance is usable as soon as Awake returns; a second manager
        // would overwrite it.
        m_mgr = this;
        //将图集数组中的所有碎图加入字典
        Init();
        //将AB包中的所有碎图(普通碎图，不是2D动画)加入字典
        LoadAssetBundle();

        DontDestroyOnLoad(this);//跳转场景不销毁
    }

    private void Start()
    {
        Debug.Log("精灵管理器初始化完毕");
    }

    /// <summary>
    /// 将所有的精灵加入字典
    /// </summary>
    public void Init()
    {
        for (int i =0; i < atlaseArray.Length; i++)
        {
            if (atlaseArray[i] == null)
                continue;
            AddSprite(atlaseArray[i]);
        }
    }

    /// <summary>
    /// 以碎图的游戏对象名加入字典
    /// </summary>
    /// <param name="atlas">图集</param>
    private void AddSprite(SpriteAtlas atlas)
    {
        // Sprites fetched from an atlas are clones whose names carry a (Clone) suffix, which
        // AddSpriteInDic strips.
        Sprite[] spritesArray = new Sprite[atlas.spriteCount];
        atlas.GetSprites(spritesArray);

        for(int i = 0; i < spritesArray.Length; ++i)
        {
            if (spritesArray[i] == null)
                continue;
            AddSpriteInDic(spritesArray[i].name, spritesArray[i]);
        }
    }

    /// <summary>
    /// 通过AB包加载图集
    /// </summary>
    private void LoadAssetBundle()
    {
        //创建索引包
        string index_path = System.IO.Path.Combine(Application.dataPath, "StreamingAssets/StreamingAssets");

        // Without the index bundle no bundle sprites load, and only atlas sprites are available.
        if (!System.IO.File.Exists(index_path))
        {
            Debug.LogError("未找到AssetBundle资源");
            return;
        }
        AssetBundle index_assetBundle = AssetBundle.LoadFromFile(index_path);
        //清单文件所在包
        AssetBundleManifest _manifest = index_assetBundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
        foreach (var name in _manifest.GetAllAssetBundles())
        {
            var path = System.IO.Path.Combine(Application.dataPath, System.IO.Path.Combine("StreamingAssets", name));

            if (!System.IO.File.Exists(path))
            {
                Debug.LogError(path + "包丢失");
                continue;
            }
            // Each listed bundle that exists is loaded, and all of its Sprite assets are added to
            // the dictionary.
            AssetBundle ResAssetBundle = AssetBundle.LoadFromFile(path);
            Sprite[] contents_array = ResAssetBundle.LoadAllAssets<Sprite>();
            for (int i = 0; i < contents_array.Length; i++)
            {
                if (contents_array[i] == null)
                    continue;
                AddSpriteInDic(contents_array[i].name, contents_array[i]);
            }
        }
        //释放所有资源，包括图集
        index_assetBundle.Unload(true);
    }

    //把精灵加入字典
    private void AddSpriteInDic(string spritName,Sprite sp)
    {
        //去掉碎图可能带的后缀
        //去除carbine_item_0(clone)
        int clone_i = spritName.IndexOf("(Clone)");
        // A suffix is stripped only when at least one character precedes it; example:
        // carbine_item_0(Clone) becomes carbine_item_0.
        if (clone_i > 0)
        {
            spritName = spritName.Substring(0, clone_i);
        }
        // The first sprite registered under a name is kept; later duplicates are logged and
        // ignored.
        if (m_spritesDic.ContainsKey(spritName))
        {
            Debug.LogError("精灵名有重复");
            return;
        }
        m_spritesDic.Add(spritName, sp);
    }
    //外部获取碎图方法
    public Sprite GetSprite(string spriteName)
    {
        // Unknown names return null, which BuffFactory stores as an empty slot.
        if (m_spritesDic.ContainsKey(spriteName))
        return m_spritesDic[spriteName];
        return null;
    }
    //外部静态获取碎图方法
    public static Sprite GetSprite_Static(string spriteName)
    {
        // Throws if called before any manager's Awake, since m_mgr is still null.
        return m_mgr.GetSprite(spriteName);
    }
}
