/*
 * Holds three text values and a string array for one record. Both the field initializers and the
 * constructor set the three strings to empty text, so they read as "" on a new instance. Hymc
 * stays null until assigned and must be null-checked before its length or items are used.
 */
using System.Xml.Serialization;

namespace Model
{
    public class WLFP_FPFL
    {
        private string fpzlbm = "";
        private string fpdm = "";
        private string fphm = "";
        private string[] hymc;
        public string[] Hymc
        {
            get { return hymc; }
            set { hymc = value; }
        }

        public WLFP_FPFL()
        {
            fpzlbm = "";
            fpdm = "";
            fphm = "";
        }
        public string Fpzlbm
        {
            get { return fpzlbm; }
            set { fpzlbm = value; }
        }
        public string Fpdm
        {
            get { return fpdm; }
            set { fpdm = value; }
        }
        public string Fphm
        {
            get { return fphm; }
            set { fphm = value; }
        }
    }
}
