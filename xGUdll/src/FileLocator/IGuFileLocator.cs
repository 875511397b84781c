/*
 * Abstracts where the four calculation tables come from, so disk and embedded sources are
 * interchangeable.
 */
using System.IO;

namespace xGUdll.FileLocator;

public interface IGuFileLocator
{
    Stream GetKantonList();
    Stream GetCityList();
    Stream GetTariffList();
    Stream GetDistanceMatrix();
}
