/*
 * Holds one record of settable values with get and set only: text codes, labels and flags, plus
 * decimal values, with nothing computed from anything else. The [Serializable] mark lets the
 * runtime's serialization copy every private field, including the preset flags. The public
 * parameterless constructor lets a caller or serializer build an empty instance and fill it
 * property by property. Only _gdsbz, _kbchbz and _yxbz start with text. The other string fields
 * start null, and the decimal fields start at zero.
 */
using System;
using System.Xml.Serialization;

namespace Model
{
    [Serializable]
    public class BM_WLFP_FPDMLB
    {
        private string _fpdmlb;
        private string _fpzl_dm;
        private string _fp_dm;
        private string _fpdmmc;
        /// <summary>
        /// The decimal fields need no initializer: each starts at 0m, so an unset value reads as
        /// zero rather than null.
        /// </summary>
        private decimal _fpdm_ndqswz;
        private decimal _fpdm_ndcd;
        private decimal _phcd;
        /// <summary>
        /// Starts as "0" rather than null, so a new instance already carries this value as text;
        /// comparisons against it are string comparisons, not numeric ones.
        /// </summary>
        private string _gdsbz = "0";
        private decimal _dzkpxe;
        private decimal _ykpxe;
        private decimal _chkpxe;
        private decimal _hckpxe;
        /// <summary>
        /// Starts as "1" and, like _yxbz below starting as "Y", changes only through its setter;
        /// nothing here checks that later values stay within any set of codes.
        /// </summary>
        private string _kbchbz = "1";
        private string _yxbz = "Y";
        /// <summary>
        /// Left null, unlike the preset fields above, so readers of BZ must allow for null.
        /// </summary>
        private string _bz;

        /// <summary>
        /// The field initializers above run before this empty body, so the three preset strings are
        /// already in place when it returns.
        /// </summary>
        public BM_WLFP_FPDMLB() { }

        public string FPDMLB
        {
            get { return _fpdmlb; }
            set { _fpdmlb = value; }
        }

        public string FPZL_DM
        {
            get { return _fpzl_dm; }
            set { _fpzl_dm = value; }
        }

        public string FP_DM
        {
            get { return _fp_dm; }
            set { _fp_dm = value; }
        }

        public string FPDMMC
        {
            get { return _fpdmmc; }
            set { _fpdmmc = value; }
        }

        public decimal FPDM_NDQSWZ
        {
            get { return _fpdm_ndqswz; }
            set { _fpdm_ndqswz = value; }
        }

        public decimal FPDM_NDCD
        {
            get { return _fpdm_ndcd; }
            set { _fpdm_ndcd = value; }
        }
        public decimal PHCD
        {
            get { return _phcd; }
            set { _phcd = value; }
        }

        public string GDSBZ
        {
            get { return _gdsbz; }
            set { _gdsbz = value; }
        }

        public decimal DZKPXE
        {
            get { return _dzkpxe; }
            set { _dzkpxe = value; }
        }
        public decimal YKPXE
        {
            get { return _ykpxe; }
            set { _ykpxe = value; }
        }
        public decimal CHKPXE
        {
            get { return _chkpxe; }
            set { _chkpxe = value; }
        }
        public decimal HCKPXE
        {
            get { return _hckpxe; }
            set { _hckpxe = value; }
        }
        public string KBCHBZ
        {
            get { return _kbchbz; }
            set { _kbchbz = value; }
        }

        public string YXBZ
        {
            get { return _yxbz; }
            set { _yxbz = value; }
        }
        public string BZ
        {
            get { return _bz; }
            set { _bz = value; }
        }
    }
}
