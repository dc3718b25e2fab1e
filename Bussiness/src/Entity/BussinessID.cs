namespace Bussiness.Entity
	{
	/// <summary>
	///   业务层定义的常量以及错误代码
	/// </summary>
	public static class BussinessID
		{

		//错误类型

		/// <summary>
		/// 列分隔符
		/// </summary>
		public static readonly string SpliteCol = "|@|";

		/// <summary>
		/// 行分隔符
		/// </summary>
		public static readonly string SpliteRow = "|&|";

		/// <summary>
		/// 操作成功标记
		/// </summary>
		public static readonly string IsOK = "0";

		/// <summary>
		/// 操作失败标记
		/// </summary>
		public static readonly string IsFail = "1";

		/// <summary>
		/// 结果为空
		/// </summary>
		public static readonly string IsNull = "3";

		/// <summary>
		/// 本地程序报错用
		/// </summary>
		public static readonly string IsLocalException = "4";

	    /// <summary>
	    /// 本地程序报错显示的提示语句
	    /// </summary>
	    public static readonly string DataLocalException = "4" + SpliteCol + "程序出错，请关闭本页面后，重新打开再试！\r\n如果还是不能正常使用请致电客服热线000-00000000";
	    #region 连接分片服务器业务ID

		/// <summary>
		/// 登陆
		/// </summary>
		public static readonly int LOGIN = 26977667;

		/// <summary>
		/// 发票种类接口
        /// </summary>
        public static readonly int GetFPZLDM_LOGIN = 75240707;

		/// <summary>
		/// 服务器主域名获取接口
		/// </summary>
		public static readonly int GetFPLG_LOGIN = 68862323;
		
		/// <summary>
		/// 开票员权限接口
		/// </summary>
		public static readonly int GetKPYQX_LOGIN = 47207777;
		
		/// <summary>
		/// 往来单位接口
		/// </summary>
		public static readonly int GetWLDW_LOGIN = 70718663;

		/// <summary>
		/// 商品信息
		/// </summary>
		public static readonly int GetPMXX_LOGIN = 40323737;

		/// <summary>
		/// 系统变量信息
		/// </summary>
		public static readonly int GetXTBL_LOGIN = 59935583;

		#endregion

		#region 开票
		/// <summary>
		///开票
		/// </summary>
		public static readonly int FP_KJ = 44100079;
		/// <summary>
		///作废
		/// </summary>
		public static readonly int FP_ZF = 66687683;

		/// <summary>
		///批量作废
		/// </summary>
		public static readonly int FP_ZFPL = 42920929;
		/// <summary>
		///红字
		/// </summary>
		public static readonly int FP_CH = 61688119;
		/// <summary>
		///通过查询条件红字
		/// </summary>
		public static readonly int FP_CHXTW = 13681361;
		/// <summary>
		///重校
		/// </summary>
		public static readonly int FP_CZ = 36339803;
		/// <summary>
		///重印
		/// </summary>
		public static readonly int FP_DY = 80015567;
		#endregion

		#region 开票员
		/// <summary>
		///开票员信息修改
		/// </summary>
		public static readonly int Set_Kpyxx = 42826681;

        /// <summary>
        ///开票员绑定终端
        /// </summary>
        public static readonly int Set_Kpyxx_Bind = 98131741;

        /// <summary>
		///获取开票员信息列表
		/// </summary>
		public static readonly int Get_KpyxxAll = 42443767;
		/// <summary>
		///开票员权限修改
		/// </summary>
		public static readonly int Set_KpyQX = 14194223;
		/// <summary>
		///获取开票员权限列表
		/// </summary>
		public static readonly int Get_KpyAllQX = 22330213;
		/// <summary>
		///获取开票员权限
		/// </summary>
		public static readonly int Get_KpyQX = 76771007;

        /// <summary>
        ///获取开票点编号
        /// </summary>
        public static readonly int Get_KpyDZB = 12349277;
        /// <summary>
		///开票员首页
		/// </summary>
		public static readonly int Set_KpyHD = 15161507;
		/// <summary>
		///获取开票员首页
		/// </summary>
		public static readonly int Get_KpyHD = 41320247;
		/// <summary>
		///开票员往来单位修改
		/// </summary>
		public static readonly int Set_KpyWLDW = 24147197;
		/// <summary>
		///获取开票员往来单位列表
		/// </summary>
		public static readonly int Get_KpyAllWLDW = 36094529;
		/// <summary>
		///开票员商品信息修改
		/// </summary>
		public static readonly int Set_KpyPMXX = 89424077;
		#endregion

		#region//查询统计
		/// <summary>
		///查询统计_发票验证
		/// </summary>
		public static readonly int CXTJ_FPYZ = 85564643;
		/// <summary>
		///查询统计_发票归集
		/// </summary>
		public static readonly int CXTJ_FPGJ = 76796171;
		/// <summary>
		///查询统计_商品汇总
		/// </summary>
		public static readonly int CXTJ_SPHJ = 21084257;

		#endregion
		#region//业务办理
		/// <summary>
		///拆本打印获取异构信息
		/// </summary>
		public static readonly int YWBL_HQYJXX = 65610313;
		/// <summary>
		///拆本打印发送异构信息
		/// </summary>
		public static readonly int YWBL_SQYJ = 13099601;
		/// <summary>
		///发票申领获取开票机发票剩余数量
		/// </summary>
		public static readonly int YWBL_HQFPSLXX = 73404043;
		/// <summary>
		///发票申领发送申请
		/// </summary>
		public static readonly int YWBL_FPSL = 90001337;
		/// <summary>
		///发票退回获取开票机发票上报信息
		/// </summary>
		public static readonly int YWBL_HQTPXX = 53358553;
		/// <summary>
		///发票退回发送发票退回申请
		/// </summary>
		public static readonly int YWBL_TPSQ = 69741641;
		/// <summary>
		///报税软件申请发送空白发票
		/// </summary>
		public static readonly int YWBL_CDEBS = 87777863;
		/// <summary>
		///报税软件申请发送空白发票
		///直接返回数据xml
		/// </summary>
		public static readonly int YWBL_CDEBSSFJS = -9518;
		/// <summary>
		///报税软件申请获取开票机信息
		/// </summary>
		public static readonly int YWBL_HQJXXX = 33649927;
		/// <summary>
		///报税信息申请发送申请
		/// </summary>
		public static readonly int YWBL_JXSQ = 28047889;
		/// <summary>
		/// Operation code sent to the server, like the codes above. It must stay distinct from
		/// every other code in this class and match the value the server expects, or the request is
		/// routed to the wrong operation.
		/// </summary>
		public static readonly int YWBL_HQNSSBXX = 27312973;
		/// <summary>
		/// Another server operation code under the same rule: unique within this class and equal to
		/// the server's value. These are static readonly fields, not const, so other assemblies
		/// read the value at run time and pick up a change without being recompiled.
		/// </summary>
		public static readonly int YWBL_NSSB = 34866499;
		#endregion

		#region 系统信息
		/// <summary>
		/// 获取所有信息
		/// </summary>
		public static readonly int XTXX_SYS_Get = 92226863;
		/// <summary>
		///推荐信息服务器交互
		/// </summary>
		public static readonly int Xtxx_Send = 57113099;
	
		/// <summary>
		/// 获取纳税人信息
		/// </summary>
		public static readonly int XTXX_NSR_Get = 70513013;
		#endregion

        /// <summary>
        ///修改终端密码
        /// </summary>
        public static readonly int Set_KpyPWD = 94066339;
        /// <summary>
        ///连接测试
        /// </summary>
        public static readonly int Conn_Test = -967;
		}
	}
