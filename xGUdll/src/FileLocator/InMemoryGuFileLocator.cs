/*
 * Serves the same four tables as the disk locator, but from byte arrays embedded in the assembly.
 * The kanton and tariff tables are chosen by the GuVersion property each time they are requested.
 * The city list and distance matrix are the same for every version.
 */
using System;
using System.IO;
using xGUdll.Properties;

namespace xGUdll.FileLocator;

internal class InMemoryGuFileLocator : IGuFileLocator
{
    public GuVersionEnum GuVersion { get; set; }
    
    /// <summary>
    /// The ref parameter is only read. Later changes to the caller's variable do not reach
    /// GuVersion, which has to be set directly.
    /// </summary>
    public InMemoryGuFileLocator(ref GuVersionEnum defaultGuVersion)
    {
        GuVersion = defaultGuVersion;
    }
    
    public Stream GetKantonList()
    {
        // An enum value outside the seven listed throws ArgumentOutOfRangeException. Each call
        // wraps the array in a new MemoryStream, so repeated calls return independent positions.
        return new MemoryStream(GuVersion switch
        {
            GuVersionEnum.Gu2015 => GU.dw_kt15,
            GuVersionEnum.Gu2017 => GU.dw_kt17,
            GuVersionEnum.Gu2022 => GU.dw_kt22,
            GuVersionEnum.Gu2023 => GU.dw_kt23,
            GuVersionEnum.Gu2024 => GU.dw_kt24,
            GuVersionEnum.Gu2025 => GU.dw_kt25,
            GuVersionEnum.Gu2027 => GU.dw_kt27,
            _ => throw new ArgumentOutOfRangeException()
        });
    }

    public Stream GetCityList() => new MemoryStream(GU.dw_ol);

    public Stream GetTariffList()
    {
        return new MemoryStream(GuVersion switch
        {
            GuVersionEnum.Gu2015 => GU.dw_tt15,
            GuVersionEnum.Gu2017 => GU.dw_tt17,
            GuVersionEnum.Gu2022 => GU.dw_tt22,
            GuVersionEnum.Gu2023 => GU.dw_tt23,
            GuVersionEnum.Gu2024 => GU.dw_tt24,
            GuVersionEnum.Gu2025 => GU.dw_tt25,
            GuVersionEnum.Gu2027 => GU.dw_tt27,
            _ => throw new ArgumentOutOfRangeException()
        });
    }

    public Stream GetDistanceMatrix() => new MemoryStream(GU.dw_dm);
}
