/*
 * Holds the inputs of one barrier row, clamps them into allowed ranges on construction, and
 * computes reduction values into two linked result objects. Both constructors correct width,
 * reference level, height, distance and the two percentages in a fixed order, because the minimum
 * distance depends on the already corrected width and height. Vypocist picks a formula set by
 * reference level and blends two calculations by the ZastoupeniJehlicnanu_J percentage into
 * OdkazMaxSnizeni. It then scales those maxima by two sector shares into OdkazPrumSnizeni. The
 * static coefficients are shared by every row, so changing one affects all later calculations.
 */
using System;

namespace AlriMex
{
    public class JedenRadekDat
    {
        private double _sirkaBariery_W;
        private double _vyskaBariery_H;
        private double _pruhlednostBariery_p;
        private double _vzdalenost_d;
        private double _referencniHladina_h;
        private double _zastoupeniJehlicnanu_j;
        /// <summary>
        /// Receives the maximum values written by Vypocist, so it must be non-null before that
        /// call, which writes through it directly.
        /// </summary>
        private JedenRadekVysledku _odkazMaxSnizeni;
        /// <summary>
        /// Receives the averaged values derived from the maxima, and likewise must be set before
        /// Vypocist runs.
        /// </summary>
        private JedenRadekVysledku _odkazPrumSnizeni;

        /// <summary>
        /// Like every setter here, this one assigns the value as given, so the ranges enforced by
        /// the constructors are not reapplied.
        /// </summary>
        public double SirkaBariery_W
        {
            get { return _sirkaBariery_W; }
            set { _sirkaBariery_W = value; }
        }

        public double VyskaBariery_H
        {
            get { return _vyskaBariery_H; }
            set { _vyskaBariery_H = value; }
        }

        public double PruhlednostBariery_p
        {
            get { return _pruhlednostBariery_p; }
            set { _pruhlednostBariery_p = value; }
        }

        public double Vzdalenost_d
        {
            get { return _vzdalenost_d; }
            set { _vzdalenost_d = value; }
        }

        /// <summary>
        /// Vypocist computes only for exactly 1.5, 3 or 6, so any other value set through this
        /// property leaves both result objects unchanged.
        /// </summary>
        public double ReferencniHladina_h
        {
            get { return _referencniHladina_h; }
            set { _referencniHladina_h = value; }
        }

        public double ZastoupeniJehlicnanu_J
        {
            get { return _zastoupeniJehlicnanu_j; }
            set { _zastoupeniJehlicnanu_j = value; }

        }

        public JedenRadekVysledku OdkazMaxSnizeni
        {
            get { return _odkazMaxSnizeni; }
            set { _odkazMaxSnizeni = value; }
        }

        public JedenRadekVysledku OdkazPrumSnizeni
        {
            get { return _odkazPrumSnizeni; }
            set { _odkazPrumSnizeni = value; }
        }

        #region Konstruktory

