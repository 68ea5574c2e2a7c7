/*
 * Round-trips CelkovaData through its XML project format, its CSV row format and its result
 * exports, then checks what a fresh CelkovaData reads back. Each test builds rows with
 * PridatRadekDat from strings and saves them to a unique temp path from
 * SpusteniTesty.DocasnySoubor. It then expects 1 back on success or -1 for a rejected file. Rows
 * are compared as arrays through Radky, so the field order there must match the argument order of
 * PridatRadekDat.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace AlriMex
{
    public class SouboryTesty
    {
        /// <summary>
        /// The separator set is static and shared with every other test class, so each test
        /// installs '.' again before strings such as "50.0755" are parsed.
        /// </summary>
        public SouboryTesty()
        {
            CelkovaData.SetDecimalSeparators(new[] { '.' });
        }

        /// <summary>
        /// Flattens each row to W, H, p, d, h, J, the order PridatRadekDat takes them in, so whole
        /// tables compare with one Assert.Equal.
        /// </summary>
        private static double[][] Radky(CelkovaData data)
        {
            return data.VstupniRadkyDat.Select(d => new[] { d.SirkaBariery_W, d.VyskaBariery_H, d.PruhlednostBariery_p,
                                                            d.Vzdalenost_d, d.ReferencniHladina_h, d.ZastoupeniJehlicnanu_J }).ToArray();
        }

        [Fact]
        public void Projekt_UlozitANacistVratiVse()
        {
            CelkovaData data = new CelkovaData();
            data.BodA = new JedenBod("50.0755", "14.4378");
            data.BodB = new JedenBod("-33.5", "-70.25");
            data.JeVlevo = false;
            data.Ruzice_8 = new VetrnaRuzice("10", "8", "6", "9", "12", "20", "25", "10.5");
            data.PridatRadekDat("20", "10", "30", "50", "3", "40");
            data.PridatRadekDat("30", "12", "20", "80", "6", "0");
            string soubor = SpusteniTesty.DocasnySoubor(".xml");
            Assert.Equal(1, data.Ulozit(soubor, true));

            CelkovaData nactena = new CelkovaData();
            Assert.Equal(1, nactena.Nacist(soubor, true));

            Assert.Equal(50.0755, nactena.BodA.GPS_N);
            Assert.Equal(14.4378, nactena.BodA.GPS_E);
            Assert.Equal(-33.5, nactena.BodB.GPS_N);
            Assert.Equal(-70.25, nactena.BodB.GPS_E);
            Assert.False(nactena.JeVlevo);
            VetrnaRuzice r = nactena.Ruzice_8;
            Assert.Equal(new[] { 10, 8, 6, 9, 12, 20, 25, 10.5 },
                         new[] { r.SmerS, r.SmerSV, r.SmerV, r.SmerJV, r.SmerJ, r.SmerJZ, r.SmerZ, r.SmerSZ });
            // Ruzice_16 is never set before saving, yet it must be non-null after loading.
            Assert.NotNull(nactena.Ruzice_16);
            Assert.Equal(new[] { new double[] { 20, 10, 30, 50, 3, 40 }, new double[] { 30, 12, 20, 80, 6, 0 } }, Radky(nactena));
            // Loading creates one result entry per input row, here two.
            Assert.Equal(2, nactena.Vysledky_MaximalniSnizeni.Count);
        }

        [Fact]
        public void RadkyCSV_UlozitANacistVratiRadky()
        {
            CelkovaData data = new CelkovaData();
            data.PridatRadekDat("20", "10", "30", "50", "1.5", "40");
            data.PridatRadekDat("35.5", "12", "20", "80", "6", "0");
            string soubor = SpusteniTesty.DocasnySoubor(".csv");
            Assert.Equal(1, data.UlozitCSV(soubor));

            CelkovaData nactena = new CelkovaData();
            Assert.Equal(1, nactena.NacistCSV(soubor));

            Assert.Equal(new[] { new double[] { 20, 10, 30, 50, 1.5, 40 }, new double[] { 35.5, 12, 20, 80, 6, 0 } }, Radky(nactena));
            // The CSV path must also create one average result per loaded row.
            Assert.Equal(2, nactena.Vysledky_PrumerneSnizeni.Count);
        }

        [Theory]
        [InlineData(".csv", true, 8)]
        [InlineData(".csv", false, 4)]
        [InlineData(".xml", true, 8)]
        [InlineData(".xml", false, 4)]
        public void Vysledky_ExportMaSloupecKazdeLatky(string pripona, bool azimuty, int sloupcu)
        {
            CelkovaData data = new CelkovaData();
            data.PridatRadekDat("20", "10", "30", "150", "3", "40");
            data.PridatRadekDat("30", "12", "20", "90", "6", "0");
            // Each row is computed before export, so the written values come from Vypocist.
            data.VstupniRadkyDat.ForEach(r => r.Vypocist(40, 20));
            string soubor = SpusteniTesty.DocasnySoubor(pripona);

            if (pripona == ".csv")
            {
                Assert.Equal(1, data.UlozitVysledkyDoCSV(soubor, azimuty));
                string[] radky = File.ReadAllLines(soubor);
                // One header line plus one line per input row gives 3.
                Assert.Equal(3, radky.Length);
                Assert.All(radky, r => Assert.Equal(sloupcu, r.Split(';').Length));
                // Column index 3 of the second data row must equal the second maximum result's BaP
                // as formatted by ToString, with no other rounding or formatting.
                Assert.Equal(data.Vysledky_MaximalniSnizeni[1].BaP.ToString(), radky[2].Split(';')[3]);
            }
            else
            {
                Assert.Equal(1, data.UlozitVysledkyDoXML(soubor, azimuty));
                string xml = File.ReadAllText(soubor);
                Assert.Equal(3, Regex.Matches(xml, "<Row>").Count);
                // The XML has the same layout as the CSV: three Row elements, each holding sloupcu
                // Cell elements.
                Assert.Equal(3 * sloupcu, Regex.Matches(xml, "<Cell>").Count);
                Assert.Contains(">" + data.Vysledky_MaximalniSnizeni[1].BaP + "<", xml);
            }
            // The "-Prum" header text appears only when azimuty is true, the same flag that raises
            // the column count from 4 to 8.
            Assert.Equal(azimuty, File.ReadAllText(soubor).Contains("-Prum"));
        }

        [Fact]
        public void Nacist_SouborMimoXMLVratiChybu()
        {
            string soubor = SpusteniTesty.DocasnySoubor(".xml");
            // Writes CSV text under an .xml name, so Nacist must reject the file by its content
            // and not accept it by its extension.
            File.WriteAllText(soubor, "W,H,p,d,h,j\n20;10;30;50;1.5;40\n");

            Assert.Equal(-1, new CelkovaData().Nacist(soubor, true));
        }
    }
}
