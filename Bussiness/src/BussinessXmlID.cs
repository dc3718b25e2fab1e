namespace Bussiness
{
    /// <summary>
    /// 金税盘接口业务ID：即 xml/InterfaceIn.xml 中的业务节点名
    /// </summary>
    public class BussinessXmlID
    {
        /// <summary>
        /// These are const, so assemblies that use them embed the string when they are compiled and
        /// must be rebuilt after a value changes. Keep each value's exact spelling and case, for
        /// example UpdateXe and NetworkReadFp.
        /// </summary>
        public const string CHECKUPDATE = "CHECKUPDATE";
        public const string SETPARAM = "SETPARAM";
        public const string UpdateXe = "UpdateXe";
        public const string SETCLOCK = "SETCLOCK";
        public const string QUERYINTERFACESTATUS = "QUERYINTERFACESTATUS";
        public const string SETPWD = "SETPWD";
        public const string SETPRINT = "SETPRINT";
        public const string GETCURRFPDMHM = "GETCURRFPDMHM";
        public const string QUERYFP = "QUERYFP";
        public const string QUERYFPSTOCK = "QUERYFPSTOCK";
        public const string QUERYKP = "QUERYKP";
        /// <summary>开具发票，与接口服务的 SID22 共用一个节点</summary>
        public const string KJFP = "SID22";
        public const string ZFFP = "ZFFP";
        public const string READFP = "READFP";
        public const string NetworkReadFp = "NetworkReadFp";
        public const string ALLOTFP = "ALLOTFP";
        public const string RETURNFP = "RETURNFP";
        public const string CALLBACKFP = "CALLBACKFP";
        public const string PRINTFP = "PRINTFP";
        public const string BLFP = "BLFP";
        public const string FPYSSH = "FPYSSH";
        public const string GETXTXX = "GETXTXX";
        public const string SENDFPWLSL = "SENDFPWLSL";
    }
}
