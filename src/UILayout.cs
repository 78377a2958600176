using UnityEngine;

/// <summary>
/// Lays its active children out top to bottom, one cell height apart.
/// </summary>
public class UILayout : MonoBehaviour
{
    [SerializeField]
    private float cellHeight = 100f;

    /// <summary>
    /// Set to reposition once in the next Update, after pending destroys have taken effect.
    /// </summary>
    public bool repositionNow;

    public void Reposition()
    {
        int row = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                child.localPosition = new Vector3(0f, -row * cellHeight, 0f);
                row++;
            }
        }
    }

    private void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }
}
