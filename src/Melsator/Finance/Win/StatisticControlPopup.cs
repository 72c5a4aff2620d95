/*
 * Draws a small dark or light framed box that lists text labels parsed from a semicolon-separated
 * string. RefreshData stores the string and the skin, splits the string into rows of '='-separated
 * fields, can resize the box from measured text, and then calls PaintTo. PaintTo fills the box,
 * frames it and writes the first field of each row. The first row is laid out as a taller heading.
 * Parsed rows, size and position live in fields that both methods share, so PaintTo expects
 * RefreshData to have run first.
 */
using System;
using System.Drawing;
namespace Melsator.Finance.Win
{
    public class StatisticControlPopup
    {
        private Graphics CurrentG;
        /// <summary>
        /// Box size in pixels. RefreshData can only enlarge Width and can reset Height, and it does
        /// either only when EnableMove is true.
        /// </summary>
        public int Width, Height;
        private Color BackColor;
        private Font Font;

        #region 属性
        /// <summary>
        /// 自动调整高度，默认True
        /// </summary>
        public bool AutoHeight = true;
        /// <summary>
        /// 自动调整宽度， 默认True
        /// </summary>
        public bool AutoWidth = true;
        /// <summary>
        /// 关闭按钮的位置， 默认如右
        /// </summary>
        private Rectangle CloseRect = new Rectangle(4, 4, 10, 10);
        /// <summary>
        /// 列间距， 默认2
        /// </summary>
        public int ColumnSpace = 2;
        /// <summary>
        /// 列宽数组
        /// </summary>
        public int[] ColumnWidth = new int[] { 80, 80 };
        /// <summary>
        /// 允许拖动， 默认 True
        /// </summary>
        public bool EnableMove = true;
        /// <summary>
        /// 边框颜色，默认LightGray
        /// </summary>
        public Color FrameColor = Color.LightGray;
        /// <summary>
        /// 背景色刷新， 默认3种色
        /// </summary>
        public Brush[] RowBrushs = new Brush[] { Brushes.Khaki, Brushes.Beige, Brushes.WhiteSmoke };
        /// <summary>
        /// 行高,默认20
        /// </summary>
        public int RowHeight = 20;
        /// <summary>
        /// 行间距，默认0
        /// </summary>
        public int RowSpace = 0;

        private PointF StartDrag = PointF.Empty;
        /// <summary>
        /// 标题高度, 默认18
        /// </summary>
        public int TitleHeight = 18;
        /// <summary>
        /// Top-left corner of the frame. PaintTo draws the frame from here but places text from
        /// Rect.X and Rect.Y, and the two match only because RefreshData passes Left and Top as the
        /// rectangle origin.
        /// </summary>
        public int Left, Top;
        /// <summary>
        /// Holds the last string passed to RefreshData. When it is null or empty, PaintTo draws
        /// only a plain filled rectangle.
        /// </summary>
        string Data;
        Pen framePen = new Pen(new SolidBrush(Color.FromArgb(76, 76, 76)));
        Pen framePen2 = new Pen(new SolidBrush(Color.FromArgb(182, 182, 182)));
        /// <summary>
        /// backBrush and fontBrush form the dark palette used for the skin "BlackWhite". backBrush2
        /// and fontBrush2 form the white palette used for any other skin value, including null.
        /// </summary>
        private Brush backBrush, fontBrush,backBrush2,fontBrush2;
        private string skin;
        #endregion


        public StatisticControlPopup()
        {
            InitializeComponent();

        }
        public bool HasData()
        {
            return Data != null && Data != "";       
        }
        private void InitializeComponent()
        {
            BackColor = Color.FromArgb(50,50,50);
            backBrush = new SolidBrush(BackColor);
            fontBrush = new SolidBrush(Color.FromArgb(208,210,200));
            backBrush2 = new SolidBrush(Color.White);
            fontBrush2 = new SolidBrush(Color.FromArgb(78,81,88));
            Font = new Font("微软雅黑", 10.5f);
        }

