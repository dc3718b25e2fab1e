/*
 * Holds one record of mostly decimal amounts plus a few strings and two string arrays, all behind
 * plain get/set properties. Decimals start at 0, while strings and arrays start as null. No value
 * is computed from another; each property only stores and returns its field. The fields resemble
 * those of WLFP_NSR_KPYQX, but here HY_DM and HY_MC are arrays and SYCDEJZ and BYCDEXZ are added.
 */
using System;
using System.Xml.Serialization;

namespace Model
{
    [Serializable]
    public class WLFP_NSR_QX
    {
        private string _djxh;
        private string _fpzlbm;
        /// <summary>
        /// These are arrays rather than single strings. Nothing here keeps the lengths of HY_DM and
        /// HY_MC equal or pairs their entries by index.
        /// </summary>
        private string[] _hy_dm;
        private string[] _hy_mc;
        private string _pmxdbz;
        private decimal _dzkpxe;
        private decimal _ykpxe;
        private decimal _bycdeqx;
        private decimal _sycdejz;
        private decimal _bycdexz;
        private decimal _chkpxe;
        private decimal _hckpxe;
        private decimal _hczs;
        private decimal _hcsj;
        private string _qxyf;
        private decimal _bykpzje;
        private decimal _bychzje;
        private decimal _bycdeje;

        public WLFP_NSR_QX() { }

        public string DJXH
        {
            get
            {
                return _djxh;
            }
            set
            {
                _djxh = value;
            }
        }

        public string FPZLBM
        {
            get
            {
                return _fpzlbm;
            }
            set
            {
                _fpzlbm = value;
            }
        }
        /// <summary>
        /// The getter returns the stored array reference itself, so changing an element through the
        /// returned array changes this instance too. The property is null until a caller assigns an
        /// array.
        /// </summary>
        public string[] HY_DM
        {
            get { return _hy_dm; }
            set { _hy_dm = value; }
        }
        public string[] HY_MC
        {
            get { return _hy_mc; }
            set { _hy_mc = value; }
        }
        public string PMXDBZ
        {
            get { return _pmxdbz; }
            set { _pmxdbz = value; }
        }

        /// <summary>
        /// Decimal fields cannot be null, so an unset amount reads as 0.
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

        /// <summary>
        /// SYCDEJZ and BYCDEXZ have no counterpart in WLFP_NSR_KPYQX, so copying between the two
        /// types loses them in one direction.
        /// </summary>
        public Decimal SYCDEJZ
        {
            get { return _sycdejz; }
            set { _sycdejz = value; }
        }
        public Decimal BYCDEXZ
        {
            get { return _bycdexz; }
            set { _bycdexz = value; }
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
        /// <summary>
        /// QXYF is a string, so its format is not checked here.
        /// </summary>
        public string QXYF
        {
            get { return _qxyf; }
            set { _qxyf = value; }
        }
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
        /// <summary>
        /// Stored independently, not derived from BYKPZJE or BYCHZJE.
        /// </summary>
        public Decimal BYCDEJE
        {
            get { return _bycdeje; }
            set { _bycdeje = value; }
        }
    }
}
