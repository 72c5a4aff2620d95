namespace DataModel.Market
{
    /// <summary>
    /// One value of one series on one date, as ShouYeChart plots it.
    /// </summary>
    public class MarketItem
    {
        /// <summary>
        /// 种类，即所属的折线
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 日期，格式 yyyy-MM-dd
        /// </summary>
        public string time { get; set; }
        /// <summary>
        /// 数值；强弱柱状图里是 0 到 4 的级别
        /// </summary>
        public double count { get; set; }
    }
}
