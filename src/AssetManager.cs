using UnityEngine;
using System.Collections.Generic;

public class AssetManager : MonoBehaviour
{

    /// <summary>
    /// Shared by every caller; entries stay until ReleaseAsset or ReleaseAllAsset removes them.
    /// </summary>
    static Dictionary<string,Object> m_DicAssetList=new Dictionary<string, Object>();
   
    /// <summary>
    /// Loads the object.
    /// </summary>
    /// <returns>The object.</returns>
    /// <param name="ResourcePath">Resource path.</param>
    public static Object ResourceLoad(string ResourcePath)
    {
        Object TempObject = Resources.Load(ResourcePath);
        // Loading a path again replaces its entry; a failed load still caches null under the path.
        m_DicAssetList[ResourcePath] = TempObject;
        return TempObject;
    }

    /// <summary>
    /// Instantiates the object.
    /// </summary>
    /// <returns>The object.</returns>
    /// <param name="ResourcePath">Resource path.</param>
    public static Object InstantiateObject(string ResourcePath)
    {
        // Returns the cached prefab itself, not a copy, despite the method name.
        if (m_DicAssetList.ContainsKey(ResourcePath))
        {
            return m_DicAssetList[ResourcePath];
        }
        else
        {
            return ResourceLoad(ResourcePath);
        }
    }

    /// <summary>
    /// Instantiate the specified ResourcePath.
    /// </summary>
    /// <param name="ResourcePath">Resource path.</param>
    public static GameObject Instantiate(string ResourcePath)
    {
        // The cached branch skips loading; both branches end in the same Object.Instantiate copy.
        if (m_DicAssetList.ContainsKey(ResourcePath))
        {
            // This resolves to Object.Instantiate through the base class, not back into these
            // string overloads.
            return Instantiate(m_DicAssetList[ResourcePath]) as GameObject;
        }
        else
        {
            GameObject prefab = ResourceLoad(ResourcePath) as GameObject;
            return Instantiate(prefab);
        }
    }

    /// <summary>
    /// Instantiate the specified obj and trans.
    /// </summary>
    /// <param name="obj">Object.</param>
    /// <param name="trans">Trans.</param>
    public static GameObject Instantiate(GameObject obj, Transform trans)
    {
        GameObject m_NewGameObj = Instantiate(obj);
        // The child is reparented before scale is reset, so its local scale ends as 1 under the
        // new parent.
        m_NewGameObj.transform.parent = trans;
        m_NewGameObj.transform.localScale = Vector3.one;
        return m_NewGameObj;
    }

    /// <summary>
    /// Instantiate the specified obj.
    /// </summary>
    /// <param name="obj">Object.</param>
    public static GameObject Instantiate(GameObject obj)
    {
        // The cast to Object picks the engine method and keeps this overload from calling itself.
        return Object.Instantiate((Object)obj) as GameObject;
    }

    /// <summary>
    /// Instantiate the specified ResourcePath and trans.
    /// </summary>
    /// <param name="ResourcePath">Resource path.</param>
    /// <param name="trans">Trans.</param>
    public static GameObject Instantiate(string ResourcePath, Transform trans)
    {
        if (m_DicAssetList.ContainsKey(ResourcePath))
        {
            GameObject m_NewGameObj = Instantiate(m_DicAssetList[ResourcePath]) as GameObject;
            // Position and rotation are world values copied from trans; the copy gets no parent.
            m_NewGameObj.transform.position = trans.position;
            m_NewGameObj.transform.rotation = trans.rotation;
            return m_NewGameObj;
        }
        else
        {
            GameObject prefab = ResourceLoad(ResourcePath) as GameObject;

            GameObject m_NewGameObj = Instantiate(prefab);
            m_NewGameObj.transform.position = trans.position;
            m_NewGameObj.transform.rotation = trans.rotation;
            return m_NewGameObj;
        }
    }

