/*
 * A grid layout that resizes its cells to fill the rect: one count is fixed (columns, or rows) and
 * the other follows from the number of children.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
[AddComponentMenu("Layout/Auto Grid Layout Group", 152)]
public class AutoGridLayout : GridLayoutGroup
{
    [SerializeField]
    private bool m_IsColumn = false;
    [SerializeField]
    private int m_Column = 1;

    [SerializeField]
    private int m_Row = 1;

    public override void CalculateLayoutInputHorizontal()
    {
        base.CalculateLayoutInputHorizontal();

        float cCount = -1;
        float rCount = -1;
        if (m_IsColumn)
        {
            cCount = m_Column;
            if (cCount <= 0)
            {
                cCount = 1;
            }
            // The division is in float, so 7 children in 3 columns gives ceil(2.33) = 3 rows. A
            // set count of 0 or less is treated as 1.
            rCount = Mathf.CeilToInt(transform.childCount / cCount);
        }
        else
        {
            rCount = m_Row;
            if (rCount <= 0)
            {
                rCount = 1;
            }
            cCount = Mathf.CeilToInt(transform.childCount / rCount);
        }
        float cellHeight = rectTransform.rect.height - ((rCount - 1) * spacing.y) - (padding.top + padding.bottom);
        float cellWidth = rectTransform.rect.width - ((cCount - 1) * spacing.x) - (padding.right + padding.left);
        // Spacing and padding are taken off before splitting. For example, height 300, 3 rows,
        // spacing 10 and no padding gives (300 − 20) / 3 ≈ 93.3 per cell.
        Vector2 cSize = new Vector2(cellWidth / cCount, cellHeight / rCount);
        cellSize = cSize;
    }
}