        /// <summary>
        /// Each text is converted with CelkovaData.Prevod, and the numbers are then clamped by the
        /// same rules as in the double constructor.
        /// </summary>
        public JedenRadekDat(string sirkaBariery_W, string vyskaBariery_H, string pruhlednostBariery_p, string vzdalenost_d, string referencniHladina_h, string zastoupeniJehlicnanu_j)
        {
            _sirkaBariery_W = CelkovaData.Prevod(sirkaBariery_W);
            _vyskaBariery_H = CelkovaData.Prevod(vyskaBariery_H);
            _pruhlednostBariery_p = CelkovaData.Prevod(pruhlednostBariery_p);
            _vzdalenost_d = CelkovaData.Prevod(vzdalenost_d);
            _referencniHladina_h = CelkovaData.Prevod(referencniHladina_h);
            _zastoupeniJehlicnanu_j = CelkovaData.Prevod(zastoupeniJehlicnanu_j);

            // Width is bounded to 4..140 first, because the distance floor below uses it.
            if (_sirkaBariery_W < 4) _sirkaBariery_W = 4;
            else if (_sirkaBariery_W > 140) _sirkaBariery_W = 140;

            // Any level other than exactly 1.5, 3 or 6 falls back to 1.5, so Vypocist always finds
            // a matching branch for a freshly built row.
            if (_referencniHladina_h != 1.5 && _referencniHladina_h != 3 && _referencniHladina_h != 6) _referencniHladina_h = 1.5;

            // The minimum height depends on the level: 3 for 1.5, 4 for 3 and 7 for 6. Height is
            // only raised here, never lowered.
            if (_referencniHladina_h == 1.5 && _vyskaBariery_H < 3) _vyskaBariery_H = 3;
            else if (_referencniHladina_h == 3 && _vyskaBariery_H < 4) _vyskaBariery_H = 4;
            else if (_referencniHladina_h == 6 && _vyskaBariery_H < 7) _vyskaBariery_H = 7;

            // Distance must be at least width + height + 5, using the corrected values. For
            // example, width 2 becomes 4 and level 3 raises height 1 to 4, so a distance of 10 is
            // raised to 13.
            if (_vzdalenost_d < (_sirkaBariery_W + _vyskaBariery_H + 5)) _vzdalenost_d = (_sirkaBariery_W + _vyskaBariery_H + 5);


            // Both percentages are bounded to 0..100, because Vypocist divides them by 100 and
            // uses them as fractions.
            if (_pruhlednostBariery_p < 0) _pruhlednostBariery_p = 0;
            else if (_pruhlednostBariery_p > 100) _pruhlednostBariery_p = 100;

            if (_zastoupeniJehlicnanu_j < 0) _zastoupeniJehlicnanu_j = 0;
            else if (_zastoupeniJehlicnanu_j > 100) _zastoupeniJehlicnanu_j = 100;
            // zastoupeni jehlicnanu je v procentech od 0 do 100
        }

        // Lehčí konstruktor, bez převodu ze stringů.
        public JedenRadekDat(ref double sirkaBariery_W, ref double vyskaBariery_H, ref double pruhlednostBariery_p, ref double vzdalenost_d, ref double referencniHladina_h, ref double zastoupeniJehlicnanu_j)
        {


            // Same rules and order as the string constructor, but applied to the ref arguments, so
            // the caller's variables also receive the clamped values before they are copied into
            // the fields.
            if (sirkaBariery_W < 4)
            { sirkaBariery_W = 4; }
            else if (sirkaBariery_W > 140)
            { sirkaBariery_W = 140; }


            if (referencniHladina_h != 1.5 && referencniHladina_h != 3 && referencniHladina_h != 6) referencniHladina_h = 1.5;

            if (referencniHladina_h == 1.5 && vyskaBariery_H < 3) vyskaBariery_H = 3;
            else if (referencniHladina_h == 3 && vyskaBariery_H < 4) vyskaBariery_H = 4;
            else if (referencniHladina_h == 6 && vyskaBariery_H < 7) vyskaBariery_H = 7;

            if (vzdalenost_d < (sirkaBariery_W + vyskaBariery_H + 5)) vzdalenost_d = (sirkaBariery_W + vyskaBariery_H + 5);


            if (pruhlednostBariery_p < 0) pruhlednostBariery_p = 0;
            else if (pruhlednostBariery_p > 100) pruhlednostBariery_p = 100;

            if (zastoupeniJehlicnanu_j < 0) zastoupeniJehlicnanu_j = 0;
            else if (zastoupeniJehlicnanu_j > 100) zastoupeniJehlicnanu_j = 100;

            _sirkaBariery_W = sirkaBariery_W;
            _vyskaBariery_H = vyskaBariery_H;
            _pruhlednostBariery_p = pruhlednostBariery_p;
            _vzdalenost_d = vzdalenost_d;
            _referencniHladina_h = referencniHladina_h;
            _zastoupeniJehlicnanu_j = zastoupeniJehlicnanu_j;


        }

        #endregion



        #region Vypocty
        /// <summary>
        /// Passed as the first argument to the Vypocty functions. PM_10 uses one value for both
        /// kinds, while PM_25 and BaP use separate listnate and jehlicnate values.
        /// </summary>
        public static double Koef_PM_10 = 1;
        public static double Koef_PM_25_listnate = 0.44;
        public static double Koef_BaP_listnate = 0.455;
        // -----------------------
        public static double Koef_PM_25_jehlicnate = 0.24;
        public static double Koef_BaP_jehlicnate = 0.26;
        // kvůli umožnění přepočtů v budoucnu
        public static double Koef_HlavniVysec = 1;
        public static double Koef_VedlejsiVysece = 0.75;