        /// <summary>
        /// Fields split from Data, one array per row. PaintTo reads only rows[i][0], so text after
        /// '=' is kept but never drawn.
        /// </summary>
        string[][] rows;
        public void PaintTo(Graphics g, Rectangle Rect, bool ShowTitle)
        {
            Brush tempBackBrush = skin == "BlackWhite" ? backBrush : backBrush2;
            Brush tempFontBrush = skin == "BlackWhite" ? fontBrush : fontBrush2;
            Pen outerPen = skin == "BlackWhite" ? framePen : framePen2;
            Pen innerPenDark = new Pen(Color.FromArgb(64, 65, 66));
            Pen innerPenLight = new Pen(Color.FromArgb(244, 244, 244));
            Pen innerPen = skin == "BlackWhite" ? innerPenDark : innerPenLight;

            if (Data == null || Data == "")
            {
                g.FillRectangle(tempBackBrush, Rect);
            }
            else
            {
                // The fill is inset 2 px so the two 1 px frames drawn next, outer then inner, stay
                // visible at the edge.
                g.FillRectangle(tempBackBrush, Left + 2, Top + 2, Rect.Width - 4, Rect.Height - 4);
                g.DrawRectangle(outerPen, Left, Top, Rect.Width - 1, Rect.Height - 1);
                g.DrawRectangle(innerPen, Left + 1, Top + 1, Rect.Width - 3, Rect.Height - 3);
                int maxY = 0;
                for (int i = 0; i < rows.Length; i++)
                {
                    for (int j = 0; j < 1; j++)
                    {
                        // Layout traced with RowHeight 20 and RowSpace 0: row 0 starts at Rect.Y+2
                        // and is 35 tall, ending at +37. Row 1 starts at Rect.Y+2+20+23 =
                        // Rect.Y+45 and is 19 tall, and row 2 starts at Rect.Y+65. Cells take the
                        // Width field, not Rect.Width.
                        Rectangle RectDraw = new Rectangle(ColumnSpace + Rect.X + (j == 1? ColumnWidth[0] + ColumnSpace : 0) + j,
                            2+Rect.Y + (i > 0 ? (RowHeight + RowSpace) * i + 23 : (RowHeight + RowSpace) * i),
                            Width, (i == 0 ? 35 : RowHeight + RowSpace - 1));
                        maxY = RectDraw.Bottom;
                        StringFormat f = new StringFormat();
                        f.LineAlignment = StringAlignment.Center;
                        f.Alignment = StringAlignment.Near;
                        if (i == 0)
                        {
                            // The heading is drawn inside a rectangle, so it is centred vertically
                            // in its 35 px band. Other rows are drawn at a point, and the Center
                            // line alignment centres that text on the point's Y.
                            g.DrawString(rows[i][j], Font, tempFontBrush, new Rectangle(RectDraw.X + 10, RectDraw.Y, RectDraw.Width - 10, RectDraw.Height), f);
                        }
                        else
                            g.DrawString(rows[i][j], Font, tempFontBrush, RectDraw.X + 10, RectDraw.Y, f);
                        f.Dispose();
                    }
                }
            }
            // innerPen refers to one of these two pens, so both are disposed only after all
            // drawing is done.
            innerPenDark.Dispose();
            innerPenLight.Dispose();
        }

        public void RefreshData(Graphics g, string s, string skin)
        {
            this.skin = skin;
            this.Data = s;
            // A null string skips parsing and resizing, keeps the previous rows and size, and
            // paints an empty box.
            if (s != null)
            {
                // Dropping one trailing ';' makes "A=1;B=2;" yield two rows rather than an empty
                // third. A doubled separator such as ";;" still leaves an empty row.
                if (s.EndsWith(";"))
                {
                    s = s.Substring(0, s.Length - 1);
                }
                string[] rowTexts = s.Split(';');
                rows = new string[rowTexts.Length][];
                for (int i = 0; i < rowTexts.Length; i++)
                {
                    rows[i] = rowTexts[i].Split('=');
                }
                // Only the first Graphics is kept, and later measurements use it even when a
                // different g is passed in.
                if (CurrentG == null)
                {
                    CurrentG = g;
                }

                #region  自动调整大小
                if (AutoWidth)
                {
                    // ColumnWidth must hold at least two entries or this throws; only column 0 is
                    // measured again, and only it is drawn, so only it counts in W.
                    ColumnWidth[0] = int.MinValue;
                    ColumnWidth[1] = int.MinValue;
                    for (int j = 0; j < 1; j++)
                    {
                        for (int i = 0; i < rowTexts.Length; i++)
                        {
                            SizeF size = CurrentG.MeasureString(rows[i][j], Font);
                            ColumnWidth[j] = Math.Max(ColumnWidth[j], (int)size.Width);
                        }
                    }
                    // Example: a widest label of 90 px and a ColumnSpace of 2 give W = 90 + 10 =
                    // 100. Width becomes 100 only if it was smaller.
                    int W = ColumnWidth[0] + (this.ColumnSpace) * 5;
                    if (W > this.Width && EnableMove)
                    {
                        this.Width = W;
                    }
                }
                if (AutoHeight)
                {
                    // Row height comes from the first row's text, measured with a 1000 px wrap
                    // width, so every row takes the heading's height.
                    RowHeight = (int)(CurrentG.MeasureString(rows[0][0], Font,1000).Height);
                    if (EnableMove)
                    {
                        // Example: 3 rows with RowHeight 20, RowSpace 0 and TitleHeight 18 give
                        // 3*20 + 18 + 0 + 2 = 80.
                        this.Height = rowTexts.Length * (RowHeight + RowSpace) + TitleHeight + RowSpace + 2;
                    }
                }
                #endregion
            }
            // Painting happens on every call, whether or not s is null, and uses the current Left,
            // Top, Width and Height.
            PaintTo(g, new Rectangle(Left, Top, Width, Height), true);
        }       
    }
}
