/*
 * Holds one record of string fields behind plain get/set properties with no validation. Most
 * fields start as null. The exceptions are HDZT, which starts as "1", and BJBZ, which starts as
 * "0", so a new instance already has these two flags set. Several fields match names in the other
 * model classes, such as DJXH and FP_DM, but nothing here links the records.
 */
using System;
using System.Xml.Serialization;

namespace Model
{
    [Serializable]
    public class WLFP_NSR_KPYHD
    {
        private string _uuid;
        private string _kpy_dm;
        private string _lg_uuid;
        private string _djxh;
        private string _fpzl_dm;
        private string _fp_dm;
        private string _fpqh;
        private string _fpzh;
        private string _zjsyh;
        private string _swjg_dm;
        /// <summary>
        /// The only initialized fields, so these two flags read "1" and "0" until a caller changes
        /// them, while every other property reads null.
        /// </summary>
        private string _hdzt = "1";
        private string _bjbz = "0";

        public WLFP_NSR_KPYHD() { }

        public string UUID
        {
            get
            {
                return _uuid;
            }
            set
            {
                _uuid = value;
            }
        }
        public string KPY_DM
        {
            get
            {
                return _kpy_dm;
            }
            set
            {
                _kpy_dm = value;
            }
        }
        /// <summary>
        /// A separate identifier from UUID; setting one does not affect the other.
        /// </summary>
        public string LG_UUID
        {
            get {
                return _lg_uuid;
            }
            set {
                _lg_uuid = value;
            }
        }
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
        public string FPZL_DM
        {
            get
            {
                return _fpzl_dm;
            }
            set
            {
                _fpzl_dm = value;
            }
        }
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
        /// <summary>
        /// The setter accepts any string, including null, in place of the "1" default.
        /// </summary>
        public string HDZT
        {
            get
            {
                return _hdzt;
            }
            set
            {
                _hdzt = value;
            }
        }
        /// <summary>
        /// FPQH and FPZH are stored as independent text values; nothing in this class compares or
        /// orders them.
        /// </summary>
        public string FPQH
        {
            get
            {
                return _fpqh;
            }
            set
            {
                _fpqh = value;
            }
        }
        public string FPZH
        {
            get
            {
                return _fpzh;
            }
            set
            {
                _fpzh = value;
            }
        }
        public string ZJSYH
        {
            get
            {
                return _zjsyh;
            }
            set
            {
                _zjsyh = value;
            }
        }
        public string SWJG_DM
        {
            get
            {
                return _swjg_dm;
            }
            set
            {
                _swjg_dm = value;
            }
        }

        /// <summary>
        /// Starts as "0" and can be overwritten with any string.
        /// </summary>
        public string BJBZ
        {
            get
            {
                return _bjbz;
            }
            set
            {
                _bjbz = value;
            }
        }
    }
}
