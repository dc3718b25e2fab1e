/*
 * Holds four text values for one record and nothing else. The constructor sets each one to an
 * empty string, so a fresh instance returns "" rather than null until a caller assigns null. Fpzs
 * is kept as text, so any numeric value it holds must be parsed before use.
 */
using System.Xml.Serialization;

namespace Model
{
    public class Fpjxx
    {
        private string fpzlbm;
        private string fpdm;
        private string fpqshm;
        private string fpzs;

        public Fpjxx()
        {
            fpzlbm = "";
            fpdm = "";
            fpqshm = "";
            fpzs = "";
        }

        public string Fpzlbm
        {
            get { return fpzlbm; }
            set { fpzlbm = value; }
        }

        public string Fpdm
        {
            get { return fpdm; }
            set { fpdm = value; }
        }

        public string Fpqshm
        {
            get { return fpqshm; }
            set { fpqshm = value; }
        }

        public string Fpzs
        {
            get { return fpzs; }
            set { fpzs = value; }
        }
    }
}
