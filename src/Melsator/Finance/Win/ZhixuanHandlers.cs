/*
 * Delegate signatures for chart events. Most pass a symbol code and name, while others carry a
 * skin number, a price or a single string.
 */
namespace Melsator.Finance.Win
{
    /// <summary>
    /// 双击品种切换后的事件委托
    /// </summary> 
    public delegate void DoubleClickedHandler(string code, string name);
    public delegate void ZhixuanHandler(string code, string name, bool isAdd);
    /// <summary>
    /// The argument order differs from ZhixuanHandler: bkname comes first and code second.
    /// </summary>
    public delegate void ZhixuanRemoveHandler(string bkname, string code, bool isAdd);
    /// <summary>
    /// 鼠标双击事件
    /// </summary>
    public delegate void ChartDoubleClickHandler(string code, string name);
    /// <summary>
    /// 改变画面盘的皮肤
    /// </summary>
    /// 皮肤按照RGB分为：0（蓝色）1（粉色）2（黑白）3（系统）
    public delegate void ChangeSkinHandler(int skin);
    /*定位点修改*/
    public delegate void ChangeDingweidianPrice(double price);


    public delegate void PlotTextFormCallback(string str);

    public delegate void CeLueChiMenuItemClickHandler(string ceLueName, string code, string name);
}
