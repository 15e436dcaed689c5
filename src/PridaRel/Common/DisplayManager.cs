using System;
using JalroNia.Common.Model;
using JalroNia.Biz.Common;
using HouseCommon.Connection;
using JalroNia.Biz.Com;
using ErpCommon.Entity;
using CrawlHouse.Entity;

namespace PridaRel.Common
{
    /// <summary>
    /// 获取图片本地全名
    /// </summary>
    /// <param name="md5"></param>
    /// <returns></returns>
    public delegate String GetImageLocalFullNameHandler(String md5);
}
