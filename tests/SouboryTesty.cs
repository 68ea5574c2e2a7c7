using System.Linq;
using Xunit;

namespace AlriMex
{
    public class SouboryTesty
    {
        public SouboryTesty()
        {
            CelkovaData.SetDecimalSeparators(new[] { '.' });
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
            Assert.NotNull(nactena.Ruzice_16);
            Assert.Equal(new[] { "20 10 30 50 3 40", "30 12 20 80 6 0" },
                         nactena.VstupniRadkyDat.Select(d => string.Join(" ", d.SirkaBariery_W, d.VyskaBariery_H, d.PruhlednostBariery_p,
                                                                          d.Vzdalenost_d, d.ReferencniHladina_h, d.ZastoupeniJehlicnanu_J)));
            Assert.Equal(2, nactena.Vysledky_MaximalniSnizeni.Count);
        }
    }
}
