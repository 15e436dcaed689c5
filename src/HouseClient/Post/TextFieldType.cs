namespace HouseClient
{
    /// <summary>
    /// 表单字段的种类：普通值、隐藏域、多行文本；ApplicationJson/PlainText 的字段值原样作为请求体提交。
    /// </summary>
    public enum TextFieldType
    {
        Value,
        Hidden,
        TextArea,
        ApplicationJson,
        PlainText
    }
}
