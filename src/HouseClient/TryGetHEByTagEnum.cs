// The program's own enum (namespace HouseClient, written from its callers): the ways
// OpenlabHtmlHelper finds an element by tag and a value. The callers write each way under several
// names; the names of one way share one value. div, ul and a name the tag itself (the value is
// then the class).
namespace HouseClient
{
    public enum TryGetHEByTagEnum
    {
        /// <summary>The start tag as written in the page (quotes included) contains the value.</summary>
        None = 0,
        ByAttribute = None,
        ATT_CONTAIN = None,
        AttributeContain = None,
        ByHtml = None,
        Name = None,
        ByChildren = None,

        /// <summary>The class attribute is exactly the value.</summary>
        Class = 1,
        ByClass = Class,
        CssClass = Class,
        ClassName = Class,
        ByClassName = Class,
        byClassName = Class,
        ByCssClass = Class,
        ByClassEqual = Class,
        ClassAttrubiteEqual = Class,
        ByClassType = Class,
        TagNameAndClass = Class,
        TagNameAndCssClass = Class,
        ByTagNameAndCssClass = Class,
        TagAndClass = Class,
        TagName_ClassName = Class,
        ByElementAndClass = Class,
        ByTagNameAndClassId = Class,
        Attribute_ClassName = Class,
        HEClass_Value = Class,
        HEName_Class_Value = Class,
        GetByAttributeAndValueAndParentTagName = Class,
        LowerTagNameCommon = Class,
        TagName = Class,
        Tag = Class,
        Full = Class,
        下CssClass = Class,

        /// <summary>The class attribute contains the value.</summary>
        ContainsClassName = 2,
        ClassAttrubiteLike = ContainsClassName,
        Contains = ContainsClassName,
        ByElementAndClassContains = ContainsClassName,
        TagNameAndCssClassContains = ContainsClassName,
        ByPartID = ContainsClassName,
        ChildByFirstClassContainsString = ContainsClassName,

        /// <summary>The id is exactly the value.</summary>
        Id = 3,
        ID = Id,
        ById = Id,
        ByID = Id,
        Id2 = Id,
        IdEquals = Id,
        ByIdType = Id,
        Tag_Id = Id,
        TagAndId = Id,
        ChildByParentId = Id,
        ChildByParentTagAndId = Id,
        按ID = Id,

        /// <summary>The id contains the value.</summary>
        IdContains = 4,
        ByTagNameAndPartID = IdContains,

        /// <summary>The id starts with the value.</summary>
        ByIdStarts = 5,

        /// <summary>The name attribute is exactly the value.</summary>
        NameEquals = 6,
        NAME_EQUALS = NameEquals,
        ByElementAndName = NameEquals,

        /// <summary>Some attribute of the start tag, as written, is exactly the value.</summary>
        AttributeEquals = 7,
        ATT_EQUALS = AttributeEquals,
        Attribute = AttributeEquals,
        AttributeFull = AttributeEquals,
        Attribute_Value = AttributeEquals,
        AttributeValue = AttributeEquals,
        ByAttributeValue = AttributeEquals,
        Property = AttributeEquals,

        /// <summary>The class or the id is exactly the value.</summary>
        ClassOrId = 8,
        TryAll = ClassOrId,
        IdPrefixedByClass = ClassOrId,
        ByIdAndCssClass = ClassOrId,

        /// <summary>The element's text contains the value.</summary>
        Text = 9,
        ByText = Text,
        ContainsText = Text,
        元素及相应内容 = Text,

        /// <summary>The element's inner HTML contains the value.</summary>
        InnerHTML = 10,
        ByInnerHtml = InnerHTML,

        /// <summary>The start tag or the element's text contains the value.</summary>
        AttributeOrText = 11,
        AllChild = AttributeOrText,
        ByTagAndText = AttributeOrText,

        /// <summary>The tag itself, for the overloads that take no tag name.</summary>
        div = 100,
        ul = 101,
        a = 102
    }
}
