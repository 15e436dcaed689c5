/*
 * Defines the Spread and Inventory values held in an importer's SpreadInventoryList.
 */
namespace HouseClient.Collect.Import
{
    public enum SpreadInventoryEnum
    {
        Spread = 0,
        Inventory = 1,
    }
}
