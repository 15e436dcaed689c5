/*
 * Declares delegates for resolving a city ID from a URL, and for picking that resolver by key.
 */
namespace HouseCommon
{
    public delegate string DelGetCityId(string url);

    public delegate DelGetCityId DelGetCityIdHanlder(string key);
}
