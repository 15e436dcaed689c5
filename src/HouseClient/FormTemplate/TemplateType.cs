namespace HouseClient.FormTemplate
{
    /// <summary>
    /// 帮写的内容：出售的标题、内容，出租（扩展）的标题、内容，以及插入到描述中的自定义模板。
    /// </summary>
    public enum TemplateType
    {
        Title,
        Content,
        ExpandTitle,
        ExpandContent,
        COMNTLABEL
    }
}
