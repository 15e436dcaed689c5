/*
 * Request and response wrappers for paged list calls, plus the V3 and V2 ERP argument types they
 * wrap. ErpPageListReq and ErpPageListResp hold no data of their own: every property reads or
 * writes a named key such as "PageSize", "DLPType" or "List" in the wrapped args object. Both
 * sides must therefore agree on DLPType to encode and decode the list the same way. The V3 classes
 * add accessors for company id, client type, Mac and an ErpCodeEnum result code over their Json
 * base types; the V2 pair is marked Obsolete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Partner.Common;
using Partner.Common.Protobuf.Json;
using ProtoBuf;

namespace Evsaria.House.Erp.Common
{
    #region 列表
    /// <summary>
    /// 分页列表请求数据（Html）
    /// </summary>
    public class ErpPageListReq
    {
        public ErpReqArgsV3 Args;
        /// <summary>
        /// Set in the constructor to use Args.Root as its table instead of the empty table it
        /// starts with.
        /// </summary>
        public HashtableConvert Condition;
        
        /// <summary>
        /// DataList传输类型（序列化类型）
        /// </summary>
        public ProtocolTypeEnum DataListProtocolType
        {
            // A request with no DLPType key reads as Protobuf.
            get { return Args.Get<ProtocolTypeEnum>("DLPType",ProtocolTypeEnum.Protobuf); }
            set { Args.Set("DLPType", value); }
        }

        /// <summary>
        /// 页条数
        /// </summary>
        public int PageSize
        {
            get
            {
                // Clamps the result to 1 to 60, with any value below 1 becoming 20: 0 gives 20,
                // 100 gives 60 and 35 stays 35. The setter stores the raw value, so reading it
                // back can differ from what was set.
                int pageSize = Args.GetInt("PageSize");
                if (pageSize < 1) { pageSize = 20; }
                if (pageSize > 60) { pageSize = 60; }
                return pageSize;
            }
            set { Args.Set("PageSize", value); }
        }

        public int PageIndex
        {
            get
            {
                int pageIndex = Args.GetInt("PageIndex");
                // Negative indexes read as 0; no upper bound is applied here.
                return pageIndex < 0 ? 0 : pageIndex;
            }
            set { Args.Set("PageIndex", value); }
        }

        public string OrderBy
        {
            get { return Args.GetString("OrderBy"); }
            set { Args.Set("OrderBy", value); }
        }

        public string OrderByText
        {
            get { return Args.GetString("OrderByText"); }
            set { Args.Set("OrderByText", value); }
        }

        public ErpPageListReq(ErpReqArgsV3 args)
        {
            Args = args;
            Condition = new HashtableConvert();
            Condition.HTable = Args.Root;
        }
    }

    /// <summary>
    /// 分页列表数据（Html）
    /// </summary>
    public class ErpPageListResp
    {
        public ErpRespArgsV3 Args;

        public ProtocolTypeEnum DataListProtocolType
        {
            get { return Args.GetData<ProtocolTypeEnum>("DLPType",ProtocolTypeEnum.Protobuf); }
            set { Args.SetData("DLPType", value); }
        }

        /// <summary>
        /// 总条数
        /// </summary>
        public int DataCount
        {
            get { return Args.GetDataInt("DataCount"); }
            set { Args.SetData("DataCount", value); }
        }

        /// <summary>
        /// 页总数
        /// </summary>
        public int PageCount
        {
            get { return Args.GetDataInt("PageCount"); }
            set { Args.SetData("PageCount", value); }
        }
        
        /// <summary>
        /// 数据集
        /// </summary>
        public void SetDataList<T>(List<T> list)
        {
            // In Json mode, a List<Hashtable> is stored as a list of JSON strings, one per item;
            // every other case stores the list as given. GetDataList reverses this only when it
            // sees the same DLPType, so set DataListProtocolType before calling.
            if (DataListProtocolType == ProtocolTypeEnum.Json)
            {
                if (typeof(Hashtable) == typeof(T))
                {
                    List<string> outList = new List<string>();
                    foreach (T t in list)
                    {
                        outList.Add(JsonHttpConvert.Serialize(t));
                    }
                    Args.SetData("List", outList);
                }
                else
                {
                    Args.SetData("List", list);
                }
            }
            else
            {
                Args.SetData("List", list);
            }
        }

        /// <summary>
        /// Mirrors SetDataList. For Json with Hashtable items it deserializes each stored string;
        /// otherwise it reads the stored list directly. A missing list gives an empty list in both
        /// branches, never null.
        /// </summary>
        public List<T> GetDataList<T>()
        {
            List<T> outList = new List<T>();
            if (DataListProtocolType == ProtocolTypeEnum.Json)
            {
                if (typeof(Hashtable) == typeof(T))
                {
                    List<string> list = Args.GetData<List<string>>("List");
                    foreach (string s in list ?? new List<string>())
                    {
                        outList.Add(JsonHttpConvert.Deserialize<T>(s));
                    }
                }
                else
                {
                    outList = Args.GetData<List<T>>("List");
                }
            }
            else
            {
                outList = Args.GetData<List<T>>("List");
            }

            if (outList == null) { outList = new List<T>(); }
            return outList;
        }

        public ErpPageListResp(ErpRespArgsV3 args)
        {
            Args = args;
        }
    }
    #endregion

    #region V3

    [ProtoContract]
    public class ErpReqArgsV3 : JsonReqArgsV3
    {
        /// <summary>
        /// Every new request starts with an empty Mac and CompanyId 0.
        /// </summary>
        public ErpReqArgsV3()
            :base()
        {
            SetMac("");
            SetCompanyId(0);
        }

        public void SetCompanyId(int companyId)
        {
            Set("CompanyId", companyId);
        }

        public int GetCompanyId()
        {
            return GetInt("CompanyId");
        }

        public void SetClientType(ClientTypeEnum clientType)
        {
            Set("CT", (int)clientType);
        }

        /// <summary>
        /// The stored int is cast without a range check, so a number outside 0 to 4 yields an
        /// unnamed ClientTypeEnum value.
        /// </summary>
        public ClientTypeEnum GetClientType()
        {
            return (ClientTypeEnum)GetInt("CT");
        }

        public void SetMac(string mac)
        {
            Set("Mac", mac);
        }
        
        public string GetMac()
        {
            return GetString("Mac");
        }
    }

    [ProtoContract]
    public class ErpRespArgsV3 : JsonRespArgsV3
    {
        /// <summary>
        /// Stores the enum as its integer through the base overload; GetResultCode casts that
        /// integer back.
        /// </summary>
        public void SetResultCode(ErpCodeEnum code)
        {
            SetResultCode((int)code);
        }

        public ErpCodeEnum GetResultCode()
        {
            return (ErpCodeEnum)base.GetResultCode();
        }
    }

    #endregion

    #region V2

    [ProtoContract]
    [Obsolete]
    public class ErpReqArgs : JsonReqArgs
    {
        public ErpReqArgs()
            :base()
        {
            // Seeds CompanyId and Mac with empty strings through Hashtable.Add, whereas the V3
            // constructor sets them with typed values through Set.
            Hashtable.Add("CompanyId", "");
            Hashtable.Add("Mac", "");
        }

        public void SetCompanyId(int companyId)
        {
            Set("CompanyId", companyId);
        }

        public int GetCompanyId()
        {
            return GetInt("CompanyId");
        }

        public void SetMac(string mac)
        {
            Set("Mac", mac);
        }

        public string GetMac()
        {
            return GetString("Mac");
        }
    }

    [ProtoContract]
    [Obsolete]
    public class ErpRespArgs : JsonRespArgs
    {
        public void SetResultCode(ErpCodeEnum code)
        {
            SetResult((int)code);
        }

        public ErpCodeEnum GetResultCode()
        {
            return (ErpCodeEnum)GetResult();
        }
    }

    #endregion
}
