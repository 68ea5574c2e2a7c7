/*
 * Stores one GPS point as two doubles, north and east, parsed from strings by CelkovaData.Prevod,
 * and splits each into degrees, minutes and seconds when asked. ParsovatBod reads the
 * semicolon-joined N;E form that SouradniceBoduString writes.
 */
using System;

namespace AlriMex
{
    /// <summary>
    /// Jeden bod GPS: severní šířka N a východní délka E ve stupních
    /// </summary>
    public class JedenBod
    {
        private double _gps_N;
        private double _gps_E;

        public double GPS_N
        {
            get { return _gps_N; }
            set { _gps_N = value; }
        }

        public double GPS_E
        {
            get { return _gps_E; }
            set { _gps_E = value; }
        }

        #region Stupne, minuty, vteriny
        // znaménko nesou všechny tři části: Stupen + Minuta / 60 + Vterina / 3600 vrátí GPS
        public double StupenN { get { return Stupen(_gps_N); } }
        public double MinutaN { get { return Minuta(_gps_N); } }
        public double VterinaN { get { return Vterina(_gps_N); } }
        public double StupenE { get { return Stupen(_gps_E); } }
        public double MinutaE { get { return Minuta(_gps_E); } }
        public double VterinaE { get { return Vterina(_gps_E); } }

        /// <summary>
        /// Math.Truncate cuts toward zero, so -14.25 gives -14 rather than -15, and the minutes and
        /// seconds keep the same sign.
        /// </summary>
        private static double Stupen(double gps)
        {
            return Math.Truncate(gps);
        }

        private static double Minuta(double gps)
        {
            return Math.Truncate((gps - Stupen(gps)) * 60);
        }

        /// <summary>
        /// Seconds keep the fraction: 49.5125 gives degree 49, minute truncate(0.5125*60) = 30, and
        /// seconds (30.75-30)*60 = 45, up to floating-point rounding.
        /// </summary>
        private static double Vterina(double gps)
        {
            return ((gps - Stupen(gps)) * 60 - Minuta(gps)) * 60;
        }
        #endregion

        #region Konstruktory

        public JedenBod(string gps_N, string gps_E)
        {
            _gps_N = CelkovaData.Prevod(gps_N);
            _gps_E = CelkovaData.Prevod(gps_E);
        }

        #endregion

        /// <summary>
        /// Souřadnice pro XML: N;E (čárka i tečka jsou desetinné oddělovače)
        /// </summary>
        public string SouradniceBoduString()
        {
            // The doubles are formatted in the current culture, so that culture decides the
            // decimal separator in the output.
            return GPS_N + ";" + GPS_E;
        }

        public static JedenBod ParsovatBod(string souradnice)
        {
            // Only the first two parts are read and any extra parts are ignored. A string without
            // a semicolon throws IndexOutOfRangeException.
            string[] rozparsovano = souradnice.Split(";".ToCharArray());
            return new JedenBod(rozparsovano[0], rozparsovano[1]);
        }
    }
}
