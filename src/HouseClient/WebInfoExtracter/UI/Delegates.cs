/*
 * Callback signatures for export progress per spider type, export completion, finished data
 * loading, and showing a personal-house detail URL.
 */
using System.Collections.Generic;

namespace HouseClient.WebInfoExtracter.UI
{
    public delegate void ExportItemOver(SpiderType spiderType, int allCount, int overCount);

    public delegate void ExportOver(bool success);

    public delegate void LoadDataOver(Dictionary<SpiderType, ExportProcess> dic);

    public delegate void ShowHouseViewDetailForPersonalHouse(WebSiteUrl webSiteUrl, string url, bool supportGetData);
}
