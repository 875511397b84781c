using System;
using System.Collections.Generic;
using System.IO;
using MyLibrary;
using Xunit;
using xGUdll;

namespace xGU.Tests
{
    /// <summary>
    /// The worksheet functions as Excel calls them, on the sample data in stubs/xGU (see
    /// make_data.py for the places, distances and tariff the expected values come from).
    /// </summary>
    [Collection("xGU")]
    public class WorksheetFunctionTests
    {
        public WorksheetFunctionTests()
        {
            Installation.Licence(Functions.xGUf.xGUi, 0);
        }

        [Fact]
        public void Without_registration_every_PLZ_request_is_refused()
        {
            // a new xGUf loads the stored registration, and there is none
            Functions.xGUf = new xGUf();

            Assert.Equal("Registrierung fehlt.", Functions.GU_Ort(400100));
            Assert.Equal("Registrierung fehlt.", Functions.GU_Dist(400100, 800100));
        }

        [Fact]
        public void A_test_licence_serves_only_PLZ_1xxxxx_4xxxxx_and_7xxxxx()
        {
            Installation.Licence(Functions.xGUf.xGUi, 1);

            Assert.Equal(200, Functions.GU_Dist(400100, 700000));
            Assert.Equal("800100 ist in der Testversion nicht verfügbar.", Functions.GU_Dist(400100, 800100));
        }

        [Fact]
        public void GU_FrGewicht_turns_units_into_the_chargeable_weight()
        {
            Assert.Equal(1000, Functions.GU_FrGewicht("pal", 2, 0));
            // 1.5 lm at 333 kg = 499 kg, rounded up to 10 kg
            Assert.Equal(500, Functions.GU_FrGewicht("LM", 1.5, 333));
            // less than 100 kg counts as 100 kg
            Assert.Equal(100, Functions.GU_FrGewicht("kg", 3, 0));
            Assert.Equal("Falsche Einheit", Functions.GU_FrGewicht("t", 1, 0));
            Assert.Equal("Anzahl Einheiten muss grösser 0 sein!", Functions.GU_FrGewicht("kg", 0, 0));
        }

        [Fact]
        public void GU_Tax_prices_a_shipment_with_vat_rounded_to_5_rappen()
        {
            // Basel - Lausen 20 km (tariff row 30 km), 1000 kg in class 2 at 9.72: 97.20,
            // VAT 8.1 % 7.87, gross 105.07 rounded up to 105.10
            Assert.Equal(97.2, Functions.GU_Tax(400100, 441500, 1000, 0, 6));
            Assert.Equal(105.1, Functions.GU_Tax(400100, 441500, 1000, 0, 10));
            // a 10 % discount: 97.20 - 9.72 = 87.48 net
            Assert.Equal(87.48, Functions.GU_Tax(400100, 441500, 1000, -10, 9));

            // a GU version change (as the install dialog leaves it) reloads the tariff too, even
            // when a place lookup takes the change first; the 2025 tariff is not shipped
            xGUs xGUs = new xGUs();
            try
            {
                xGUs.setRegistryEntry("Config", "tt", "dw_tt25.bt1");
                xGUs.setRegistryEntry("Config", "Change_guv", "1");
                Assert.Equal("Basel", Functions.GU_Ort(400100));
                Assert.Equal("Fehler in der Berechnung", Functions.GU_Tax(400100, 441500, 1000, 0, 10));
            }
            finally
            {
                xGUs.setRegistryEntry("Config", "tt", "dw_tt27.bt1");
            }
            Assert.Equal(105.1, Functions.GU_Tax(400100, 441500, 1000, 0, 10));
        }

        [Fact]
        public void Tariff_rules_class_switch_hardship_factor_minimum_and_full_24000_kg()
        {
            // 1450 kg lies above the class limit of 1417 kg: billed as 1500 kg at 9.18
            Assert.Equal(1500.0, Functions.GU_Tax(400100, 441500, 1450, 0, 4));
            Assert.Equal(137.7, Functions.GU_Tax(400100, 441500, 1450, 0, 6));
            // Chur (2) and Basel (1) sum to 3: 10 % on 18.90 = 20.79
            Assert.Equal(20.79, Functions.GU_Tax(700000, 400100, 1000, 0, 5));
            // 100 kg over 40 km cost 11.40, less than the minimum charge of 72
            Assert.Equal(72.0, Functions.GU_TaxKm(40, 100, 0, 6));
            // 30000 kg over 100 km: 24000 kg at 6.00 and 6000 kg at 9.75
            Assert.Equal(2025.0, Functions.GU_TaxKm(100, 30000, 0, 6));
            Assert.Equal(30000.0, Functions.GU_TaxKm(100, 30000, 0, 4));
        }

        [Fact]
        public void GU_TaxSpez_adds_the_chosen_surcharges()
        {
            // Pneu 55 % and Kuehlgut 20 %: 9.72 * 1.75 = 17.01, 170.10; ADR at least 20
            Assert.Equal(20.0, Functions.GU_TaxSpez(400100, 441500, 1000, 0, 8, 0, 1, 1, 0, 1));
            Assert.Equal(190.1, Functions.GU_TaxSpez(400100, 441500, 1000, 0, 9, 0, 1, 1, 0, 1));
        }

