/*
 * Holds three text values with plain get and set and no checks. All of them start null, and KpPath
 * is stored exactly as given, so nothing here tests whether the text names a real path.
 */
namespace Model.custom
{
    public class CustomJspyjdh
    {
         private string _code;
         private string _machine;
         private string _kppath;

        public string Code
        {                
            get { return _code; }
            set { _code = value; }
        }

        public string Machine
        {                
            get { return _machine; }
            set { _machine = value; }
        }

        public string KpPath
        {                
            get { return _kppath; }
            set { _kppath = value; }
        }
    }
}
