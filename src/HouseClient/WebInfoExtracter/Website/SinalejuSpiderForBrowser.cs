/*
 * Declares a HouseData subclass that adds no members and overrides nothing.
 */
using HouseClient.WebInfoExtracter;
using HouseClient;
using System.Windows.Forms;
using System.Security.Cryptography;
using Openlab.Utils.Html;
using System.Drawing.Drawing2D;

namespace HouseClient.WebInfoExtracter.Website
{
    public class SinalejuSpiderForBrowser : HouseData
    {
    }
}
