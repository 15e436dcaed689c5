/*
 * Declares an empty internal class that has no members or behavior.
 */
namespace Evsaria.House.Erp.Common.PBArgs
{
    class UpdateCompanyHouseConfigArgs
    {
    }
}
