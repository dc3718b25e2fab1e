/*
 * Holds one record that mixes string identifiers and decimal amounts, all behind plain get/set
 * properties with no validation. String fields start as null and decimal fields start as 0, so a
 * new instance reads zero for every amount. That zero cannot be told apart from a stored zero.
 * Compared with WLFP_NSR_QX, this record has single-string HY_DM and HY_MC, adds UUID, REFUUID,
 * KPY_DM, the ZSXM and ZSPM fields, YJCJJE and BZ, and lacks SYCDEJZ and BYCDEXZ.
 */
using System;
using System.Xml.Serialization;

namespace Model
{
    /// <summary>
    /// The decimal fields serialize as numbers, so unlike the string amounts in WLFP_FPK_MX they
    /// need no parsing before arithmetic.
    /// </summary>
    [Serializable]
    public class WLFP_NSR_KPYQX
    {
        private string _uuid;
        private string _refuuid;
        private string _kpy_dm;
        private string _djxh;
        private string _fpzlbm;
        private string _zsxm_dm;
        private string _zsxm_mc;
        private string _zspm_dm;
        private string _zspm_mc;
        private string _hy_dm;
        private string _hy_mc;
        private string _hylb_dm;
        private string _hylb_mc;
        private string _pmxdbz;
        /// <summary>
        /// Decimal fields default to 0m because decimal is a value type and cannot be null.
        /// </summary>
        private decimal _dzkpxe;
        private decimal _ykpxe;
        private decimal _bycdeqx;
        private decimal _chkpxe;
        private decimal _hckpxe;
        private decimal _hczs;
        private decimal _hcsj;
        /// <summary>
        /// QXYF sits among the amounts but is held as a string, so any ordering or range check on
        /// it is up to the caller.
        /// </summary>
        private string _qxyf;
        private decimal _bykpzje;
        private decimal _bychzje;
        private decimal _yjcjje;
        private decimal _bycdeje;
        private string _bz;

        public WLFP_NSR_KPYQX() { }

        /// <summary>
        /// UUID and REFUUID are separate strings; this class does not check that REFUUID matches
        /// any other record.
        /// </summary>
        public string UUID
        {
            get { return _uuid; }
            set { _uuid = value; }
        }

        public string REFUUID
        {
            get { return _refuuid; }
            set { _refuuid = value; }
        }

        public string KPY_DM
        {
            get { return _kpy_dm; }
            set { _kpy_dm = value; }
        }

        public string DJXH
        {
            get { return _djxh; }
            set { _djxh = value; }
        }

        public string FPZLBM
        {
            get { return _fpzlbm; }
            set { _fpzlbm = value; }
        }
        public string ZSXM_DM
        {
            get { return _zsxm_dm; }
            set { _zsxm_dm = value; }
        }
        public string ZSXM_MC
        {
            get { return _zsxm_mc; }
            set { _zsxm_mc = value; }
        }
        public string ZSPM_DM
        {
            get { return _zspm_dm; }
            set { _zspm_dm = value; }
        }
        public string ZSPM_MC
        {
            get { return _zspm_mc; }
            set { _zspm_mc = value; }
        }
        public string HY_DM
        {
            get { return _hy_dm; }
            set { _hy_dm = value; }
        }
        public string HY_MC
        {
            get { return _hy_mc; }
            set { _hy_mc = value; }
        }
        public string HYLB_DM
        {
            get { return _hylb_dm; }
            set { _hylb_dm = value; }
        }
        public string HYLB_MC
        {
            get { return _hylb_mc; }
            set { _hylb_mc = value; }
        }
        public string PMXDBZ
        {
            get { return _pmxdbz; }
            set { _pmxdbz = value; }
        }
        /// <summary>
        /// Decimal is the same type as the decimal field behind it, so get and set store the value
        /// without conversion.
        /// </summary>
        public Decimal DZKPXE
        {
            get { return _dzkpxe; }
            set { _dzkpxe = value; }
        }
        public Decimal YKPXE
        {
            get { return _ykpxe; }
            set { _ykpxe = value; }
        }
        public Decimal BYCDEQX
        {
            get { return _bycdeqx; }
            set { _bycdeqx = value; }
        }
        public Decimal CHKPXE
        {
            get { return _chkpxe; }
            set { _chkpxe = value; }
        }
        public Decimal HCKPXE
        {
            get { return _hckpxe; }
            set { _hckpxe = value; }
        }
        public Decimal HCZS
        {
            get { return _hczs; }
            set { _hczs = value; }
        }
        public Decimal HCSJ
        {
            get { return _hcsj; }
            set { _hcsj = value; }
        }
        public string QXYF
        {
            get { return _qxyf; }
            set { _qxyf = value; }
        }
        /// <summary>
        /// BYKPZJE, BYCHZJE, YJCJJE and BYCDEJE are stored independently; no total or difference is
        /// computed here.
        /// </summary>
        public Decimal BYKPZJE
        {
            get { return _bykpzje; }
            set { _bykpzje = value; }
        }
        public Decimal BYCHZJE
        {
            get { return _bychzje; }
            set { _bychzje = value; }
        }
        public Decimal YJCJJE
        {
            get { return _yjcjje; }
            set { _yjcjje = value; }
        }
        public Decimal BYCDEJE
        {
            get { return _bycdeje; }
            set { _bycdeje = value; }
        }
        /// <summary>
        /// Free-text string, null until set.
        /// </summary>
        public string BZ
        {
            get { return _bz; }
            set { _bz = value; }
        }
    }
}
