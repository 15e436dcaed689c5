// Stands for Partner.Common.Protobuf.Json.JsonRespArgs of the outside Partner library: the older (V2)
// reply, a result number with named values.
namespace Partner.Common.Protobuf.Json
{
    public class JsonRespArgs : HashtableConvert
    {
        private int _result;

        public void SetResult(int result)
        {
            _result = result;
        }

        public int GetResult()
        {
            return _result;
        }
    }
}
