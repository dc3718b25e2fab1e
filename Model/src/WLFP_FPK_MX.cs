/*
 * Holds one line of an invoice-like record as plain string fields, each exposed through a get/set
 * property with no checks or conversion. A new instance never starts with null: text fields start
 * as a single space and amount-like fields start as the text "0.00". Callers fill it by setting
 * properties and read the same strings back. Numbers, including the "0.00" defaults, stay text
 * here, so any arithmetic needs parsing first. The [Serializable] attribute lets the instance
 * fields be saved with .NET serialization.
 */
using System;
using System.Xml.Serialization;

namespace Model
{
    [Serializable]
    public class WLFP_FPK_MX
    {
        /// <summary>
        /// Shared default for every text field. Because it is static, it belongs to the class and
        /// is not part of any instance's serialized state. An unset text property therefore reads "
        /// " rather than null or empty, so a check for "not filled" must compare with " " or trim
        /// first.
        /// </summary>
        private static readonly string TISHI_SPACE = " ";

        /// <summary>
        /// Field initializers run before the constructor body, so every new instance holds these
        /// defaults.
        /// </summary>
        private string _fp_dm = TISHI_SPACE;
        private string _fphm = TISHI_SPACE;
        private string _xh = TISHI_SPACE;
        private string _pm_dm = TISHI_SPACE;
        private string _pmmc = TISHI_SPACE;
        private string _hy_dm = TISHI_SPACE;
        private string _hy_mc = TISHI_SPACE;
        /// <summary>
        /// Backing store for the property named Sl, not for a property named after the field. Like
        /// the other "0.00" fields it holds text, so a caller can store any string, including one
        /// that is not a number.
        /// </summary>
        private string _amt = "0.00";
        private string _dj = "0.00";
        private string _jldwmc = TISHI_SPACE;
        private string _je = "0.00";
        private string _je2 = "0.00";
        private string _cdeje = "0.00";
        private string _sl_1 = "0.00";
        private string _se = "0.00";
        private string _xmbh = TISHI_SPACE;
        private string _jsxm = TISHI_SPACE;
        private string _bdclph = TISHI_SPACE;
        private string _wspzh = TISHI_SPACE;
        private string _kxxz = TISHI_SPACE;
        private string _zsxm_dm = TISHI_SPACE;
        private string _zspm_dm = TISHI_SPACE;
        private string _dk_dj = "0.00";
        private string _dk_amt = "0.00";
        private string _dk_je = "0.00";

        /// <summary>
        /// EXTPROP1 and EXTPROP2 start as "0.00", while EXTPROP3 to EXTPROP5 start as a single
        /// space.
        /// </summary>
        private string _extprop1 = "0.00";
        private string _extprop2 = "0.00";
        private string _extprop3 = TISHI_SPACE;
        private string _extprop4 = TISHI_SPACE;
        private string _extprop5 = TISHI_SPACE;

        private string _ggxh = TISHI_SPACE;
        private string _szsm = TISHI_SPACE;

        /// <summary>
        /// Empty body; all starting values come from the field initializers above.
        /// </summary>
        public WLFP_FPK_MX() { }

        /// <summary>
        /// Each setter stores the value as given. Assigning null or "" replaces the default, and
        /// later reads return that value, not " " or "0.00".
        /// </summary>
        public string FP_DM
        {
            get
            {
                return _fp_dm;
            }
            set
            {
                _fp_dm = value;
            }
        }
        public string FPHM
        {
            get
            {
                return _fphm;
            }
            set
            {
                _fphm = value;
            }
        }
        public string XH
        {
            get
            {
                return _xh;
            }
            set
            {
                _xh = value;
            }
        }
        public string PM_DM
        {
            get
            {
                return _pm_dm;
            }
            set
            {
                _pm_dm = value;
            }
        }
        public string PMMC
        {
            get
            {
                return _pmmc;
            }
            set
            {
                _pmmc = value;
            }
        }
        public string HY_DM
        {
            get
            {
                return _hy_dm;
            }
            set
            {
                _hy_dm = value;
            }
        }
        public string HY_MC
        {
            get
            {
                return _hy_mc;
            }
            set
            {
                _hy_mc = value;
            }
        }
        /// <summary>
        /// Reads and writes _amt. SL_1 is a separate property with its own field, _sl_1, so setting
        /// one leaves the other unchanged.
        /// </summary>
        public string Sl
        {
            get
            {
                return _amt;
            }
            set
            {
                _amt = value;
            }
        }
        public string DJ
        {
            get
            {
                return _dj;
            }
            set
            {
                _dj = value;
            }
        }
        public string JLDWMC
        {
            get
            {
                return _jldwmc;
            }
            set
            {
                _jldwmc = value;
            }
        }
        public string JE
        {
            get
            {
                return _je;
            }
            set
            {
                _je = value;
            }
        }
        /// <summary>
        /// JE2 and CDEJE use fields separate from _je; nothing here keeps them in step with JE.
        /// </summary>
        public string JE2
        {
            get { return _je2; }
            set { _je2 = value; }
        }
        public string CDEJE
        {
            get { return _cdeje; }
            set { _cdeje = value; }
        }
        /// <summary>
        /// Independent of Sl: a new instance returns "0.00" from both, but each keeps its own value
        /// after that.
        /// </summary>
        public string SL_1
        {
            get
            {
                return _sl_1;
            }
            set
            {
                _sl_1 = value;
            }
        }
        public string SE
        {
            get
            {
                return _se;
            }
            set
            {
                _se = value;
            }
        }
        public string XMBH
        {
            get { return _xmbh; }
            set { _xmbh = value; }
        }
        public string JSXM
        {
            get { return _jsxm; }
            set { _jsxm = value; }
        }
        public string BDCLPH
        {
            get { return _bdclph; }
            set { _bdclph = value; }
        }
        public string WSPZH
        {
            get { return _wspzh; }
            set { _wspzh = value; }
        }
        public string KXXZ
        {
            get { return _kxxz; }
            set { _kxxz = value; }
        }
        public string ZSXM_DM
        {
            get { return _zsxm_dm; }
            set { _zsxm_dm = value; }
        }
        public string ZSPM_DM
        {
            get { return _zspm_dm; }
            set { _zspm_dm = value; }
        }
        /// <summary>
        /// The DK_ properties keep their own "0.00" defaults and are not derived from DJ, Sl or JE.
        /// </summary>
        public string DK_DJ
        {
            get { return _dk_dj; }
            set { _dk_dj = value; }
        }
        public string DK_AMT
        {
            get { return _dk_amt; }
            set { _dk_amt = value; }
        }
        public string DK_JE
        {
            get { return _dk_je; }
            set { _dk_je = value; }
        }
        public string EXTPROP1
        {
            get { return _extprop1; }
            set { _extprop1 = value; }
        }
        public string EXTPROP2
        {
            get { return _extprop2; }
            set { _extprop2 = value; }
        }
        public string EXTPROP3
        {
            get { return _extprop3; }
            set { _extprop3 = value; }
        }
        public string EXTPROP4
        {
            get { return _extprop4; }
            set { _extprop4 = value; }
        }
        public string EXTPROP5
        {
            get { return _extprop5; }
            set { _extprop5 = value; }
        }

        /// <summary>
        /// Ggxh and Szsm follow the same pattern and start as a single space.
        /// </summary>
        public string Ggxh
        {
            get { return _ggxh; }
            set { _ggxh = value; }
        }

        public string Szsm
        {
            get { return _szsm; }
            set { _szsm = value; }
        }
    }
}
