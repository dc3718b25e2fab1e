/*
 * Defines two plain containers. WLFP_Fjkpxx pairs a text value with a list of KpxxFpzl entries,
 * and each entry carries a text code plus four string arrays. The list starts empty, but the
 * arrays start null, so code reading an entry must test each array for null before using its
 * length or items.
 */
using System.Collections.Generic ;

namespace Model
{
    public class WLFP_Fjkpxx
    {
        private string fjh = "";
        /// <summary>
        /// Created up front, so Fpzl can be added to without a null check, until a caller assigns
        /// null through the setter.
        /// </summary>
        private List<KpxxFpzl> fpzl = new List<KpxxFpzl>();

        public string Fjh
        {
            get { return fjh; }
            set { fjh = value; }
        }

        public List<KpxxFpzl> Fpzl
        {
            get { return fpzl; }
            set { fpzl = value; }
        }

    }

    public class KpxxFpzl
    {

        private string fpzlbm = "";
        /// <summary>
        /// Null until set, as are the other three arrays, so an entry never given data here differs
        /// from one holding an empty array.
        /// </summary>
        private string[] zczs = null;
        private string[] zcfs = null;
        private string[] zfzs = null;
        private string[] zffs = null;

        public string Fpzlbm
        {
            get { return fpzlbm; }
            set { fpzlbm = value; }
        }

        public string[] Zczs
        {
            get { return zczs; }
            set { zczs = value; }
        }

        public string[] Zcfs
        {
            get { return zcfs; }
            set { zcfs = value; }
        }

        public string[] Zfzs
        {
            get { return zfzs; }
            set { zfzs = value; }
        }

        public string[] Zffs
        {
            get { return zffs; }
            set { zffs = value; }
        }
    }
}
