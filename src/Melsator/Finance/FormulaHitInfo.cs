namespace Melsator.Finance
{
    /// <summary>
    /// What a click on the chart hit. The host sets it on a dialog and reads it back.
    /// </summary>
    public class FormulaHitInfo
    {
    }
}
