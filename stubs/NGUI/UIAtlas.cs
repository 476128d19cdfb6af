// Stand-in for NGUI's UIAtlas: a sprite atlas, known by its object's name (there is no art).
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
