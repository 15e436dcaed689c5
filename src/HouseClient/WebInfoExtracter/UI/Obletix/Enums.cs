/*
 * Enumerations for fitment grade from unknown (0) to luxury (5), HTML control kind, and whether a
 * select item is system or custom.
 */
namespace HouseClient.WebInfoExtracter.UI.Obletix
{
    public enum FitmentTypeEnum
    {
        Unknow = 0,
        Roughcast = 1,
        Simple = 2,
        Medium = 3,
        Hardcover = 4,
        Luxury = 5
    }

    public enum HtmlControlTypeEnum
    {
        Null = 0,
        A = 1,
        Select = 2
    }

    public enum SelectItemTypeEnum
    {
        System = 0,
        Custom = 1
    }
}
