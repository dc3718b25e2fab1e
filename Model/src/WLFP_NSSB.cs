/*
 * Holds one header record of 30 string fields, each with a get/set property that stores and
 * returns the value unchanged. No field has an initializer, so every property reads null until
 * set. Dates, phone numbers, codes and status values are all free text, and this class enforces no
 * format or length on them. The Sblsh value is shared in name with WLFP_NSSB_MX, whose detail rows
 * carry the same field, but nothing here ties a header to its rows.
 */
using System;
using System.Xml.Serialization;

namespace Model
{
    /// <summary>
    /// Marked [Serializable], so the private fields are what binary serialization saves.
    /// </summary>
    [Serializable]
    public class WLFP_NSSB
    {
        /// <summary>
        /// 申报流水号
        /// </summary>
        private string _sblsh;
        /// <summary>
        /// 登记序号
        /// </summary>
        private string _djxh;

        /// <summary>
        /// 纳税人名称
        /// </summary>
        private string _nsrmc;
        /// <summary>
        /// 纳税人识别号
        /// </summary>
        private string _nsrsbh;
        /// <summary>
        /// 税务机关代码
        /// </summary>
        private string _swjgdm;
        /// <summary>
        /// 税务机关名称
        /// </summary>
        private string _swjgmc;
        /// <summary>
        /// 报表类型
        /// </summary>
        private string _bblx;
        /// <summary>
        /// 申报类型
        /// </summary>
        private string _sblx;
        /// <summary>
        /// 报表状态
        /// </summary>
        private string _bbzt;
        /// <summary>
        /// 填表日期
        /// </summary>
        private string _tbrq;
        /// <summary>
        /// 开户银行
        /// </summary>
        private string _khyh;
        /// <summary>
        /// 银行账户
        /// </summary>
        private string _yhzh;
        /// <summary>
        /// 纳税人联系电话
        /// </summary>
        private string _nsrlxdh;
        /// <summary>
        /// 邮政编码
        /// </summary>
        private string _yzbm;
        /// <summary>
        /// 纳税人法定代表人
        /// </summary>
        private string _nsrfddbr;
        /// <summary>
        /// 纳税人职务职称
        /// </summary>
        private string _nsrzwzg;
        /// <summary>
        /// 纳税人经办人
        /// </summary>
        private string _nsrjbr;
        /// <summary>
        /// 纳税人申明日期
        /// </summary>
        private string _nsrsmrq;
        /// <summary>
        /// 代理申报方
        /// </summary>
        private string _dlsbf;
        /// <summary>
        /// /代理申报方法定代表人
        /// </summary>
        private string _dlsbffddbr;
        /// <summary>
        /// 代理申报方联系电话
        /// </summary>
        private string _dlsbflxdh;
        /// <summary>
        /// 委托代理合同号码
        /// </summary>
        private string _wtdlhthm;
        /// <summary>
        /// 收到申请日期
        /// </summary>
        private string _sqr;
        /// <summary>
        /// 收到申请人申明日期
        /// </summary>
        private string _sqrsmrq;
        /// <summary>
        /// 代理人
        /// </summary>
        private string _dlr;
        /// <summary>
        /// 代理人申明日期
        /// </summary>
        private string _dlrsmrq;
        /// <summary>
        /// 收到日期
        /// </summary>
        private string _sdrq;
        /// <summary>
        /// 接收人
        /// </summary>
        private string _jsr;
        /// <summary>
        /// 审核日期
        /// </summary>
        private string _shrq;
        /// <summary>
        /// 审核结论
        /// </summary>
        private string _shjl;

        /// <summary>
        /// Empty body with no initializers, so every property of a new instance returns null.
        /// </summary>
        public WLFP_NSSB() { }

        /// <summary>
        /// The setter accepts any string; uniqueness and the match with detail rows in WLFP_NSSB_MX
        /// are not checked here.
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
        /// <summary>
        /// Property names here use Pascal case, for example Djxh, while WLFP_NSR_KPYHD and others
        /// use DJXH. Code that maps by name must allow for both styles.
        /// </summary>
        public string Djxh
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

