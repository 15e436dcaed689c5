// Stands for Newtonsoft.Json.JavaScriptArray of the early Json.NET (1.x): a JSON array read by
// JavaScriptConvert.
using System.Collections.Generic;

namespace Newtonsoft.Json
{
    public class JavaScriptArray : List<object>
    {
    }
}
