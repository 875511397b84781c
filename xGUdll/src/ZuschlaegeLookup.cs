/*
 * Defines the supported tariff versions and, for each one, a fixed set of surcharge values for
 * delivery and pickup times. ZuschlaegeLookup.ZuschlagTyp is a static dictionary with an entry for
 * every declared GuVersionEnum value, so a lookup with any declared version finds an entry. The
 * same enum also selects the embedded kanton and tariff tables in InMemoryGuFileLocator.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Resources;

namespace xGUdll;

/// <summary>
/// Member order gives implicit values 0 to 6, so Gu2027 is 6. C# accepts a cast from any other
/// integer, but such a value has no dictionary entry or embedded table. The dictionary then throws
/// KeyNotFoundException and the in-memory locator throws ArgumentOutOfRangeException.
/// </summary>
public enum GuVersionEnum
{
    Gu2015,
    Gu2017,
    Gu2022,
    Gu2023,
    Gu2024,
    Gu2025,
    Gu2027
}

/// <summary>
/// Surcharge values for one version, held as plain integers. The Liefertermin and Abholtermin
/// members line up with the zuLiefertermin and zuAbholung options, plus 0900 and 1200 delivery
/// slots that have no matching enum option.
/// </summary>
public class ZuschlagTyp 

    {
        public int LieferterminNone { get; set; }

        public int Liefertermin0800 { get; set; }
        /// <summary>
        /// Liefertermin0900 and Liefertermin1200 are not set in any entry below, so they read 0 in
        /// every version.
        /// </summary>
        public int Liefertermin0900 { get; set; }

        public int Liefertermin1000 { get; set; }

        public int Liefertermin1200 { get; set; }

        public int LieferterminFix { get; set; }

        public int AbholterminNone { get; set; }

        public int AbholterminFix { get; set; }

        public int Abholtermin1630 { get; set; }
    }

    public static class ZuschlaegeLookup
    {
        /// <summary>
        /// Gu2015 to Gu2023 share identical values. From Gu2024 on, LieferterminFix and
        /// AbholterminFix rise from 50 to 80 while the other values stay the same. For example, a
        /// fixed pickup time yields 50 under Gu2023 and 80 under Gu2024.
        /// </summary>
        public static readonly Dictionary<GuVersionEnum, ZuschlagTyp> ZuschlagTyp = new()
        {
            {
                GuVersionEnum.Gu2015,
                new ZuschlagTyp()
                {
                    LieferterminNone = 0,
                    Liefertermin0800 = 80,
                    Liefertermin1000 = 50,
                    LieferterminFix = 50,
                    AbholterminNone = 0,
                    AbholterminFix = 50,
                    Abholtermin1630 = 80
                }
            },
            {
                GuVersionEnum.Gu2017,
                new ZuschlagTyp()
                {
                    LieferterminNone = 0,
                    Liefertermin0800 = 80,
                    Liefertermin1000 = 50,
                    LieferterminFix = 50,
                    AbholterminNone = 0,
                    AbholterminFix = 50,
                    Abholtermin1630 = 80
                }
            },
            {
                GuVersionEnum.Gu2022,
                new ZuschlagTyp()
                {
                    LieferterminNone = 0,
                    Liefertermin0800 = 80,
                    Liefertermin1000 = 50,
                    LieferterminFix = 50,
                    AbholterminNone = 0,
                    AbholterminFix = 50,
                    Abholtermin1630 = 80
                }
            },
            {
                GuVersionEnum.Gu2023,
                new ZuschlagTyp()
                {
                    LieferterminNone = 0,
                    Liefertermin0800 = 80,
                    Liefertermin1000 = 50,
                    LieferterminFix = 50,
                    AbholterminNone = 0,
                    AbholterminFix = 50,
                    Abholtermin1630 = 80
                }
            },
            {
                GuVersionEnum.Gu2024,
                new ZuschlagTyp()
                {
                    LieferterminNone = 0,
                    Liefertermin0800 = 80,
                    Liefertermin1000 = 50,
                    LieferterminFix = 80,
                    AbholterminNone = 0,
                    AbholterminFix = 80,
                    Abholtermin1630 = 80
                }
            },
            {
                GuVersionEnum.Gu2025,
                new ZuschlagTyp()
                {
                    LieferterminNone = 0,
                    Liefertermin0800 = 80,
                    Liefertermin1000 = 50,
                    LieferterminFix = 80,
                    AbholterminNone = 0,
                    AbholterminFix = 80,
                    Abholtermin1630 = 80
                }
            },
            {
                GuVersionEnum.Gu2027,
                new ZuschlagTyp()
                {
                    LieferterminNone = 0,
                    Liefertermin0800 = 80,
                    Liefertermin1000 = 50,
                    LieferterminFix = 80,
                    AbholterminNone = 0,
                    AbholterminFix = 80,
                    Abholtermin1630 = 80
                }
            }
        };
    }
