using UnityEngine;

/// <summary>
/// Sprites and textures by name. The art is not in this code, so each is a blank placeholder
/// named by its key.
/// </summary>
public class LoadAllSprite
{
    private static LoadAllSprite _instance;

    public static LoadAllSprite Instance
    {
        get { return _instance ?? (_instance = new LoadAllSprite()); }
    }

    public Sprite GetLobbyUIAtlas(string name)
    {
        return new Sprite { name = name };
    }

    public Sprite GetFlagAtlas(string name)
    {
        return new Sprite { name = name };
    }

    public Texture GetSummonerTexture(string name)
    {
        return new Texture { name = name };
    }
}
