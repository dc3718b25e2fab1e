/*
 * Holds one detail row of 14 string fields, each behind a get/set property that stores and returns
 * the value unchanged. No field is initialized, so every property starts as null. Each row carries
 * Sblsh, the same field the header type WLFP_NSSB has, which lets callers group rows under a
 * header. This class does not check that link. Amounts and rates are held as text and nothing here
 * computes one from another.
 */
using System;
using System.Xml.Serialization;

namespace Model
{
    /// <summary>
    /// The private fields are what [Serializable] saves, so renaming a field changes the serialized
    /// form even when the property name stays the same.
    /// </summary>
    [Serializable]
    public class WLFP_NSSB_MX
    {
        /// <summary>
        /// 申报明细流水号
        /// </summary>
        private string _sbmxlsh;
        /// <summary>
        /// 申报流水号
        /// </summary>
        private string _sblsh;
        /// <summary>
        /// 征收项目
        /// </summary>
        private string _zsxmdm;
        /// <summary>
        /// 征收品目
        /// </summary>
        private string _zspmdm;
        /// <summary>
        /// 纳税项目
        /// </summary>
        private string _nsxm;
        /// <summary>
        /// 税款所属期
        /// </summary>
        private string _skssq;
        /// <summary>
        /// 计税依据
        /// </summary>
        private string _jsyj;
        /// <summary>
        /// 税率
        /// </summary>
        private string _sl;
        /// <summary>
        /// 当期应纳税额
        /// </summary>
        private string _dqynse;
        /// <summary>
        /// 已缴免税额
        /// </summary>
        private string _yjmse;
        /// <summary>
        /// 应纳税额
        /// </summary>
        private string _ynse;
        /// <summary>
        /// 累计应缴税额
        /// </summary>
        private string _y_nse;
        /// <summary>
        /// 应缴纳税额
        /// </summary>
        private string _yqjnse;
        /// <summary>
        /// /累计欠缴税额
        /// </summary>
        private string _ljqsye;

        /// <summary>
        /// Empty body; unlike WLFP_FPK_MX, no amount defaults to "0.00", so numeric properties read
        /// null until set.
        /// </summary>
        public WLFP_NSSB_MX()
        {
        }

        /// <summary>
        /// Uniqueness of Sbmxlsh is not checked here.
        /// </summary>
        public string Sbmxlsh
        {
            get
            {
                return _sbmxlsh;
            }
            set
            {
                _sbmxlsh = value;
            }
        }
        /// <summary>
        /// Holds the value that associates this row with a WLFP_NSSB header; any string, including
        /// null, is accepted.
        /// </summary>
        public string Sblsh
        {
            get
            {
                return _sblsh;
            }
            set
            {
                _sblsh = value;
            }
        }
        public string Zsxmdm
        {
            get
            {
                return _zsxmdm;
            }
            set
            {
                _zsxmdm = value;
            }
        }
        public string Zspmdm
        {
            get
            {
                return _zspmdm;
            }
            set
            {
                _zspmdm = value;
            }
        }
        public string Nsxm
        {
            get
            {
                return _nsxm;
            }
            set
            {
                _nsxm = value;
            }
        }
        /// <summary>
        /// Skssq is text, so the period's format is whatever the caller stores.
        /// </summary>
        public string Skssq
        {
            get
            {
                return _skssq;
            }
            set
            {
                _skssq = value;
            }
        }
        /// <summary>
        /// Jsyj and Sl are strings; multiplying them needs parsing first, and a null value must be
        /// handled before parsing.
        /// </summary>
        public string Jsyj
        {
            get
            {
                return _jsyj;
            }
            set
            {
                _jsyj = value;
            }
        }
        public string Sl
        {
            get
            {
                return _sl;
            }
            set
            {
                _sl = value;
            }
        }
        /// <summary>
        /// Dqynse, Yjmse and Ynse are stored independently; no difference or sum is derived here.
        /// </summary>
        public string Dqynse
        {
            get
            {
                return _dqynse;
            }
            set
            {
                _dqynse = value;
            }
        }
        public string Yjmse
        {
            get
            {
                return _yjmse;
            }
            set
            {
                _yjmse = value;
            }
        }
        public string Ynse
        {
            get
            {
                return _ynse;
            }
            set
            {
                _ynse = value;
            }
        }
        /// <summary>
        /// Y_nse is a separate property from Ynse, backed by its own field _y_nse.
        /// </summary>
        public string Y_nse
        {
            get
            {
                return _y_nse;
            }
            set
            {
                _y_nse = value;
            }
        }
        public string Yqjnse
        {
            get
            {
                return _yqjnse;
            }
            set
            {
                _yqjnse = value;
            }
        }
        /// <summary>
        /// Ljqsye is stored as given, like the other amounts in this row.
        /// </summary>
        public string Ljqsye
        {
            get
            {
                return _ljqsye;
            }
            set
            {
                _ljqsye = value;
            }
        }
    }
}
