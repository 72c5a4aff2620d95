/*
 * Keeps a time interval picked on a chart for ranking rise and fall speed, together with its
 * on-screen X positions and a sort type. SetUpDownOver and SetUpDownOverNoRefresh store the start
 * and end times. They map each time to a bar index with DateToIndex, then to an X coordinate with
 * GetXFromPos, and mark the selection finished. CancelUpDownOver clears that mark, and
 * SetTimeByPos goes the other way, from bar index to time. The constructor builds a two-item
 * context menu on the owning control, and GetCode chooses which symbol code the ranking applies
 * to.
 */
using System;
using System.Drawing;
using Melsator.Finance;
using Melsator.Finance.DataProvider;
using System.Windows.Forms;
namespace Melsator.Finance.Win
{
    public class UpDownClass //大盘区域涨跌速排名
    {
        public delegate void UpDownSetedDelegate(DateTime startT, DateTime endT, int upDownSortType, string intervalCode);
        public UpDownClass.UpDownSetedDelegate UpDownSeted = null;
        /// <summary>
        /// Static, so one value is shared by every instance.
        /// </summary>
        public static string SelectedCode;//选择的产品代码

        public FormulaArea UpDownArea
        {
            set
            {
                upDownArea = value;
            }
            get
            {
                // Falls back to the chart's main area when no area was set or the set area has no
                // canvas. The fallback is then cached.
                if (upDownArea == null || upDownArea.Canvas == null)
                    upDownArea = chartWinControl.chart.MainArea;
                return upDownArea;
            }
        }

        private ChartWinControl chartWinControl;

        public int StartCursorPos { set; get; }
        public int EndCursorPos { set; get; }
        /// <summary>
        /// True after SetUpDownOver or SetUpDownOverNoRefresh, and false after CancelUpDownOver.
        /// </summary>
        public bool IsSetOver { set; get; }

        private DateTime startTime;
        public DateTime StartTime
        {
            set
            {
                startTime = value;
            }
            get
            {
                return startTime;
            }
        }

        private DateTime endTime;
        public DateTime EndTime
        {
            set
            {
                endTime = value;
            }
            get
            {
                return endTime;
            }
        }
         
        public bool IsSwitchSelectedCode = true;
        public bool IsDrawOnPaint = false;
        private FormulaArea upDownArea = null;

        /// <summary>
        /// Stays -1 until a caller sets a sort type.
        /// </summary>
        private int upDownSortType = -1;
        public int UpDownSortType
        {
            set
            {
                upDownSortType = value;
            }
            get
            {
                return upDownSortType;
            }
        }

        public ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem toolUpSort;
        private ToolStripMenuItem toolDownSort;
        
        public UpDownClass(ChartWinControl chartControl)
        {
            this.chartWinControl = chartControl;
            // Passing components registers the menu with the control's container, so the menu is
            // disposed along with that container.
            this.contextMenuStrip = new ContextMenuStrip(this.chartWinControl.components);
            this.toolUpSort = new ToolStripMenuItem();//上升排名
            this.toolDownSort = new ToolStripMenuItem();//下降排名

            contextMenuStrip.Items.AddRange(new ToolStripItem[] { this.toolUpSort, this.toolDownSort });

            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new Size(105, 48);
            this.toolUpSort.Name = "toolUpSort";
            this.toolUpSort.Size = new Size(104, 22);
            this.toolUpSort.Text = "大盘区间涨速排名";

            //下降排名
            this.toolDownSort.Name = "toolDownSort";
            this.toolDownSort.Size = new Size(104, 22);
            this.toolDownSort.Text = "大盘区间跌速排名";
        }

        public void SetUpDownOver(DateTime sTime, DateTime eTime)
        {
            SetUpDownOverNoRefresh(sTime, eTime);
            // Invalidate makes the control repaint with the new interval. SetUpDownOverNoRefresh
            // stores the same state without repainting.
            this.chartWinControl.Invalidate();
        }

