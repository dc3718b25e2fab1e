/*
 * Carries one wide record of text values, with getters and setters and no logic; some fields are
 * declared between the properties rather than at the top. Every field is a string, including
 * values preset as "0.00", "0", "1" and "RMB", so any numeric or logical use needs parsing by the
 * reader. Most fields start as empty text, but some start null, among them _fp_dm, _fphm, _djxh,
 * _bz and the fields behind Jym, Jqbh and Fjh. The [Serializable] mark lets runtime serialization
 * copy every private field.
 */
using System;
using System.Xml.Serialization;

namespace Model
{
    [Serializable]
    public class WLFP_FPK
    {
        /// <summary>
        /// No initializer, so null until set; the same holds for _fphm, _djxh, _fpzl_dm, _fpzt_dm
        /// and _khlx, while the fields after them start as text.
        /// </summary>
        private string   _fp_dm;
        private string _fphm;
        private  string _djxh;
        private  string _fpzl_dm;
        private  string _fpzt_dm;
        private  string _khlx;
        private  string _fkfmc = "";
        private  string _fkfzjlx = "";
        /// <summary>
        /// Starts as "1" while its neighbours start empty, so a new record already has a value here
        /// that a caller must overwrite if it should differ.
        /// </summary>
        private  string _fkfsbh = "1";
        private  string _fkflxdh = "";
        private  string _skfmc = "";
        private  string _skfzjlx = "";
        private  string _nsrsbh = "";
        private  string _skflxdh = "";
        /// <summary>
        /// Starts as "0". Nothing in this class links the _dkf* fields after it to the _fkf* or
        /// _skf* groups, so setting one group does not fill another.
        /// </summary>
        private  string _dkpbz = "0";
        private  string _dkfmc = "";
        private  string _dkfzjlx = "";
        private  string _dkfzjhm = "";
        private  string _dkflxdh = "";
        /// <summary>
        /// These values are kept as formatted text starting at "0.00", so arithmetic needs parsing,
        /// and a result must be written back as a string; "0.00" and "0" are different strings.
        /// </summary>
        private  string _hjje = "0.00";
        private  string _dkhjje = "0.00";
        private  string _hjdx = "";
        private  string _bchje = "0.00";
        /// <summary>
        /// Preset to "RMB" as text; the setter accepts any string without checking it.
        /// </summary>
        private  string _hbzm_dm = "RMB";
        private  string _sl_1 = "0.00";
        private  string _se = "0.00";
        /// <summary>
        /// _hy_dm, _hymc, _bcrq, _kprq and _zfr_dm have no initializer and start null, unlike _zfr,
        /// _zfrq and _zfyy next to them, which start empty.
        /// </summary>
        private  string _hy_dm;
        private  string _hymc;
        private  string _bcrq;
        private  string _kprq;
        private  string _zfr_dm;
        private  string _zfr = "";
        private  string _zfrq = "";
        private  string _zfyy = "";
        private  string _kpr_dm = "";
        private  string _kpr = "";
        /// <summary>
        /// _kbchbz starts as "1", and _zbrbz, _fbrbz and _dycs start as "0"; as strings they
        /// compare by text, so "0" and "00" do not match.
        /// </summary>
        private  string _kbchbz = "1";
        private  string _bchdm = "";
        private  string _bchhm = "";
        private  string _wspzh = "";
        private  string _zbrbz = "0";
        private  string _fbrbz = "0";
        private  string _dycs = "0";
        /// <summary>
        /// _bz has no initializer and stays null on a new record, unlike the fields around it.
        /// </summary>
        private  string _bz;
        private  string _mjlx = "";
        private  string _sbm = "";
        private string _gsdjh = "";
        private string _swdjh = "";
        private string _zhg = "";
        private string _xhg = "";
        private string _jfd = "";
        private string _ysgj = "";
        private string _shkhsj = "";
        private string _skdwdz = "";
        private string _fkdwdz = "";
        /// <summary>
        /// Eight spare text slots, each starting empty; nothing in this class reads or ties them to
        /// any other field.
        /// </summary>
        private string _extprop1 = "";
        private string _extprop2 = "";
        private string _extprop3 = "";
        private string _extprop4 = "";
        private string _extprop5 = "";
        private string _extprop6 = "";
        private string _extprop7 = "";
        private string _extprop8 = "";

