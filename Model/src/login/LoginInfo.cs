/*
 * Groups many values for one object: identity and account text, connection settings, flags, arrays
 * of record types and a Hashtable. Nearly all members are plain properties over private instance
 * fields, so each LoginInfo object keeps its own values, and nothing changes unless a setter is
 * called. The arrays and the Hashtable start null and are held by reference, so a caller that
 * changes what a getter returns changes what this object holds.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Collections;

namespace Model.login
{
    public class LoginInfo
    {
        private static readonly Dictionary<string, string> BaseInfoDict = new Dictionary<string, string>();
        /// <summary>
        /// A public field that is also exposed through Local_kpybm; writing either one changes the
        /// same value.
        /// </summary>
        public string local_kpybm;
      
        /// <summary>
        /// Null until set, like most text fields here.
        /// </summary>
        private string jspjklj;
        public string Jspjklj
        {
            get { return jspjklj; }
            set { jspjklj = value; }
        }
        /// <summary>
        /// The property name breaks the pattern of the others, but it works the same way: it reads
        /// and writes selectedHyValue directly.
        /// </summary>
        private string selectedHyValue;
        public string selectedHy
        {
            get { return selectedHyValue; }
            set { selectedHyValue = value; }
        }

        /// <summary>
        /// Instance fields, not static: values set on one LoginInfo object are not seen by another.
        /// </summary>
        private  bool local_dialog;
        private  string jsp_fjh;
        private  string jsp_jqbh;
        private  string jsp_bbh;
        private  string jsp_fjs;
        private  string server_zt;
        private  string local_msg;

        private  string nsr_BindName;
        /// <summary>
        /// Starts with preset text rather than null, so Nsr_SBH returns that text on a new instance
        /// until a caller overwrites it.
        /// </summary>
        private  string nsr_SBH = "500102888888884";
        private  string nsr_Account;
        private  string nsr_UserName;
        private  string nsr_PassWord;
        private  string nsr_skfmc;
        private  string nsr_skfzjlx;
        private  string nsr_skfzjhm;
        private  string nsr_skflxdh;
        private  string nsr_GSDJH;
        private  string nsr_GSDJHRQ;
        private  bool nsr_IsAdmin;
        private  string nsr_HYDM;
        private  string nsr_HYMC;
        private  string nsr_KHYHMC;
        private  string nsr_KHYHZH;
        private  string nsr_DJZCDZ;
        private  bool nsr_IsSDH;
        /// <summary>
        /// A stored DateTime, not a clock: Time_Now returns whatever was last set, or
        /// DateTime.MinValue on a new instance.
        /// </summary>
        private  DateTime time_Now;
        private  bool nsr_IsCA;
        private  string nsr_SGYDM;
        private  string nsr_SGYMC;
        private  string nsr_SWJGDM;
        private  string nsr_SWJGMC;
        private  string server_ip;
        /// <summary>
        /// Zero until set; the setter takes any int, including negatives or values above 65535.
        /// </summary>
        private  int server_port;
        private string local_info;
        private string local_first;
        private string local_cliver;
        /// <summary>
        /// local_casign starts empty and local_IsTest false, while the other text fields here start
        /// null.
        /// </summary>
        private  string local_casign = "";
        private  bool local_IsTest = false;
        private  bool nsr_IsOnline;
        /// <summary>
        /// These arrays start null, so readers must test for null before reading Length or looping
        /// over them.
        /// </summary>
        private  WLFP_FPFL[] login_nsr_fpfl;
        private  WLFP_NSR_KPYHD[] login_hd;
        private  WLFP_NSR_KPYQX[] login_qx;
        private  WLFP_NSR_QX[] login_nsr_qx;
        private  WLFP_NSR_PMXX[] login_pmxx;
        /// <summary>
        /// A non-generic Hashtable: values come back as object and need casting, and reading a
        /// missing key returns null rather than throwing.
        /// </summary>
        private  Hashtable login_xtbl;

        /// <summary>
        /// These three start false, like every bool field here.
        /// </summary>
        private bool kjxzjm;
        private bool isback;
        private bool blbz;

        public bool Kjxzjm
        {
            get { return kjxzjm; }
            set { kjxzjm = value; }
        }
        public bool Isback
        {
            get { return isback; }
            set { isback = value; }
        }
        public bool Blbz
        {
            get { return blbz; }
            set { blbz = value; }
        }
        public bool Local_dialog
        {
            get { return local_dialog; }
            set { local_dialog = value; }
        }
        public string Jsp_Fjh
        {
            get { return jsp_fjh; }
            set { jsp_fjh = value; }
        }
        public string Jsp_Jqbh
        {
            get { return jsp_jqbh; }
            set { jsp_jqbh = value; }
        }
        public string Jsp_Bbh
        {
            get { return jsp_bbh; }
            set { jsp_bbh = value; }
        }
        public string Jsp_Fjs
        {
            get { return jsp_fjs; }
            set { jsp_fjs = value; }
        }
        public string Server_Zt
        {
            get { return server_zt; }
            set { server_zt = value; }
        }
        public string Local_msg
        {
            get { return local_msg; }
            set { local_msg = value; }
        }        

        /// <summary>
        /// Reads and writes the public field local_kpybm, so the field and this property can never
        /// disagree.
        /// </summary>
        public string Local_kpybm
        {
            get { return local_kpybm; }
            set { local_kpybm = value; }
        }
      
        public string Nsr_BindName
        {
            get { return nsr_BindName; }
            set { nsr_BindName = value; }
        }

        public string Nsr_Account
        {
            get { return nsr_Account; }
            set { nsr_Account = value; }
        }

        public string Nsr_UserName
        {
            get { return nsr_UserName; }
            set { nsr_UserName = value; }
        }

        public string Nsr_PassWord
        {
            get { return nsr_PassWord; }
            set { nsr_PassWord = value; }
        }

        /// <summary>
        /// Returns the preset text until the setter replaces it; setting null leaves null, not the
        /// preset.
        /// </summary>
        public string Nsr_SBH
        {
            get { return nsr_SBH; }
            set { nsr_SBH = value; }
        }

        public string Nsr_skfmc
        {
            get { return nsr_skfmc; }
            set { nsr_skfmc = value; }
        }
        public string Nsr_skfzjlx
        {
            get { return nsr_skfzjlx; }
            set { nsr_skfzjlx = value; }
        }
        public string Nsr_skfzjhm
        {
            get { return nsr_skfzjhm; }
            set { nsr_skfzjhm = value; }
        }
        public string Nsr_skflxdh
        {
            get { return nsr_skflxdh; }
            set { nsr_skflxdh = value; }
        }
        public string Nsr_GSDJH
        {
            get { return nsr_GSDJH; }
            set { nsr_GSDJH = value; }
        }
        public string Nsr_GSDJHRQ
        {
            get { return nsr_GSDJHRQ; }
            set { nsr_GSDJHRQ = value; }
        }
        public bool Nsr_IsAdmin
        {
            get { return nsr_IsAdmin; }
            set { nsr_IsAdmin = value; }
        }
        public string Nsr_HYDM
        {
            get { return nsr_HYDM; }
            set { nsr_HYDM = value; }
        }
        public string Nsr_HYMC
        {
            get { return nsr_HYMC; }
            set { nsr_HYMC = value; }
        }
        public string Nsr_KHYHMC
        {
            get { return nsr_KHYHMC; }
            set { nsr_KHYHMC = value; }
        }
        public string Nsr_KHYHZH
        {
            get { return nsr_KHYHZH; }
            set { nsr_KHYHZH = value; }
        }
        public string Nsr_DJZCDZ
        {
            get { return nsr_DJZCDZ; }
            set { nsr_DJZCDZ = value; }
        }
        public bool Nsr_IsSDH
        {
            get { return nsr_IsSDH; }
            set { nsr_IsSDH = value; }
        }
        public DateTime Time_Now
        {
            get { return time_Now; }
            set { time_Now = value; }
        }
        public bool Nsr_IsCA
        {
            get { return nsr_IsCA; }
            set { nsr_IsCA = value; }
        }
        public string Nsr_SGYDM
        {
            get { return nsr_SGYDM; }
            set { nsr_SGYDM = value; }
        }
        public string Nsr_SGYMC
        {
            get { return nsr_SGYMC; }
            set { nsr_SGYMC = value; }
        }
        public string Nsr_SWJGDM
        {
            get { return nsr_SWJGDM; }
            set { nsr_SWJGDM = value; }
        }
        public string Nsr_SWJGMC
        {
            get { return nsr_SWJGMC; }
            set { nsr_SWJGMC = value; }
        }
        /// <summary>
        /// Stored as text; nothing here parses or resolves it, so any string is accepted.
        /// </summary>
        public string Server_ip
        {
            get { return server_ip; }
            set { server_ip = value; }
        }
        public int Server_port
        {
            get { return server_port; }
            set { server_port = value; }
        }
        public string Local_info
        {
            get { return local_info; }
            set { local_info = value; }
        }
        public string Local_first
        {
            get { return local_first; }
            set { local_first = value; }
        }
        public string Local_cliver
        {
            get { return local_cliver; }
            set { local_cliver = value; }
        }
        public string Local_casign
        {
            get { return local_casign; }
            set { local_casign = value; }
        }
        public bool Local_IsTest
        {
            get { return local_IsTest; }
            set { local_IsTest = value; }
        }
        public bool Nsr_IsOnline
        {
            get { return nsr_IsOnline; }
            set { nsr_IsOnline = value; }
        }
        /// <summary>
        /// Returns the stored array itself, not a copy, so changing an element through the result
        /// changes this object's data.
        /// </summary>
        public WLFP_FPFL[] Login_nsr_fpfl
        {
            get { return login_nsr_fpfl; }
            set { login_nsr_fpfl = value; }
        }        
        public WLFP_NSR_KPYHD[] Login_hd
        {
            get { return login_hd; }
            set { login_hd = value; }
        }
        public WLFP_NSR_KPYQX[] Login_qx
        {
            get { return login_qx; }
            set { login_qx = value; }
        }
        public WLFP_NSR_QX[] Login_nsr_qx
        {
            get { return login_nsr_qx; }
            set { login_nsr_qx = value; }
        }
        public WLFP_NSR_PMXX[] Login_pmxx
        {
            get { return login_pmxx; }
            set { login_pmxx = value; }
        }
        /// <summary>
        /// Returns the same Hashtable that was set, so entries a caller adds to it appear here
        /// without calling the setter again.
        /// </summary>
        public Hashtable Login_xtbl
        {
            get { return login_xtbl; }
            set { login_xtbl = value; }
        }

        /// <summary>
        /// 皮肤路径
        /// </summary>
        private string _SysSkinPath;
        public string SysSkinPath
        {
            get { return _SysSkinPath; }
            set { _SysSkinPath = value; }
        }
        /// <summary>
        /// 皮肤风格
        /// </summary>
        private string _SysSkinStyle;
        public string SysSkinStyle
        {
            get { return _SysSkinStyle; }
            set { _SysSkinStyle = value; }
        }

        /// <summary>
        /// System.Boolean is the same type as bool, so this field starts false like the others.
        /// </summary>
        private Boolean _JspIsOpen;
        public Boolean JspIsOpen
        {
            get { return _JspIsOpen; }
            set { _JspIsOpen = value; }
        }
    }
}
