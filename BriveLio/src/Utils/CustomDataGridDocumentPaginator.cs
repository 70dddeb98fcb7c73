using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;

namespace BriveLio.Utils
{
    /// <summary>
    /// Prints a DataGrid as text: the title and subtitle, then the visible columns' headers and
    /// one line per row, on pages of the given size and margin. The cells are read through each
    /// column's SortMemberPath, which bound and generated columns carry.
    /// </summary>
    public class CustomDataGridDocumentPaginator : DocumentPaginator
    {
        private const double FONT_SIZE = 11;

        private readonly string m_title;
        private readonly string m_subTitle;
        private readonly Thickness m_margin;
        private readonly DataGrid m_dataGrid;
        private string[] m_headers;
        private List<string[]> m_rows;
        private readonly Typeface m_typeface = new Typeface("Segoe UI");
        private Size m_pageSize;

        public CustomDataGridDocumentPaginator(DataGrid dataGrid, string title, string subTitle, Size pageSize, Thickness margin)
        {
            m_title = title;
            m_subTitle = subTitle;
            m_pageSize = pageSize;
            m_margin = margin;
            m_dataGrid = dataGrid;
        }

        /// <summary>
        /// Reads the grid once, when the page count or the first page is asked for, so columns
        /// hidden after the paginator is built are left out.
        /// </summary>
        private void ReadGrid()
        {
            if (m_rows != null)
                return;
            m_rows = new List<string[]>();
            List<DataGridColumn> columns = m_dataGrid.Columns.Where(c => c.Visibility == Visibility.Visible).OrderBy(c => c.DisplayIndex).ToList();
            m_headers = columns.Select(c => Convert.ToString(c.Header)).ToArray();
            foreach (object item in m_dataGrid.Items)
            {
                if (item == CollectionView.NewItemPlaceholder)
                    continue;
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                m_rows.Add(columns.Select(c =>
                {
                    PropertyDescriptor p = string.IsNullOrEmpty(c.SortMemberPath) ? null : properties.Find(c.SortMemberPath, true);
                    return p == null ? "" : Convert.ToString(p.GetValue(item));
                }).ToArray());
            }
        }

        private double LineHeight
        {
            get { return FONT_SIZE * 1.6; }
        }

        /// <summary>
        /// Lines left for rows once the title, subtitle and header lines are placed.
        /// </summary>
        private int RowsPerPage
        {
            get { return Math.Max(1, (int)((m_pageSize.Height - m_margin.Top - m_margin.Bottom) / LineHeight) - 4); }
        }

        public override bool IsPageCountValid
        {
            get { return true; }
        }

        public override int PageCount
        {
            get { ReadGrid(); return Math.Max(1, (m_rows.Count + RowsPerPage - 1) / RowsPerPage); }
        }

        public override Size PageSize
        {
            get { return m_pageSize; }
            set { m_pageSize = value; }
        }

        public override IDocumentPaginatorSource Source
        {
            get { return null; }
        }

        public override DocumentPage GetPage(int pageNumber)
        {
            ReadGrid();
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext dc = visual.RenderOpen())
            {
                double y = m_margin.Top;
                DrawLine(dc, new[] { m_title }, y, FontWeights.Bold);
                y += LineHeight;
                DrawLine(dc, new[] { m_subTitle + "   Page " + (pageNumber + 1) + " of " + PageCount }, y, FontWeights.Normal);
                y += LineHeight * 2;
                DrawLine(dc, m_headers, y, FontWeights.Bold);
                foreach (string[] row in m_rows.Skip(pageNumber * RowsPerPage).Take(RowsPerPage))
                {
                    y += LineHeight;
                    DrawLine(dc, row, y, FontWeights.Normal);
                }
            }
            Rect page = new Rect(m_pageSize);
            return new DocumentPage(visual, m_pageSize, page, page);
        }

        /// <summary>
        /// Draws the cells in equal-width columns across the printable width, each cut to its
        /// column.
        /// </summary>
        private void DrawLine(DrawingContext dc, string[] cells, double y, FontWeight weight)
        {
            double width = (m_pageSize.Width - m_margin.Left - m_margin.Right) / Math.Max(1, cells.Length);
            for (int i = 0; i < cells.Length; i++)
            {
                FormattedText text = new FormattedText(cells[i] ?? "", CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                    new Typeface(m_typeface.FontFamily, FontStyles.Normal, weight, FontStretches.Normal), FONT_SIZE, Brushes.Black, 1.0);
                text.MaxTextWidth = Math.Max(1, width - 4);
                text.MaxLineCount = 1;
                text.Trimming = TextTrimming.CharacterEllipsis;
                dc.DrawText(text, new Point(m_margin.Left + i * width, y));
            }
        }
    }
}
