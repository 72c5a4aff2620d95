/*
 * Extends the chart control to three main price areas, each with its own instrument code, data
 * source and list of drawn lines. BindData picks history or intraday data by cycle, fetches one
 * provider per instrument, copies cycle, intraday and adjustment settings to them, binds the
 * chart, and then calls RebindMainAreaData to reload saved drawings. The area selected on the
 * chart decides which code, line list and JSON file a drawing operation uses. PlotLine and the
 * mouse-down handler ask the static DataAuthChanged3 event whether that code may be drawn on.
 * Drawings are saved per code and K-line type in the working directory, and every save also
 * appends the file name to a shared update list.
 */
using Melsator.Finance.DataProvider;
using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace Melsator.Finance.Win
{
    public class ChartWinControl3 : ChartWinControl
    {
        /// <summary>
        /// Receives the code of the instrument about to be drawn on and returns whether drawing is
        /// allowed.
        /// </summary>
        public delegate bool DataAuthEventHandler3(string code);
        /// <summary>
        /// Static, so one subscription applies to every instance of this control. A false result
        /// refuses drawing for that code. With several handlers, as with any multicast delegate,
        /// only the last handler's return value counts; with no handler, no check is made.
        /// </summary>
        public static event DataAuthEventHandler3 DataAuthChanged3;

        private int MainCount = 3;

        private System.ComponentModel.IContainer components = null;

        #region Constructor
        public ChartWinControl3()
        {
        }
        #endregion

        #region New Properties

        [Browsable(false)]
        public DataManagerBase DataManager2
        {
            // Setter only: it puts the same manager into both the history slot and the intraday
            // slot of the second instrument.
            set
            {
                HistoryDataManager2 = value;
                IntraDataManager2 = value;
            }
        }

        [Browsable(false)]
        public DataManagerBase DataManager3
        {
            // Setter only: it puts the same manager into both the history slot and the intraday
            // slot of the third instrument.
            set
            {
                HistoryDataManager3 = value;
                IntraDataManager3 = value;
            }
        }

        /// <summary>
        /// BindData reads only the history managers of the second and third instruments, whatever
        /// the cycle.
        /// </summary>
        public DataManagerBase HistoryDataManager2 { get; set; }
        public DataManagerBase IntraDataManager2 { get; set; }

        public DataManagerBase HistoryDataManager3 { get; set; }
        public DataManagerBase IntraDataManager3 { get; set; }

        #endregion

        #region Override
        /// <summary>
        /// 画直线
        /// </summary>
        /// <param name="plotType"></param>
        public override void PlotLine(PlotTypeEnum plotType, bool visiblity = true)
        {
            // ALLDELETE only cancels any drawing in progress, and it returns before the permission
            // check runs.
            if (plotType == PlotTypeEnum.ALLDELETE)
            {
                CurrentPlotInfo = null;
                return;
            }

            string LstCode = "";
            // Maps the selected area to its code. No selection, or an area other than the three
            // main ones, falls back to Code.
            if (chart.SelectedArea == null)
                LstCode = this.Code;
            else if (chart.MainArea == chart.SelectedArea)
                LstCode = this.Code;
            else if (chart.MainArea2 != null && chart.MainArea2 == chart.SelectedArea)
                LstCode = this.Code2;
            else if (chart.MainArea3 != null && chart.MainArea3 == chart.SelectedArea)
                LstCode = this.Code3;
            else
                LstCode = this.Code;

            //权限验证
            if (DataAuthChanged3 != null)
            {
                // A refusal cancels the pending drawing. IsRunOnPaint is false only while the
                // modal message box is open.
                if (!DataAuthChanged3(LstCode))
                {
                    CurrentPlotInfo = null;
                    this.IsRunOnPaint = false;
                    MessageBox.Show("您无当前股票的划线权限。");
                    this.IsRunOnPaint = true;
                    return;
                }
            }

            // Time-cycle lines are refused while FixedTime is set, after the permission check has
            // already passed.
            if (plotType == PlotTypeEnum.TIMETOCYCLE)
            {
                if (FixedTime)
                {
                    CurrentPlotInfo = null;
                    this.IsRunOnPaint = false;
                    MessageBox.Show("分时图不支持时间画线。");
                    this.IsRunOnPaint = true;
                    return;
                }
            }

            // The new PlotInfo becomes the pending drawing that ChartWinControl_MouseDown checks,
            // and the cross cursor shows that drawing mode is on.
            CurrentPlotInfo = new PlotInfo(plotType);
            CurrentPlotInfo.IsPlotLine = true;
            this.Cursor = System.Windows.Forms.Cursors.Cross;
        }

        /// <summary>
        /// 绑定数据,返回true表示速度快，返回false表示速度慢
        /// </summary>
        public override bool BindData()
        {
            // Returns true when nothing is bound (either primary manager is null) or when the
            // primary provider was found. Returns false when the primary lookup threw or returned
            // null.
            bool isQuickBind = true;

            if (this.HistoryDataManager != null && this.IntraDataManager != null)
            {
                CommonDataProvider dp1 = null;
                CommonDataProvider dp2 = null;
                CommonDataProvider dp3 = null;

                // Day and longer cycles read from the history manager. Shorter cycles read from
                // the intraday manager, which gets the fixed-time flag together with the chart.
                if (this.currentDataCycle.CycleBase >= CycleBaseEnum.Day)
                    CurrentDataManager = this.HistoryDataManager;
                else
                {
                    CurrentDataManager = this.IntraDataManager;
                    CurrentDataManager.IsFix = this.fixedTime;
                    this.chart.FixedTime = fixedTime;
                }


                // With virtual fetching the manager receives the requested time window before the
                // provider is looked up.
                if (CurrentDataManager.VirtualFetch)
                {
                    CurrentDataManager.StartTime = this.startTime;
                    CurrentDataManager.EndTime = this.endTime;
                }

                isQuickBind = false;

                // The cycle shown until this bind, to tell below whether the period has changed. A
                // first bind counts as no change.
                string lastCycle = this.chart.DataProvider != null ? this.chart.DataProvider.DataCycle.ToString() : this.currentDataCycle.ToString();

                // Any exception from the primary lookup is swallowed, which leaves dp1 null and
                // the result false.
                try
                {
                    dp1 = (CommonDataProvider)CurrentDataManager[symbol];
                    isQuickBind = dp1 != null;
                }
                catch { }
                if (dp1 != null)
                {
                    // Installed through SetDataProviderNoBind; chart.Bind is called only once,
                    // below, after cycle, intraday and adjustment settings are applied.
                    this.chart.SetDataProviderNoBind(dp1);
                    this.chart.DataProvider.DataCycle = currentDataCycle;

                    // The second and third instruments are loaded only when the primary provider
                    // exists, and they use the same cycle as the first. Their lookups are outside
                    // the try, so an exception there reaches the caller.
                    if (this.HistoryDataManager2 != null)
                    {
                        dp2 = (CommonDataProvider)this.HistoryDataManager2[Symbol2];
                        // Passed on even when null, so the chart receives whatever the lookup
                        // returned.
                        this.chart.SetDataProviderNoBind2(dp2);
                        if (dp2 != null)
                        {
                            this.chart.DataProvider2.DataCycle = currentDataCycle;
                        }
                    }

                    if (this.HistoryDataManager3 != null)
                    {
                        dp3 = (CommonDataProvider)this.HistoryDataManager3[Symbol3];
                        this.chart.SetDataProviderNoBind3(dp3);
                        if (dp3 != null)
                        {
                            this.chart.DataProvider3.DataCycle = currentDataCycle;
                        }
                    }
                }
                else  //如果根本没有数据，那么EndTime是DateTime.Now的话，
                {
                    this.endTime = DateTime.MinValue;
                }

                 
                // Intraday session info is copied to each available provider only in fixed-time
                // mode.
                if (this.fixedTime && dp1 != null)
                {
                    dp1.IntradayInfo = this.IntradayInfo;
                    if (dp2 != null)
                    {
                        dp2.IntradayInfo = this.IntradayInfo;
                    }

                    if (dp3 != null)
                    {
                        dp3.IntradayInfo = this.IntradayInfo;
                    }
                }

                //周期发生改变时初始化这些参数
                if (this.chart.DataProvider != null && this.chart.DataProvider is CommonDataProvider)
                {

                    if (this.HasData())
                    {
                        // When the cycle shown before this bind differs from the requested one,
                        // the column width returns to 5 and the first visible bar returns to 0.
                        // The new cycle then opens from the start.
                        if (lastCycle != this.currentDataCycle.ToString())
                        {
                            this.ColumnWidth = 5;
                            this.StartBar = 0;
                            this.chart.DataProvider.DataCycle = currentDataCycle;
                        }
                    }
                    (this.chart.DataProvider as CommonDataProvider).Adjusted = this.adjustData;
                }

                // The adjustment flag reaches every installed provider, whether or not the cycle
                // changed.
                if (this.chart.DataProvider2 != null && this.chart.DataProvider2 is CommonDataProvider)
                {
                    (this.chart.DataProvider2 as CommonDataProvider).Adjusted = this.adjustData;
                }

                if (this.chart.DataProvider3 != null && this.chart.DataProvider3 is CommonDataProvider)
                {
                    (this.chart.DataProvider3 as CommonDataProvider).Adjusted = this.adjustData;
                }

                this.chart.SetAreaPercent(this.areaPercent);
                System.Console.WriteLine(Code + " BindData3：[YesterdayCPrice] " + this.chart.YesterdayCPrice + " [MaxPrice] " + this.chart.MaxPrice + " [MinPrice] " + this.chart.MinPrice);
                System.Console.WriteLine(Code2+ " BindData3：[YesterdayCPrice] " + this.chart.YesterdayCPrice2 + " [MaxPrice] " + this.chart.MaxPrice2 + " [MinPrice] " + this.chart.MinPrice2);
                System.Console.WriteLine(Code3+ " BindData3：[YesterdayCPrice] " + this.chart.YesterdayCPrice3 + " [MaxPrice] " + this.chart.MaxPrice3 + " [MinPrice] " + this.chart.MinPrice3);
                // Order matters here: skin first, then bind, then RebindMainAreaData. Its
                // DateToIndex calls map saved drawing dates onto the bars just bound.
                this.ApplySkin();
                this.chart.Bind();
                this.RebindMainAreaData();
            }

            return isQuickBind;
        }

        protected override void RecreateFormula()
        {
            // Rebuilds formulas in every area, main or not, then saves chart properties. If chart
            // is null, only the save runs.
            if (this.chart != null)
            {
                foreach (FormulaArea area in this.chart.Areas)
                {
                    RecreateFormula(area);
                }
            }
            this.SaveChartProperties();
        }

        /// <summary>
        /// 获取划线信息的保存路径，根据时间周期、code
        /// </summary>
        /// <returns></returns>
        protected override string GetPlotInfoListSavePath(bool isSave)
        {
            // Saving always targets <working dir>\<Code>_<numeric KLineType>__PlotLine.json. When
            // loading and that file is missing, it falls back to <Symbol without '*'>_<KLineType
            // name>__PlotLine.json, which may not exist either. Example: Code "A1" with a
            // KLineType whose value is 3 gives A1_3__PlotLine.json; Symbol "X*Y" with Cycle1m
            // falls back to XY_Cycle1m__PlotLine.json. The folder follows the process working
            // directory at call time.
            String strpath = System.IO.Directory.GetCurrentDirectory();
            String path = strpath + "\\" + Code.ToString() +"_" + ((int)this.KLineType).ToString() + "__PlotLine.json";

            if (!System.IO.File.Exists(path) && !isSave)
            {
                path = strpath + "\\" + Symbol.Replace("*", "") + "_" + KLineType.ToString() + "__PlotLine.json";
            }

            return path;
        }
        /// <summary>
        /// Same scheme as GetPlotInfoListSavePath, using Code2 and Symbol2.
        /// </summary>
        protected  String GetPlotInfoListSavePath2(bool isSave)
        {
            String strpath = System.IO.Directory.GetCurrentDirectory();
            String path = strpath + "\\" + Code2.ToString() + "_" + ((int)this.KLineType).ToString() + "__PlotLine.json";

            if (!System.IO.File.Exists(path) && !isSave)
            {
                path = strpath + "\\" + Symbol2.Replace("*", "") + "_" + KLineType.ToString() + "__PlotLine.json";
            }

            return path;
        }
        /// <summary>
        /// Same scheme as GetPlotInfoListSavePath, using Code3 and Symbol3.
        /// </summary>
        protected String GetPlotInfoListSavePath3(bool isSave)
        {
            String strpath = System.IO.Directory.GetCurrentDirectory();
            String path = strpath + "\\" + Code3.ToString() + "_" + ((int)this.KLineType).ToString() + "__PlotLine.json";

            if (!System.IO.File.Exists(path) && !isSave)
            {
                path = strpath + "\\" + Symbol3.Replace("*", "") + "_" + KLineType.ToString() + "__PlotLine.json";
            }

            return path;
        }
        protected override void ChartWinControl_MouseDown(object sender, MouseEventArgs e)
        {
            // The permission check runs only while a drawing is pending; ordinary clicks go
            // straight to the base handler.
            if (this.CurrentPlotInfo != null)
            {
                // Here the selected area alone chooses the code, and DefaultFormulas is not
                // consulted. No selection or an unmatched area keeps Code.
                string LstCode = Code;
                if (this.chart.SelectedArea != null)
                {
                    if (this.chart.SelectedArea == this.chart.MainArea)
                    {
                        LstCode = Code;
                    }
                    else if (this.chart.SelectedArea == this.chart.MainArea2)
                    {
                        LstCode = Code2;
                    }
                    else if (this.chart.SelectedArea == this.chart.MainArea3)
                    {
                        LstCode = Code3;
                    }
                }


                //权限验证
                if (DataAuthChanged3 != null)
                {
                    // A refusal returns before base.ChartWinControl_MouseDown, so the click is not
                    // handled any further.
                    if (!DataAuthChanged3(LstCode))
                    {
                        CurrentPlotInfo = null;
                        this.IsRunOnPaint = false;
                        MessageBox.Show("您无当前股票的划线权限。");
                        this.IsRunOnPaint = true;
                        return;
                    }
                }
            }

            base.ChartWinControl_MouseDown(sender, e);
        }

        /// <summary>
        /// 保存划线信息
        /// </summary>
        public override void SavePlotInfoList()
        {
            // Defaults to the first instrument's list and file. The checks below switch to the
            // second or third when that area is selected and its name is in DefaultFormulas.
            System.Collections.Generic.List<PlotInfo> PlotInfos = this.PlotInfoList;
            this.PlotInfoListSavePath = GetPlotInfoListSavePath(true);
            // The pending drawing is stamped with code, K-line type and a Unix timestamp of now.
            // Its code is overwritten below for the second or third area.
            if (CurrentPlotInfo  != null)
            {
                CurrentPlotInfo.Code = Code;
                CurrentPlotInfo.Period = this.KLineType;
                CurrentPlotInfo.ModifyTime = CommonLib.UnixHelper.DateTimeToUnixTimestamp(DateTime.Now);
            }
            //判断是主图二还是主图三
            if (this.chart.SelectedArea == this.chart.MainArea2 && this.DefaultFormulas.Contains("MAIN_2"))
            {
                if (CurrentPlotInfo != null)
                {
                    CurrentPlotInfo.Code = Code2;
                }
                this.PlotInfoListSavePath = GetPlotInfoListSavePath2(true);
                PlotInfos = this.PlotInfoList2;
            }
            // Checked after the MainArea2 test. The selected area can equal only one main area, so
            // at most one branch applies.
            if (this.chart.SelectedArea == this.chart.MainArea3 && this.DefaultFormulas.Contains("MAIN_3"))
            {
                if (CurrentPlotInfo != null)
                {
                    CurrentPlotInfo.Code = Code3;
                }
                this.PlotInfoListSavePath = GetPlotInfoListSavePath3(true);
                PlotInfos = this.PlotInfoList3;
            }
            // A fresh list is serialized. With a pending drawing, only entries whose Code equals
            // its code are kept (codes A, B, A with pending code A keep two). Without one, every
            // entry is kept. If the chosen list is null, nothing is written.
            System.Collections.Generic.List<PlotInfo> plotInfos = new System.Collections.Generic.List<PlotInfo>();
            if (PlotInfos != null)
            {
                foreach (PlotInfo plotInfo in PlotInfos)
                {
                    if (CurrentPlotInfo != null)
                    {
                        if (plotInfo.Code == CurrentPlotInfo.Code)
                        {
                            plotInfo.ToJSONClear();

                            plotInfos.Add(plotInfo);
                        }
                    }
                    else
                    {
                        plotInfo.ToJSONClear();
                        plotInfos.Add(plotInfo);
                    }
                }
                string strJson = Newtonsoft.Json.JsonConvert.SerializeObject(plotInfos);

                // FileMode.Create replaces any existing file, so it holds only this list. Errors
                // here are not caught.
                using (System.IO.Stream s = System.IO.File.Open(this.PlotInfoListSavePath, System.IO.FileMode.Create))
                {
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(s, System.Text.Encoding.UTF8))
                    {
                        sw.Write(strJson);
                    }
                }

                // Appends the bare file name and a comma to updateplotinfo.json on every save, so
                // repeated saves add repeated names. A failure here is logged and does not undo
                // the write above.
                try//同步划线文件
                {
                    using (System.IO.Stream s = System.IO.File.Open(System.IO.Directory.GetCurrentDirectory() + "\\updateplotinfo.json", System.IO.FileMode.Append))
                    {
                        using (System.IO.StreamWriter sw = new System.IO.StreamWriter(s, System.Text.Encoding.UTF8))
                        {
                            sw.Write(System.IO.Path.GetFileName(this.PlotInfoListSavePath) + ",");
                        }
                    }
                }
                catch (Exception exp)
                {
                    DB.FileLog.Error("同步划线异常：" + exp.Message, exp);
                }
            }
        }


        /// <summary>
        /// 将本地保存的PlotInfo绑定到本区域
        /// </summary>
        public override void RebindMainAreaData()
        {
            // All three lists are emptied first, so a main area without a saved file ends up with
            // an empty list.
            this.PlotInfoList.Clear();
            this.PlotInfoList2.Clear();
            this.PlotInfoList3.Clear();
            foreach (FormulaArea area in this.chart.Areas)
            {
                // Only the three main areas carry drawings; other areas keep their formulas.
                if (area == this.chart.MainArea || area == this.chart.MainArea2 || area == this.chart.MainArea3)
                {
                    for (int i = 0; i < area.Formulas.Count; i++)
                    {
                        FormulaBase formula = area.Formulas[i];
                        if (formula.FormulaBaseType == FormulaBaseType.PLOT_LINE)
                        {
                            // After a removal the index is reset to -1, so the loop restarts at 0
                            // and rescans the shortened list until no PLOT_LINE formula remains.
                            area.Formulas.RemoveAt(i);
                            i = -1;
                        }
                    }
                    // MainArea2 or MainArea3 without its name in DefaultFormulas falls to the else
                    // branch and loads the first instrument's file and list. PlotInfoListSavePath
                    // is left holding the path of the last main area processed.
                    if (area == this.chart.MainArea2 && this.DefaultFormulas.Contains("MAIN_2"))
                    {
                        this.PlotInfoListSavePath = GetPlotInfoListSavePath2(false);
                        this.SetPlotInfo(this.PlotInfoListSavePath, area, ref this.PlotInfoList2);
                    }
                    else if (area == this.chart.MainArea3 && this.DefaultFormulas.Contains("MAIN_3"))
                    {
                        this.PlotInfoListSavePath = GetPlotInfoListSavePath3(false);
                        this.SetPlotInfo(this.PlotInfoListSavePath, area, ref this.PlotInfoList3);
                    }
                    else
                    {
                        this.PlotInfoListSavePath = GetPlotInfoListSavePath(false);
                        this.SetPlotInfo(this.PlotInfoListSavePath, area, ref this.PlotInfoList);
                    }
                }
            }
        }
        
        /// <summary>
        /// Replaces the caller's list with the file's contents through the ref parameter, then
        /// turns each entry into a drawing formula on the area. A missing file leaves the list as
        /// passed in but still rebinds the area; an empty path does neither.
        /// </summary>
        private void SetPlotInfo(String SavePath, FormulaArea area, ref System.Collections.Generic.List<PlotInfo> _PlotInfoList)
        {
            if (!string.IsNullOrEmpty(SavePath) )
            {
                if (System.IO.File.Exists(SavePath))
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(SavePath, System.Text.Encoding.UTF8))
                    {
                        String strJson = sr.ReadToEnd();
                        // Deserializing text such as "null" or an empty file yields null, which
                        // skips the loop.
                        _PlotInfoList = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<PlotInfo>>(strJson);
                    }
                    if (_PlotInfoList != null && _PlotInfoList.Count > 0)
                    {
                        foreach (PlotInfo info in _PlotInfoList)
                        {
                            // Skipped entries stay in the list, so a later save still writes them;
                            // they are just not drawn.
                            if (this.KLineType == DataModel.KLineTypeEnum.Cycle1m)
                            {
                                if (!info.AddDate.HasValue || info.AddDate.Value.Date != DateTime.Now.Date)
                                {
                                    continue;   //如果是分时图表，那么不显示其他天数画的线段
                                }
                            }
                            info.Area = area ;
                            // Stored dates become bar indexes of the currently bound data. Points
                            // without a date keep their deserialized index.
                            if (info.ABarDate.HasValue)
                            {
                                info.ABar = this.chart.DateToIndex(info.ABarDate.Value);
                            }

                            if (info.BBarDate.HasValue)
                            {
                                info.BBar = this.chart.DateToIndex(info.BBarDate.Value);
                            }

                            if (info.CBarDate.HasValue)
                            {
                                info.CBar = this.chart.DateToIndex(info.CBarDate.Value);
                            }

                            if (info.DBarDate.HasValue)
                            {
                                info.DBar = this.chart.DateToIndex(info.DBarDate.Value);
                            }

                            FormulaBase formula = null;
                            // Each plot type gets its own formula class, built from the same
                            // PlotInfo.
                            switch (info.PlotType)
                            {
                                case PlotTypeEnum.TREND:
                                    formula = new FML.FormulaPlotABLine(info);
                                    break;
                                case PlotTypeEnum.EXTEND:  //线段向后延伸
                                    formula = new FML.FormulaPlotABLineExtend1(info);
                                    break;
                                case PlotTypeEnum.HORIZONTAL:
                                    formula = new FML.FormulaPlotHorizontal(info);
                                    break;
                                case PlotTypeEnum.RAY:  //射线
                                    formula = new FML.FormulaPlotABLineExtend2(info);
                                    break;
                                case PlotTypeEnum.TRIANGL_AB2C:
                                    formula = new FML.FormulaPlotAB2C(info);
                                    break;
                                case PlotTypeEnum.TIMETOCYCLE:  //时间轮
                                    formula = new FML.FormulaPlotAB2SJ(info);
                                    break;
                                case PlotTypeEnum.TRIANGL_ABC2D:
                                    formula = new FML.FormulaPlotABC2D(info);
                                    break;
                                case PlotTypeEnum.DIAMOND:
                                    formula = new FML.FormulaPlotABCD2E(info);
                                    break;
                                case PlotTypeEnum.TRIANGL_ABC2KPC:
                                    formula = new FML.FormulaPlotABC2KPC(info);
                                    break;
                                case PlotTypeEnum.PARALLEL_CHANNEL://平形通道
                                    formula = new FML.FormulaPlotChannelLine(info);
                                    break;
                                case PlotTypeEnum.UP_ARROW:
                                    formula = new FML.FormulaPlotUpArrow(info);
                                    break;
                                case PlotTypeEnum.DOWN_ARROW:
                                    formula = new FML.FormulaPlotDownArrow(info);
                                    break;
                                case PlotTypeEnum.INPUT_TEXT:
                                    formula = new FML.FormulaPlotText(info);
                                    break;
                            }
                            area.AddFormula(formula);
                        }
                    }
                }
                // The area is bound once, after all formulas are added.
                area.Bind();
            }
        }

        public override void DeleteAllPlotLine()
        {
            // IsRunOnPaint stays false through the confirmation and, on Yes, through the whole
            // rebuild, and it is restored afterwards in both cases.
            this.IsRunOnPaint = false;
            if (MessageBox.Show("删除当前周期上的所有画线吗？", "确认", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                // The line under the mouse is removed first, from the list of the selected area.
                if (this.MoveOnPlotInfo != null)
                {
                    this.RemovePlotInfoFromPlotInfoList(this.MoveOnPlotInfo.GUID);
                }
                //判断是对哪一张股票的画线进行操作
                if (this.chart.SelectedArea == this.chart.MainArea2 && this.DefaultFormulas.Contains("MAIN_2"))
                {
                    if (this.PlotInfoList2 != null)
                    {
                        this.PlotInfoList2.Clear();
                    }
                }
                else if (this.chart.SelectedArea == this.chart.MainArea3 && this.DefaultFormulas.Contains("MAIN_3"))
                {
                    if (this.PlotInfoList3 != null)
                    {
                        this.PlotInfoList3.Clear();
                    }
                }
                else
                {
                    if (this.PlotInfoList != null)
                    {
                        this.PlotInfoList.Clear();
                    }
                }
                // Saving must come first: RebindMainAreaData rebuilds from the files, so without
                // the save the cleared lines would be loaded again.
                this.SavePlotInfoList();
                this.RebindMainAreaData();
                this.MoveOnPlotInfo = null;
                this.NeedRedraw();
            }
            this.IsRunOnPaint = true;
        }

        /// <summary>
        /// 同步删除一个区域中的和PlotInfoList中对应的画线
        /// </summary>
        protected override void RemovePlotInfoFromPlotInfoList(string guid)
        {
            // Picks the list by the same selected-area rule as SavePlotInfoList and removes
            // entries whose GUID matches. The area's formulas are not touched here.
            System.Collections.Generic.List<PlotInfo> PlotInfos = this.PlotInfoList;
            //判断是对哪一张股票的画线进行操作
            if (this.chart.SelectedArea == this.chart.MainArea2 && this.DefaultFormulas.Contains("MAIN_2"))
            {
                PlotInfos = this.PlotInfoList2;
            }
            else if (this.chart.SelectedArea == this.chart.MainArea3 && this.DefaultFormulas.Contains("MAIN_3"))
            {
                PlotInfos = this.PlotInfoList3;
            }
            else
            {
                PlotInfos = this.PlotInfoList;
            }
            for (int i = 0; i < PlotInfos.Count; i++)
            {
                PlotInfo p = PlotInfos[i];
                if (p.GUID == guid)
                {
                    PlotInfos.RemoveAt(i);
                }
            }
        }
        #endregion


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
