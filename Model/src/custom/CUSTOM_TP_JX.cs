/*
 * Holds eight text values for one record with plain get and set, and every field starts null.
 * Nothing checks _fpqh and _fpzh against each other, so no rule about their order or range is
 * enforced here; any such check belongs to the code that fills the record.
 */
namespace Model.custom
{
    public class CUSTOM_TP_JX
    {
        private string _fpdm;
        private string _fpqh;
        private string _fpzh;
        private string _bz;

        /// <summary>
        /// These four match the names and types of the last four fields in CUSTOM_FPSL but are
        /// stored separately, so values set on one object never show up on the other.
        /// </summary>
        private string _sqzt;
        private string _sqrq;
        private string _jjyy;
        private string _jjrq;

        public string FPDM
        {
            get { return _fpdm; }
            set { _fpdm = value; }
        }

        public string FPQH
        {
            get { return _fpqh; }
            set { _fpqh = value; }
        }
        public string FPZH
        {
            get { return _fpzh; }
            set { _fpzh = value; }
        }

        public string BZ
        {
            get { return _bz; }
            set { _bz = value; }
        }

        public string SQZT
        {
            get { return _sqzt; }
            set { _sqzt = value; }
        }
        public string SQRQ
        {
            get { return _sqrq; }
            set { _sqrq = value; }
        }

        public string JJYY
        {
            get { return _jjyy; }
            set { _jjyy = value; }
        }
        public string JJRQ
        {
            get { return _jjrq; }
            set { _jjrq = value; }
        }
    }
}
