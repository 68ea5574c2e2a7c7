/*
 * Checks the calculations: Vypocist's maximum and average results, input clamping in both
 * JedenRadekDat constructors, the 8- and 16-direction roses, azimuth and distance between GPS
 * points, row deletion, and CelkovaData.Prevod. xUnit creates a new _data for each test. Spocitat
 * appends rows to it, and results are read through each row's OdkazMaxSnizeni and
 * OdkazPrumSnizeni.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using Xunit;

namespace AlriMex
{
    public class VypoctyTesty
    {
        private readonly CelkovaData _data = new CelkovaData();

        public VypoctyTesty()
        {
            CelkovaData.SetDecimalSeparators(new[] { '.' });
        }

        /// <summary>
        /// Puts the four result values in a fixed order so results compare as arrays.
        /// </summary>
        private static double[] Hodnoty(JedenRadekVysledku v)
        {
            return new[] { v.PM_75, v.PM_10, v.PM_25, v.BaP };
        }

        /// <summary>
        /// Only p, d and h vary; W is 20, H is 10 and J is 40, and the appended row is computed
        /// with 40 and 20.
        /// </summary>
        private JedenRadekDat Spocitat(string p, string d, string h)
        {
            _data.PridatRadekDat("20", "10", p, d, h, "40");
            JedenRadekDat radek = _data.VstupniRadkyDat.Last();
            radek.Vypocist(40, 20);
            return radek;
        }

        [Theory]
        [InlineData("1.5")]
        [InlineData("3")]
        [InlineData("6")]
        public void Vypocist_KazdaHladinaDavaMaximumAPrumer(string h)
        {
            JedenRadekDat radek = Spocitat("30", "150", h);

            double[] max = Hodnoty(radek.OdkazMaxSnizeni);
            double[] prum = Hodnoty(radek.OdkazPrumSnizeni);
            Assert.DoesNotContain(0d, max);
            // The average is expected to be the maximum scaled by 40/100 of Koef_HlavniVysec plus
            // 20/100 of Koef_VedlejsiVysece, which are the two arguments given to Vypocist.
            double podil = 40 / 100d * JedenRadekDat.Koef_HlavniVysec + 20 / 100d * JedenRadekDat.Koef_VedlejsiVysece;
            for (int i = 0; i < 4; ++i)
            {
                // The average may differ from that product by up to 0.05 because it is rounded to
                // one decimal place, which the next assert checks; the 1e-9 absorbs floating-point
                // error at the edges.
                Assert.InRange(prum[i] - max[i] * podil, -0.05 - 1e-9, 0.05 + 1e-9);
                Assert.Equal(Math.Round(prum[i], 1), prum[i]);
            }
        }

        [Fact]
        public void Vypocist_PlnaPruhlednostNulaAVzdalenostNejvys250()
        {
            // With p at 100, all four values are zero.
            Assert.Equal(new double[4], Hodnoty(Spocitat("100", "150", "3").OdkazMaxSnizeni));

            // Any d above 250 must give the same result as 250.
            Assert.Equal(Hodnoty(Spocitat("30", "250", "1.5").OdkazMaxSnizeni),
                         Hodnoty(Spocitat("30", "400", "1.5").OdkazMaxSnizeni));
        }

        [Theory]
        [InlineData(2, 1, -5, 0, 2, -5, 4, 3, 0, 12, 1.5, 0)]
        [InlineData(200, 1, 150, 0, 3, 150, 140, 4, 100, 149, 3, 100)]
        [InlineData(20, 1, 50, 300, 6, 50, 20, 7, 50, 300, 6, 50)]
        public void Konstruktory_OmeziVstupNaRozsahModelu(double w, double vyska, double p, double d, double h, double j,
                                                        double w2, double vyska2, double p2, double d2, double h2, double j2)
        {
            // Each case runs through both constructors, the string one fed invariant-culture text
            // with '.', and both must clamp to the same values. In the first case w 2 becomes 4, p
            // -5 becomes 0 and h 2 becomes 1.5. A height of 1 becomes 3, 4 or 7 across the cases,
            // so that lower limit depends on the other inputs.
            Func<double, string> text = x => x.ToString(CultureInfo.InvariantCulture);
            JedenRadekDat zTextu = new JedenRadekDat(text(w), text(vyska), text(p), text(d), text(h), text(j));
            JedenRadekDat zCisel = new JedenRadekDat(ref w, ref vyska, ref p, ref d, ref h, ref j);

            foreach (JedenRadekDat r in new[] { zTextu, zCisel })
            {
                Assert.Equal(new[] { w2, vyska2, p2, d2, h2, j2 },
                             new[] { r.SirkaBariery_W, r.VyskaBariery_H, r.PruhlednostBariery_p, r.Vzdalenost_d, r.ReferencniHladina_h, r.ZastoupeniJehlicnanu_J });
            }
        }

        [Fact]
        public void Ruzice_Sestavit16AInterpolovat()
        {
            _data.Ruzice_8 = new VetrnaRuzice("10", "8", "6", "9", "12", "20", "25", "10");
            // Each 16-rose main direction is half of the 8-rose value (S 10 gives 5). Each
            // in-between direction is the average of its two halved neighbours, e.g. SSV = (5 + 4)
            // / 2 = 4.5 and SSZ = (5 + 5) / 2 = 5.
            _data.SestavitRuzici_16();
            VetrnaRuzice r16 = _data.Ruzice_16;
            Assert.Equal(new[] { 5, 4, 3, 4.5, 6, 10, 12.5, 5 },
                         new[] { r16.SmerS, r16.SmerSV, r16.SmerV, r16.SmerJV, r16.SmerJ, r16.SmerJZ, r16.SmerZ, r16.SmerSZ });
            Assert.Equal(new[] { 4.5, 3.5, 3.75, 5.25, 8, 11.25, 8.75, 5 },
                         new[] { r16.SmerSSV, r16.SmerVSV, r16.SmerVVJ, r16.SmerJJV, r16.SmerJZJ, r16.SmerZZJ, r16.SmerZSZ, r16.SmerSSZ });

            // hlavní směry: S 180°, SV 225°, ... J 0°, JZ 45°, Z 90°, SZ 135°
            VetrnaRuzice r8 = _data.Ruzice_8;
            double[] smery = { r8.SmerJ, r8.SmerJZ, r8.SmerZ, r8.SmerSZ, r8.SmerS, r8.SmerSV, r8.SmerV, r8.SmerJV };
            for (int i = 0; i < 8; ++i)
            {
                // At a main direction's angle the interpolation returns that direction's value
                // divided by 45. Summing all 360 whole degrees gives back SoucetSmeru_8.
                Assert.Equal(smery[i] / 45, r8.interpolaceVetrneRuzice(i * 45), 10);
            }
            Assert.Equal(r8.SoucetSmeru_8(), Enumerable.Range(0, 360).Sum(s => r8.interpolaceVetrneRuzice(s)), 9);
        }

        [Fact]
        public void Azimut_SeverVychodAObaTvarySeShoduji()
        {
            Assert.Equal(0, Vypocty.VypocistAzimut(new JedenBod("50", "14"), new JedenBod("51", "14")), 9);
            Assert.InRange(Vypocty.VypocistAzimut(new JedenBod("50", "14"), new JedenBod("50", "14.01")), 89.9, 90.1);

            JedenBod a = new JedenBod("50.0755", "14.4378");
            JedenBod b = new JedenBod("50.0875", "14.4213");
            double azimut = 0;
            double vzdalenost = 0;
            Vypocty.VypocistAzimut(a, b, ref azimut, ref vzdalenost);
            Assert.Equal(318.58, Vypocty.VypocistAzimut(a, b), 2);
            // The ref overload gives the azimuth rounded to whole degrees (318.58 becomes 319) and
            // the distance, here 1.781. The single-result overload keeps the fraction.
            Assert.Equal(319, azimut);
            Assert.Equal(1.781, vzdalenost);

            // západně a jižně od Greenwiche
            a = new JedenBod("-33.4489", "-70.6693");
            b = new JedenBod("-33.4012", "-70.7311");
            Vypocty.VypocistAzimut(a, b, ref azimut, ref vzdalenost);
            Assert.Equal(Math.Round(Vypocty.VypocistAzimut(a, b)), azimut);
        }

        [Fact]
        public void SmazatRadekDat_OdebereRadekAJehoVysledky()
        {
            _data.PridatRadekDat("20", "10", "30", "80", "3", "40");
            _data.PridatRadekDat("30", "12", "20", "90", "6", "0");
            JedenRadekDat prvni = _data.VstupniRadkyDat[0];

            _data.SmazatRadekDat(prvni, prvni.OdkazMaxSnizeni, prvni.OdkazPrumSnizeni);

            JedenRadekDat druhy = Assert.Single(_data.VstupniRadkyDat);
            // Assert.Same compares references, so the remaining result lists must hold exactly the
            // objects the surviving row points to.
            Assert.Same(druhy.OdkazMaxSnizeni, Assert.Single(_data.Vysledky_MaximalniSnizeni));
            Assert.Same(druhy.OdkazPrumSnizeni, Assert.Single(_data.Vysledky_PrumerneSnizeni));
        }

        [Fact]
        public void Prevod_CteTeckuICarkuANecisloJeNula()
        {
            // The culture is restored in finally, so a failed assert cannot leave cs-CZ in place
            // for later tests, which run serially on this shared state.
            CultureInfo puvodni = Thread.CurrentThread.CurrentCulture;
            try
            {
                foreach (string kultura in new[] { "en-US", "cs-CZ" })
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(kultura);
                    CelkovaData.SetDecimalSeparators(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray());
                    // Under both cultures, comma and dot each parse as 1.5 whichever separator is
                    // installed, and non-numeric text gives 0.
                    Assert.Equal(1.5, CelkovaData.Prevod("1,5"));
                    Assert.Equal(1.5, CelkovaData.Prevod("1.5"));
                    Assert.Equal(0, CelkovaData.Prevod("abc"));
                    Assert.Equal(0, CelkovaData.Prevod(""));
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = puvodni;
            }
        }
    }
}