        /// <summary>
        /// Runs after every field initializer, including those of _fpdmlb, _swjg_dm and _swjgmc
        /// declared further down, so those three are empty text on a new record whatever their
        /// initializers say.
        /// </summary>
        public WLFP_FPK()
        {
            _fpdmlb = "";
            _swjg_dm = "";
            _swjgmc = "";
        }

        public string FP_DM
        {
            get { return _fp_dm; }
            set { _fp_dm = value; }
        }
        public string FPHM
        {
            get { return _fphm; }
            set { _fphm = value; }
        }
        /// <summary>
        /// No initializer, so Jym returns null on a new record, unlike most text properties here.
        /// </summary>
        private string _jym;
        public string Jym
        {
            get { return _jym; }
            set { _jym = value; }
        }


        /// <summary>
        /// Null until set, as is _fjh below.
        /// </summary>
        private string _jqbh;
        public string Jqbh
        {
            get { return _jqbh; }
            set { _jqbh = value; }
        }
        public string DJXH
        {
            get { return _djxh; }
            set { _djxh = value; }
        }

        private string _fjh;
        public string Fjh
        {
            get { return _fjh; }
            set { _fjh = value; }
        }

        public string FPZL_DM
        {
            get { return _fpzl_dm; }
            set { _fpzl_dm = value; }
        }

        /// <summary>
        /// Set to empty text both here and in the constructor, so FPDMLB never starts null.
        /// </summary>
        private  string _fpdmlb="";
        public string FPDMLB
        {
            get { return _fpdmlb; }
            set { _fpdmlb = value; }
        }
        private string _swjg_dm="";
        public string SWJG_DM
        {
            get { return _swjg_dm; }
            set { _swjg_dm = value; }
        }
        private string _swjgmc="";
        public string SWJGMC
        {
            get { return _swjgmc; }
            set { _swjgmc = value; }
        }
        public string FPZT_DM
        {
            get { return _fpzt_dm; }
            set { _fpzt_dm = value; }
        }
        public string FKFMC
        {
            get { return _fkfmc; }
            set { _fkfmc = value; }
        }
        public string KHLX
        {
            get { return _khlx; }
            set { _khlx = value; }
        }
        public string FKFZJLX
        {
            get { return _fkfzjlx; }
            set { _fkfzjlx = value; }
        }
        /// <summary>
        /// Returns "1" on a new record only because of the preset field; the getter adds no logic.
        /// </summary>
        public string FKFSBH
        {
            get { return _fkfsbh; }
            set { _fkfsbh = value; }
        }
        public string FKFLXDH
        {
            get { return _fkflxdh; }
            set { _fkflxdh = value; }
        }
        public string SKFMC
        {
            get { return _skfmc; }
            set { _skfmc = value; }
        }
        public string SKFZJLX
        {
            get { return _skfzjlx; }
            set { _skfzjlx = value; }
        }
                
        public string NSRSBH
        {
            get { return _nsrsbh; }
            set { _nsrsbh = value; }
        }
        public string SKFLXDH
        {
            get { return _skflxdh; }
            set { _skflxdh = value; }
        }
        public string DKPBZ
        {
            get { return _dkpbz; }
            set { _dkpbz = value; }
        }
        public string DKFMC
        {
            get { return _dkfmc; }
            set { _dkfmc = value; }
        }
        public string DKFZJLX
        {
            get { return _dkfzjlx; }
            set { _dkfzjlx = value; }
        }
        public string DKFZJHM
        {
            get { return _dkfzjhm; }
            set { _dkfzjhm = value; }
        }
        public string DKFLXDH
        {
            get { return _dkflxdh; }
            set { _dkflxdh = value; }
        }
        /// <summary>
        /// Returns the stored text as is, with no parsing or rounding, so whatever string was set
        /// comes back unchanged.
        /// </summary>
        public string HJJE
        {
            get { return _hjje; }
            set { _hjje = value; }
        }
        public string DKHJJE
        {
            get { return _dkhjje; }
            set { _dkhjje = value; }
        }
        public string HJDX
        {
            get { return _hjdx; }
            set { _hjdx = value; }
        }
        public string BCHJE
        {
            get { return _bchje; }
            set { _bchje = value; }
        }
        public string HBZM_DM
        {
            get { return _hbzm_dm; }
            set { _hbzm_dm = value; }
        }
        public string SL_1
        {
            get { return _sl_1; }
            set { _sl_1 = value; }
        }
        public string SE
        {
            get { return _se; }
            set { _se = value; }
        }
        public string HY_DM
        {
            get { return _hy_dm; }
            set { _hy_dm = value; }
        }
        public string HYMC
        {
            get { return _hymc; }
            set { _hymc = value; }
        }
        public string BCRQ
        {
            get { return _bcrq; }
            set { _bcrq = value; }
        }
        public string KPRQ
        {
            get { return _kprq; }
            set { _kprq = value; }
        }
        public string ZFR_DM
        {
            get { return _zfr_dm; }
            set { _zfr_dm = value; }
        }
        public string ZFR
        {
            get { return _zfr; }
            set { _zfr = value; }
        }
        public string ZFRQ
        {
            get { return _zfrq; }
            set { _zfrq = value; }
        }
        public string ZFYY
        {
            get { return _zfyy; }
            set { _zfyy = value; }
        }
        public string KPR_DM
        {
            get { return _kpr_dm; }
            set { _kpr_dm = value; }
        }
        public string KPR
        {
            get { return _kpr; }
            set { _kpr = value; }
        }