        /// <summary>
        /// hlavniVysec and vedlejsiVysec are percentages and affect only OdkazPrumSnizeni, not the
        /// maxima.
        /// </summary>
        public void Vypocist(double hlavniVysec, double vedlejsiVysec)
        {
            // Distance is capped only locally and Vzdalenost_d keeps its value, so 300 m and 250 m
            // give the same results.
            double vzdal = Vzdalenost_d;
            if (vzdal > 250) vzdal = 250; // vypocet se omezuje na 250 m

            // At most one level branch runs. Transparency is passed as a 0..1 fraction together
            // with the shared distance, height and width.
            if (ReferencniHladina_h == 1.5)
            {
                // ---- PM_10 s odvětrným opatřením
                double UL = Vypocty.UL(Koef_PM_10, PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                double UJ = Vypocty.UJ(Koef_PM_10, PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                // The two calculations are mixed by the jehlicnate percentage and rounded to one
                // decimal. For example, UL 40, UJ 20 and J 25 give 40·0.75 + 20·0.25 = 35.0.
                OdkazMaxSnizeni.PM_10 = Math.Round(UL * (1 - ZastoupeniJehlicnanu_J / 100) + UJ * ZastoupeniJehlicnanu_J / 100, 1);

                // ------- PM_25

                UL = Vypocty.UL(Koef_PM_25_listnate, PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                UJ = Vypocty.UJ(Koef_PM_25_jehlicnate, PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                OdkazMaxSnizeni.PM_25 = Math.Round(UL * (1 - ZastoupeniJehlicnanu_J / 100) + UJ * ZastoupeniJehlicnanu_J / 100, 1);



                 // --------- BaP

                UL = Vypocty.UL(Koef_BaP_listnate, PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                UJ = Vypocty.UJ(Koef_BaP_jehlicnate, PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                OdkazMaxSnizeni.BaP = Math.Round(UL * (1 - ZastoupeniJehlicnanu_J / 100) + UJ * ZastoupeniJehlicnanu_J / 100, 1);


                // -------- PM_75
                UL = Vypocty.UL_PM75_v15(PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                UJ = Vypocty.UJ_PM75_v15(PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                OdkazMaxSnizeni.PM_75 = Math.Round(UL * (1 - ZastoupeniJehlicnanu_J / 100) + UJ * ZastoupeniJehlicnanu_J / 100, 1);

            }

            // Same structure as the 1.5 branch, using the _v3 variants of each function.
            if (ReferencniHladina_h == 3)
            {
                // ---- PM_10 s odvětrným opatřením
                double UL = Vypocty.UL_v3(Koef_PM_10, PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                double UJ = Vypocty.UJ_v3(Koef_PM_10, PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                OdkazMaxSnizeni.PM_10 = Math.Round(UL * (1 - ZastoupeniJehlicnanu_J / 100) + UJ * ZastoupeniJehlicnanu_J / 100, 1);

                // ------- PM_25
                UL = Vypocty.UL_v3(Koef_PM_25_listnate, PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                UJ = Vypocty.UJ_v3(Koef_PM_25_jehlicnate, PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                OdkazMaxSnizeni.PM_25 = Math.Round(UL * (1 - ZastoupeniJehlicnanu_J / 100) + UJ * ZastoupeniJehlicnanu_J / 100, 1);



                // --------- BaP
                UL = Vypocty.UL_v3(Koef_BaP_listnate, PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                UJ = Vypocty.UJ_v3(Koef_BaP_jehlicnate, PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                OdkazMaxSnizeni.BaP = Math.Round(UL * (1 - ZastoupeniJehlicnanu_J / 100) + UJ * ZastoupeniJehlicnanu_J / 100, 1);


                // -------- PM_75
                UL = Vypocty.UL_PM75_v3(PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                UJ = Vypocty.UJ_PM75_v3(PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                OdkazMaxSnizeni.PM_75 = Math.Round(UL * (1 - ZastoupeniJehlicnanu_J / 100) + UJ * ZastoupeniJehlicnanu_J / 100, 1);

            }

            // Same structure again, using the _v6 variants.
            if (ReferencniHladina_h == 6)
            {
                // ---- PM_10 s odvětrným opatřením
                double UL = Vypocty.UL_v6(Koef_PM_10, PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                double UJ = Vypocty.UJ_v6(Koef_PM_10, PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                OdkazMaxSnizeni.PM_10 = Math.Round(UL * (1 - ZastoupeniJehlicnanu_J / 100) + UJ * ZastoupeniJehlicnanu_J / 100, 1);

                // ------- PM_25
                UL = Vypocty.UL_v6(Koef_PM_25_listnate, PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                UJ = Vypocty.UJ_v6(Koef_PM_25_jehlicnate, PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                OdkazMaxSnizeni.PM_25 = Math.Round(UL * (1 - ZastoupeniJehlicnanu_J / 100) + UJ * ZastoupeniJehlicnanu_J / 100, 1);



                // --------- BaP

                UL = Vypocty.UL_v6(Koef_BaP_listnate, PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                UJ = Vypocty.UJ_v6(Koef_BaP_jehlicnate, PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                OdkazMaxSnizeni.BaP = Math.Round(UL * (1 - ZastoupeniJehlicnanu_J / 100) + UJ * ZastoupeniJehlicnanu_J / 100, 1);


                // -------- PM_75
                UL = Vypocty.UL_PM75_v6(PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                UJ = Vypocty.UJ_PM75_v6(PruhlednostBariery_p / 100, vzdal, VyskaBariery_H, SirkaBariery_W);
                OdkazMaxSnizeni.PM_75 = Math.Round(UL * (1 - ZastoupeniJehlicnanu_J / 100) + UJ * ZastoupeniJehlicnanu_J / 100, 1);
            }



            // This runs after rounding, so a PM_75 maximum of 100.0 or more is stored as 99.9.
            if (OdkazMaxSnizeni.PM_75 >= 99.99) OdkazMaxSnizeni.PM_75 = 99.9;

            // A fully transparent barrier zeroes all four maxima, overriding the formula results,
            // so the averages below come out zero too.
            if (PruhlednostBariery_p == 100)
            {
                OdkazMaxSnizeni.PM_10 = 0;
                OdkazMaxSnizeni.PM_25 = 0;
                OdkazMaxSnizeni.PM_75 = 0;
                OdkazMaxSnizeni.BaP = 0;
            }

            // Average = max·hlavniVysec/100·Koef_HlavniVysec +
            // max·vedlejsiVysec/100·Koef_VedlejsiVysece, rounded to one decimal. For example, max
            // 40 with shares 50 and 20 gives 20 + 6 = 26.0. It uses the maxima after the clip and
            // zeroing above.
            OdkazPrumSnizeni.PM_10 = Math.Round((OdkazMaxSnizeni.PM_10 * ((hlavniVysec / 100) * Koef_HlavniVysec)) + ((OdkazMaxSnizeni.PM_10 * (vedlejsiVysec / 100)) * Koef_VedlejsiVysece), 1);
            OdkazPrumSnizeni.PM_25 = Math.Round((OdkazMaxSnizeni.PM_25 * ((hlavniVysec / 100) * Koef_HlavniVysec)) + ((OdkazMaxSnizeni.PM_25 * (vedlejsiVysec / 100)) * Koef_VedlejsiVysece), 1);
            OdkazPrumSnizeni.BaP = Math.Round((OdkazMaxSnizeni.BaP * ((hlavniVysec / 100) * Koef_HlavniVysec)) + ((OdkazMaxSnizeni.BaP * (vedlejsiVysec / 100)) * Koef_VedlejsiVysece), 1);
            OdkazPrumSnizeni.PM_75 = Math.Round((OdkazMaxSnizeni.PM_75 * ((hlavniVysec / 100) * Koef_HlavniVysec)) + ((OdkazMaxSnizeni.PM_75 * (vedlejsiVysec / 100)) * Koef_VedlejsiVysece), 1);

        }

        #endregion






    }






}
