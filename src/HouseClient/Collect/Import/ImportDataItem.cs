/*
 * Pairs a listing's summary view with its full house data; each ViewData gets a new GUID id and
 * defaults to the residence sub type.
 */
using System;
using HouseCommon;

namespace HouseClient.Collect.Import
{
    public class ImportDataItem
    {
        public ViewData ViewData; 

        public HouseData HouseData;
    }

    public class ViewData
    {
        public string Id;

        public string Url;

        public string SimpleInfo;

        public HouseDataSubType SubType;

        public HouseDataType Type;

        public ViewData()
        {
            Id = Guid.NewGuid().ToString();
            SubType = HouseDataSubType.Residence;
        }
    }
}
