/*
 * Stores one record of eleven text values with get and set only. Every field except _hjje starts
 * null; _hjje starts as "0.00", so a new record returns that text until it is set. All values,
 * including KPRQ and GJRQ, are plain strings, so their format is whatever the caller stores, and
 * nothing here parses or checks them.
 */
using System;
using System.Xml.Serialization;

namespace Model
{
    [Serializable]
    public class WLFP_CY_FPGJ
    {
        private string _fp_dm;
        private string _fphm;
        private string _djxh;
        private string _yhdlzh;
        private string _fpzt_dm;
        private string _fkfmc;
        private string _fkfzjhm;
        private string _skfmc;
        private string _kprq;
        private string _gjrq;
        
        /// <summary>
        /// Held as text in a two-decimal form rather than as a decimal, so any arithmetic needs
        /// parsing first and a string written back afterwards.
        /// </summary>
        private string _hjje = "0.00";


        /// <summary>
        /// The _hjje initializer has already run when this empty body starts, so a new instance
        /// returns "0.00" from HJJE and null from every other getter.
        /// </summary>
        public WLFP_CY_FPGJ()
        {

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
        public string DJXH
        {
            get { return _djxh; }
            set { _djxh = value; }
        }

        public string YHDLZH
        {
            get { return _yhdlzh; }
            set { _yhdlzh = value; }
        }

        public string FPZT_DM
        {
            get { return _fpzt_dm; }
            set { _fpzt_dm = value; }
        }
        public string HJJE
        {
            get { return _hjje; }
            set { _hjje = value; }
        }
        public string FKFMC
        {
            get { return _fkfmc; }
            set { _fkfmc = value; }
        }
        public string FKFZJHM
        {
            get { return _fkfzjhm; }
            set { _fkfzjhm = value; }
        }
        public string SKFMC
        {
            get { return _skfmc; }
            set { _skfmc = value; }
        }        
        public string KPRQ
        {
            get { return _kprq; }
            set { _kprq = value; }
        }
        public string GJRQ
        {
            get { return _gjrq; }
            set { _gjrq = value; }
        }        
    }
}
