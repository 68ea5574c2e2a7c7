/*
 * Holds the state of one calculation and moves it to and from files: points A, B and D, the side
 * of the barrier relative to line AB, the 8- and 16-direction wind roses, and a list of input
 * rows, each paired with two result rows. Nacist and Ulozit read and write the state as XML,
 * NacistCSV and UlozitCSV handle input rows only, and UlozitVysledkyDoCSV and UlozitVysledkyDoXML
 * export the results. Numeric text is normalised through the static DecimalSeparators, so
 * SetDecimalSeparators must run before Prevod or the one-argument ReplaceDecimalSeparators. The
 * input and result lists stay index-aligned because the loaders add rows through PridatRadekDat,
 * and both exports rely on that alignment.
 */
namespace AlriMex
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.IO;
    using System.Xml;
    using System.Windows.Forms;

    /// <summary>
    /// Třída pro práci s hlavními daty ve výpočtu
    /// </summary>
    public class CelkovaData
    {
        /// <summary>
        /// Name of the root element. Nacist reads only the children of a top-level element with
        /// this name, so a file with any other root loads no points, rose or rows.
        /// </summary>
        private const string XML_ZelenaBariera = "ZELENA-BARIERA-DATA";
        private const string XML_BodA = "BOD-A";            // počátek úhlu
        private const string XML_BodB = "BOD-B";            // definiční bod určující osu větrné růžice (severní směr)
        private const string XML_BodD = "BOD-D";            // výpočtový bod
        private const string XML_Bariera = "BARIERA";       // umístění a orientace clony
        private const string XML_Umisteni = "UMISTENI";
        /// <summary>
        /// Element for the eight-direction rose, with one attribute per direction named by the
        /// constants that follow.
        /// </summary>
        private const string XML_Ruzice = "VETRNA-RUZICE";
        private const string XML_Ruzice_S = "S";
        private const string XML_Ruzice_SV = "SV";
        private const string XML_Ruzice_V = "V";
        private const string XML_Ruzice_JV = "JV";
        private const string XML_Ruzice_J = "J";
        private const string XML_Ruzice_JZ = "JZ";
        private const string XML_Ruzice_Z = "Z";
        private const string XML_Ruzice_SZ = "SZ";
        /// <summary>
        /// Prefix for input row elements. Ulozit appends the list index (RADEK-DAT-0, RADEK-DAT-1,
        /// and so on). Nacist accepts any element whose name contains this prefix and takes rows in
        /// document order, ignoring the suffix.
        /// </summary>
        private const string XML_Radek = "RADEK-DAT-";
        /// <summary>
        /// Attribute holding a point's coordinates as the text produced by SouradniceBoduString and
        /// read back by JedenBod.ParsovatBod.
        /// </summary>
        private const string XML_Souradnice = "Souradnice";
        /// <summary>
        /// Attribute names for the six values of a row. UlozitCSV writes the same six values in the
        /// same order under the header W;H;p;d;h;j.
        /// </summary>
        private const string XML_Radek_SirkaBariery_W = "SIRKA-BARIERY";
        private const string XML_Radek_VyskaBariery_H = "VYSKA-BARIERY";
        private const string XML_Radek_PruhlednostBariery_p = "PRUHLEDNOST-BARIERY";
        private const string XML_Radek_Vzdalenost_d = "VZDALENOST-OD-BARIERY";
        private const string XML_Radek_ReferencniHladina_h = "REFERENCNI-HLADINA";
        private const string XML_Radek_ZastoupeniJehlicnanu_J = "POMER-JEHLICNANU";

        /// <summary>
        /// Desetinné separátory
        /// </summary>
        public static char[] DecimalSeparators;

        /// <summary>
        /// The constructor sets A and B to "0","0" and leaves BodD unset, and BodD is neither saved
        /// nor loaded by this class.
        /// </summary>
        private JedenBod _bodA;
        private JedenBod _bodB;
        private JedenBod _bodD;
        /// <summary>
        /// Bariera usazena v ose mezi bodem A a B;
        /// mezi bodem A a B tak existuje kolmice v bodě B;
        /// body A, B, D nemusejí být součástí větrné růžice, ale souřadný systém je dle bodů A a B.
        /// </summary>
        private bool _jeVlevo = true;
        /// <summary>
        /// Ruzice_8 holds the eight values that are saved and loaded. Ruzice_16 is rebuilt from it
        /// by SestavitRuzici_16 and is never written to a file.
        /// </summary>
        private VetrnaRuzice _ruzice_8;
        private VetrnaRuzice _ruzice_16;
        /// <summary>
        /// Exposed through HlavniVysec and VedlejsiVysec. This class only stores these values and
        /// does not save or load them.
        /// </summary>
        private double _hlavniVysec;
        private double _vedlejsiVysec;

        // vstupní data dle zadání
        public List<JedenRadekDat> VstupniRadkyDat = new List<JedenRadekDat>();

        // výsledky - pro každý směr jeden výsledek
        public List<JedenRadekVysledku> Vysledky_MaximalniSnizeni = new List<JedenRadekVysledku>();
        /// <summary>
        /// Both result lists hold one entry per input row at the same index, created by
        /// PridatRadekDat. The exports read result i for input row i.
        /// </summary>
        public List<JedenRadekVysledku> Vysledky_PrumerneSnizeni = new List<JedenRadekVysledku>();

        /// <summary>
        /// konstruktor
        /// </summary>
        public CelkovaData()
        {
            // klasický defaultní souřadný systém
            BodA = new JedenBod("0", "0");
            // Ruzice_8 stays null until Nacist, NacistCSV or its setter assigns it. Until then
            // Ulozit with azimuty true returns -1 and SestavitRuzici_16 throws.
            BodB = new JedenBod("0", "0");
        }

        /// <summary>
        /// Bod A
        /// </summary>
        public JedenBod BodA
        {
            set { _bodA = value; }
            get { return _bodA; }
        }

        /// <summary>
        /// Bod B
        /// </summary>
        public JedenBod BodB
        {
            set { _bodB = value; }
            get { return _bodB; }
        }

        /// <summary>
        /// Bod D
        /// </summary>
        public JedenBod BodD
        {
            set { _bodD = value; }
            get { return _bodD; }
        }

        /// <summary>
        /// Větrná růžice 8 - neřeší se (je v mene na správném místě - neotáčí se)
        /// </summary>
        public VetrnaRuzice Ruzice_8
        {
            set { _ruzice_8 = value; }
            get { return _ruzice_8; }
        }

        /// <summary>
        /// Větrná růžice 16 - výpočty - tou se otáčí
        /// </summary>
        public VetrnaRuzice Ruzice_16
        {
            // Replaced as a whole by SestavitRuzici_16, so a value assigned here is overwritten by
            // the next Nacist called with ruzice true.
            set { _ruzice_16 = value; }
            get { return _ruzice_16; }
        }

        /// <summary>
        /// Hlavní charakteristický úhel navetrné a záveterné straně
        /// </summary>
        public double HlavniVysec
        {
            set { _hlavniVysec = value; }
            get { return _hlavniVysec; }
        }

        /// <summary>
        /// Menší charakteristický úhel navetrné a záveterné straně
        /// </summary>
        public double VedlejsiVysec
        {
            set { _vedlejsiVysec = value; }
            get { return _vedlejsiVysec; }
        }

        /// <summary>
        /// clona je vlevo od linie AB paralelně 
        /// </summary>
        public bool JeVlevo
        {
            // Saved as the text VLEVO or VPRAVO. On load, any text other than VLEVO makes this
            // false.
            set { _jeVlevo = value; }
            get { return _jeVlevo; }
        }

        /// <summary>
        /// Nastavení defaultní dekadického oddělovače
        /// </summary>
        /// <param name="decimalSeparators"></param>
        public static void SetDecimalSeparators(char[] decimalSeparators)
        {
            // The array is copied element by element, so later changes to the caller's array do
            // not affect the separators, and a null argument throws. Only element 0 is used by the
            // replace methods.
            DecimalSeparators = new char[decimalSeparators.Length];
            for (int i = 0; i < DecimalSeparators.Length; ++i)
            {
                DecimalSeparators[i] = decimalSeparators[i];
            }
        }


        /// <summary>
        /// Pokud by na vstupu byly bordelárny ...
        /// </summary>
        /// <param name="decimalSeparators"></param>
        /// <returns></returns>
        public static string ReplaceDecimalSeparators(string nahradit, char[] decimalSeparators)
        {
            // Both comma and dot become the first given separator. For example, "1.5" and "1,5"
            // both become "1,5" when the first separator is a comma. An empty array throws
            // IndexOutOfRangeException.
            nahradit = nahradit.Replace(",", decimalSeparators[0].ToString());
            nahradit = nahradit.Replace(".", decimalSeparators[0].ToString());
            return nahradit;
        }


        /// <summary>
        /// Same replacement, but using the static DecimalSeparators, which SetDecimalSeparators
        /// must already have set with at least one character. An empty string becomes "0", so empty
        /// input fields parse as zero.
        /// </summary>
        public static string ReplaceDecimalSeparators(string nahradit)
        {
            nahradit = nahradit.Replace(",", DecimalSeparators[0].ToString());
            nahradit = nahradit.Replace(".", DecimalSeparators[0].ToString());

            if (string.IsNullOrEmpty(nahradit))
            {
                nahradit = "0";
            }
            return nahradit;
        }


        public static double Prevod(string hodnota)
        {
            double vrat = 0;
            try
            {
                hodnota = ReplaceDecimalSeparators(hodnota);
                vrat = Convert.ToDouble(hodnota);
            }
            catch
            {
                vrat = 0;
            }
            return vrat;
        }



        /// <summary>
        /// Writes the whole state as XML and returns 1, or -1 on any exception, for example an
        /// unwritable file or a null Ruzice_8 with azimuty true. Points, barrier side and rose are
        /// written only when azimuty is true, and input rows are always written. Results are never
        /// saved.
        /// </summary>
        public int Ulozit(string soubor, bool azimuty)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // An empty root element is written and closed first, so the file exists and
                // doc.Load has a valid document to build on.
                XmlTextWriter writer = new XmlTextWriter(soubor, Encoding.UTF8);
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();
                writer.WriteStartElement(XML_ZelenaBariera);
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();
                writer.Close();
                doc.Load(soubor);

                XmlNode hlavicka = null;
                // Finds the root just written, to serve as parent of every new node. The removal
                // loop empties it, although a freshly written root has no children.
                foreach (XmlNode node in doc.ChildNodes)
                {
                    if (node.LocalName == XML_ZelenaBariera)
                    {
                        hlavicka = node;
                        while (node.ChildNodes.Count > 0)
                        {
                            doc.DocumentElement.RemoveChild(node.ChildNodes[0]);
                        }
                    }
                }

                XmlNode subNodeRadek = null;
                XmlAttribute atribut = null;

                if (azimuty)
                {
                    XmlNode subNodeBodA = doc.CreateNode(XmlNodeType.Element, XML_BodA, null);
                    atribut = doc.CreateAttribute(XML_Souradnice);
                    atribut.Value = this.BodA.SouradniceBoduString();
                    subNodeBodA.Attributes.Append(atribut);
                    hlavicka.AppendChild(subNodeBodA);

                    XmlNode subNodeBodB = doc.CreateNode(XmlNodeType.Element, XML_BodB, null);
                    atribut = doc.CreateAttribute(XML_Souradnice);
                    atribut.Value = this.BodB.SouradniceBoduString();
                    subNodeBodB.Attributes.Append(atribut);
                    hlavicka.AppendChild(subNodeBodB);

                    XmlNode subNodeBariera = doc.CreateNode(XmlNodeType.Element, XML_Bariera, null);
                    atribut = doc.CreateAttribute(XML_Umisteni);
                    if (this.JeVlevo) atribut.Value = "VLEVO"; else atribut.Value = "VPRAVO";
                    subNodeBariera.Attributes.Append(atribut);
                    hlavicka.AppendChild(subNodeBariera);

                    // The direction values are written with ToString, so their text follows the
                    // current culture. Appending this node to hlavicka before its last five
                    // attributes are set still works, because AppendChild inserts the node object
                    // itself.
                    XmlNode subNodeRuzice = doc.CreateNode(XmlNodeType.Element, XML_Ruzice, null);

                    atribut = doc.CreateAttribute(XML_Ruzice_S);
                    atribut.Value = this.Ruzice_8.SmerS.ToString();
                    subNodeRuzice.Attributes.Append(atribut);
                    atribut = doc.CreateAttribute(XML_Ruzice_SV);
                    atribut.Value = this.Ruzice_8.SmerSV.ToString();
                    subNodeRuzice.Attributes.Append(atribut);
                    atribut = doc.CreateAttribute(XML_Ruzice_V);
                    atribut.Value = this.Ruzice_8.SmerV.ToString();
                    subNodeRuzice.Attributes.Append(atribut);
                    hlavicka.AppendChild(subNodeRuzice);

                    atribut = doc.CreateAttribute(XML_Ruzice_JV);
                    atribut.Value = this.Ruzice_8.SmerJV.ToString();
                    subNodeRuzice.Attributes.Append(atribut);
                    atribut = doc.CreateAttribute(XML_Ruzice_J);
                    atribut.Value = this.Ruzice_8.SmerJ.ToString();
                    subNodeRuzice.Attributes.Append(atribut);
                    atribut = doc.CreateAttribute(XML_Ruzice_JZ);
                    atribut.Value = this.Ruzice_8.SmerJZ.ToString();
                    subNodeRuzice.Attributes.Append(atribut);
                    atribut = doc.CreateAttribute(XML_Ruzice_Z);
                    atribut.Value = this.Ruzice_8.SmerZ.ToString();
                    subNodeRuzice.Attributes.Append(atribut);
                    atribut = doc.CreateAttribute(XML_Ruzice_SZ);
                    atribut.Value = this.Ruzice_8.SmerSZ.ToString();
                    subNodeRuzice.Attributes.Append(atribut);
                }

                // Each row becomes an element named with its list index, carrying six attributes
                // formatted with ToString in the current culture.
                for (int i = 0; i < VstupniRadkyDat.Count; ++i)
                {
                    subNodeRadek = doc.CreateNode(XmlNodeType.Element, XML_Radek + i, null);

                    atribut = doc.CreateAttribute(XML_Radek_SirkaBariery_W);
                    atribut.Value = VstupniRadkyDat[i].SirkaBariery_W.ToString();
                    subNodeRadek.Attributes.Append(atribut);

                    atribut = doc.CreateAttribute(XML_Radek_VyskaBariery_H);
                    atribut.Value = VstupniRadkyDat[i].VyskaBariery_H.ToString();
                    subNodeRadek.Attributes.Append(atribut);

                    atribut = doc.CreateAttribute(XML_Radek_PruhlednostBariery_p);
                    atribut.Value = VstupniRadkyDat[i].PruhlednostBariery_p.ToString();
                    subNodeRadek.Attributes.Append(atribut);

                    atribut = doc.CreateAttribute(XML_Radek_Vzdalenost_d);
                    atribut.Value = VstupniRadkyDat[i].Vzdalenost_d.ToString();
                    subNodeRadek.Attributes.Append(atribut);

                    atribut = doc.CreateAttribute(XML_Radek_ReferencniHladina_h);
                    atribut.Value = VstupniRadkyDat[i].ReferencniHladina_h.ToString();
                    subNodeRadek.Attributes.Append(atribut);

                    atribut = doc.CreateAttribute(XML_Radek_ZastoupeniJehlicnanu_J);
                    atribut.Value = VstupniRadkyDat[i].ZastoupeniJehlicnanu_J.ToString();
                    subNodeRadek.Attributes.Append(atribut);

                    hlavicka.AppendChild(subNodeRadek);
                }
                // Saving overwrites the file that held only the empty root.
                doc.Save(soubor);
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Uloží vstupní řádky dat do CSV
        /// </summary>
        /// <param name="soubor"></param>
        /// <returns></returns>
        public int UlozitCSV(string soubor)
        {
            // Creates or truncates the file. Errors opening it are not caught here and reach the
            // caller. A failing WriteLine returns -1 and leaves the file partly written.
            using (StreamWriter writer = new StreamWriter(new FileStream(soubor, FileMode.Create, FileAccess.ReadWrite), Encoding.Default))
            {
                string vyslednyRadek = "W;H;p;d;h;j";
                writer.WriteLine(vyslednyRadek);
                for (int i = 0; i < VstupniRadkyDat.Count; ++i)
                {
                    // Values are joined with ';' using their default string form, so the decimal
                    // mark follows the current culture. NacistCSV reads such a line back field by
                    // field in this order.
                    vyslednyRadek = VstupniRadkyDat[i].SirkaBariery_W + ";" +
                                    VstupniRadkyDat[i].VyskaBariery_H + ";" +
                                    VstupniRadkyDat[i].PruhlednostBariery_p + ";" +
                                    VstupniRadkyDat[i].Vzdalenost_d + ";" +
                                    VstupniRadkyDat[i].ReferencniHladina_h + ";" +
                                    VstupniRadkyDat[i].ZastoupeniJehlicnanu_J;

                    try
                    {
                        writer.WriteLine(vyslednyRadek);
                    }
                    catch (Exception)
                    {
                        return -1;
                    }
                }

                writer.Flush();
                writer.Close();
            }
            return 1;
        }

        /// <summary>
        /// Loads a file written by Ulozit and returns 1 on success, including when the file does
        /// not exist, or -1 on any exception. When ruzice is true, the 16-direction rose is rebuilt
        /// afterwards from whatever Ruzice_8 then holds, also when no file was found.
        /// </summary>
        public int Nacist(string soubor, bool ruzice)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // With XmlResolver set to null, Load does not fetch external resources such as a
                // referenced DTD.
                doc.XmlResolver = null;
                if (File.Exists(soubor))
                {
                    doc.Load(soubor);

                    // These eight strings first collect the rose values and are then reused for
                    // the six row values. An attribute absent from an element therefore keeps the
                    // text read from the previous element, or the empty string if there was none.
                    string s = "";
                    string sv = "";
                    string v = "";
                    string jv = "";
                    string j = "";
                    string jz = "";
                    string z = "";
                    string sz = "";


                    // Existing rows, results and rose are reset only after the file has been
                    // parsed as XML. An exception after this point returns -1 with the object
                    // partly filled.
                    VstupniRadkyDat.Clear();
                    Vysledky_MaximalniSnizeni.Clear();
                    Vysledky_PrumerneSnizeni.Clear();
                    // The rose starts from empty strings, so a file without a VETRNA-RUZICE
                    // element, such as one saved with azimuty false, ends with this empty rose.
                    Ruzice_8 = new VetrnaRuzice(s, sv, v, jv, j, jz, z, sz);

                    #region xml document
                    foreach (XmlNode node in doc.ChildNodes)
                    {
                        if (node.LocalName == XML_ZelenaBariera)
                        {
                            // rozparsování uloženého XML - generické
                            foreach (XmlNode subNode in node.ChildNodes)
                            {
                                // Each child is tested against every known name. Unknown elements,
                                // and point or barrier elements missing their attribute, are
                                // ignored and leave the current value in place.
                                if (subNode.LocalName == XML_BodA && subNode.Attributes[XML_Souradnice] != null)
                                {
                                    string souradnice = subNode.Attributes[XML_Souradnice].Value;
                                    BodA = JedenBod.ParsovatBod(souradnice);
                                }

                                if (subNode.LocalName == XML_BodB && subNode.Attributes[XML_Souradnice] != null)
                                {
                                    string souradnice = subNode.Attributes[XML_Souradnice].Value;
                                    BodB = JedenBod.ParsovatBod(souradnice);
                                }

                                if (subNode.LocalName == XML_Bariera && subNode.Attributes[XML_Umisteni] != null)
                                {
                                    string umisteni = subNode.Attributes[XML_Umisteni].Value;
                                    this.JeVlevo = umisteni == "VLEVO";
                                }

                                if (subNode.LocalName == XML_Ruzice)
                                {
                                    if (subNode.Attributes[XML_Ruzice_S] != null)
                                    {
                                        s = subNode.Attributes[XML_Ruzice_S].Value;
                                    }
                                    if (subNode.Attributes[XML_Ruzice_SV] != null)
                                    {
                                        sv = subNode.Attributes[XML_Ruzice_SV].Value;
                                    }
                                    if (subNode.Attributes[XML_Ruzice_V] != null)
                                    {
                                        v = subNode.Attributes[XML_Ruzice_V].Value;
                                    }
                                    if (subNode.Attributes[XML_Ruzice_JV] != null)
                                    {
                                        jv = subNode.Attributes[XML_Ruzice_JV].Value;
                                    }
                                    if (subNode.Attributes[XML_Ruzice_J] != null)
                                    {
                                        j = subNode.Attributes[XML_Ruzice_J].Value;
                                    }
                                    if (subNode.Attributes[XML_Ruzice_JZ] != null)
                                    {
                                        jz = subNode.Attributes[XML_Ruzice_JZ].Value;
                                    }
                                    if (subNode.Attributes[XML_Ruzice_Z] != null)
                                    {
                                        z = subNode.Attributes[XML_Ruzice_Z].Value;
                                    }
                                    if (subNode.Attributes[XML_Ruzice_SZ] != null)
                                    {
                                        sz = subNode.Attributes[XML_Ruzice_SZ].Value;
                                    }

                                    // The rose is built only after all eight attributes of the
                                    // element have been read. Missing attributes keep their
                                    // previous text.
                                    Ruzice_8 = new VetrnaRuzice(s, sv, v, jv, j, jz, z, sz);
                                }

                                if (subNode.LocalName.IndexOf(XML_Radek) > -1)
                                {
                                    if (subNode.Attributes[XML_Radek_SirkaBariery_W] != null)
                                    {
                                        s = subNode.Attributes[XML_Radek_SirkaBariery_W].Value;
                                    }
                                    if (subNode.Attributes[XML_Radek_VyskaBariery_H] != null)
                                    {
                                        sv = subNode.Attributes[XML_Radek_VyskaBariery_H].Value;
                                    }
                                    if (subNode.Attributes[XML_Radek_PruhlednostBariery_p] != null)
                                    {
                                        v = subNode.Attributes[XML_Radek_PruhlednostBariery_p].Value;
                                    }
                                    if (subNode.Attributes[XML_Radek_Vzdalenost_d] != null)
                                    {
                                        jv = subNode.Attributes[XML_Radek_Vzdalenost_d].Value;
                                    }
                                    if (subNode.Attributes[XML_Radek_ReferencniHladina_h] != null)
                                    {
                                        j = subNode.Attributes[XML_Radek_ReferencniHladina_h].Value;
                                    }
                                    if (subNode.Attributes[XML_Radek_ZastoupeniJehlicnanu_J] != null)
                                    {
                                        jz = subNode.Attributes[XML_Radek_ZastoupeniJehlicnanu_J].Value;
                                    }

                                    // Rows go through PridatRadekDat so that each one gets its two
                                    // linked result rows.
                                    PridatRadekDat(new JedenRadekDat(s, sv, v, jv, j, jz));
                                }
                            }
                        }



                    }
                    #endregion
                }
                if (ruzice == true)
                {
                    SestavitRuzici_16();
                }
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Replaces the input rows with those of a semicolon-separated file whose first line is a
        /// header. Returns 1 on success and -1 on any exception.
        /// </summary>
        public int NacistCSV(string soubor)
        {
            try
            {
                string[] rozparsovano;

                using (StreamReader reader = new StreamReader(soubor, Encoding.Default))
                {
                    try
                    {

                        string s;
                        // stará data se smažou, až když se načtou všechny řádky
                        List<JedenRadekDat> nacteneRadky = new List<JedenRadekDat>();

                        // hlavička
                        s = reader.ReadLine();
                        // The header is read and split, but its content is not checked. An empty
                        // file makes ReadLine return null here, so Split throws and the method
                        // returns -1.
                        rozparsovano = s.Split(";".ToCharArray());

                        while ((s = reader.ReadLine()) != null)
                        {
                            if (s.Trim().Length == 0) continue; // prázdný řádek
                            // Each non-blank line needs at least six fields in the order
                            // W;H;p;d;h;j, and fields beyond the sixth are ignored. A shorter line
                            // throws, and because old data is cleared only after the loop, the
                            // previous rows stay untouched.
                            rozparsovano = s.Split(";".ToCharArray());
                            nacteneRadky.Add(new JedenRadekDat(rozparsovano[0], 
                                                             rozparsovano[1], 
                                                             rozparsovano[2], 
                                                             rozparsovano[3], 
                                                             rozparsovano[4], 
                                                             rozparsovano[5]));
                        }

                        VstupniRadkyDat.Clear();
                        Vysledky_MaximalniSnizeni.Clear();
                        Vysledky_PrumerneSnizeni.Clear();
                        // The rose is reset to empty strings and Ruzice_16 is not rebuilt, since
                        // the CSV carries no rose.
                        Ruzice_8 = new VetrnaRuzice("", "", "", "", "", "", "", "");
                        nacteneRadky.ForEach(PridatRadekDat);
                    }
                    catch (Exception)
                    {
                        // liší se v podstatě jen návratovou hodnotou
                        return -1;
                    }
                    finally
                    {
                        reader.Close();
                    }
                }
                return 1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Derives the 16-direction rose from Ruzice_8, rounding to three decimals. Each of the
        /// eight main directions gets half its value, and each intermediate direction gets half of
        /// each neighbour's halved value. For S = 10 and SV = 6 this gives S = 5, SV = 3 and SSV =
        /// 2.5 + 1.5 = 4. Each halved value feeds two intermediates at one half, so the sixteen
        /// values sum to the eight-direction total, apart from rounding.
        /// </summary>
        public void SestavitRuzici_16()
        {
            _ruzice_16 = new VetrnaRuzice();

            _ruzice_16.SmerS = Math.Round(_ruzice_8.SmerS / 2, 3);
            _ruzice_16.SmerSV = Math.Round(_ruzice_8.SmerSV / 2, 3);
            _ruzice_16.SmerV = Math.Round(_ruzice_8.SmerV / 2, 3);
            _ruzice_16.SmerJV = Math.Round(_ruzice_8.SmerJV / 2, 3);
            _ruzice_16.SmerJ = Math.Round(_ruzice_8.SmerJ / 2, 3);
            _ruzice_16.SmerJZ = Math.Round(_ruzice_8.SmerJZ / 2, 3);
            _ruzice_16.SmerZ = Math.Round(_ruzice_8.SmerZ / 2, 3);
            _ruzice_16.SmerSZ = Math.Round(_ruzice_8.SmerSZ / 2, 3);
            // Intermediates read the halved values already stored in _ruzice_16, so these lines
            // must follow the eight main assignments.
            _ruzice_16.SmerSSV = Math.Round((_ruzice_16.SmerS / 2) 
                                          + (_ruzice_16.SmerSV / 2), 3);
            _ruzice_16.SmerVSV = Math.Round((_ruzice_16.SmerSV / 2) 
                                          + (_ruzice_16.SmerV / 2), 3);
            _ruzice_16.SmerVVJ = Math.Round((_ruzice_16.SmerV / 2) 
                                          + (_ruzice_16.SmerJV / 2), 3);
            _ruzice_16.SmerJJV = Math.Round((_ruzice_16.SmerJV / 2) 
                                          + (_ruzice_16.SmerJ / 2), 3);
            _ruzice_16.SmerJZJ = Math.Round((_ruzice_16.SmerJ / 2) 
                                          + (_ruzice_16.SmerJZ / 2), 3);
            _ruzice_16.SmerZZJ = Math.Round((_ruzice_16.SmerJZ / 2) 
                                          + (_ruzice_16.SmerZ / 2), 3);
            _ruzice_16.SmerZSZ = Math.Round((_ruzice_16.SmerZ / 2) 
                                          + (_ruzice_16.SmerSZ / 2), 3);
            // The last intermediate wraps around from SZ back to S, closing the circle.
            _ruzice_16.SmerSSZ = Math.Round((_ruzice_16.SmerSZ / 2) 
                                          + (_ruzice_16.SmerS / 2), 3);
        }

        /// <summary>
        /// Adds the row and creates its maximum and average result rows, linking each back through
        /// OdkazMaxSnizeni and OdkazPrumSnizeni. All three go to the end of their lists, so row i
        /// and its results stay at index i.
        /// </summary>
        public void PridatRadekDat(JedenRadekDat novy)
        {
            this.VstupniRadkyDat.Add(novy);


            JedenRadekVysledku maxSnizeni = new JedenRadekVysledku(novy);
            novy.OdkazMaxSnizeni = maxSnizeni;
            this.Vysledky_MaximalniSnizeni.Add(maxSnizeni);

            JedenRadekVysledku prumSnizeni = new JedenRadekVysledku(novy);
            novy.OdkazPrumSnizeni = prumSnizeni;
            this.Vysledky_PrumerneSnizeni.Add(prumSnizeni);
        }

        public void PridatRadekDat(string sirkaBariery_W,
                                   string vyskaBariery_H,
                                   string pruhlednostBariery_p,
                                   string vzdalenost_d,
                                   string referencniHladina_h,
                                   string zastoupeniJehlicnanu_j)
        {
            // Wraps the six text values in a JedenRadekDat and adds it together with its result
            // rows.
            JedenRadekDat novy = new JedenRadekDat(sirkaBariery_W,
                                                   vyskaBariery_H,
                                                   pruhlednostBariery_p,
                                                   vzdalenost_d,
                                                   referencniHladina_h,
                                                   zastoupeniJehlicnanu_j);
            PridatRadekDat(novy);
        }

        /// <summary>
        /// Removes each given object from its own list and skips null arguments, and an object not
        /// in its list is left alone by List.Remove. Passing the row together with both result rows
        /// it links to keeps the three lists index-aligned.
        /// </summary>
        public void SmazatRadekDat(JedenRadekDat smazatVstup,
                                   JedenRadekVysledku smazatMax,
                                   JedenRadekVysledku smazatPrum)
        {
            if (smazatVstup != null)
            {
                VstupniRadkyDat.Remove(smazatVstup);
            }
            if (smazatMax != null)
            {
                Vysledky_MaximalniSnizeni.Remove(smazatMax);
            }
            if (smazatPrum != null)
            {
                Vysledky_PrumerneSnizeni.Remove(smazatPrum);
            }
        }

        /// <summary>
        /// Uložení výsledků do CSV souboru
        /// </summary>
        /// <param name="azimuty"></param>
        /// <returns></returns>
        public int UlozitVysledkyDoCSV(string soubor, bool azimuty)
        {
            // Writes one line per input row with the four maximum results and, when azimuty is
            // true, the four average results. A result list shorter than the input list yields x
            // placeholders for the missing rows. Returns 1, or -1 if a write fails. Errors opening
            // the file reach the caller.
            using (StreamWriter writer = new StreamWriter(new FileStream(soubor, FileMode.Create, FileAccess.ReadWrite), Encoding.Default))
            {
                string vyslednyRadek;
                vyslednyRadek = "PM75-Max;PM10-Max;PM2.5-Max;BaP-Max;PM75-Prum;PM10-Prum;PM2.5-Prum;BaP-Prum";
                if (azimuty == false)
                {
                    vyslednyRadek = "PM75;PM10;PM2.5;BaP";
                }
                writer.WriteLine(vyslednyRadek);
                for (int i = 0; i < VstupniRadkyDat.Count; ++i)
                {
                    vyslednyRadek = "";
                    try
                    {
                        if (i < Vysledky_MaximalniSnizeni.Count)
                        {
                            vyslednyRadek += Vysledky_MaximalniSnizeni[i].PM_75 + ";" +
                                             Vysledky_MaximalniSnizeni[i].PM_10 + ";" +
                                             Vysledky_MaximalniSnizeni[i].PM_25 + ";" +
                                             Vysledky_MaximalniSnizeni[i].BaP + ";";
                        }
                        else
                        {
                            vyslednyRadek += "x;x;x;x;";
                        }

                        if (azimuty == true)
                        {
                            if (i < Vysledky_PrumerneSnizeni.Count)
                            {
                                vyslednyRadek += Vysledky_PrumerneSnizeni[i].PM_75 + ";" +
                                                 Vysledky_PrumerneSnizeni[i].PM_10 + ";" +
                                                 Vysledky_PrumerneSnizeni[i].PM_25 + ";" +
                                                 Vysledky_PrumerneSnizeni[i].BaP + ";";
                            }
                            else
                            {
                                vyslednyRadek += "x;x;x;x;";
                            }
                        }
                        // Every group ends with ';', so for example "1;2;3;4;" becomes "1;2;3;4".
                        vyslednyRadek = vyslednyRadek.Substring(0, vyslednyRadek.Length - 1); // odstranění středníku na konci

                        writer.WriteLine(vyslednyRadek);
                    }
                    catch (Exception)
                    {
                        return -1;
                    }
                }


                writer.Flush();
                writer.Close();
            }
            return 1;
        }

        /// <summary>
        /// Uložení výsledků XML souboru ve znejmenovaném XML souboru (většinu kancelářského software spolkne)
        /// </summary>
        /// <param name="azimuty"></param>
        /// <returns></returns>
        public int UlozitVysledkyDoXML(string soubor, bool azimuty)
        {
            StreamWriter xml;
            // Writes a SpreadsheetML workbook by hand: one worksheet with a header row and one row
            // per input row, with every cell typed as String.
            xml = new StreamWriter(soubor, false, Encoding.UTF8);
            try
            {
            xml.WriteLine("<?xml version=\"1.0\"?>");
            xml.WriteLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            string nazev;
            nazev = "zelená bariéra - výsledky";

            // název záložky v excelu
            xml.WriteLine("<Worksheet ss:Name=\"" + nazev + "\">");


            xml.WriteLine("<Table>");
            xml.WriteLine("<Row>");

            if (azimuty == true)
            {
                xml.WriteLine("<Cell><Data ss:Type=\"String\">PM75-Max</Data></Cell>");
                xml.WriteLine("<Cell><Data ss:Type=\"String\">PM10-Max</Data></Cell>");
                xml.WriteLine("<Cell><Data ss:Type=\"String\">PM2.5-Max</Data></Cell>");
                xml.WriteLine("<Cell><Data ss:Type=\"String\">BaP-Max</Data></Cell>");

                xml.WriteLine("<Cell><Data ss:Type=\"String\">PM75-Prum</Data></Cell>");
                xml.WriteLine("<Cell><Data ss:Type=\"String\">PM10-Prum</Data></Cell>");
                xml.WriteLine("<Cell><Data ss:Type=\"String\">PM2.5-Prum</Data></Cell>");
                xml.WriteLine("<Cell><Data ss:Type=\"String\">BaP-Prum</Data></Cell>");
            }
            else
            {
                xml.WriteLine("<Cell><Data ss:Type=\"String\">PM75</Data></Cell>");
                xml.WriteLine("<Cell><Data ss:Type=\"String\">PM10</Data></Cell>");
                xml.WriteLine("<Cell><Data ss:Type=\"String\">PM2.5</Data></Cell>");
                xml.WriteLine("<Cell><Data ss:Type=\"String\">BaP</Data></Cell>");
            }
            xml.WriteLine("</Row>");

            // Results are read by the input row index without a length check, so both result lists
            // must hold at least as many entries as VstupniRadkyDat. Otherwise the exception
            // reaches the caller after a partial file has been written.
            for (int i = 0; i < VstupniRadkyDat.Count; ++i)
            {

                xml.WriteLine("<Row>");


                // Numbers are inserted with their default string form, so the decimal mark in each
                // cell follows the current culture.
                xml.WriteLine("<Cell><Data ss:Type=\"String\">" + Vysledky_MaximalniSnizeni[i].PM_75 + "</Data></Cell>");
                xml.WriteLine("<Cell><Data ss:Type=\"String\">" + Vysledky_MaximalniSnizeni[i].PM_10 + "</Data></Cell>");
                xml.WriteLine("<Cell><Data ss:Type=\"String\">" + Vysledky_MaximalniSnizeni[i].PM_25 + "</Data></Cell>");
                xml.WriteLine("<Cell><Data ss:Type=\"String\">" + Vysledky_MaximalniSnizeni[i].BaP + "</Data></Cell>");

                if (azimuty == true)
                {
                    xml.WriteLine("<Cell><Data ss:Type=\"String\">" + Vysledky_PrumerneSnizeni[i].PM_75 + "</Data></Cell>");
                    xml.WriteLine("<Cell><Data ss:Type=\"String\">" + Vysledky_PrumerneSnizeni[i].PM_10 + "</Data></Cell>");
                    xml.WriteLine("<Cell><Data ss:Type=\"String\">" + Vysledky_PrumerneSnizeni[i].PM_25 + "</Data></Cell>");
                    xml.WriteLine("<Cell><Data ss:Type=\"String\">" + Vysledky_PrumerneSnizeni[i].BaP + "</Data></Cell>");
                }

                xml.WriteLine("</Row>");
            }


            xml.WriteLine("</Table>");
            xml.WriteLine("</Worksheet>");
            xml.WriteLine("</Workbook>");
            }
            finally
            {
                // soubor se zavře i při chybě
                xml.Close();
            }

            // Returns 1 whenever writing finishes, since this method has no -1 path. Failures
            // surface only as exceptions.
            return 1;
        }

    }
}
