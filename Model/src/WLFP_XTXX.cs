/*
 * Holds one message record of string fields behind get/set properties. Every field starts as null
 * except ReadType, which starts as "0", so a new message reads as unread until a caller sets it to
 * another value. _remark and _xxsj are public fields, so code can set them directly as well as
 * through Remark and Xxsj. Both routes read and write the same storage. _guid is reachable only
 * through a private property.
 */
using System;
using System.Xml.Serialization;

namespace Model
{
    /// <summary>
    /// [Serializable] saves the instance fields, including the public _remark and _xxsj and the
    /// private _guid.
    /// </summary>
    [Serializable]
    public class WLFP_XTXX
    {
        /// <summary>
        /// 纳税人识别号
        /// </summary>
        private string _nsrsbh;
        /// <summary>
        /// 消息类型
        /// </summary>
        private string _xxlx;
        /// <summary>
        /// 消息标题
        /// </summary>
        private string _xxbt;
        /// <summary>
        /// 消息内容
        /// </summary>
        private string _xxnr;
        /// <summary>
        /// 备注
        /// </summary>
        public string _remark;
        /// <summary>
        /// 消息时间
        /// </summary>
        public string _xxsj;
        /// <summary>
        /// 填写日期
        /// </summary>
        private string _bcrq;
        /// <summary>
        /// 读取类型ReadType：0未读，1已读
        /// </summary>
        private string _readType = "0";
        /// <summary>
        /// No initializer, so it stays null unless code inside this class sets it.
        /// </summary>
        private string _guid;

        public WLFP_XTXX() { }
        /// <summary>
        /// Private, so code outside the class cannot read or write _guid through this property.
        /// </summary>
        private string Guid { get => _guid; set => _guid = value; }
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

        public string Xxlx
        {
            get
            {
                return _xxlx;
            }
            set
            {
                _xxlx = value;
            }
        }

        public string Xxbt
        {
            get
            {
                return _xxbt;
            }
            set
            {
                _xxbt = value;
            }
        }
        public string Xxnr
        {
            get
            {
                return _xxnr;
            }
            set
            {
                _xxnr = value;
            }
        }
        /// <summary>
        /// Reads and writes the public field _remark, so a direct assignment to _remark shows up
        /// here and the reverse is also true.
        /// </summary>
        public string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                _remark = value;
            }
        }
        /// <summary>
        /// Same shared storage as the public _xxsj field. The time is kept as a string with no
        /// parsing or format check.
        /// </summary>
        public string Xxsj
        {
            get
            {
                return _xxsj;
            }
            set
            {
                _xxsj = value;
            }
        }
        public string Bcrq
        {
            get
            {
                return _bcrq;
            }
            set
            {
                _bcrq = value;
            }
        }
        /// <summary>
        /// Starts as "0". The setter accepts any string, so values other than "0" and "1" are
        /// stored without complaint.
        /// </summary>
        public string ReadType
        {
            get
            {
                return _readType;
            }
            set
            {
                _readType = value;
            }
        }
    }
}
