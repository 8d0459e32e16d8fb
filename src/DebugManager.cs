/*
 * DebugLog takes a message, but its body is empty, so calls print nothing.
 */
using UnityEngine;

public class DebugManager : MonoBehaviour
{
    public DebugManager()
    {

    }

    public static void DebugLog(string tLog)
    {
    }
}
