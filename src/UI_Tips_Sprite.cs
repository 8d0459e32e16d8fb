/*
 * Declares a MonoBehaviour with no fields or methods.
 */
using UnityEngine;

public class UI_Tips_Sprite : MonoBehaviour
{
		
}
