using System;

namespace xGUdll
{
    /// <summary>
    /// Console harness. Main runs only init; Funktionentest is never called from Main.
    /// </summary>
    class xGUTest
    {

        xGUf xGUf;
        static xGUTest main = new xGUTest();
        
        [STAThread]
        static void Main(string[] args)
        {
            main.init();
        }

        public void init()
        {
            xGUv _xGUv = new xGUv();
            RegistrationManager registrationManager = new RegistrationManager(_xGUv);
            // The stored hardware id and licence identify which server activation init removes.
            LicenceData _reg = registrationManager.LoadRegistration();

            AktivierungData _aktivierung = new AktivierungData
            {
                HwId = _reg.hwid,
                Lizenz = _reg.Lizenz
            };
            // Deletes this machine's activation on the server.
            registrationManager.deleteAktivierung(_aktivierung);

        }
     
        internal void Funktionentest() {
            // Both log flags are switched on before the calls so failures are recorded.
            Log.exLog = true;
            Log.log = true;
            xGUf = new xGUf();

            xGUs xGUs = new xGUs();
            // The registration dialog is modal. The function calls below start only after it
            // closes.
            xGUs.startRegister();
                  
            #region Funktionentest
            // ok
            try
            {
                Console.Write("xGU_Ort:         "); Console.WriteLine(xGUf.xGU_Ort(4500));
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
            // ok
            try
            {
                Console.Write("xGU_OrtErster:   "); Console.WriteLine(xGUf.xGU_OrtErster(44));
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
            // ok
            try
            {
                Console.Write("xGU_PLZ:         "); Console.WriteLine(xGUf.xGU_PLZ("Laus*"));
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
            // ok
            try
            {
                Console.Write("xGU_PLZErste:    "); Console.WriteLine(xGUf.xGU_PLZErste(1011));
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
            // ok
            try
            {
                Console.Write("xGU_Kanton:      "); Console.WriteLine(xGUf.xGU_Kanton(100001));
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
            // ok !!! bietet nicht die Möglichkeit Pallette , 0/4, 0/8 abzuruffen.. einfach die zahl davor
            try
            {
                Console.Write("xGU_Dist:        "); Console.WriteLine(xGUf.xGU_Dist(6260,6260));
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
           // ok
            try
            {
                Console.Write("xGU_FrGewicht:   "); Console.WriteLine(xGUf.xGU_FrGewicht("pal",2,500));
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }

            // The unit set is read, edited and assigned back as a whole. Only Gewicht is non-zero,
            // and Lademeter stays 0 as the notes on the surcharges require.
            Masseinheiten einheit = xGUf.Masseinheiten;
            einheit.Gewicht           = 55;
            einheit.EUR_Palette       = 00;
            einheit.Volumen           = 0;
            einheit.Volumen_L         = 0;
            einheit.Volumen_B         = 0;
            einheit.Volumen_H         = 0;
            einheit.Flaeche           = 0;
            einheit.Flaeche_B         = 0;
            einheit.Flaeche_L         = 0;
            einheit.Lademeter         = 0;
            xGUf.Masseinheiten = einheit;

            // The surcharge set is read, edited and assigned back before xGU_Tax is called.
            Zuschlaege zus = xGUf.Zuschlaege;              //true = 1 damit man nur bei true Zuschlag bekommt   zB  ADR && einheit.Lademeter > 0
            zus.LaengeG3m             = true;              //  LaengeG3m         wird nicht benutzt d.h. bitte _guf.Masseinheiten.Lademeter = 0; setzen !!!
            zus.Pneu                  = true;              //  PneuLM_CHF        wird nicht benutzt d.h. _guf.Zuschlaege.Pneu=true setzen dann kommt immer der Zuschlag    @MEMO lauft über Flächeneinheit
            zus.ADR                   = true;              //  ADR               wird nicht benutzt d.h. bitte _guf.Masseinheiten.Lademeter = 0; setzen !!! 
            zus.EX                    = true;              //  EX                wird nicht benutzt d.h. bitte _guf.Masseinheiten.Lademeter = 0; setzen !!! 
            zus.Kuehlgut              = true;              //  Kuehlgut          0=N 1=Ja 2=0-Grad  Temperatur wrid bei Aufruf übergeben 
            zus.Liefertermin          = zuLiefertermin.none;             //  Prio              QmiZeit 12 
            zus.Abholung              = zuAbholung.none;             //  Frei              nicht übergebnen 
            zus.Avisierung            = 0;                 //  Avis              Anz Ladestellen
            zus.Neueroeffnung         = false;             //  EroEinf           Irgendwas CC-BOnus-Allgemeiner Zuschlag     bei Kunden keine Neuernoeffnung 
            zus.ZusaetzlicheLadestellen       = 0;                 //  couvert.MaxLen * 100  im GU übernommen...keine Verwendung im RBW
            zus.Inkasso               = 0;                 //  Inkasso           nicht übergebnen 
            zus.Stockwerk             = false;             //  Wie Pneu
            //Prozentuale Fläche  aus 130101SA_Allg ADR     @MEMO im GU manipulieren
            zus.FixZuschlaege         = 0;                 //  FixeZuschläge     nicht übergebnen 
            zus.ProzZuschlaege        = 0;                 //  Prozen            nicht übergebnen 
            zus.MWST                  = 8;                 //  Mwst              werte aus xGU2012 Anwendung hard reinschreiben
            zus.TreibstoffZuschlag    = -50;               //  ZSTF
            zus.LHMZ                  = 12;                //  LHMZ
            zus.LHMZ_CHF              = 0;
            zus.Zuschlag_Rabatt       = 0;
            xGUf.Zuschlaege = zus;

            try
            {
                Console.Write("xGU_Tax:         "); Console.WriteLine(xGUf.xGU_Tax(1000,3074,0).Zwischensumme);
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }


             Console.WriteLine("Fertig");
#endregion
    
          }
    }
}