        [Fact]
        public void GU_TaxAll_maps_delivery_and_pickup_times_to_their_surcharges()
        {
            // Liefertermin 2 = 10:00 (50), Abholung 1 = fixed time (80), one advice (5), one slot (20)
            Assert.Equal(155.0, Functions.GU_TaxAll(400100, 441500, 1000, 0, 8, 0, 0, 0, 0, 0, 2, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1));
            // Liefertermin 1 = 08:00 (80), Abholung 2 = 16:30 (80), fuel 10 % (9.72), LHMZ 5 CHF
            Assert.Equal(160.0, Functions.GU_TaxAll(400100, 441500, 1000, 0, 8, 0, 0, 0, 0, 0, 1, 2, 0, 0, 0, 0, 0, 0, 0, 10, 0, 5, 0));
            Assert.Equal(271.92, Functions.GU_TaxAll(400100, 441500, 1000, 0, 9, 0, 0, 0, 0, 0, 1, 2, 0, 0, 0, 0, 0, 0, 0, 10, 0, 5, 0));
        }

        [Fact]
        public void GU_TaxKm_prices_a_given_distance_without_PLZ()
        {
            // 123 km (row 130), 2500 kg in class 4 at 13.44
            Assert.Equal(123.0, Functions.GU_TaxKm(123, 2500, 0, 1));
            Assert.Equal(336.0, Functions.GU_TaxKm(123, 2500, 0, 6));
        }

        [Fact]
        public void GU_Ort_and_GU_OrtErster_name_the_place_of_a_PLZ()
        {
            Assert.Equal("Basel", Functions.GU_Ort(400100));
            Assert.Equal("Lausen", Functions.GU_Ort(4415));
            Assert.Equal("Kein Ort zu dieser PLZ!", Functions.GU_Ort(1202));
            Assert.Equal("Zürich", Functions.GU_OrtErster(8));
            Assert.Equal("Genève", Functions.GU_OrtErster(12));
        }

        [Fact]
        public void GU_PLZ_finds_the_smallest_PLZ_of_a_place_name()
        {
            Assert.Equal("Registrierung fehlt", Functions.GU_PLZ("Basel"));

            Functions.xGUf.xGUi.getReg = true;
            Assert.Equal(100300, Functions.GU_PLZ("Lausanne"));
            Assert.Equal(750000, Functions.GU_PLZ("st*"));
            Assert.Equal("Dieser Ort ist unbekannt!", Functions.GU_PLZ("lausen"));
        }

        [Fact]
        public void GU_PLZErste_and_GU_Kanton_take_the_first_place_of_a_prefix()
        {
            Assert.Equal(800100, Functions.GU_PLZErste(80));
            Assert.Equal(101100, Functions.GU_PLZErste(1011));
            Assert.Equal("GR", Functions.GU_Kanton(7500));
            Assert.Equal("BS", Functions.GU_Kanton(4));
        }

        [Fact]
        public void GU_Dist_reads_the_distance_matrix_both_ways()
        {
            Assert.Equal(85, Functions.GU_Dist(400100, 800100));
            Assert.Equal(85, Functions.GU_Dist(8001, 4001));
            Assert.Equal(1, Functions.GU_Dist(100300, 100300));
            // the matrix is closed again after each read
            File.Open(Installation.InstPath + "dw_dm.bt1", FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
        }

        [Fact]
        public void GU_ZonePLZ_lists_the_PLZ_groups_within_a_km_range()
        {
            // from Basel, first digits 3 (Bern 100), 4 (Basel 1), 5 (55), 6 (100), 8 (85) lie below 130 km
            Assert.Equal("3,4,5,6,8", Functions.GU_ZonePLZ(400100, 0, 130, 1, 0));
            Assert.Equal("3-6,8", Functions.GU_ZonePLZ(400100, 0, 130, 1, 1));
            Assert.Equal("01-03,06", Functions.xGUf.xGUi.zahlenGruppieren(new List<string> { "01", "02", "03", "06" }));
            Assert.Equal("4415,5000", Functions.GU_ZonePLZ(400100, 10, 60, 4, 0));
            Assert.Equal("MaxKm muss grösser sein als MinKm!", Functions.GU_ZonePLZ(400100, 60, 10, 4, 0));
        }

        [Fact]
        public void GU_ZonenRadius_measures_the_zones_given_as_ranges()
        {
            Assert.Equal("4001=1km, 4415=20km, 4500=70km, 8001=85km", Functions.GU_ZonenRadius(400100, "40-45,80", 2, 0));
            Assert.Equal("85", Functions.GU_ZonenRadius(400100, "40-45,80", 2, 1));
            Assert.Equal("4500", Functions.GU_ZonenRadius(400100, "40-45,80", 2, 6));
            Assert.Equal("4415", Functions.GU_ZonenRadius(400100, "40-45,80", 2, 8));
            Assert.Equal("Keine PLZ Gebiete", Functions.GU_ZonenRadius(400100, "20", 2, 0));
            Assert.Equal("Fehlerhafte PLZ Gebiete", Functions.GU_ZonenRadius(400100, "4a-45", 2, 0));
        }

        [Fact]
        public void xStartLog_switches_logging_on_and_writes_its_line()
        {
            try
            {
                Assert.Equal("Gestartet", Functions.xStartLog());
                Assert.True(Log.log && Log.exLog);
                Assert.Contains(";GU_xStartLog;startLog", File.ReadAllText(Path.Combine(Installation.AppData, "xGU", "log.txt")));
            }
            finally
            {
                Log.log = Log.exLog = false;
            }
        }
    }
}
