/*
 * Opens the kanton, city, tariff and distance data files on disk. Each path is a base folder from
 * xGUv followed by a file name read from the Config registry subkey, and the caller owns the
 * returned stream.
 */
using System.IO;

namespace xGUdll.FileLocator;

internal class GuFileLocator : IGuFileLocator
{
    private readonly xGUv _xGUv;
    
    public GuFileLocator(xGUv xGUv)
    {
        _xGUv = xGUv;
    }
    
    public Stream GetKantonList() => File.OpenRead(_xGUv.xGUPfad + _xGUv.getRegistryValue("Config", "kt"));
    
    /// <summary>
    /// Only the city list resolves against guInstPfad. The other three tables use xGUPfad.
    /// </summary>
    public Stream GetCityList() => File.OpenRead(_xGUv.guInstPfad + _xGUv.getRegistryValue("Config", "ol"));
    
    public Stream GetTariffList() => File.OpenRead(_xGUv.xGUPfad + _xGUv.getRegistryValue("Config", "tt"));

    public Stream GetDistanceMatrix() => File.OpenRead(_xGUv.xGUPfad + _xGUv.getRegistryValue("Config", "dw"));
}
