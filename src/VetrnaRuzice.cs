/*
 * Holds a wind rose as sixteen double values, eight main directions and eight in-between ones.
 * Every value starts at zero or is made by passing one input string through CelkovaData.Prevod,
 * and the properties let any value be read or overwritten. interpolaceVetrneRuzice takes an angle
 * in degrees and finds the 45-degree band it falls in. It then adds two Vypocty interpolation
 * results built from the two main directions at the ends of that band. SoucetSmeru_8 adds up the
 * eight main directions, and neither method reads the in-between values.
 */
namespace AlriMex
{
    public class VetrnaRuzice
    {
        public VetrnaRuzice()
        {   // Vytvari prazdne neexistující vetrne růžice.Používá se třeba pri pridani nových dat do souboru, kdy ostatní data o větrné růžici neznam a jen je prepíšu.
            _smerS = 0;
            _smerSV = 0;
            _smerV = 0;
            _smerJV = 0;
            _smerJ = 0;
            _smerJZ = 0;
            _smerZ = 0;
            _smerSZ = 0;

            _smerSSV = 0;
            _smerVSV = 0;
            _smerVVJ = 0;
            _smerJJV = 0;
            _smerJZJ = 0;
            _smerZZJ = 0;
            _smerZSZ = 0;
            _smerSSZ = 0;
        }

        /// <summary>
        /// Each of the eight strings is converted on its own with CelkovaData.Prevod, so the
        /// arguments must come in the order S, SV, V, JV, J, JZ, Z, SZ. If two arguments are
        /// swapped, the two directions are swapped with no error.
        /// </summary>
        public VetrnaRuzice(string smerS, string smerSV, string smerV, string smerJV, string smerJ, string smerJZ, string smerZ, string smerSZ)
        {   //  Vytvari klasicky instanci vetrne růžice ze vstupu....dulezite je ze timto konstruktorem se vytvari klasicka vetrna ruzice se 8 smery.
            _smerS = CelkovaData.Prevod(smerS);
            _smerSV = CelkovaData.Prevod(smerSV);
            _smerV = CelkovaData.Prevod(smerV);
            _smerJV = CelkovaData.Prevod(smerJV);
            _smerJ = CelkovaData.Prevod(smerJ);
            _smerJZ = CelkovaData.Prevod(smerJZ);
            _smerZ = CelkovaData.Prevod(smerZ);
            _smerSZ = CelkovaData.Prevod(smerSZ);

            // A pro jistotu vynuluji, co je nad 8 smeru.
            _smerSSV = 0;
            _smerVSV = 0;
            _smerVVJ = 0;
            _smerJJV = 0;
            _smerJZJ = 0;
            _smerZZJ = 0;
            _smerZSZ = 0;
            _smerSSZ = 0;
        }

        /// <summary>
        /// The first eight parameters take the same order as in the eight-direction constructor.
        /// The next eight fill SSV, VSV, VVJ, JJV, JZJ, ZZJ, ZSZ and SSZ in that order, each
        /// converted separately with CelkovaData.Prevod.
        /// </summary>
        public VetrnaRuzice(string smerS, string smerSV, string smerV, string smerJV, string smerJ, string smerJZ, string smerZ, string smerSZ, string smerSSV, string smerVSV, string smerVVJ, string smerJJV, string smerJZJ, string smerZZJ, string smerZSZ, string smerSSZ)
        {   //  Vytvari instanci vetrne růžice ze vstupu....dulezite je ze timto konstruktorem se vytvari  vetrna ruzice se 16 smery.
            _smerS = CelkovaData.Prevod(smerS);
            _smerSV = CelkovaData.Prevod(smerSV);
            _smerV = CelkovaData.Prevod(smerV);
            _smerJV = CelkovaData.Prevod(smerJV);
            _smerJ = CelkovaData.Prevod(smerJ);
            _smerJZ = CelkovaData.Prevod(smerJZ);
            _smerZ = CelkovaData.Prevod(smerZ);
            _smerSZ = CelkovaData.Prevod(smerSZ);

            _smerSSV = CelkovaData.Prevod(smerSSV);
            _smerVSV = CelkovaData.Prevod(smerVSV);
            _smerVVJ = CelkovaData.Prevod(smerVVJ);
            _smerJJV = CelkovaData.Prevod(smerJJV);
            _smerJZJ = CelkovaData.Prevod(smerJZJ);
            _smerZZJ = CelkovaData.Prevod(smerZZJ);
            _smerZSZ = CelkovaData.Prevod(smerZSZ);
            _smerSSZ = CelkovaData.Prevod(smerSSZ);
        }

        private double[,] _dataProInterpolaci;

        private double _smerS;
        private double _smerSV;
        private double _smerV;
        private double _smerJV;
        private double _smerJ;
        private double _smerJZ;
        private double _smerZ;
        private double _smerSZ;


        // používa se pokud je to 16 smerová větrná růžice a ne klasická osmi směrová
        private double _smerSSV;
        private double _smerVSV;
        private double _smerVVJ;
        private double _smerJJV;
        private double _smerJZJ;
        private double _smerZZJ;
        private double _smerZSZ;
        private double _smerSSZ;

