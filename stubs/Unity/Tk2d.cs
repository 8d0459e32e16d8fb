// Stand-in for the 2D Toolkit (tk2d) sprite plug-in, written from the calls in src/.
using UnityEngine;

/// <summary>A sprite collection: the names of its sprites, the index being the sprite id.</summary>
public class tk2dSpriteCollectionData : MonoBehaviour
{
    public string[] spriteNames = new string[0];

    /// <summary>The id of the named sprite, or -1 when the collection has none of that name.</summary>
    public int GetSpriteIdByName(string name)
    {
        if (spriteNames == null) return -1;
        for (int i = 0; i < spriteNames.Length; i++)
            if (spriteNames[i] == name) return i;
        return -1;
    }

    /// <summary>The name of sprite id, or null when id is out of range.</summary>
    public string GetSpriteName(int id)
    {
        if (spriteNames == null || id < 0 || id >= spriteNames.Length) return null;
        return spriteNames[id];
    }
}

/// <summary>
/// A sprite from a collection. The stand-in draws nothing: the screen shows the current sprite's
/// name. Without a collection (no art here) a sprite is known by its name alone.
/// </summary>
public class tk2dSprite : MonoBehaviour, IScreenShow
{
    public tk2dSpriteCollectionData collection;
    public int spriteId = -1;
    public string spriteName = "";
    public Vector3 scale = Vector3.one;
    public Color color = Color.white;

    public tk2dSpriteCollectionData Collection
    {
        get { return collection; }
        set { collection = value; }
    }

    /// <summary>Shows the named sprite of the current collection; false (sprite kept) when the collection lacks it.</summary>
    public bool SetSprite(string name)
    {
        if (collection != null)
        {
            int id = collection.GetSpriteIdByName(name);
            if (id < 0)
            {
                Debug.Log("tk2dSprite: no sprite named " + name + " in the collection of " + gameObject.name);
                return false;
            }
            spriteId = id;
        }
        else
        {
            spriteId = -1;
        }
        spriteName = name;
        return true;
    }

    /// <summary>Shows sprite id of the given collection, which becomes the sprite's collection.</summary>
    public void SetSprite(tk2dSpriteCollectionData newCollection, int id)
    {
        collection = newCollection;
        spriteId = id;
        string name = newCollection != null ? newCollection.GetSpriteName(id) : null;
        spriteName = name ?? "";
    }

    /// <summary>One texture pixel to one screen pixel: unit size, keeping any flip.</summary>
    public void MakePixelPerfect()
    {
        scale = new Vector3(scale.x < 0f ? -1f : 1f, scale.y < 0f ? -1f : 1f, scale.z < 0f ? -1f : 1f);
    }

    public string ScreenText
    {
        get
        {
            string name = spriteName;
            if (string.IsNullOrEmpty(name) && collection != null) name = collection.GetSpriteName(spriteId);
            return string.IsNullOrEmpty(name) ? null : "sprite " + name;
        }
    }
}

/// <summary>
/// A text mesh: setting text changes nothing on screen until Commit. The text set in the scene is
/// committed when the object wakes, as the plug-in builds its mesh then.
/// </summary>
public class tk2dTextMesh : MonoBehaviour, IScreenShow
{
    public string text = "";
    public Color color = Color.white;

    string committed;
    bool hasCommitted;

    void Awake()
    {
        Commit();
    }

    public void Commit()
    {
        committed = text;
        hasCommitted = true;
    }

    public string ScreenText
    {
        get
        {
            string shown = hasCommitted ? committed : text;
            return string.IsNullOrEmpty(shown) ? null : shown;
        }
    }
}

/// <summary>Anchors its object to a camera; the stand-in keeps which camera.</summary>
public class tk2dCameraAnchor : MonoBehaviour
{
    public Camera anchorCamera;

    public Camera AnchorCamera
    {
        get { return anchorCamera; }
        set { anchorCamera = value; }
    }
}