    /// <summary>
    /// Instantiate the specified ResourcePath and position.
    /// </summary>
    /// <param name="ResourcePath">Resource path.</param>
    /// <param name="position">Position.</param>
    public static GameObject Instantiate(string ResourcePath, Vector3 position)
    {
        if (m_DicAssetList.ContainsKey(ResourcePath))
        {
            GameObject m_NewGameObj = Instantiate(m_DicAssetList[ResourcePath]) as GameObject;
            m_NewGameObj.transform.position = position;
            return m_NewGameObj;
        }
        else
        {
            GameObject prefab = ResourceLoad(ResourcePath) as GameObject;

            GameObject m_NewGameObj = Instantiate(prefab);
            m_NewGameObj.transform.position = position;
            return m_NewGameObj;
        }
    }

    /// <summary>
    /// Instantiate the specified ResourcePath, position and parent.
    /// </summary>
    /// <param name="ResourcePath">Resource path.</param>
    /// <param name="position">Position.</param>
    /// <param name="parent">Parent.</param>
    public static GameObject Instantiate(string ResourcePath, Vector3 position, GameObject parent)
    {
        if (m_DicAssetList.ContainsKey(ResourcePath))
        {
            GameObject m_NewGameObj = Instantiate(m_DicAssetList[ResourcePath]) as GameObject;
            // Parent is set first, then position, so the world position given is kept under the
            // parent.
            m_NewGameObj.transform.parent = parent.transform;
            m_NewGameObj.transform.position = position;
            return m_NewGameObj;
        }
        else
        {
            GameObject prefab = ResourceLoad(ResourcePath) as GameObject;

            GameObject m_NewGameObj = Instantiate(prefab);
            m_NewGameObj.transform.parent = parent.transform;
            m_NewGameObj.transform.position = position;
            return m_NewGameObj;
        }
    }

    public static GameObject Instantiate(string ResourcePath, GameObject parent)
    {
        if (m_DicAssetList.ContainsKey(ResourcePath))
        {
            GameObject m_NewGameObj = Instantiate(m_DicAssetList[ResourcePath]) as GameObject;
            m_NewGameObj.transform.parent = parent.transform;
            // Local position and scale are reset after parenting; rotation is set in world space
            // to the identity.
            m_NewGameObj.transform.localPosition = Vector3.zero;
            m_NewGameObj.transform.rotation = Quaternion.identity;
            m_NewGameObj.transform.localScale = Vector3.one;
            return m_NewGameObj;
        }
        else
        {
            GameObject prefab = ResourceLoad(ResourcePath) as GameObject;

            GameObject m_NewGameObj = Instantiate(prefab);
            m_NewGameObj.transform.parent = parent.transform;
            m_NewGameObj.transform.localPosition = Vector3.zero;
            m_NewGameObj.transform.rotation = Quaternion.identity;
            m_NewGameObj.transform.localScale = Vector3.one;
            return m_NewGameObj;
        }
    }

    /// <summary>
    /// Loads the window asset.
    /// </summary>
    public static void LoadUiAsset()
    {
        // Preloads these windows so later opens take the cached path.
        ResourceLoad("Prefab/UI/UIFailWindow");
        ResourceLoad("Prefab/UI/UIPauseWindow");
        ResourceLoad("Prefab/UI/UIWinGameWindow");
    }

    /// <summary>
    /// Releases the asset.
    /// </summary>
    /// <param name="ResourcePath">Resource path.</param>
    public static void ReleaseAsset(string ResourcePath)
    {
        if (m_DicAssetList.ContainsKey(ResourcePath))
        {
            // Removing the key only drops the reference; UnloadUnusedAssets frees it once no live
            // object uses it.
            m_DicAssetList.Remove(ResourcePath);
        }
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Releases the asset.
    /// </summary>
    /// <param name="obj">Object.</param>
    public static void ReleaseAsset(Object obj)
    {
        // This does not touch the cache, so a cached entry can still point at the unloaded asset.
        Resources.UnloadAsset(obj);
    }


    /// <summary>
    /// Releases all asset.
    /// </summary>
    public static void ReleaseAllAsset()
    {
        // Cache is cleared first so its references no longer keep assets alive during the unload.
        m_DicAssetList.Clear();
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

}
