// Stand-in for NGUI's UIPanel: the draw depth of a panel.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int depth;
}
