/*
 * Fetches a response body by trying the host saved in loginip.txt first, then fallback hosts, and
 * remembers whichever agent server answers. GetBody reads the saved host through LoginServer and
 * tries it over http and https. It then tries the default ServerHost, and finally agent servers
 * that GetAgentSserver picks from the agentServer attribute in CityConfig.xml.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using HouseCommon;

namespace HouseClient
{
    class AgentHelper
    {
        static string LoginPath
        {
            get
            {
                string loginPath = Path.Combine(HouseCommon.CityManager.ZalvavanPath, "loginip.txt");
                return loginPath;
            }
        }
        public static string LoginServer
        {
            get
            {
                string loginServer = string.Empty;
                string loginPath = LoginPath;
                if (File.Exists(loginPath))
                {
                    // A missing file leaves the empty string, which GetBody treats as no saved
                    // host.
                    loginServer = File.ReadAllText(loginPath, Encoding.Default);
                }
                return loginServer;
            }
            set
            {
                File.WriteAllText(LoginPath, value, Encoding.UTF8);
            }
        }

        public static string GetBody(string url1, string url2, Dictionary<string, string> dicParams)
        {
            string str = LoginServer;
            if (string.IsNullOrEmpty(str))
            {
                str = StringResource.ServerHost;
            }
            // url1 is the path used with the default host, and url2 is the path used with any
            // other host.
            string url = str == StringResource.ServerHost ? url1 : url2;
            string body = HouseHelper.Instance.doGetResponseBody(str + url, dicParams);

            if (string.IsNullOrEmpty(body))
            {
                body = HouseHelper.Instance.doGetResponseBody(str.Replace("http://", "https://") + url, dicParams);
            }
            if (string.IsNullOrEmpty(body))
            {
                if (str != StringResource.ServerHost)
                {
                    // The saved host gave nothing, so fall back to the default host with its own
                    // path.
                    body = HouseHelper.Instance.doGetResponseBody(StringResource.ServerHost + url1, dicParams);
                }
                if (string.IsNullOrEmpty(body))
                {
                    int newIndex = 0;
                    // Passing -1 makes GetAgentSserver choose by matching ServerHost against each
                    // group; the retry below passes 0 to get a random server from the first group.
                    string newStr = GetAgentSserver(StringResource.ServerHost, -1, ref newIndex);
                    string newUrl = newStr + url2;
                    body = HouseHelper.Instance.doGetResponseBody(newUrl, dicParams);
                    if (string.IsNullOrEmpty(body))
                    {
                        newIndex = 0;
                        newStr = GetAgentSserver(StringResource.ServerHost, 0, ref newIndex);
                        newUrl = newStr + url2;
                        body = HouseHelper.Instance.doGetResponseBody(newUrl, dicParams);
                    }
                    if (!string.IsNullOrEmpty(body))
                    {
                        // Only an agent that returned a body is stored, so later calls start from
                        // it.
                        LoginServer = newStr;
                    }
                }
            }
            return body;
        }

        public static string GetAgentSserver(string url, int groupIndex, ref int newNewIndex)
        {
            string newStr = string.Empty;
            string configPath = Path.Combine(CityManager.CurrentPath, "CityConfig.xml");
            if (!File.Exists(configPath))
            {
                configPath = Path.Combine(CityManager.ZalvavanPath, "CityConfig.xml");
            }
            string strConfig = File.ReadAllText(configPath);
            string value = string.Empty;
            Random rd = new Random();
            // Without an agentServer attribute, an empty string is returned and newNewIndex is
            // left unchanged.
            if (CrawlHelper.TrySubString(strConfig, "agentServer=\"", "\"", ref value))
            {
                string[] groups = value.Split('|');
                int group = 0;
                if (groupIndex > -1)
                {
                    // With groupIndex given, the group actually read is whatever newNewIndex the
                    // caller passed, since only the detection branch assigns newNewIndex.
                    group = groupIndex;
                }
                else
                {
                    //判断分组
                    int gIndex = 0;
                    foreach (var item in groups)
                    {
                        string[] arr = item.Split(',');
                        foreach (var servers in arr)
                        {
                            // The break ends only this group's loop, so the last group holding a
                            // prefix of url wins; for example, a match in group 2 gives
                            // newNewIndex 0.
                            if (url.StartsWith(servers))
                            {
                                group = gIndex;
                                break;
                            }
                        }
                        gIndex++;
                    }
                    // No match also leaves group at 0 and selects group 1, so the attribute needs
                    // at least two groups separated by '|'.
                    if (group == 0)
                    {
                        newNewIndex = 1;
                    }
                    else
                    {
                        newNewIndex = 0;
                    }
                }

                string[] urls = groups[newNewIndex].Split(',');
                if (newNewIndex == 0)
                {
                    // Group 0 picks a server at random, while other groups always use their first
                    // server.
                    int index = rd.Next(urls.Length);
                    newStr = urls[index];
                }
                else
                {
                    newStr = urls[0];
                }
            }
            return newStr;
        }
    }
}
