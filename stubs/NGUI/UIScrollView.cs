// Stand-in for the NGUI plug-in: UIScrollView, a draggable list area (the game only holds a reference).
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
}
