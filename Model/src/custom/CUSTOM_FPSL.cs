/*
 * Holds seven text values for one record, with no logic and only the implicit constructor. Every
 * field starts null, so each getter returns null until its setter is called.
 */
namespace Model.custom
{
    public class CUSTOM_FPSL
    {
        private string _fpdmlb;
        private string _fpslfs;
        private string _bz;

        /// <summary>
        /// _sqzt, _sqrq, _jjyy and _jjrq repeat, field for field, four fields kept in CUSTOM_TP_JX,
        /// but the two classes share no base type, so a change to one leaves the other as it is.
        /// </summary>
        private string _sqzt;
        private string _sqrq;
        private string _jjyy;
        private string _jjrq;

        public string FPDMLB
        {
            get { return _fpdmlb; }
            set { _fpdmlb = value; }
        }
        public string FPSLFS
        {
            get { return _fpslfs; }
            set { _fpslfs = value; }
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
