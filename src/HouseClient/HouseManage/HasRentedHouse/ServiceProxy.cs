/*
 * Builds request URLs for the rented-house handler and posts protobuf-serialized arguments to it,
 * returning the deserialized reply. Each call fills ServiceUrl with an operation name and a
 * credential built from the current user's id and password, which is AES-encoded and then
 * URL-encoded before it goes into the query string.
 */
using System.Web;
using Partner.Common;

namespace HouseClient.HouseManage.HasRentedHouse
{
    public class ServiceProxy
    {
        /// <summary>
        /// {0} receives the operation name ("update" or "get") and {1} the encoded credential.
        /// </summary>
        public static string ServiceUrl = StringResource.ServerHost + "Handler/RentedServiceHandler.ashx?o={0}&c={1}";

        public static string Credential
        {
            get
            {
                // Recomputed on every access, so it always uses whichever user is current at call
                // time.
                string temp = string.Format("u={0}&p={1}", HouseGlobal.CurrentUser.UserId, HouseGlobal.CurrentUser.Password);
                temp = AESHelper.Encode(temp, "<AES_KEY>");
                // URL encoding keeps characters in the encoded text that are special in a query
                // string from breaking the c parameter.
                temp = HttpUtility.UrlEncode(temp);
                return temp;
            }
        }

        public static HouseClient.HouseManage.Rented.UpdateResult Update(HouseClient.HouseManage.Rented.UpdateArgs updateArgs)
        {
            var url = string.Format(ServiceUrl, "update", Credential);
            var result = ProtobufHttpHelper.Post<HouseClient.HouseManage.Rented.UpdateArgs, HouseClient.HouseManage.Rented.UpdateResult>(url,
                updateArgs);
            return result;
        }


        public static HouseClient.HouseManage.Rented.GetDataResult Get(HouseClient.HouseManage.Rented.GetDataArgs getDataArgs)
        {
            var url = string.Format(ServiceUrl, "get", Credential);
            var result = ProtobufHttpHelper.Post<HouseClient.HouseManage.Rented.GetDataArgs, HouseClient.HouseManage.Rented.GetDataResult>(url, getDataArgs);
            return result;
        }
    }
}
