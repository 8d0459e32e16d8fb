using UnityEngine;

/// <summary>
/// Holds a floor's index, size, position and occupancy flag for placing monsters.
/// </summary>
public class FloorProperty : MonoBehaviour
{
    /// <summary>
    /// 地板序号
    /// </summary>
    public int floorIndex;

    /// <summary>
    /// 地板大小
    /// </summary>
    public Vector2 floorSize;

    /// <summary>
    /// 地板位置
    /// </summary>
    public Vector2 floorPosition;

    /// <summary>
    /// 是否被占用
    /// </summary>
    public bool isOccupy;

    public FloorProperty()
    {

    }

	void Start () {
        // Size is the sprite scale, not pixel size, and needs a tk2dSprite on the same object.
        floorSize = new Vector2(this.GetComponent<tk2dSprite>().scale.x, this.GetComponent<tk2dSprite>().scale.y);
        isOccupy = false;
    }

    /// <summary>
    /// 获取地板位置
    /// </summary>
    /// <returns></returns>
    public Vector2 getFloorPosition()
    {
        // Re-read every call since the floor can be moved by FloorManager after Start.
        floorPosition = transform.position;
        return floorPosition;
    }

    /// <summary>
    /// 获取地板受放
    /// </summary>
    /// <returns></returns>
    public Vector2 getFloorSize()
    {
        // Recomputed each call so later scale changes are reflected.
        floorSize = new Vector2(this.GetComponent<tk2dSprite>().scale.x, this.GetComponent<tk2dSprite>().scale.y);
        return floorSize;
    }
}
