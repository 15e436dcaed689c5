/*
 * A selectable option holding an index, a display name and a start/end range. It starts with both
 * bounds at -1 and the System type.
 */
using System;
using System.Web;

namespace HouseClient.WebInfoExtracter.UI.Obletix
{
    public class SelectItem
    {
        public int Index;
        public string Name;
        public int StartValue;
        public int EndValue;

        public SelectItemTypeEnum Type;

        public object Tag;

        public SelectItem()
        {
            StartValue = -1;
            EndValue = -1;
            Type = SelectItemTypeEnum.System;

        }

    }
}