        /// <summary>
        /// The setters write straight to the fields with no range check, so any value set here goes
        /// unchanged into interpolaceVetrneRuzice and SoucetSmeru_8.
        /// </summary>
        public double SmerS { get { return _smerS; } set { _smerS = value; } }
        public double SmerSV { get { return _smerSV; } set { _smerSV = value; } }
        public double SmerV { get { return _smerV; } set { _smerV = value; } }
        public double SmerJV { get { return _smerJV; } set { _smerJV = value; } }
        public double SmerJ { get { return _smerJ; } set { _smerJ = value; } }
        public double SmerJZ { get { return _smerJZ; } set { _smerJZ = value; } }
        public double SmerZ { get { return _smerZ; } set { _smerZ = value; } }
        public double SmerSZ { get { return _smerSZ; } set { _smerSZ = value; } }

        public double SmerSSV { get { return _smerSSV; } set { _smerSSV = value; } }
        public double SmerVSV { get { return _smerVSV; } set { _smerVSV = value; } }
        public double SmerVVJ { get { return _smerVVJ; } set { _smerVVJ = value; } }
        public double SmerJJV { get { return _smerJJV; } set { _smerJJV = value; } }
        public double SmerJZJ { get { return _smerJZJ; } set { _smerJZJ = value; } }
        public double SmerZZJ { get { return _smerZZJ; } set { _smerZZJ = value; } }
        public double SmerZSZ { get { return _smerZSZ; } set { _smerZSZ = value; } }
        public double SmerSSZ { get { return _smerSSZ; } set { _smerSSZ = value; } }


        /// <summary>
        /// Each 45-degree band pairs the value of the main direction at its lower end with the
        /// value at its upper end. For example, 200 falls in the 180 to 225 band and gives
        /// interpolace_S_SV(200, SmerS) plus interpolace_SV_S(200, SmerSV). How each part is
        /// weighted by the angle is decided inside Vypocty.
        /// </summary>
        public double interpolaceVetrneRuzice(int stupen)
        {
            // tato metoda vraci procentuální zastoupení směru ve větrné ruzice
            // nejprve zjistí úhel, kde orientace je zkoumána, potom se zeptá metody přesně dané pro dané pásmo, na jaké procento zastoupení je daný směr ve větrné růžici zastoupen

            double vysledek = 0;
            // The bands are tested from 180 to 360 first and then from 0 to 180. They do not
            // overlap, so the order of the tests does not change the result.
            if (stupen >= 180 && stupen < 225)
            {
                vysledek = (Vypocty.interpolace_S_SV(stupen, SmerS) + Vypocty.interpolace_SV_S(stupen, SmerSV));

            }
            else if (stupen >= 225 && stupen < 270)
            {
                vysledek = (Vypocty.interpolace_SV_V(stupen, SmerSV) + Vypocty.interpolace_V_SV(stupen, SmerV));

            }
            else if (stupen >= 270 && stupen < 315)
            {
                vysledek = (Vypocty.interpolace_V_JV(stupen, SmerV) + Vypocty.interpolace_JV_V(stupen, SmerJV));

            }
            else if (stupen >= 315 && stupen <= 360)
            {
                // This band includes 360 as its upper end, so 360 is handled here with JV and J.
                // An angle of 0 falls in the J and JZ band below, and both bands use the value of
                // J.
                vysledek = (Vypocty.interpolace_JV_J(stupen, SmerJV) + Vypocty.interpolace_J_JV(stupen, SmerJ));

            }
            else if (stupen >= 0 && stupen < 45)
            {
                vysledek = (Vypocty.interpolace_J_JZ(stupen, SmerJ) + Vypocty.interpolace_JZ_J(stupen, SmerJZ));

            }
            else if (stupen >= 45 && stupen < 90)
            {
                vysledek = (Vypocty.interpolace_JZ_Z(stupen, SmerJZ) + Vypocty.interpolace_Z_JZ(stupen, SmerZ));

            }
            else if (stupen >= 90 && stupen < 135)
            {
                vysledek = (Vypocty.interpolace_Z_SZ(stupen, SmerZ) + Vypocty.interpolace_SZ_Z(stupen, SmerSZ));

            }
            else if (stupen >= 135 && stupen < 180)
            {
                vysledek = (Vypocty.interpolace_SZ_S(stupen, SmerSZ) + Vypocty.interpolace_S_SZ(stupen, SmerS));

            }

            // An angle below 0 or above 360 matches no band, so the method returns 0. That result
            // looks the same as a real zero share.
            return vysledek;

        }

        /// <summary>
        /// Adds only the eight main directions, so for a sixteen-direction rose the in-between
        /// values are left out of the total. For example, S = 10, V = 20 and all other main
        /// directions at 0 give 30.
        /// </summary>
        public double SoucetSmeru_8()
        {
            double vysledek = 0;

            vysledek += SmerJ;
            vysledek += SmerJV;
            vysledek += SmerJZ;
            vysledek += SmerS;
            vysledek += SmerSV;
            vysledek += SmerSZ;
            vysledek += SmerV;
            vysledek += SmerZ;

            return vysledek;
        }





    }






}