        /// <summary>
        /// _fhr and _skr start as empty text, so Fhr and Skr do not return null until a caller sets
        /// null.
        /// </summary>
        private string _fhr = "";
        public string Fhr
        {
            get { return _fhr; }
            set { _fhr = value; }
        }

        private string _skr = "";
        public string Skr
        {
            get { return _skr; }
            set { _skr = value; }
        }
        public string KBCHBZ
        {
            get { return _kbchbz; }
            set { _kbchbz = value; }
        }
        public string BCHDM
        {
            get { return _bchdm; }
            set { _bchdm = value; }
        }
        public string BCHHM
        {
            get { return _bchhm; }
            set { _bchhm = value; }
        }
        public string WSPZH
        {
            get { return _wspzh; }
            set { _wspzh = value; }
        }
        public string ZBRBZ
        {
            get { return _zbrbz; }
            set { _zbrbz = value; }
        }
        public string FBRBZ
        {
            get { return _fbrbz; }
            set { _fbrbz = value; }
        }
        /// <summary>
        /// Text, not a number: raising it means parsing "0", adding, and storing the new text back
        /// through the setter.
        /// </summary>
        public string DYCS
        {
            get { return _dycs; }
            set { _dycs = value; }
        }
        public string BZ
        {
            get { return _bz; }
            set { _bz = value; }
        }

        /// <summary>
        /// Like _fhr, _khyh and _khzh start empty, so Khyh and Khzh read "" on a new record.
        /// </summary>
        private string _khyh = "";
        public string Khyh
        {
            get { return _khyh; }
            set { _khyh = value; }
        }
        private string _khzh = "";
        public string Khzh
        {
            get { return _khzh; }
            set { _khzh = value; }
        }
        public string MJLX
        {
            get { return _mjlx; }
            set { _mjlx = value; }
        }        
        public string SBM
        {
            get { return _sbm; }
            set { _sbm = value; }
        }
        public string GSDJH
        {
            get { return _gsdjh; }
            set { _gsdjh = value; }
        }
        public string SWDJH
        {
            get { return _swdjh; }
            set { _swdjh = value; }
        }
        private string _tydh = "";
        public string Tydh
        {
            get { return _tydh; }
            set { _tydh = value; }
        }

        public string ZHG
        {
            get { return _zhg; }
            set { _zhg = value; }
        }
        public string XHG
        {
            get { return _xhg; }
            set { _xhg = value; }
        }
        public string JFD
        {
            get { return _jfd; }
            set { _jfd = value; }
        }
        public string YSGJ
        {
            get { return _ysgj; }
            set { _ysgj = value; }
        }
        public string SHKHSJ
        {
            get { return _shkhsj; }
            set { _shkhsj = value; }
        }
        public string SKDWDZ
        {
            get { return _skdwdz; }
            set { _skdwdz = value; }
        }
        public string FKDWDZ
        {
            get { return _fkdwdz; }
            set { _fkdwdz = value; }
        }
        /// <summary>
        /// A plain pass-through like the other extension slots; setting null replaces the empty
        /// starting value with null.
        /// </summary>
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
        public string EXTPROP6
        {
            get { return _extprop6; }
            set { _extprop6 = value; }
        }
        public string EXTPROP7
        {
            get { return _extprop7; }
            set { _extprop7 = value; }
        }
        public string EXTPROP8
        {
            get { return _extprop8; }
            set { _extprop8 = value; }
        }

        private string _skm = "";
    }
}
