/*
 * Delegate for callbacks that get a group id, a code, a name and an add flag.
 */
namespace Melsator.Finance.Win
{
    public delegate void ZhixuanHandler2(int groupId, string code, string name, bool isAdd);
}
