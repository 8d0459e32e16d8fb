// Stand-in for the NGUI user-interface plug-in (with its iScale/iTweener helpers), written from the calls in src/.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>A text widget. Nothing is drawn: the screen shows its text.</summary>
public class UILabel : MonoBehaviour, IScreenShow
{
    public string text = "";
    public Color color = Color.white;

    // NGUI rebuilds the widget's geometry here; the stand-in draws nothing, so there is nothing to rebuild.
    public void MarkAsChanged() { }

    public string ScreenText { get { return string.IsNullOrEmpty(text) ? null : text; } }
}

/// <summary>An atlas sprite widget, optionally filled to a fraction.</summary>
public class UISprite : MonoBehaviour, IScreenShow
{
    public string spriteName = "";
    public float fillAmount = 1f;
    public Color color = Color.white;

    // As UILabel.MarkAsChanged: no geometry to rebuild.
    public void MarkAsChanged() { }

    public string ScreenText
    {
        get
        {
            if (string.IsNullOrEmpty(spriteName)) return null;
            string shown = "sprite " + spriteName;
            if (fillAmount < 1f)
                shown += " fill " + fillAmount.ToString("0.##", CultureInfo.InvariantCulture);
            return shown;
        }
    }
}

/// <summary>One sprite's pixel rectangle in an atlas (top-left origin).</summary>
public class UISpriteData
{
    public string name = "";
    public int x;
    public int y;
    public int width;
    public int height;
}

/// <summary>An atlas: its sprites and the material holding the packed texture.</summary>
public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();
    public Material spriteMaterial;
}

public static class NGUIMath
{
    /// <summary>
    /// Turns a UV rectangle (0..1, origin bottom-left) into a pixel rectangle of a width x height
    /// texture with its origin at the top-left, rounding each edge to whole pixels when asked.
    /// </summary>
    public static Rect ConvertToPixels(Rect rect, int width, int height, bool round)
    {
        float xMin = rect.x * width;
        float xMax = (rect.x + rect.width) * width;
        float yMin = (1f - (rect.y + rect.height)) * height;
        float yMax = (1f - rect.y) * height;
        if (round)
        {
            xMin = Mathf.RoundToInt(xMin);
            xMax = Mathf.RoundToInt(xMax);
            yMin = Mathf.RoundToInt(yMin);
            yMax = Mathf.RoundToInt(yMax);
        }
        return new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
    }
}

/// <summary>
/// Lays its active children out in a column, cellHeight local units apart, top first, when
/// repositionNow is set (done in its next Update) or Reposition is called.
/// </summary>
public class UIGrid : MonoBehaviour
{
    public float cellHeight = 100f;
    public bool repositionNow;

    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    public void Reposition()
    {
        int row = 0;
        foreach (Transform child in GetComponentsInChildren<Transform>())
        {
            if (child.parent != transform) continue;
            child.localPosition = new Vector3(0f, -row * cellHeight, child.localPosition.z);
            row++;
        }
    }
}

/// <summary>Lets drags on this object scroll its list; the stand-in has no dragging, only the switch.</summary>
public class UIDragScrollView : MonoBehaviour
{
}

/// <summary>Per-object click delegate, called when UICamera sends the object OnClick.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick { get; set; }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }

    void OnClick()
    {
        if (onClick != null) onClick(gameObject);
    }
}

/// <summary>
/// The click dispatcher on a camera: a press and a release of the left button on the same collider
/// (the nearest under the pointer) send OnClick to that collider's object, which also reaches its
/// UIEventListener.
/// </summary>
public class UICamera : MonoBehaviour
{
    Collider pressed;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
            pressed = HitUnderPointer();

        if (Input.GetMouseButtonUp(0))
        {
            Collider released = HitUnderPointer();
            Collider wasPressed = pressed;
            pressed = null;
            if (released != null && wasPressed != null && released == wasPressed)
                released.gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        }
    }

    Collider HitUnderPointer()
    {
        Camera cam = GetComponent<Camera>();
        if (cam == null) cam = Camera.main;
        if (cam == null) return null;
        Ray ray = cam.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, float.PositiveInfinity))
            return hit.collider;
        return null;
    }
}

/// <summary>Base of the small per-object tweens: the curve, the length and whether to remove itself.</summary>
public class iTweener : MonoBehaviour
{
    public enum Method { Linear, BounceIn }

    public Method method = Method.Linear;
    public float duration = 1f;
    public bool isRemove;

    // The fraction along the curve at time fraction t (0..1).
    protected float Evaluate(float t)
    {
        if (method == Method.BounceIn) return 1f - BounceOut(1f - t);
        return t;
    }

    static float BounceOut(float t)
    {
        const float n = 7.5625f, d = 2.75f;
        if (t < 1f / d) return n * t * t;
        if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
        if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
        t -= 2.625f / d;
        return n * t * t + 0.984375f;
    }
}

/// <summary>Scales its object from `from` to `to` over `duration` seconds of scaled time.</summary>
public class iScale : iTweener
{
    public Vector3 from = Vector3.zero;
    public Vector3 to = Vector3.one;

    float elapsed;
    bool done;

    void Update()
    {
        if (done) return;
        elapsed += Time.deltaTime;
        if (duration <= 0f || elapsed >= duration)
        {
            done = true;
            transform.localScale = to;
            if (isRemove) Destroy(this);
            else enabled = false;
            return;
        }
        transform.localScale = Vector3.Lerp(from, to, Evaluate(elapsed / duration));
    }
}
