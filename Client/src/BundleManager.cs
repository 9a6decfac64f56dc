using UnityEngine;

/// <summary>
/// Loads an asset by its "bundle:name" path.
/// </summary>
public static class BundleManager
{
    public static T Load<T>(string path) where T : Object
    {
        var asset = Resources.Load<T>(path);
        if (asset == null)
            Debug.LogError("Asset not found : " + path);
        return asset;
    }
}
