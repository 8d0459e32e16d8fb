/*
 * Places four floor objects on Awake according to the screen's aspect ratio. Only the first two
 * positions differ between the two layouts.
 */
using UnityEngine;

public class FloorManager : MonoBehaviour
{

    public Transform[] floorArray;

    void Awake()
    {
        // A screen wider than 3:2 picks the first layout: 1920x1080 gives 1.78 and takes it, while
        // 1024x768 gives 1.33 and takes the second. floorArray needs four entries.
        if ((float)Screen.width / (float)Screen.height > 1.5f)
        {
            floorArray[0].transform.localPosition = new Vector3(0, -3.17f, 0);//老的底板
            floorArray[1].transform.localPosition = new Vector3(0, -0.69f, 0);//中间的底板
            floorArray[2].transform.localPosition = new Vector3(0, 1.56f, 0);//右边底板
            floorArray[3].transform.localPosition = new Vector3(0, 2.23f, 0);//左边底板
        }
        else
        {
            floorArray[0].transform.localPosition = new Vector3(0, -1.5f, 0);//老的底板
            floorArray[1].transform.localPosition = new Vector3(0, 0, 0);//中间的底板
            floorArray[2].transform.localPosition = new Vector3(0, 1.56f, 0);//右边底板
            floorArray[3].transform.localPosition = new Vector3(0, 2.23f, 0);//左边底板
        }
    }
}
