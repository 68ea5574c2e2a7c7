/*
 * Runs one computation from the command line. It loads a project or a CSV of input rows, can
 * override the main and secondary sectors, computes every row, and writes the results as XML or
 * CSV. The file extensions pick the input and output formats. Only a project also prints the A-B
 * azimuth and distance. Returns 1 on too few arguments or an unreadable input, and 0 otherwise.
 */
using System;
using System.Globalization;

namespace AlriMex
{
    /// <summary>
    /// Spuštění výpočtu z příkazové řádky
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Použití: ZelenaBariera.exe VSTUP VYSTUP [HLAVNI_VYSEC VEDLEJSI_VYSEC]");
                return 1;
            }

            // The culture's decimal separator is handed to CelkovaData before any file is loaded
            // or Prevod is called.
            CelkovaData.SetDecimalSeparators(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray());
            CelkovaData data = new CelkovaData();

            // CSV nese jen vstupní řádky, projekt XML i body a větrnou růžici
            bool projekt = !args[0].EndsWith(".csv", StringComparison.OrdinalIgnoreCase);
            int nacteno = projekt ? data.Nacist(args[0], true) : data.NacistCSV(args[0]);
            if (nacteno == -1)
            {
                Console.WriteLine("Soubor " + args[0] + " nelze načíst.");
                return 1;
            }

            // Both sectors must be given together. With exactly three arguments the third is
            // ignored and the data keeps its current sector values.
            if (args.Length > 3)
            {
                data.HlavniVysec = CelkovaData.Prevod(args[2]);
                data.VedlejsiVysec = CelkovaData.Prevod(args[3]);
            }

            if (projekt)
            {
                double azimut = 0;
                double vzdalenost = 0;
                Vypocty.VypocistAzimut(data.BodA, data.BodB, ref azimut, ref vzdalenost);
                Console.WriteLine("Azimut A-B: " + azimut + "°, vzdálenost A-B: " + vzdalenost + " km");
            }

            foreach (JedenRadekDat radek in data.VstupniRadkyDat)
            {
                radek.Vypocist(data.HlavniVysec, data.VedlejsiVysec);
            }

            if (args[1].EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
            {
                data.UlozitVysledkyDoXML(args[1], projekt);
            }
            else
            {
                data.UlozitVysledkyDoCSV(args[1], projekt);
            }
            Console.WriteLine("Spočteno řádků: " + data.VstupniRadkyDat.Count + ", výsledky v " + args[1]);
            return 0;
        }
    }
}
