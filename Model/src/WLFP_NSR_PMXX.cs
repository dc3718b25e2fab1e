/*
 * Holds one record of string fields behind plain get/set properties. Every field starts as null
 * except XYBZ, which starts as "Y", so a new instance has that flag already set. The setters store
 * any value as given, including null. PM_DM, HY_DM and HY_MC use names that also appear in other
 * model classes, but this class does not link them.
 */
using System;
using System.Xml.Serialization;
namespace Model
{
    [Serializable]
    public class WLFP_NSR_PMXX
    {
        private string _uuid;
        private string _djxh;
        private string _pm_dm;
        private string _pm_mc;
        private string _pm_jldw;
        private string _hy_dm;
        private string _hy_mc;
        /// <summary>
        /// The only initialized field; the setter can replace "Y" with any string, including null.
        /// </summary>
        private string _xybz = "Y";

        public WLFP_NSR_PMXX() { }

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
        /// <summary>
        /// PM_DM, PM_MC and PM_JLDW are independent strings; setting one does not fill the others.
        /// </summary>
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
        public string PM_MC
        {
            get
            {
                return _pm_mc;
            }
            set
            {
                _pm_mc = value;
            }
        }
        public string PM_JLDW
        {
            get
            {
                return _pm_jldw;
            }
            set
            {
                _pm_jldw = value;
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
        public string XYBZ
        {
            get { return _xybz; }
            set { _xybz = value; }
        }
    }
}
