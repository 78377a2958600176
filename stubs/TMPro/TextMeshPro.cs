// Stand-in for TextMesh Pro's TextMeshPro label: its text, which Host.Draw prints.
using UnityEngine;

namespace TMPro
{
    public class TextMeshPro : MonoBehaviour
    {
        public string text;
    }
}