        public string Nsrmc
        {
            get
            {
                return _nsrmc;
            }
            set
            {
                _nsrmc = value;
            }
        }
        /// <summary>
        /// Stored as given, with no trimming or format check.
        /// </summary>
        public string Nsrsbh
        {
            get
            {
                return _nsrsbh;
            }
            set
            {
                _nsrsbh = value;
            }
        }
        /// <summary>
        /// Swjgdm and Swjgmc are set separately; changing the code does not update the name.
        /// </summary>
        public string Swjgdm
        {
            get
            {
                return _swjgdm;
            }
            set
            {
                _swjgdm = value;
            }
        }
        public string Swjgmc
        {
            get
            {
                return _swjgmc;
            }
            set
            {
                _swjgmc = value;
            }
        }
        /// <summary>
        /// Bblx, Sblx and Bbzt are plain strings, so allowed values are enforced only by callers.
        /// </summary>
        public string Bblx
        {
            get
            {
                return _bblx;
            }
            set
            {
                _bblx = value;
            }
        }
        public string Sblx
        {
            get
            {
                return _sblx;
            }
            set
            {
                _sblx = value;
            }
        }
        public string Bbzt
        {
            get
            {
                return _bbzt;
            }
            set
            {
                _bbzt = value;
            }
        }
        /// <summary>
        /// The date properties in this class hold strings, not DateTime, so any parsing, formatting
        /// or comparison of dates is left to callers.
        /// </summary>
        public string Tbrq
        {
            get
            {
                return _tbrq;
            }
            set
            {
                _tbrq = value;
            }
        }
        /// <summary>
        /// Khyh and Yhzh are separate strings with no check on account format.
        /// </summary>
        public string Khyh
        {
            get
            {
                return _khyh;
            }
            set
            {
                _khyh = value;
            }
        }
        public string Yhzh
        {
            get
            {
                return _yhzh;
            }
            set
            {
                _yhzh = value;
            }
        }
        /// <summary>
        /// Nsrlxdh and Yzbm are free text; digits, length and separators are not checked.
        /// </summary>
        public string Nsrlxdh
        {
            get
            {
                return _nsrlxdh;
            }
            set
            {
                _nsrlxdh = value;
            }
        }
        public string Yzbm
        {
            get
            {
                return _yzbm;
            }
            set
            {
                _yzbm = value;
            }
        }
        public string Nsrfddbr
        {
            get
            {
                return _nsrfddbr;
            }
            set
            {
                _nsrfddbr = value;
            }
        }
        public string Nsrzwzg
        {
            get
            {
                return _nsrzwzg;
            }
            set
            {
                _nsrzwzg = value;
            }
        }
        public string Nsrjbr
        {
            get
            {
                return _nsrjbr;
            }
            set
            {
                _nsrjbr = value;
            }
        }
        /// <summary>
        /// Nsrsmrq is a string like the other date fields, so an empty or malformed value is stored
        /// as is.
        /// </summary>
        public string Nsrsmrq
        {
            get
            {
                return _nsrsmrq;
            }
            set
            {
                _nsrsmrq = value;
            }
        }
        /// <summary>
        /// The Dlsbf group of properties is independent of the Nsr group; filling one does not
        /// affect the other.
        /// </summary>
        public string Dlsbf
        {
            get
            {
                return _dlsbf;
            }
            set
            {
                _dlsbf = value;
            }
        }
        public string Dlsbffddbr
        {
            get
            {
                return _dlsbffddbr;
            }
            set
            {
                _dlsbffddbr = value;
            }
        }
        public string Dlsbflxdh
        {
            get
            {
                return _dlsbflxdh;
            }
            set
            {
                _dlsbflxdh = value;
            }
        }
        /// <summary>
        /// Stored as text, so leading zeros or letters are kept exactly.
        /// </summary>
        public string Wtdlhthm
        {
            get
            {
                return _wtdlhthm;
            }
            set
            {
                _wtdlhthm = value;
            }
        }
        /// <summary>
        /// Sqr and Sqrsmrq are separate strings; setting one leaves the other null.
        /// </summary>
        public string Sqr
        {
            get
            {
                return _sqr;
            }
            set
            {
                _sqr = value;
            }
        }
        public string Sqrsmrq
        {
            get
            {
                return _sqrsmrq;
            }
            set
            {
                _sqrsmrq = value;
            }
        }
        /// <summary>
        /// Dlr and Dlrsmrq follow the same independent get/set pattern.
        /// </summary>
        public string Dlr
        {
            get
            {
                return _dlr;
            }
            set
            {
                _dlr = value;
            }
        }
        public string Dlrsmrq
        {
            get
            {
                return _dlrsmrq;
            }
            set
            {
                _dlrsmrq = value;
            }
        }
        /// <summary>
        /// Sdrq and Jsr are stored separately, with no check that both are filled together.
        /// </summary>
        public string Sdrq
        {
            get
            {
                return _sdrq;
            }
            set
            {
                _sdrq = value;
            }
        }
        public string Jsr
        {
            get
            {
                return _jsr;
            }
            set
            {
                _jsr = value;
            }
        }
        /// <summary>
        /// Shrq is a date held as a string, like the other date fields.
        /// </summary>
        public string Shrq
        {
            get
            {
                return _shrq;
            }
            set
            {
                _shrq = value;
            }
        }
        /// <summary>
        /// Shjl is free text; the class does not restrict it to any set of results.
        /// </summary>
        public string Shjl
        {
            get
            {
                return _shjl;
            }
            set
            {
                _shjl = value;
            }
        }
    }
}
