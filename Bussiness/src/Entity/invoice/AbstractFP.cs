/*
 * Declares what a concrete invoice form must provide. Each abstract property hands out a Windows
 * Forms control for one invoice field, mostly TextBox with three ComboBox, and the abstract
 * methods move data between those controls and the Model types WLFP_FPK (header) and
 * List<WLFP_FPK_MX> (detail lines). Subclasses own the real controls, so code holding an
 * AbstractFP reads and writes fields through these properties without knowing the form layout.
 * Validation, initialisation, binding an existing invoice for voiding or red reversal, and
 * building records from the screen are all left to the subclass.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Model;

namespace Bussiness.Entity.invoice
{
    /// <summary>
    /// 抽象了一个发票界面的通用信息   --类似于于在智能隔离分发抽象类
    /// </summary>
    public abstract class AbstractFP
    {
        #region 主页面抽象属性定义

        /// <summary>
        /// This member, JDFKFZJLX and JDHYFL return a ComboBox rather than a TextBox, so callers
        /// get the ComboBox API for these three fields and the subclass must back them with combo
        /// controls.
        /// </summary>
        public abstract ComboBox JDFPDM { set; get; }   //jdfpdm
        public abstract TextBox JDFPHM { set; get; }
        public abstract ComboBox JDFKFZJLX { set; get; }
        /// <summary>
        /// Properties return the control itself, not its value, so callers can change its Text or
        /// any other control state. A setter can also replace the control instance the form
        /// exposes.
        /// </summary>
        public abstract TextBox FP_DM { get; set; }
        public abstract TextBox FPHM { get; set; }
        public abstract TextBox KHD_DM { get; set; }
        public abstract TextBox NSRSBH { get; set; }
        public abstract TextBox FPZL_DM { get; set; }
        public abstract TextBox FPDMLB { get; set; }
        public abstract TextBox SWJG_DM { get; set; }
        public abstract TextBox SWJGMC { get; set; }
        public abstract TextBox FPZT_DM { get; set; }
        public abstract TextBox FKFMC { get; set; }
        public abstract TextBox KHLX { get; set; }
        public abstract TextBox FKFZJLX { get; set; }
        public abstract TextBox FKFZJHM { get; set; }      
        public abstract TextBox FKFLXDH { get; set; }
        public abstract TextBox SKFMC { get; set; }
        public abstract TextBox SKFZJLX { get; set; }      
        public abstract TextBox SKFZJHM { get; set; }
        public abstract TextBox SKFLXDH { get; set; }
        public abstract TextBox DKPBZ { get; set; }
        public abstract TextBox DKFMC { get; set; }
        public abstract TextBox DKFZJLX { get; set; }
        public abstract TextBox DKFZJHM { get; set; }
        public abstract TextBox DKFLXDH { get; set; }     
        public abstract TextBox HJJE { get; set; }
        public abstract TextBox DKHJJE { get; set; }
        public abstract TextBox HJDX { get; set; }
        public abstract TextBox BCHJE { get; set; }
        public abstract TextBox HBZM_DM { get; set; }
        public abstract TextBox SL_1 { get; set; }
        public abstract TextBox SE { get; set; }
        public abstract TextBox HY_DM { get; set; }
        public abstract TextBox HYMC { get; set; }
        public abstract TextBox BCRQ { get; set; }
        public abstract TextBox KPRQ { get; set; }
        public abstract TextBox ZFR_DM { get; set; }     
        public abstract TextBox ZFR { get; set; }
        public abstract TextBox ZFRQ { get; set; }
        public abstract TextBox ZFYY { get; set; }
        public abstract TextBox KPR_DM { get; set; }    
        public abstract TextBox KPR { get; set; }
        public abstract TextBox KBCHBZ { get; set; }
        public abstract TextBox BCHDM { get; set; }
        public abstract TextBox BCHHM { get; set; }       
        public abstract TextBox WSPZH { get; set; }
        public abstract TextBox ZBRBZ { get; set; }
        public abstract TextBox FBRBZ { get; set; }
        public abstract TextBox DYCS { get; set; }
        public abstract TextBox BZ { get; set; }
        public abstract TextBox MJLX { get; set; }       
        public abstract TextBox SBM { get; set; }

        //以下为新增
        public abstract TextBox GSDJH { get; set; }

        /// <summary>
        /// Like every member here, SWDJH is abstract with both accessors, so each subclass must
        /// implement it even if its form has no such field.
        /// </summary>
        public abstract TextBox SWDJH { get; set; }

        public abstract TextBox ZHG { get; set; }

        public abstract TextBox XHG { get; set; }

        public abstract TextBox JFD { get; set; }

        public abstract TextBox YSGJ { get; set; }

        public abstract TextBox SHKHSJ { get; set; }

        public abstract TextBox SKDWDZ { get; set; }

        public abstract TextBox FKDWDZ { get; set; }

        /// <summary>
        /// EXTPROP1 through EXTPROP8 are typed only as TextBox controls; the contract gives them no
        /// more specific meaning than that.
        /// </summary>
        public abstract TextBox EXTPROP1 { get; set; }

        public abstract TextBox EXTPROP2 { get; set; }

        public abstract TextBox EXTPROP3 { get; set; }

        public abstract TextBox EXTPROP4 { get; set; }

        public abstract TextBox EXTPROP5 { get; set; }

        public abstract TextBox EXTPROP6 { get; set; }

        public abstract TextBox EXTPROP7 { get; set; }

        public abstract TextBox EXTPROP8 { get; set; }

        //=============增加交通运输行业分类、通行证编号=============
        public abstract ComboBox JDHYFL { get; set; }

        /// <summary>
        /// JQBH and the ComboBox JDHYFL above are abstract too, so any concrete form that leaves
        /// either one out will not compile.
        /// </summary>
        public abstract TextBox JQBH { get; set; }

        #endregion
        

        /// <summary>
        /// 不变信息
        /// </summary>
        public abstract bool IsValid();
        /// <summary>
        /// 由发票种类代码初始化发票
        /// </summary>
        public abstract void InitFormData();
        /// <summary>
        /// 发票作废红冲初始化数据
        /// </summary>
        public abstract void InitZfChBdFormData();
        /// <summary>
        /// 将发票表头信息绑定到界面控件上
        /// </summary>
        public abstract bool BindZfChBdToControl(ref WLFP_FPK fpk, ref List<WLFP_FPK_MX> list, bool isCh);
        /// <summary>
        /// 根据界面信息生成发票表头
        /// </summary>
        public abstract WLFP_FPK SetFpkbyFpzlbm();
        /// <summary>
        /// 根据界面信息生成发票表体
        /// </summary>
        public abstract List<WLFP_FPK_MX> SetFpkmxbyFpzlbm();
        /// <summary>
        /// 根据界面信息生成发票表头和表体
        /// </summary>
        public abstract void SetFpkAndFpkmx(ref WLFP_FPK fpk, ref List<WLFP_FPK_MX> list);
    }
}
