/*
 * Runs Program.Main end to end, once on the example project and once on a malformed CSV.
 * DocasnySoubor also supplies unique temp paths to the other test classes.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

// testy sdílejí statické DecimalSeparators a kulturu vlákna
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlriMex
{
    public class SpusteniTesty
    {
        /// <summary>
        /// Only builds a GUID-named path in the temp folder; nothing here creates or deletes the
        /// file.
        /// </summary>
        public static string DocasnySoubor(string pripona)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + pripona);
        }

        [Fact]
        public void Main_SpocteProjektSVysecemi()
        {
            string projekt = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "priklad", "projekt.xml");
            string vystup = DocasnySoubor(".csv");
            CelkovaData.DecimalSeparators = null; // oddělovače musí nastavit start

            // The arguments are the input file, the output file and the same 40 and 20 that the
            // other tests pass to Vypocist; an exit code of 0 means success.
            Assert.Equal(0, Program.Main(new[] { projekt, vystup, "40", "20" }));

            string[] radky = File.ReadAllLines(vystup);
            Assert.Contains("Max", radky[0]);
            Assert.Contains("Prum", radky[0]);
            // The header plus three data lines, one for each row of the example project.
            Assert.Equal(4, radky.Length);
            // průměrné snížení (sloupce 4..7) nese i podíl výsečí
            Assert.Contains(radky.Skip(1).SelectMany(r => r.Split(';').Skip(4)), hodnota => hodnota != "0");
        }

        [Fact]
        public void Main_OdmitneKratkyRadekABezArgumentu()
        {
            string vstup = DocasnySoubor(".csv");
            // The data row has five values instead of six; Main must return 1 for it and also for
            // an empty argument list.
            File.WriteAllText(vstup, "W,H,p,d,h,j\n20;10;30;50;1.5\n");

            Assert.Equal(1, Program.Main(new[] { vstup, DocasnySoubor(".csv") }));
            Assert.Equal(1, Program.Main(new string[0]));
        }
    }
}
