using System;

namespace UserControlInterFaceServer
{
    /// <summary>
    /// The codes are strings, so leading zeros survive when they are compared or returned. Const
    /// values are copied into calling code when it is compiled, so changing one means rebuilding
    /// every caller.
    /// </summary>
    struct CODE_ERROR
    {
        public const string YesKj = "0000";
        /// <summary>
        /// 业务ID不存在
        /// </summary>
        public const string ID = "1000";
        /// <summary>
        /// 配置文件读取错误
        /// </summary>
        public const string XML = "1001";
        /// <summary>
        /// 系统故障
        /// </summary>
        public const string SYS = "1002";
        /// <summary>
        /// 网络故障
        /// </summary>
        public const string NET = "1003";
        /// <summary>
        /// 不能访问服务
        /// </summary>
        public const string NOTNET = "1004";
        /// <summary>
        /// 配置文件存放路径不能为空
        /// </summary>
        public const string KJ = "1005";
        /// <summary>
        /// 读取结果证明书错误
        /// </summary>
        public const string SYS_ZT = "1006";
        /// <summary>
        /// 异常错误
        /// </summary>
        public const string Exception = "2000";
        /// <summary>
        /// 参数错误
        /// </summary>
        public const string Param = "2001";
        public const string NoKj = "2002";
        /// <summary>
        /// 不允许打印
        /// </summary>
        public const string NoPrint = "2003";
        /// <summary>
        /// 作废失败
        /// </summary>
        public const string NoZF = "2004";
        public const string NoJSP = "3000";
        /// <summary>
        /// This is the only code that is not four digits, and the only one that is negative.
        /// </summary>
        public const string NoSid = "-1";
    }
}
