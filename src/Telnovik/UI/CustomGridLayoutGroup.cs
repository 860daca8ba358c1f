using Telnovik.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Telnovik.UI
{
    /// <summary>
    /// Grid layout that stores each child's size in a LayoutElement and places children by index,
    /// starting from the start corner. StretchX and StretchY let the last column or row take up
    /// leftover width or height.
    /// </summary>
    [AddComponentMenu("Layout/Extensions/Custom Grid Layout Group")]
    public class CustomGridLayoutGroup : LayoutGroup
    {
        /// <summary>
        /// Which corner should the first cell be placed in?
        /// </summary>
        public enum Corner
        {
            /// <summary>
            /// Upper Left corner
            /// </summary>
            UpperLeft = 0,
            /// <summary>
            /// Upper Right corner
            /// </summary>
            UpperRight = 1,
            /// <summary>
            /// Upper Center corner
            /// </summary>
            UpperCenter = 2,
            /// <summary>
            /// Lower Left corner
            /// </summary>
            LowerLeft = 3,
            /// <summary>
            /// Lower Right corner
            /// </summary>
            LowerRight = 4,
            /// <summary>
            /// Lower Center corner
            /// </summary>
            LowerCenter = 5,
        }

        /// <summary>
        /// Which axis should cells be placed along first
        /// </summary>
        public enum Axis
        {
            /// <summary>
            /// Cells should be placed horizontally first
            /// </summary>
            Horizontal = 0,
            /// <summary>
            /// Cells should be placed vertically first
            /// </summary>
            Vertical = 1
        }

        /// <summary>
        /// Constraint type for the layout (how many cells fit on 1 line).
        /// </summary>
        public enum Constraint
        {
            /// <summary>
            /// Don't constrain the cells.
            /// </summary>
            Flexible = 0,

            /// <summary>
            /// Constrain the cells to a specified number of cells per row.
            /// </summary>
            FixedColumnCount = 1,
            /// <summary>
            /// Constrain the cells to a specified number of cells per column.
            /// </summary>
            FixedRowCount = 2,
        }

        /// <summary>
        /// Wich corner is the first cell located in?
        /// </summary>
        [SerializeField] protected Corner m_StartCorner = Corner.UpperLeft;
        /// <summary>
        /// The axis of cells that should be placed first. Horizontal means that we should fill a row before moving to the next, and vertical means that we should fill a column first.
        /// </summary>
        [SerializeField] protected Axis m_StartAxis = Axis.Horizontal;
        /// <summary>
        /// The size to use for each cell in the grid.
        /// </summary>
        [SerializeField] protected Vector2 m_CellSize = new Vector2(100, 100);
        /// <summary>
        /// The spacing to use between layout elements in the grid on both axes.
        /// </summary>
        [SerializeField] protected Vector2 m_Spacing = Vector2.zero;
        /// <summary>
        /// Which constraint to use for the GridLayoutGroup.
        /// </summary>
        [SerializeField] protected Constraint m_Constraint = Constraint.Flexible;
        /// <summary>
        /// How many cells to constrain to.
        /// </summary>
        [SerializeField] protected int m_ConstraintCount = 2;

        /// <summary>
        /// StretchX only changes cell widths under FixedColumnCount, and StretchY only changes cell
        /// heights under FixedRowCount. Both always change the reported layout size.
        /// </summary>
        [SerializeField] protected bool StretchX = false;
        [SerializeField] protected bool StretchY = false;
        /// <summary>
        /// When set, one spacing is added to every padding side, so the cells keep a spacing gap
        /// from the border. The int cast drops any fractional part of the spacing.
        /// </summary>
        [SerializeField] protected bool BorderSpacing = false;

        /// <summary>
        /// Which corner is the starting point of the grid
        /// </summary>
        public Corner startCorner { get { return m_StartCorner; } set { SetProperty(ref m_StartCorner, value); } }
        /// <summary>
        /// Which axis should cells be placed along first.
        /// </summary>
        /// <remarks>
        /// A grid layout group places a certain number of cells per row and column.\n\nIf the start axis is horizontal, the layout group will place cells in rows. Once it reaches the cell count per row, it will start over with a new row.\n\nIf the start axis is vertical, the layout group will place cells in columns. Once it reaches the cell count per column, it will start over with a new column.
        /// </remarks>
        public Axis startAxis { get { return m_StartAxis; } set { SetProperty(ref m_StartAxis, value); } }
        /// <summary>
        /// The size to use for cells in the grid.
        /// </summary>
        public Vector2 cellSize { get { return m_CellSize; } set { SetProperty(ref m_CellSize, value); } }
        /// <summary>
        /// The spacing between cells.
        /// </summary>
        public Vector2 spacing { get { return m_Spacing; } set { SetProperty(ref m_Spacing, value); } }
        /// <summary>
        /// Which constraint to use.
        /// </summary>
        public Constraint constraint { get { return m_Constraint; } set { SetProperty(ref m_Constraint, value); } }
        /// <summary>
        /// How many cells there should be along the constrained axis.
        /// </summary>
        public int constraintCount { get { return m_ConstraintCount; } set { SetProperty(ref m_ConstraintCount, value); } }

        /// <inheritDoc />
        public override void CalculateLayoutInputHorizontal()
        {
            // The base call collects rectChildren, which every child count below reads.
            base.CalculateLayoutInputHorizontal();

            int minColumns = 0;
            int preferredColumns = 0;
            // Works on a copy so the added border spacing never builds up in the serialized
            // padding across layout passes.
            var padding = new RectOffset(this.padding.left, this.padding.right, this.padding.top, this.padding.bottom);

            if (!BorderSpacing)
            {
                padding.left += 0;
                padding.right -= 0;
                padding.top += 0;
                padding.bottom -= 0;
            }
            else
            {
                padding.left += (int)(spacing.x);
                padding.right += (int)(spacing.x);
                padding.top += (int)(spacing.y);
                padding.bottom += (int)(spacing.y);
            }

            switch (m_Constraint)
            {
                case Constraint.FixedColumnCount:
                {
                    minColumns = preferredColumns = m_ConstraintCount;
                    break;
                }
                case Constraint.FixedRowCount:
                {
                    // Columns needed to hold all children in the fixed rows. The 0.001 stops an
                    // exact quotient from rounding up one too far: 6 children in 3 rows give
                    // ceil(1.999) = 2 columns.
                    minColumns = preferredColumns = Mathf.CeilToInt(rectChildren.Count / (float)m_ConstraintCount - 0.001f);
                    break;
                }
                default:
                {
                    // Flexible mode needs at least one column and prefers a near-square grid: 10
                    // children prefer ceil(sqrt(10)) = 4 columns.
                    minColumns = 1;
                    preferredColumns = Mathf.CeilToInt(Mathf.Sqrt(rectChildren.Count));
                    break;
                }
            }
            // n columns take n cells plus n - 1 gaps: 3 columns of 100 with spacing 10 and padding
            // 20 need 20 + 3 * 110 - 10 = 340. With StretchX, both min and preferred add the rect
            // width modulo one cell plus gap, plus one more spacing: a 350 wide rect adds 20 + 10
            // for 370.
            if (StretchX)
                SetLayoutInputForAxis(padding.horizontal + (cellSize.x + spacing.x) * minColumns - spacing.x + ((UnityEngine.RectTransform)transform).rect.width % (cellSize.x + spacing.x) + spacing.x,
                    padding.horizontal + (cellSize.x + spacing.x) * minColumns - spacing.x + ((UnityEngine.RectTransform)transform).rect.width % (cellSize.x + spacing.x) + spacing.x, -1, 0);
            else
                SetLayoutInputForAxis(padding.horizontal + (cellSize.x + spacing.x) * minColumns - spacing.x,
                    padding.horizontal + (cellSize.x + spacing.x) * preferredColumns - spacing.x, -1, 0);
        }

        /// <inheritDoc />
        public override void CalculateLayoutInputVertical()
        {
            int minRows = 0;
            var padding = new RectOffset(this.padding.left, this.padding.right, this.padding.top, this.padding.bottom);

            if (!BorderSpacing)
            {
                padding.left += 0;
                padding.right -= 0;
                padding.top += 0;
                padding.bottom -= 0;
            }
            else
            {
                padding.left += (int)(spacing.x);
                padding.right += (int)(spacing.x);
                padding.top += (int)(spacing.y);
                padding.bottom += (int)(spacing.y);
            }

            switch (m_Constraint)
            {
                case Constraint.FixedColumnCount:
                {
                    // Rows needed for all children in the fixed columns: 7 children in 3 columns
                    // give ceil(2.332) = 3 rows.
                    minRows = Mathf.CeilToInt(rectChildren.Count / (float)m_ConstraintCount - 0.001f);
                    break;
                }
                case Constraint.FixedRowCount:
                {
                    minRows = m_ConstraintCount;
                    break;
                }
                default:
                {
                    // Flexible rows depend on how many columns fit the current width, so the
                    // height follows the width. n cells fit when n * cell + (n - 1) * spacing <=
                    // width - padding, which is why one spacing is added back. Width 330, padding
                    // 20, cell 100, spacing 10 give floor(320.001 / 110) = 2 columns. The count
                    // never drops below one, even in a rect narrower than a cell.
                    float width = ((UnityEngine.RectTransform)transform).rect.width;
                    int cellCountX = Mathf.Max(1, Mathf.FloorToInt((width - padding.horizontal + spacing.x + 0.001f) / (cellSize.x + spacing.x)));
                    minRows = Mathf.CeilToInt(rectChildren.Count / (float)cellCountX);
                    break;
                }
            }

            // Min and preferred height are always equal. StretchY adds the rect height modulo one
            // cell plus gap, plus one more spacing.
            if (StretchY)
                SetLayoutInputForAxis(padding.vertical + (cellSize.y + spacing.y) * minRows - spacing.y + ((UnityEngine.RectTransform)transform).rect.height % (cellSize.y + spacing.y) + spacing.y,
                   padding.vertical + (cellSize.y + spacing.y) * minRows - spacing.y + ((UnityEngine.RectTransform)transform).rect.height % (cellSize.y + spacing.y) + spacing.y, -1, 1);
            else
                SetLayoutInputForAxis(padding.vertical + (cellSize.y + spacing.y) * minRows - spacing.y,
                   padding.vertical + (cellSize.y + spacing.y) * minRows - spacing.y, -1, 1);
        }

        /// <summary>
        /// Unity's layout system runs SetLayoutHorizontal before SetLayoutVertical, so widths are
        /// written before the vertical pass reads them back for placement.
        /// </summary>
        public override void SetLayoutHorizontal()
        {
            SetCellsAlongAxis(0);
        }

        public override void SetLayoutVertical()
        {
            SetCellsAlongAxis(1);
        }

        /// <summary>
        /// Axis 0 only writes widths. Axis 1 writes heights, then places every child using both
        /// sizes read back from its LayoutElement.
        /// </summary>
        private void SetCellsAlongAxis(int axis)
        {
            var padding = new RectOffset(this.padding.left, this.padding.right, this.padding.top, this.padding.bottom);

            if (!BorderSpacing)
            {
                padding.left += 0;
                padding.right -= 0;
                padding.top += 0;
                padding.bottom -= 0;
            }
            else
            {
                padding.left += (int)(spacing.x);
                padding.right += (int)(spacing.x);
                padding.top += (int)(spacing.y);
                padding.bottom += (int)(spacing.y);
            }

            // Follows the same column rules as the layout input methods, so placement matches the
            // size reported there.
            int cellsX = m_Constraint == Constraint.FixedColumnCount ? m_ConstraintCount
                : m_Constraint == Constraint.FixedRowCount ? Mathf.CeilToInt(rectChildren.Count / (float)m_ConstraintCount - 0.001f)
                : Mathf.Max(1, Mathf.FloorToInt((((UnityEngine.RectTransform)transform).rect.width - padding.horizontal + spacing.x + 0.001f) / (cellSize.x + spacing.x)));

            // the cells are sized through their layout elements
            foreach (var child in rectChildren)
                if (child.GetComponent<LayoutElement>() == null)
                    child.gameObject.AddComponent<LayoutElement>();

            if (axis == 0)
            {
                // Only set the sizes when invoked for horizontal axis, not the positions.
                if (!StretchX)
                    for (int i = 0; i < rectChildren.Count; i++)
                    {
                        RectTransform rect = rectChildren[i];
                        rect.GetComponent<LayoutElement>().minWidth = cellSize.x;
                        rect.GetComponent<LayoutElement>().preferredWidth = cellSize.x;
                    }
                else
                    for (int i = 0; i < rectChildren.Count; i++)
                    {
                        RectTransform rect = rectChildren[i];

                        // Under FixedColumnCount, the last cell of each row in row-first order
                        // takes the width left past the full grid width. Rect 350, cell 100,
                        // spacing 10, 3 columns: 350 % 320 = 30, so that column is 130 wide.
                        if (m_Constraint == Constraint.FixedColumnCount)
                            if (i % cellsX == cellsX - 1)
                            {
                                rect.GetComponent<LayoutElement>().minWidth = cellSize.x + GetComponent<RectTransform>().rect.width % ((cellSize.x + spacing.x) * m_ConstraintCount - spacing.x);
                                rect.GetComponent<LayoutElement>().preferredWidth = cellSize.x + GetComponent<RectTransform>().rect.width % ((cellSize.x + spacing.x) * m_ConstraintCount - spacing.x);
                            }
                            else
                            {
                                rect.GetComponent<LayoutElement>().minWidth = cellSize.x;
                                rect.GetComponent<LayoutElement>().preferredWidth = cellSize.x;
                            }
                        else
                        {
                            rect.GetComponent<LayoutElement>().minWidth = cellSize.x;
                            rect.GetComponent<LayoutElement>().preferredWidth = cellSize.x;
                        }
                    }
            }
            else
            {
                // Only set the sizes when invoked for vertical axis, not the positions.
                if (!StretchY)
                    for (int i = 0; i < rectChildren.Count; i++)
                    {
                        RectTransform rect = rectChildren[i];

                        rect.GetComponent<LayoutElement>().minHeight = cellSize.y;
                        rect.GetComponent<LayoutElement>().preferredHeight = cellSize.y;
                    }
                else
                    for (int i = 0; i < rectChildren.Count; i++)
                    {
                        RectTransform rect = rectChildren[i];
                        // Under FixedRowCount, children whose index divided by cellsX equals the
                        // last row index get the height remainder, computed the same way as for
                        // width.
                        if (m_Constraint == Constraint.FixedRowCount)
                            if (i / cellsX == m_ConstraintCount - 1)
                            {
                                rect.GetComponent<LayoutElement>().minHeight = cellSize.y + GetComponent<RectTransform>().rect.height % ((cellSize.y + spacing.y) * m_ConstraintCount - spacing.y);
                                rect.GetComponent<LayoutElement>().preferredHeight = cellSize.y + GetComponent<RectTransform>().rect.height % ((cellSize.y + spacing.y) * m_ConstraintCount - spacing.y);
                            }
                            else
                            {
                                rect.GetComponent<LayoutElement>().minHeight = cellSize.y;
                                rect.GetComponent<LayoutElement>().preferredHeight = cellSize.y;
                            }
                        else
                        {
                            rect.GetComponent<LayoutElement>().minHeight = cellSize.y;
                            rect.GetComponent<LayoutElement>().preferredHeight = cellSize.y;
                        }
                    }

                // place the cells along the start axis from the start corner, each at the size set above
                int cellsY = m_Constraint == Constraint.FixedRowCount ? m_ConstraintCount : Mathf.CeilToInt(rectChildren.Count / (float)cellsX);
                // cellsY is the fixed row count, or as many rows as the columns need. Row-first
                // order gives x = i % cellsX and y = i / cellsX. Column-first order gives x = i /
                // cellsY and y = i % cellsY, so with cellsY 2, child 3 lands in column 1, row 1.
                for (int i = 0; i < rectChildren.Count; i++)
                {
                    LayoutElement element = rectChildren[i].GetComponent<LayoutElement>();
                    int x = m_StartAxis == Axis.Horizontal ? i % cellsX : i / cellsY;
                    int y = m_StartAxis == Axis.Horizontal ? i / cellsX : i % cellsY;
                    // Only the right corners mirror the column index; the center corners lay out
                    // like the left ones.
                    if (m_StartCorner == Corner.UpperRight || m_StartCorner == Corner.LowerRight)
                        x = cellsX - 1 - x;
                    // Relies on enum order: LowerLeft, LowerRight and LowerCenter are the values
                    // from 3 up, and all of them mirror the row index.
                    if (m_StartCorner >= Corner.LowerLeft)
                        y = cellsY - 1 - y;
                    // Positions step by cellSize and spacing, not by the stretched size, so a
                    // stretched last cell grows without moving the others. Offsets count from
                    // padding.left and padding.top only.
                    SetChildAlongAxis(rectChildren[i], 0, padding.left + (cellSize.x + spacing.x) * x, element.preferredWidth);
                    SetChildAlongAxis(rectChildren[i], 1, padding.top + (cellSize.y + spacing.y) * y, element.preferredHeight);
                }
            }
        }
    }
}