        public void SetUpDownOverNoRefresh(DateTime sTime, DateTime eTime)
        {
            this.startTime = sTime;
            this.endTime = eTime;

            // Without a DataProvider the index stays 0 for both ends, so StartX and EndX both come
            // from bar 0.
            int startIndex = 0;
            if (this.chartWinControl.chart.DataProvider != null)
                startIndex = this.chartWinControl.chart.DateToIndex(sTime);
            float startPosY;
            // The out value is an X coordinate despite its name, and it becomes StartX.
            this.chartWinControl.chart.GetXFromPos(out startPosY, startIndex);
            this.StartX = startPosY;

            // startIndex is reused here to hold the end time's index.
            if (this.chartWinControl.chart.DataProvider != null)
                startIndex = this.chartWinControl.chart.DateToIndex(eTime);
            float endPosY;
            this.chartWinControl.chart.GetXFromPos(out endPosY, startIndex);
            this.EndX = endPosY;

            this.IsSetOver = true;
        }

        public void SetTimeByPos(int indexT, bool isST)
        {
            DateTime time;
            // Only the chosen time changes. StartX, EndX and IsSetOver keep their old values.
            if (isST)
            {
                time = this.chartWinControl.chart.IndexToDate(indexT);
                this.startTime = time;
            }
            else
            {
                time = this.chartWinControl.chart.IndexToDate(indexT);
                this.endTime = time;
            }
        }

        public void CancelUpDownOver()
        {
            // Times and X positions are left as they were; only the finished flag is cleared.
            this.IsSetOver = false;
            this.chartWinControl.Invalidate();
        }
                     
        public float StartX;
        public float EndX;

        public void SetNoSwitchSelectedCode()
        {
            // Nothing shown here sets IsSwitchSelectedCode back to true.
            this.IsSwitchSelectedCode = false;
        }

        public void SetDrawOnPaint()
        {
            // Nothing shown here sets IsDrawOnPaint back to false.
            this.IsDrawOnPaint = true;
        }

        /// <summary>
        /// “大盘区域涨跌速排名”专用，获取指数代码，模式是单品种单周期
        /// </summary> 
        public string GetCode(FormulaArea area)
        {
            string code = "";//代码
            try
            {
                // StringSplitOptions.None keeps empty segments, so "MAIN;" splits into two parts
                // and goes to the multi-formula branch, where a single MAIN still returns Symbol.
                if (chartWinControl.DefaultFormulas != null && chartWinControl.DefaultFormulas.Split(new String[] { ";" }, StringSplitOptions.None).Length == 1)//主体指标一个，说明是单品种
                {
                    code = chartWinControl.Symbol;
                }
                else//主体指标为多个，说明为多品种模式
                {
                    // If DefaultFormulas is null, both branches are skipped and the empty string
                    // is returned.
                    if (chartWinControl.DefaultFormulas != null)
                    {
                        string[] defaultFormulas = chartWinControl.DefaultFormulas.Split(new String[] { ";" }, StringSplitOptions.None);
                        // Example: "MAIN(A);MAIN(B)" gives a MainCount of 2, and the code comes
                        // from the area's first formula. "MAIN;VOL" gives 1 and returns Symbol.
                        // Contains is case-sensitive.
                        int MainCount = 0;
                        foreach (string str in defaultFormulas)
                            if (str.Contains("MAIN"))
                                MainCount++;
                        if (MainCount > 1)
                        {
                            // Returns the empty string when area is null, has no formulas, or its
                            // first formula has no DataProvider.
                            if (area != null && area.Formulas.Count > 0)
                            {
                                if (area.Formulas[0].DataProvider != null)
                                {
                                    code = area.Formulas[0].CODE;
                                }
                            }
                        }
                        else
                        {
                            code = chartWinControl.Symbol;
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                // Each assignment to code is the last step of its branch, so after any exception
                // the method logs it and returns the empty string.
                DB.FileLog.Error(ee.Message, ee);
            }
            return code;
        }    
    }        
}
