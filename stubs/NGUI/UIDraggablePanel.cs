// Stand-in for NGUI's UIDraggablePanel: the game only holds a reference to one.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
}
