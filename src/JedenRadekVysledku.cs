/*
 * Holds four reduction values for one row plus a link back to the input row they belong to.
 * JedenRadekDat.Vypocist fills them, already rounded to one decimal, through its OdkazMaxSnizeni
 * and OdkazPrumSnizeni references.
 */
namespace AlriMex
{
    public class JedenRadekVysledku
    {
         private double _PM_75;
         private double _PM_10 ;
         private double _PM_25 ;
         private double _BaP   ;

        JedenRadekDat _odkazNaVstupniData;

        #region Vlastnosti
        public double PM_75
        {
            get { return _PM_75; }
            set { _PM_75 = value; }
        }

        public double PM_10
        {
            get { return _PM_10; }
            set { _PM_10 = value; }
        }
        
        public double PM_25
        {
            get { return _PM_25; }
            set { _PM_25 = value; }
        }

        public double BaP
        {
            get { return _BaP; }
            set { _BaP = value; }
        }       

        public JedenRadekDat OdkazNaVstupniData 
                           { get { return _odkazNaVstupniData; } set { _odkazNaVstupniData = value; } }

        #endregion


      public void Vypocist(JedenRadekDat data)
      {
            Vypocty.listnate(data.Vzdalenost_d, data.VyskaBariery_H, data.SirkaBariery_W);
      }

      /// <summary>
      /// Only stores the link; all four values stay zero until JedenRadekDat.Vypocist writes them.
      /// </summary>
      public JedenRadekVysledku(JedenRadekDat odkaz)
      {
          _odkazNaVstupniData = odkaz;
      }

    }
}
