// Stands for Newtonsoft.Json.JavaScriptObject of the early Json.NET (1.x), which no package serves
// any more: a JSON object read by JavaScriptConvert, as name/value pairs.
using System.Collections.Generic;

namespace Newtonsoft.Json
{
    public class JavaScriptObject : Dictionary<string, object>
    {
    }
}
