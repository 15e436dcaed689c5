/*
 * Callback signatures for showing a house detail page, where the callee can set cancel by
 * reference.
 */
namespace HouseClient.WebInfoExtracter.UI.Collection
{
    public delegate void ShowHouseViewDetail(string baseUrl, string url, ref bool cancel);

    public delegate void ShowHouseViewPageErpDelegate(HouseListPageForm form, string baseUrl, string url, ref bool cancel);
}
