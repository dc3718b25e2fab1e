/*
 * Holds three text values for one record with plain get and set. All of them start null, and
 * _jsyjje is text, so any numeric use needs parsing first.
 */
namespace Model.custom
{
    public class CUSTOM_CDEBS
    {
        private string _zsxmdm;
        private string _zspmdm;
        private string _jsyjje;
        public string Zsxmdm
        {
            get { return _zsxmdm; }
            set { _zsxmdm = value; }
        }
        public string Zspmdm
        {
            get { return _zspmdm; }
            set { _zspmdm = value; }
        }
        public string Jsyjje
        {
            get { return _jsyjje; }
            set { _jsyjje = value; }
        }
    }
}
