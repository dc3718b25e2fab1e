/*
 * Binds a WinForms panel of named invoice controls to the AbstractFP contract and moves data
 * between those controls and WLFP_FPK records. The constructor looks up the controls once and
 * keeps them in overridable properties. InitFormData fills defaults from the login info for a
 * blank form, IsValid checks the entered header, and SetFpkbyFpzlbm reads the controls back into a
 * new record. InitZfChBdFormData blanks the panel, and BindZfChBdToControl copies a stored record
 * and its detail rows onto it. Each of these paths ends in a virtual hook whose name ends in Ex,
 * so subclasses add checks, fields and detail rows without repeating the base flow.
 */
using Model.login;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BussinessTool;
using Model;
using Common;


namespace Bussiness.Entity.invoice
{
    /// <summary>
    /// Every control lookup in this class calls Controls.Find with searchAllChildren set to false,
    /// so each named control must be a direct child of the panel. Indexing [0] on an empty result
    /// throws IndexOutOfRangeException, and a control of the wrong type makes the cast throw
    /// InvalidCastException.
    /// </summary>
    public class FP : AbstractFP
    {
        /// <summary>
        /// The panel whose direct children are searched by name in every method; it is set once in
        /// the constructor.
        /// </summary>
        protected Panel panelFp;
        /// <summary>
        /// Login details that supply the taxpayer number, tax office, payee defaults, operator,
        /// selected industry and current time for new invoices.
        /// </summary>
        protected LoginInfo info;
        /// <summary>
        /// Invoice kind code given to the constructor; it is written into FPZL_DM by InitFormData
        /// and passed to CommonBLL.LoadHYXX.
        /// </summary>
        protected string MY_FPZLBM;
        protected object sender;
        protected EventArgs e;

        /// <summary>
        /// When true, IsValid requires HJJE to be negative instead of positive, and SetFpkbyFpzlbm
        /// fills BCHJE with the absolute value of HJJE instead of the BCHJE text.
        /// </summary>
        public bool IsXTWCH { get { return isXTWCH; } set { isXTWCH = value; } }
        protected bool isXTWCH = false;

        /// <summary>
        /// Each overriding property below is backed by its own private field and holds a control
        /// taken from the panel. The constructor assigns most of them. Any property it does not
        /// reach stays null until a caller sets it.
        /// </summary>
        private ComboBox jDFPDM;
        public override ComboBox JDFPDM { get { return jDFPDM; } set { jDFPDM = value; } }
        private TextBox jDFPHM;
        public override TextBox JDFPHM { get { return jDFPHM; } set { jDFPHM = value; } }
        private ComboBox jDFKFZJLX;
        public override ComboBox JDFKFZJLX { get { return jDFKFZJLX; } set { jDFKFZJLX = value; } }
        private TextBox fP_DM;
        public override TextBox FP_DM { get { return fP_DM; } set { fP_DM = value; } }
        private TextBox fPHM;
        public override TextBox FPHM { get { return fPHM; } set { fPHM = value; } }
        private TextBox kHD_DM;
        public override TextBox KHD_DM { get { return kHD_DM; } set { kHD_DM = value; } }
        private TextBox nSRSBH;
        /// <summary>
        /// NSRSBH holds the control named "DJXH", not one named "NSRSBH", and SetFpkbyFpzlbm copies
        /// its text into fpk.DJXH.
        /// </summary>
        public override TextBox NSRSBH { get { return nSRSBH; } set { nSRSBH = value; } }
        private TextBox fPZL_DM;
        public override TextBox FPZL_DM { get { return fPZL_DM; } set { fPZL_DM = value; } }
        private TextBox fPDMLB;
        /// <summary>
        /// The constructor does not assign FPDMLB. EntityToControl and ClearControl reach the
        /// "FPDMLB" control through Controls.Find instead.
        /// </summary>
        public override TextBox FPDMLB { get { return fPDMLB; } set { fPDMLB = value; } }
        private TextBox sWJG_DM;
        public override TextBox SWJG_DM { get { return sWJG_DM; } set { sWJG_DM = value; } }
        private TextBox sWJGMC;
        public override TextBox SWJGMC { get { return sWJGMC; } set { sWJGMC = value; } }
        private TextBox fPZT_DM;
        public override TextBox FPZT_DM { get { return fPZT_DM; } set { fPZT_DM = value; } }
        private TextBox fKFMC;
        public override TextBox FKFMC { get { return fKFMC; } set { fKFMC = value; } }
        private TextBox kHLX;
        public override TextBox KHLX { get { return kHLX; } set { kHLX = value; } }
        private TextBox fKFZJLX;
        public override TextBox FKFZJLX { get { return fKFZJLX; } set { fKFZJLX = value; } }
        private TextBox fKFZJHM;
        /// <summary>
        /// The text of this control is stored as fpk.FKFSBH and loaded back from it, so the
        /// property name and the record field differ.
        /// </summary>
        public override TextBox FKFZJHM { get { return fKFZJHM; } set { fKFZJHM = value; } }
        private TextBox fKFLXDH;
        public override TextBox FKFLXDH { get { return fKFLXDH; } set { fKFLXDH = value; } }
        private TextBox sKFMC;
        public override TextBox SKFMC { get { return sKFMC; } set { sKFMC = value; } }
        private TextBox sKFZJLX;
        public override TextBox SKFZJLX { get { return sKFZJLX; } set { sKFZJLX = value; } }
        private TextBox sKFZJHM;
        public override TextBox SKFZJHM { get { return sKFZJHM; } set { sKFZJHM = value; } }
        private TextBox sKFLXDH;
        public override TextBox SKFLXDH { get { return sKFLXDH; } set { sKFLXDH = value; } }
        private TextBox dKPBZ;
        public override TextBox DKPBZ { get { return dKPBZ; } set { dKPBZ = value; } }
        private TextBox dKFMC;
        public override TextBox DKFMC { get { return dKFMC; } set { dKFMC = value; } }
        private TextBox dKFZJLX;
        public override TextBox DKFZJLX { get { return dKFZJLX; } set { dKFZJLX = value; } }
        private TextBox dKFZJHM;
        public override TextBox DKFZJHM { get { return dKFZJHM; } set { dKFZJHM = value; } }
        private TextBox dKFLXDH;
        public override TextBox DKFLXDH { get { return dKFLXDH; } set { dKFLXDH = value; } }
        private TextBox hJJE;
        public override TextBox HJJE { get { return hJJE; } set { hJJE = value; } }
        private TextBox dKHJJE;
        public override TextBox DKHJJE { get { return dKHJJE; } set { dKHJJE = value; } }
        private TextBox hJDX;
        public override TextBox HJDX { get { return hJDX; } set { hJDX = value; } }
        private TextBox bCHJE;
        public override TextBox BCHJE { get { return bCHJE; } set { bCHJE = value; } }
        private TextBox hBZM_DM;
        public override TextBox HBZM_DM { get { return hBZM_DM; } set { hBZM_DM = value; } }
        private TextBox sL_1;
        public override TextBox SL_1 { get { return sL_1; } set { sL_1 = value; } }
        private TextBox sE;
        public override TextBox SE { get { return sE; } set { sE = value; } }
        private TextBox hY_DM;
        public override TextBox HY_DM { get { return hY_DM; } set { hY_DM = value; } }
        private TextBox hYMC;
        public override TextBox HYMC { get { return hYMC; } set { hYMC = value; } }
        private TextBox bCRQ;
        public override TextBox BCRQ { get { return bCRQ; } set { bCRQ = value; } }
        private TextBox kPRQ;
        public override TextBox KPRQ { get { return kPRQ; } set { kPRQ = value; } }
        private TextBox zFR_DM;
        public override TextBox ZFR_DM { get { return zFR_DM; } set { zFR_DM = value; } }
        private TextBox zFR;
        public override TextBox ZFR { get { return zFR; } set { zFR = value; } }
        private TextBox zFRQ;
        public override TextBox ZFRQ { get { return zFRQ; } set { zFRQ = value; } }
        private TextBox zFYY;
        public override TextBox ZFYY { get { return zFYY; } set { zFYY = value; } }
        private TextBox kPR_DM;
        public override TextBox KPR_DM { get { return kPR_DM; } set { kPR_DM = value; } }
        private TextBox kPR;
        public override TextBox KPR { get { return kPR; } set { kPR = value; } }
        private TextBox kBCHBZ;
        public override TextBox KBCHBZ { get { return kBCHBZ; } set { kBCHBZ = value; } }
        private TextBox bCHDM;
        public override TextBox BCHDM { get { return bCHDM; } set { bCHDM = value; } }
        private TextBox bCHHM;
        public override TextBox BCHHM { get { return bCHHM; } set { bCHHM = value; } }
        private TextBox wSPZH;
        public override TextBox WSPZH { get { return wSPZH; } set { wSPZH = value; } }
        private TextBox zBRBZ;
        public override TextBox ZBRBZ { get { return zBRBZ; } set { zBRBZ = value; } }
        private TextBox fBRBZ;
        public override TextBox FBRBZ { get { return fBRBZ; } set { fBRBZ = value; } }
        private TextBox dYCS;
        public override TextBox DYCS { get { return dYCS; } set { dYCS = value; } }
        private TextBox bZ;
        public override TextBox BZ { get { return bZ; } set { bZ = value; } }
        private TextBox mJLX;
        public override TextBox MJLX { get { return mJLX; } set { mJLX = value; } }
        private TextBox sBM;
        public override TextBox SBM { get { return sBM; } set { sBM = value; } }
        private TextBox gSDJH;
        public override TextBox GSDJH { get { return gSDJH; } set { gSDJH = value; } }
        private TextBox sWDJH;
        public override TextBox SWDJH { get { return sWDJH; } set { sWDJH = value; } }
        private TextBox zHG;
        public override TextBox ZHG { get { return zHG; } set { zHG = value; } }
        private TextBox xHG;
        public override TextBox XHG { get { return xHG; } set { xHG = value; } }
        private TextBox jFD;
        public override TextBox JFD { get { return jFD; } set { jFD = value; } }
        private TextBox ySGJ;
        public override TextBox YSGJ { get { return ySGJ; } set { ySGJ = value; } }
        private TextBox sHKHSJ;
        public override TextBox SHKHSJ { get { return sHKHSJ; } set { sHKHSJ = value; } }
        private TextBox sKDWDZ;
        public override TextBox SKDWDZ { get { return sKDWDZ; } set { sKDWDZ = value; } }
        private TextBox fKDWDZ;
        public override TextBox FKDWDZ { get { return fKDWDZ; } set { fKDWDZ = value; } }
        private TextBox eXTPROP1;
        /// <summary>
        /// The constructor does not assign EXTPROP6 to EXTPROP8, and SetFpkbyFpzlbm does not read
        /// them. ClearControl still needs the matching "EXTPROP6" to "EXTPROP8" controls on the
        /// panel.
        /// </summary>
        public override TextBox EXTPROP1 { get { return eXTPROP1; } set { eXTPROP1 = value; } }
        private TextBox eXTPROP2;
        public override TextBox EXTPROP2 { get { return eXTPROP2; } set { eXTPROP2 = value; } }
        private TextBox eXTPROP3;
        public override TextBox EXTPROP3 { get { return eXTPROP3; } set { eXTPROP3 = value; } }
        private TextBox eXTPROP4;
        public override TextBox EXTPROP4 { get { return eXTPROP4; } set { eXTPROP4 = value; } }
        private TextBox eXTPROP5;
        public override TextBox EXTPROP5 { get { return eXTPROP5; } set { eXTPROP5 = value; } }
        private TextBox eXTPROP6;
        public override TextBox EXTPROP6 { get { return eXTPROP6; } set { eXTPROP6 = value; } }
        private TextBox eXTPROP7;
        public override TextBox EXTPROP7 { get { return eXTPROP7; } set { eXTPROP7 = value; } }
        private TextBox eXTPROP8;
        public override TextBox EXTPROP8 { get { return eXTPROP8; } set { eXTPROP8 = value; } }
        private ComboBox jDHYFL;
        /// <summary>
        /// The constructor does not assign JDHYFL or JQBH. InitFormData, EntityToControl and
        /// ClearControl work with the "JDHYFL" and "JQBH" controls through Controls.Find.
        /// </summary>
        public override ComboBox JDHYFL { get { return jDHYFL; } set { jDHYFL = value; } }
        private TextBox jQBH;
        public override TextBox JQBH { get { return jQBH; } set { jQBH = value; } }

        /// <summary>
        /// Stores the panel, login info and kind code, then resolves each named control into its
        /// property. The three kinds tested below also have a "ZKE" text box, and for them it is
        /// right-aligned and shows "-". If any lookup or cast fails, the exception is logged and
        /// the constructor returns normally. Properties after the failing line stay null, and later
        /// methods that use them throw NullReferenceException.
        /// </summary>
        public FP(Panel p, LoginInfo l, string fpzlbm)
        {
            try
            {
                this.panelFp = p;
                this.info = l;
                this.MY_FPZLBM = fpzlbm;
                // For these three kinds the "ZKE" lookup runs first, so a panel without "ZKE"
                // stops every assignment that follows it.
                if (fpzlbm == MyEnumType.FPZLBM_3联 || fpzlbm == MyEnumType.FPZLBM_卷式 || fpzlbm == MyEnumType.FPZLBM_普打190)
                {
                    TextBox txbzk = (TextBox)panelFp.Controls.Find("ZKE", false)[0];
                    txbzk.TextAlign = HorizontalAlignment.Right;
                    txbzk.Text = "-";
                }
                JDFPDM = (ComboBox)(panelFp.Controls.Find("JDFPDM", false)[0]);
                JDFPHM = (TextBox)(panelFp.Controls.Find("JDFPHM", false)[0]);
                JDFKFZJLX = (ComboBox)(panelFp.Controls.Find("JDFKFZJLX", false)[0]);
                FP_DM = (TextBox)(panelFp.Controls.Find("FP_DM", false)[0]);
                FPHM = (TextBox)(panelFp.Controls.Find("FPHM", false)[0]);
                KHD_DM = (TextBox)(panelFp.Controls.Find("KHD_DM", false)[0]);
                // The DJXH control fills the NSRSBH property; see the property comment above.
                NSRSBH = (TextBox)(panelFp.Controls.Find("DJXH", false)[0]);
                FPZL_DM = (TextBox)(panelFp.Controls.Find("FPZL_DM", false)[0]);
                SWJG_DM = (TextBox)(panelFp.Controls.Find("SWJG_DM", false)[0]);
                SWJGMC = (TextBox)(panelFp.Controls.Find("SWJGMC", false)[0]);
                FPZT_DM = (TextBox)(panelFp.Controls.Find("FPZT_DM", false)[0]);
                FKFMC = (TextBox)(panelFp.Controls.Find("FKFMC", false)[0]);
                KHLX = (TextBox)(panelFp.Controls.Find("KHLX", false)[0]);
                FKFZJLX = (TextBox)(panelFp.Controls.Find("FKFZJLX", false)[0]);
                FKFZJHM = (TextBox)(panelFp.Controls.Find("FKFZJHM", false)[0]);
                FKFLXDH = (TextBox)(panelFp.Controls.Find("FKFLXDH", false)[0]);
                SKFMC = (TextBox)(panelFp.Controls.Find("SKFMC", false)[0]);
                SKFZJLX = (TextBox)(panelFp.Controls.Find("SKFZJLX", false)[0]);
                SKFZJHM = (TextBox)(panelFp.Controls.Find("SKFZJHM", false)[0]);
                SKFLXDH = (TextBox)(panelFp.Controls.Find("SKFLXDH", false)[0]);
                DKPBZ = (TextBox)(panelFp.Controls.Find("DKPBZ", false)[0]);
                DKFMC = (TextBox)(panelFp.Controls.Find("DKFMC", false)[0]);
                DKFZJLX = (TextBox)(panelFp.Controls.Find("DKFZJLX", false)[0]);
                DKFZJHM = (TextBox)(panelFp.Controls.Find("DKFZJHM", false)[0]);
                DKFLXDH = (TextBox)(panelFp.Controls.Find("DKFLXDH", false)[0]);
                HJJE = (TextBox)(panelFp.Controls.Find("HJJE", false)[0]);
                DKHJJE = (TextBox)(panelFp.Controls.Find("DKHJJE", false)[0]);
                HJDX = (TextBox)(panelFp.Controls.Find("HJDX", false)[0]);
                BCHJE = (TextBox)(panelFp.Controls.Find("BCHJE", false)[0]);
                HBZM_DM = (TextBox)(panelFp.Controls.Find("HBZM_DM", false)[0]);
                SL_1 = (TextBox)(panelFp.Controls.Find("SL_1", false)[0]);
                SE = (TextBox)(panelFp.Controls.Find("SE", false)[0]);
                HY_DM = (TextBox)(panelFp.Controls.Find("HY_DM", false)[0]);
                HYMC = (TextBox)(panelFp.Controls.Find("HYMC", false)[0]);
                BCRQ = (TextBox)(panelFp.Controls.Find("BCRQ", false)[0]);
                KPRQ = (TextBox)(panelFp.Controls.Find("KPRQ", false)[0]);
                ZFR_DM = (TextBox)(panelFp.Controls.Find("ZFR_DM", false)[0]);
                ZFR = (TextBox)(panelFp.Controls.Find("ZFR", false)[0]);
                ZFRQ = (TextBox)(panelFp.Controls.Find("ZFRQ", false)[0]);
                ZFYY = (TextBox)(panelFp.Controls.Find("ZFYY", false)[0]);
                KPR_DM = (TextBox)(panelFp.Controls.Find("KPR_DM", false)[0]);
                KPR = (TextBox)(panelFp.Controls.Find("KPR", false)[0]);
                KBCHBZ = (TextBox)(panelFp.Controls.Find("KBCHBZ", false)[0]);
                BCHDM = (TextBox)(panelFp.Controls.Find("BCHDM", false)[0]);
                BCHHM = (TextBox)(panelFp.Controls.Find("BCHHM", false)[0]);
                WSPZH = (TextBox)(panelFp.Controls.Find("WSPZH", false)[0]);
                ZBRBZ = (TextBox)(panelFp.Controls.Find("ZBRBZ", false)[0]);
                FBRBZ = (TextBox)(panelFp.Controls.Find("FBRBZ", false)[0]);
                DYCS = (TextBox)(panelFp.Controls.Find("DYCS", false)[0]);
                BZ = (TextBox)(panelFp.Controls.Find("BZ", false)[0]);
                MJLX = (TextBox)(panelFp.Controls.Find("MJLX", false)[0]);
                SBM = (TextBox)(panelFp.Controls.Find("SBM", false)[0]);
                GSDJH = (TextBox)(panelFp.Controls.Find("GSDJH", false)[0]);
                SWDJH = (TextBox)(panelFp.Controls.Find("SWDJH", false)[0]);
                ZHG = (TextBox)(panelFp.Controls.Find("ZHG", false)[0]);
                XHG = (TextBox)(panelFp.Controls.Find("XHG", false)[0]);
                JFD = (TextBox)(panelFp.Controls.Find("JFD", false)[0]);
                YSGJ = (TextBox)(panelFp.Controls.Find("YSGJ", false)[0]);
                SHKHSJ = (TextBox)(panelFp.Controls.Find("SHKHSJ", false)[0]);
                SKDWDZ = (TextBox)(panelFp.Controls.Find("SKDWDZ", false)[0]);
                FKDWDZ = (TextBox)(panelFp.Controls.Find("FKDWDZ", false)[0]);
                EXTPROP1 = (TextBox)(panelFp.Controls.Find("EXTPROP1", false)[0]);
                EXTPROP2 = (TextBox)(panelFp.Controls.Find("EXTPROP2", false)[0]);
                EXTPROP3 = (TextBox)(panelFp.Controls.Find("EXTPROP3", false)[0]);
                EXTPROP4 = (TextBox)(panelFp.Controls.Find("EXTPROP4", false)[0]);
                EXTPROP5 = (TextBox)(panelFp.Controls.Find("EXTPROP5", false)[0]);
            }
            catch (Exception e)
            {
                // The exception is only logged, so callers cannot tell from the constructor that
                // the panel was only partly bound.
                System_Log.WriteLog(System_Log.LogType.debug, "初始化票面控件失败:", e);
            }
        }

        /// <summary>
        /// Runs the checks in a fixed order and stops at the first failure, which shows its own
        /// message. The order is payer name, sign of HJJE, non-empty HJDX, then the two subclass
        /// hooks. For example, with IsXTWCH false, HJJE "0.00" fails with code 901008, and "125.00"
        /// passes on to the HJDX check. With IsXTWCH true, "-125.00" passes, and "0.00" fails with
        /// code 904009.
        /// </summary>
        public override bool IsValid()
        {
             if (!IsVliad_FKFMC()) return false;
             // Zero is rejected in both modes, so HJJE must be strictly negative or strictly
             // positive depending on IsXTWCH.
             if (IsXTWCH)
             {
                 // Convert.ToDecimal throws FormatException on an empty or non-numeric HJJE, and
                 // nothing in IsValid catches it, so the exception reaches the caller.
                 if (Convert.ToDecimal(HJJE.Text) >= 0)
                 {
                     CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 904009, "冲红开票金额不能大于等于零！");
                     return false;
                 }
             }
             else
             {
                 if (Convert.ToDecimal(HJJE.Text) <= 0)
                 {
                     CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901008, "开票金额不能小于等于零！");
                     return false;
                 }
             }
             // Only emptiness after trimming is tested here. Whatever fills HJDX from the amount
             // decides whether it is blank, and InitFormData starts it as "".
             if (HJDX.Text.Trim().Length < 1)
             {
                 CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901013, "开具合计金额须在单张限额以内！");
                 return false;
             }

             // Subclass checks run only after every base check has passed, so an override can
             // assume the header amount and payer name are already valid.
             if (!IsValid_FPKEx()) return false;
             if (!IsValid_FPK_MXEx()) return false;

             return true;
        }
        /// <summary>
        /// The payer name counts as missing when it is blank after trimming or equals the TISHI_请输入
        /// placeholder that InitFormData puts there. In that case the method shows message 901007,
        /// moves focus to the box and returns false.
        /// </summary>
        public virtual bool IsVliad_FKFMC()
        {
            if (FKFMC.Text.Trim().Length == 0 || FKFMC.Text.Trim().Equals(CommonBLL.TISHI_请输入))
            {
                CommonBLL.TISHI_ShowMessage(CommonBLL.TISHI_STOPTIME, 901007, "付款方名称不能为空！");
                FKFMC.Focus();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Hook for extra header checks in subclasses; the base version accepts everything.
        /// </summary>
        public virtual bool IsValid_FPKEx()
        {
            return true;
        }
        /// <summary>
        /// Hook for detail-row checks in subclasses; the base version accepts everything.
        /// </summary>
        public virtual bool IsValid_FPK_MXEx()
        {
            return true;
        }

        /// <summary>
        /// Resets the panel for a new invoice. Taxpayer, tax office, payee and operator fields come
        /// from the login info. Amounts start at "0.00", and the payer name, payer phone and remark
        /// get the input placeholder. Then the industry controls are loaded and InitFormDataEx runs
        /// last, so subclass defaults can overwrite these. If anything throws, the exception is
        /// logged, later fields keep their old text and InitFormDataEx is skipped.
        /// </summary>
        public override void InitFormData()
        {
            try
            {
                ComboBox panelFpzx_JDFPDM = (ComboBox)(panelFp.Controls.Find("JDFPDM", false)[0]);
                TextBox panelFpzx_FPDM = (TextBox)(panelFp.Controls.Find("FP_DM", false)[0]);
                TextBox panelFpzx_JDFPHM = (TextBox)(panelFp.Controls.Find("JDFPHM", false)[0]);
                TextBox panelFpzx_FPHM = (TextBox)(panelFp.Controls.Find("FPHM", false)[0]);
                ((TextBox)panelFp.Controls.Find("KHD_DM", false)[0]).Text = "00";
                ((TextBox)panelFp.Controls.Find("DJXH", false)[0]).Text = info.Nsr_SBH;
                ((TextBox)panelFp.Controls.Find("FPZL_DM", false)[0]).Text = MY_FPZLBM;
                ((TextBox)panelFp.Controls.Find("SWJG_DM", false)[0]).Text = info.Nsr_SWJGDM;
                ((TextBox)panelFp.Controls.Find("SWJGMC", false)[0]).Text = info.Nsr_SWJGMC;
                ((TextBox)panelFp.Controls.Find("FPZT_DM", false)[0]).Text = "0";

                ((TextBox)panelFp.Controls.Find("FKFMC", false)[0]).Text = CommonBLL.TISHI_请输入;
                ((TextBox)panelFp.Controls.Find("KHLX", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("FKFZJLX", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("FKFZJHM", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("FKFLXDH", false)[0]).Text = CommonBLL.TISHI_请输入;
                ((TextBox)panelFp.Controls.Find("SKFMC", false)[0]).Text = info.Nsr_skfmc;
                ((TextBox)panelFp.Controls.Find("SKFZJLX", false)[0]).Text = info.Nsr_skfzjlx;
                ((TextBox)panelFp.Controls.Find("SKFZJHM", false)[0]).Text = info.Nsr_SBH;
                ((TextBox)panelFp.Controls.Find("SKFLXDH", false)[0]).Text = info.Nsr_skflxdh;

                ((TextBox)panelFp.Controls.Find("DKPBZ", false)[0]).Text = "0";
                ((TextBox)panelFp.Controls.Find("DKFMC", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("DKFZJLX", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("DKFZJHM", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("DKFLXDH", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("HJJE", false)[0]).Text = "0.00";
                ((TextBox)panelFp.Controls.Find("DKHJJE", false)[0]).Text = "0.00";
                ((TextBox)panelFp.Controls.Find("HJDX", false)[0]).Text = "";
                ((TextBox)panelFp.Controls.Find("BCHJE", false)[0]).Text = "0.00";
                ((TextBox)panelFp.Controls.Find("HBZM_DM", false)[0]).Text = "RMB";
                ((TextBox)panelFp.Controls.Find("SL_1", false)[0]).Text = "0.00";
                ((TextBox)panelFp.Controls.Find("SE", false)[0]).Text = "0.00";
                // The industry combo, name box and code box are passed together so LoadHYXX can
                // fill them for this invoice kind.
                Control cHYFL = (ComboBox)(panelFp.Controls.Find("JDHYFL", false)[0]);
                Control cHYMC = panelFp.Controls.Find("HYMC", false)[0];
                Control cHYDM = panelFp.Controls.Find("HY_DM", false)[0];
                CommonBLL.LoadHYXX(info, cHYFL, cHYMC, cHYDM,MY_FPZLBM);

                // A previously chosen industry in the login info replaces whatever selection
                // LoadHYXX made; with none chosen, LoadHYXX's selection stays.
                if (info != null && !String.IsNullOrEmpty(info.selectedHy))
                {
                    cHYFL.Text = info.selectedHy;
                }
                ((TextBox)panelFp.Controls.Find("BCRQ", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("KPRQ", false)[0]).Text = CommonBLL.Format_Time_年月日(CommonBLL.Format_Time_yyyyMMddHHmmss(info.Time_Now));
                ((TextBox)panelFp.Controls.Find("ZFR_DM", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("ZFR", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("ZFRQ", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("ZFYY", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("KPR_DM", false)[0]).Text = info.Nsr_Account;
                ((TextBox)panelFp.Controls.Find("KPR", false)[0]).Text = info.Nsr_BindName;
                ((TextBox)panelFp.Controls.Find("KBCHBZ", false)[0]).Text = "1";
                ((TextBox)panelFp.Controls.Find("BCHDM", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("BCHHM", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("WSPZH", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("ZBRBZ", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("FBRBZ", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("DYCS", false)[0]).Text = "0";
                ((TextBox)panelFp.Controls.Find("BZ", false)[0]).Text = CommonBLL.TISHI_请输入;
                ((TextBox)panelFp.Controls.Find("MJLX", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("SBM", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("GSDJH", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("SWDJH", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("ZHG", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("XHG", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("JFD", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("YSGJ", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("SHKHSJ", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("SKDWDZ", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("FKDWDZ", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("EXTPROP1", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("EXTPROP2", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("EXTPROP3", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("EXTPROP4", false)[0]).Text = CommonBLL.TISHI_SPACE;
                ((TextBox)panelFp.Controls.Find("EXTPROP5", false)[0]).Text = CommonBLL.TISHI_SPACE;

                // Called only after every base default is in place, so an override sees and may
                // change the base values.
                InitFormDataEx();
            }
            catch (Exception e)
            {
                Common.System_Log.WriteLog(System_Log.LogType.debug, "InitFormData加载发票界面数据时发生异常", e);
            }
        }
        /// <summary>
        /// Hook for subclass defaults; the base version does nothing.
        /// </summary>
        public virtual void InitFormDataEx()
        {
        }

        /// <summary>
        /// Copies a stored invoice record onto the panel's controls and returns true, or false if
        /// any step throws. After a false return the controls hold a mix of new and old values,
        /// because nothing is rolled back. Most fields map one to one by name. The exceptions are
        /// KHD_DM from Jqbh, FKFZJHM from FKFSBH, SKFZJHM from NSRSBH, EXTPROP4 from Khyh and
        /// EXTPROP5 from Khzh.
        /// </summary>
        protected bool EntityToControl(Model.WLFP_FPK fpk)
        {
            try
            {
                ComboBox panelFpzx_JDFPDM = (ComboBox)(panelFp.Controls.Find("JDFPDM", false)[0]);
                TextBox panelFpzx_FPDM = (TextBox)(panelFp.Controls.Find("FP_DM", false)[0]);
                TextBox panelFpzx_JDFPHM = (TextBox)(panelFp.Controls.Find("JDFPHM", false)[0]);
                TextBox panelFpzx_FPHM = (TextBox)(panelFp.Controls.Find("FPHM", false)[0]);
                TextBox txb;
                // Only some panels have a "NEW_FPDM" box, so a failed lookup is swallowed here and
                // does not abort the copy.
                try
                {
                    txb = (TextBox)(panelFp.Controls.Find("NEW_FPDM", false)[0]);
                    txb.Text = fpk.FP_DM;
                }
                catch (Exception)
                {
                }
                // The code combo is reduced to the single stored code and selected, so it shows
                // only this record's value.
                panelFpzx_JDFPDM.Items.Clear();
                panelFpzx_JDFPDM.Items.Add(fpk.FP_DM);
                panelFpzx_JDFPDM.SelectedIndex = 0;
                panelFpzx_FPDM.Text = fpk.FP_DM;
                panelFpzx_JDFPHM.Text = fpk.FPHM;
                panelFpzx_FPHM.Text = fpk.FPHM;
                ((TextBox)panelFp.Controls.Find("KHD_DM", false)[0]).Text = fpk.Jqbh;
                ((TextBox)panelFp.Controls.Find("DJXH", false)[0]).Text = fpk.DJXH;
                ((TextBox)panelFp.Controls.Find("FPZL_DM", false)[0]).Text = fpk.FPZL_DM;
                ((TextBox)panelFp.Controls.Find("FPDMLB", false)[0]).Text = fpk.FPDMLB;
                ((TextBox)panelFp.Controls.Find("SWJG_DM", false)[0]).Text = fpk.SWJG_DM;
                ((TextBox)panelFp.Controls.Find("SWJGMC", false)[0]).Text = fpk.SWJGMC;
                ((TextBox)panelFp.Controls.Find("FPZT_DM", false)[0]).Text = fpk.FPZT_DM;
                ((TextBox)panelFp.Controls.Find("FKFMC", false)[0]).Text = fpk.FKFMC;
                ((TextBox)panelFp.Controls.Find("KHLX", false)[0]).Text = fpk.KHLX;
                ((TextBox)panelFp.Controls.Find("FKFZJLX", false)[0]).Text = fpk.FKFZJLX;
                ComboBox cbo = (ComboBox)(panelFp.Controls.Find("JDFKFZJLX", false)[0]);
                cbo.Items.Clear();
                // Items.Add throws on null, so a record without a payer ID type leaves the combo
                // empty.
                if (fpk.FKFZJLX != null)
                {
                    cbo.Items.Add(fpk.FKFZJLX);
                    cbo.SelectedIndex = 0;
                }
                ((TextBox)panelFp.Controls.Find("FKFZJHM", false)[0]).Text = fpk.FKFSBH;
                ((TextBox)panelFp.Controls.Find("FKFLXDH", false)[0]).Text = fpk.FKFLXDH;
                ((TextBox)panelFp.Controls.Find("SKFMC", false)[0]).Text = fpk.SKFMC;
                ((TextBox)panelFp.Controls.Find("SKFZJLX", false)[0]).Text = fpk.SKFZJLX;
                ((TextBox)panelFp.Controls.Find("SKFZJHM", false)[0]).Text = fpk.NSRSBH;
                ((TextBox)panelFp.Controls.Find("SKFLXDH", false)[0]).Text = fpk.SKFLXDH;
                ((TextBox)panelFp.Controls.Find("DKPBZ", false)[0]).Text = fpk.DKPBZ;
                ((TextBox)panelFp.Controls.Find("DKFMC", false)[0]).Text = fpk.DKFMC;
                ((TextBox)panelFp.Controls.Find("DKFZJLX", false)[0]).Text = fpk.DKFZJLX;
                ((TextBox)panelFp.Controls.Find("DKFZJHM", false)[0]).Text = fpk.DKFZJHM;
                ((TextBox)panelFp.Controls.Find("DKFLXDH", false)[0]).Text = fpk.DKFLXDH;
                ((TextBox)panelFp.Controls.Find("HJJE", false)[0]).Text = fpk.HJJE;
                ((TextBox)panelFp.Controls.Find("DKHJJE", false)[0]).Text = fpk.DKHJJE;
                ((TextBox)panelFp.Controls.Find("HJDX", false)[0]).Text = CommonBLL.ToChineseMoneyFu(decimal.Parse(fpk.HJJE));
                ((TextBox)panelFp.Controls.Find("BCHJE", false)[0]).Text = fpk.BCHJE;
                ((TextBox)panelFp.Controls.Find("HBZM_DM", false)[0]).Text = fpk.HBZM_DM;
                ((TextBox)panelFp.Controls.Find("SL_1", false)[0]).Text = fpk.SL_1;
                ((TextBox)panelFp.Controls.Find("SE", false)[0]).Text = fpk.SE;
                // A null HYMC is shown as an empty industry, since Items.Add refuses null.
                ComboBox cHYFL = (ComboBox)(panelFp.Controls.Find("JDHYFL", false)[0]);
                cHYFL.Items.Clear();
                cHYFL.Items.Add(fpk.HYMC ?? CommonBLL.TISHI_NULL);
                cHYFL.SelectedIndex = 0;
                ((TextBox)panelFp.Controls.Find("HY_DM", false)[0]).Text = fpk.HY_DM;
                ((TextBox)panelFp.Controls.Find("HYMC", false)[0]).Text = fpk.HYMC;
                ((TextBox)panelFp.Controls.Find("BCRQ", false)[0]).Text = fpk.BCRQ;
                ((TextBox)panelFp.Controls.Find("KPRQ", false)[0]).Text = CommonBLL.Format_Time_年月日(fpk.KPRQ);
                ((TextBox)panelFp.Controls.Find("ZFR_DM", false)[0]).Text = fpk.ZFR_DM;
                ((TextBox)panelFp.Controls.Find("ZFR", false)[0]).Text = fpk.ZFR;
                ((TextBox)panelFp.Controls.Find("ZFRQ", false)[0]).Text = fpk.ZFRQ;
                ((TextBox)panelFp.Controls.Find("ZFYY", false)[0]).Text = fpk.ZFYY;
                ((TextBox)panelFp.Controls.Find("KPR_DM", false)[0]).Text = fpk.KPR_DM;
                ((TextBox)panelFp.Controls.Find("KPR", false)[0]).Text = fpk.KPR;
                ((TextBox)panelFp.Controls.Find("KBCHBZ", false)[0]).Text = fpk.KBCHBZ;
                ((TextBox)panelFp.Controls.Find("BCHDM", false)[0]).Text = fpk.BCHDM;
                ((TextBox)panelFp.Controls.Find("BCHHM", false)[0]).Text = fpk.BCHHM;
                ((TextBox)panelFp.Controls.Find("WSPZH", false)[0]).Text = fpk.WSPZH;
                ((TextBox)panelFp.Controls.Find("ZBRBZ", false)[0]).Text = fpk.ZBRBZ;
                ((TextBox)panelFp.Controls.Find("FBRBZ", false)[0]).Text = fpk.FBRBZ;
                ((TextBox)panelFp.Controls.Find("DYCS", false)[0]).Text = fpk.DYCS;
                ((TextBox)panelFp.Controls.Find("BZ", false)[0]).Text = fpk.BZ;
                ((TextBox)panelFp.Controls.Find("MJLX", false)[0]).Text = fpk.MJLX;
                ((TextBox)panelFp.Controls.Find("SBM", false)[0]).Text = fpk.SBM;
                ((TextBox)panelFp.Controls.Find("GSDJH", false)[0]).Text = fpk.GSDJH;
                ((TextBox)panelFp.Controls.Find("SWDJH", false)[0]).Text = fpk.SWDJH;
                ((TextBox)panelFp.Controls.Find("ZHG", false)[0]).Text = fpk.ZHG;
                ((TextBox)panelFp.Controls.Find("XHG", false)[0]).Text = fpk.XHG;
                ((TextBox)panelFp.Controls.Find("JFD", false)[0]).Text = fpk.JFD;
                ((TextBox)panelFp.Controls.Find("YSGJ", false)[0]).Text = fpk.YSGJ;
                ((TextBox)panelFp.Controls.Find("SHKHSJ", false)[0]).Text = fpk.SHKHSJ;
                ((TextBox)panelFp.Controls.Find("SKDWDZ", false)[0]).Text = fpk.SKDWDZ;
                ((TextBox)panelFp.Controls.Find("FKDWDZ", false)[0]).Text = fpk.FKDWDZ;
                ((TextBox)panelFp.Controls.Find("EXTPROP1", false)[0]).Text = fpk.EXTPROP1;
                ((TextBox)panelFp.Controls.Find("EXTPROP2", false)[0]).Text = fpk.EXTPROP2;
                ((TextBox)panelFp.Controls.Find("EXTPROP3", false)[0]).Text = fpk.EXTPROP3;
                ((TextBox)panelFp.Controls.Find("EXTPROP4", false)[0]).Text = fpk.Khyh;
                ((TextBox)panelFp.Controls.Find("EXTPROP5", false)[0]).Text = fpk.Khzh;
                // Reached only if every lookup, cast and parse above succeeded.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Treats a text box as empty when it is null, blank after trimming, or exactly equal to
        /// the input placeholder. The placeholder check uses the untrimmed text, so the placeholder
        /// with a trailing space counts as filled. For example, "   " gives true, while "ABC" gives
        /// false.
        /// </summary>
        protected bool IsNullForTextBox(TextBox txb)
        {
            if (txb == null || txb.Text.Trim().Length == 0)
            {
                return true;
            }
            else
            {
                if (txb.Text == CommonBLL.TISHI_请输入)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Returns true only for the status code "30". Any other code, including null, gives false.
        /// </summary>
        protected bool IsCH(string fpzt)
        {
            return fpzt == "30";
        }

        /// <summary>
        /// Blanks every invoice control on the panel, including EXTPROP6 to EXTPROP8, JQBH and
        /// FPDMLB, which are not bound in the constructor. The code combo, payer ID type combo and
        /// industry combo lose all their items. The invoice code and number boxes get TISHI_NULL,
        /// and the remaining boxes get TISHI_SPACE. The method has no catch, so a missing control
        /// throws to the caller; InitZfChBdFormData logs that case.
        /// </summary>
        protected void ClearControl()
        {
            ComboBox panelFpzx_JDFPDM = (ComboBox)(panelFp.Controls.Find("JDFPDM", false)[0]);
            TextBox panelFpzx_FPDM = (TextBox)(panelFp.Controls.Find("FP_DM", false)[0]);
            TextBox panelFpzx_JDFPHM = (TextBox)(panelFp.Controls.Find("JDFPHM", false)[0]);
            TextBox panelFpzx_FPHM = (TextBox)(panelFp.Controls.Find("FPHM", false)[0]);

            panelFpzx_JDFPDM.Items.Clear();
            panelFpzx_JDFPHM.Text = CommonBLL.TISHI_NULL;
            panelFpzx_FPDM.Text = CommonBLL.TISHI_NULL;
            panelFpzx_FPHM.Text = CommonBLL.TISHI_NULL;
            ((TextBox)panelFp.Controls.Find("KHD_DM", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("DJXH", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("FPZL_DM", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("FPDMLB", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("SWJG_DM", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("SWJGMC", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("FPZT_DM", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("FKFMC", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("KHLX", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("FKFZJLX", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ComboBox cbo = (ComboBox)(panelFp.Controls.Find("JDFKFZJLX", false)[0]);
            cbo.Items.Clear();
            ((TextBox)panelFp.Controls.Find("FKFZJHM", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("FKFLXDH", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("SKFMC", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("SKFZJLX", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("SKFZJHM", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("SKFLXDH", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("DKPBZ", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("DKFMC", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("DKFZJLX", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("DKFZJHM", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("DKFLXDH", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("HJJE", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("DKHJJE", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("HJDX", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("BCHJE", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("HBZM_DM", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("SL_1", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("SE", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("HY_DM", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("HYMC", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ComboBox cHYFL = (ComboBox)(panelFp.Controls.Find("JDHYFL", false)[0]);
            cHYFL.Items.Clear();
            ((TextBox)panelFp.Controls.Find("BCRQ", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("KPRQ", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("ZFR_DM", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("ZFR", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("ZFRQ", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("ZFYY", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("KPR_DM", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("KPR", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("KBCHBZ", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("BCHDM", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("BCHHM", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("WSPZH", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("ZBRBZ", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("FBRBZ", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("DYCS", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("BZ", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("MJLX", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("SBM", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("GSDJH", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("SWDJH", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("ZHG", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("XHG", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("JFD", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("YSGJ", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("SHKHSJ", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("SKDWDZ", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("FKDWDZ", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("EXTPROP1", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("EXTPROP2", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("EXTPROP3", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("EXTPROP4", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("EXTPROP5", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("EXTPROP6", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("EXTPROP7", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("EXTPROP8", false)[0]).Text = CommonBLL.TISHI_SPACE;
            ((TextBox)panelFp.Controls.Find("JQBH", false)[0]).Text = CommonBLL.TISHI_SPACE;
        }

        /// <summary>
        /// Both ref arguments are replaced with new objects built from the controls, so anything
        /// the caller passed in is discarded.
        /// </summary>
        public override void SetFpkAndFpkmx(ref WLFP_FPK fpk, ref List<WLFP_FPK_MX> list)
        {
            fpk=SetFpkbyFpzlbm();
            list = SetFpkmxbyFpzlbm();
        }
        /// <summary>
        /// Builds a new record from the bound controls, passing each text through
        /// CommonBLL.SetTISHIString. Some fields do not come from the control with the same name.
        /// NSRSBH comes from the login info, and BCRQ and KPRQ both come from the login's current
        /// time. HYMC comes from the selected industry for the 3联 kind. SetFpkbyFpzlbmEx runs last
        /// on the same object. It needs the properties the constructor assigned, and a null one
        /// throws NullReferenceException.
        /// </summary>
        public override WLFP_FPK SetFpkbyFpzlbm()
        {
            WLFP_FPK fpk = new WLFP_FPK();
            fpk.FP_DM = CommonBLL.SetTISHIString(FP_DM.Text);
            fpk.FPHM = CommonBLL.SetTISHIString(FPHM.Text);
            fpk.DJXH = CommonBLL.SetTISHIString(NSRSBH.Text);
            fpk.FPZL_DM = CommonBLL.SetTISHIString(FPZL_DM.Text);
            fpk.SWJG_DM = CommonBLL.SetTISHIString(SWJG_DM.Text);
            fpk.SWJGMC = CommonBLL.SetTISHIString(SWJGMC.Text);
            fpk.FPZT_DM = CommonBLL.SetTISHIString(FPZT_DM.Text);
            fpk.FKFMC = CommonBLL.SetTISHIString(FKFMC.Text);
            fpk.KHLX = CommonBLL.SetTISHIString(KHLX.Text);
            fpk.FKFZJLX = CommonBLL.SetTISHIString(FKFZJLX.Text);
            fpk.FKFSBH = CommonBLL.SetTISHIString(FKFZJHM.Text);
            fpk.FKFLXDH = CommonBLL.SetTISHIString(FKFLXDH.Text);
            fpk.SKFMC = CommonBLL.SetTISHIString(SKFMC.Text);
            fpk.SKFZJLX = CommonBLL.SetTISHIString(SKFZJLX.Text);
            // The payee number on the record comes from the login, not from the SKFZJHM control
            // that InitFormData or EntityToControl filled.
            fpk.NSRSBH = CommonBLL.SetTISHIString(info.Nsr_SBH);
            fpk.SKFLXDH = CommonBLL.SetTISHIString(SKFLXDH.Text);
            fpk.DKPBZ = CommonBLL.SetTISHIString(DKPBZ.Text);
            fpk.DKFMC = CommonBLL.SetTISHIString(DKFMC.Text);
            fpk.DKFZJLX = CommonBLL.SetTISHIString(DKFZJLX.Text);
            fpk.DKFZJHM = CommonBLL.SetTISHIString(DKFZJHM.Text);
            fpk.DKFLXDH = CommonBLL.SetTISHIString(DKFLXDH.Text);
            fpk.HJJE = CommonBLL.SetTISHIString(HJJE.Text);
            fpk.DKHJJE = CommonBLL.SetTISHIString(DKHJJE.Text);
            fpk.HJDX = CommonBLL.SetTISHIString(HJDX.Text);
            // In this mode the amount is stored without its sign, read directly from the "HJJE"
            // control. For example, HJJE "-120.50" gives BCHJE "120.50", because decimal keeps its
            // scale. Non-numeric text throws FormatException out of this method.
            if (IsXTWCH)
            {
                fpk.BCHJE = Math.Abs(Convert.ToDecimal(panelFp.Controls.Find("HJJE", false)[0].Text)).ToString();
            }
            else
            {
                fpk.BCHJE = CommonBLL.SetTISHIString(BCHJE.Text);
            }
            fpk.HBZM_DM = CommonBLL.SetTISHIString(HBZM_DM.Text);
            fpk.SL_1 = CommonBLL.SetTISHIString(SL_1.Text);
            fpk.SE = CommonBLL.SetTISHIString(SE.Text);
            fpk.HY_DM = CommonBLL.SetTISHIString(HY_DM.Text);
            // For the 3联 kind the industry name comes from the login's selected industry, not from
            // the HYMC box.
            if (fpk.FPZL_DM == MyEnumType.FPZLBM_3联)
                fpk.HYMC = info.selectedHy;
            else
                fpk.HYMC = CommonBLL.SetTISHIString(HYMC.Text);
            // Both dates are stamped with the current login time at build time, so edits to the
            // BCRQ and KPRQ boxes are not saved.
            fpk.BCRQ = CommonBLL.SetTISHIString(CommonBLL.Format_Time_yyyyMMddHHmmss(info.Time_Now));
            fpk.KPRQ = CommonBLL.SetTISHIString(CommonBLL.Format_Time_yyyyMMddHHmmss(info.Time_Now));
            fpk.ZFR_DM = CommonBLL.SetTISHIString(ZFR_DM.Text);
            fpk.ZFR = CommonBLL.SetTISHIString(ZFR.Text);
            fpk.ZFRQ = CommonBLL.SetTISHIString(ZFRQ.Text);
            fpk.ZFYY = CommonBLL.SetTISHIString(ZFYY.Text);
            fpk.KPR_DM = CommonBLL.SetTISHIString(KPR_DM.Text);
            fpk.KPR = CommonBLL.SetTISHIString(KPR.Text);
            fpk.KBCHBZ = CommonBLL.SetTISHIString(KBCHBZ.Text);
            fpk.BCHDM = CommonBLL.SetTISHIString(BCHDM.Text);
            fpk.BCHHM = CommonBLL.SetTISHIString(BCHHM.Text);
            fpk.WSPZH = CommonBLL.SetTISHIString(WSPZH.Text);
            fpk.ZBRBZ = CommonBLL.SetTISHIString(ZBRBZ.Text);
            fpk.FBRBZ = CommonBLL.SetTISHIString(FBRBZ.Text);
            fpk.DYCS = CommonBLL.SetTISHIString(DYCS.Text);
            fpk.BZ = CommonBLL.SetTISHIString(BZ.Text);
            fpk.MJLX = CommonBLL.SetTISHIString(MJLX.Text);
            fpk.SBM = CommonBLL.SetTISHIString(SBM.Text);
            fpk.GSDJH = CommonBLL.SetTISHIString(GSDJH.Text);
            fpk.SWDJH = CommonBLL.SetTISHIString(SWDJH.Text);
            fpk.ZHG = CommonBLL.SetTISHIString(ZHG.Text);
            fpk.XHG = CommonBLL.SetTISHIString(XHG.Text);
            fpk.JFD = CommonBLL.SetTISHIString(JFD.Text);
            fpk.YSGJ = CommonBLL.SetTISHIString(YSGJ.Text);
            fpk.SHKHSJ = CommonBLL.SetTISHIString(SHKHSJ.Text);
            fpk.SKDWDZ = CommonBLL.SetTISHIString(SKDWDZ.Text);
            fpk.FKDWDZ = CommonBLL.SetTISHIString(FKDWDZ.Text);
            fpk.EXTPROP1 = CommonBLL.SetTISHIString(EXTPROP1.Text);
            fpk.EXTPROP2 = CommonBLL.SetTISHIString(EXTPROP2.Text);
            fpk.EXTPROP3 = CommonBLL.SetTISHIString(EXTPROP3.Text);
            fpk.EXTPROP4 = CommonBLL.SetTISHIString(EXTPROP4.Text);
            fpk.EXTPROP5 = CommonBLL.SetTISHIString(EXTPROP5.Text);
            // The hook's return value is ignored, so an override must change the fpk instance it
            // receives; a different returned instance would be lost.
            SetFpkbyFpzlbmEx(fpk);
            return fpk;
        }
        /// <summary>
        /// The base form has no detail rows, so the result is whatever SetFpkmxbyFpzlbmEx returns
        /// when given an empty list.
        /// </summary>
        public override List<WLFP_FPK_MX> SetFpkmxbyFpzlbm()
        {
            List<WLFP_FPK_MX> list = new List<WLFP_FPK_MX>();
            return SetFpkmxbyFpzlbmEx(list);
        }
        /// <summary>
        /// Hook for subclass header fields; it receives the record after every base field is set.
        /// </summary>
        public virtual WLFP_FPK SetFpkbyFpzlbmEx(WLFP_FPK fpk)
        {
            return fpk;
        }
        /// <summary>
        /// Hook for subclass detail rows; the list it returns becomes the invoice detail list.
        /// </summary>
        public virtual List<WLFP_FPK_MX> SetFpkmxbyFpzlbmEx(List<WLFP_FPK_MX> list)
        {
            return list;
        }

        /// <summary>
        /// These handlers are empty override points for subclasses that wire panel control events;
        /// the base form reacts to none of them.
        /// </summary>
        public virtual void MyEvent_CheckedChanged(Object sender, EventArgs e)
        {
            
        }
        public virtual void MyEvent_MouseEnter(Object sender, EventArgs e)
        {

        }
        public virtual void MyEvent_MouseLeave(Object sender, EventArgs e)
        {

        }
        public virtual void MyEvent_Enter(Object sender, EventArgs e)
        {

        }
        public virtual void MyEvent_Leave(Object sender, EventArgs e)
        {

        }
        public virtual void MyEvent_SelectedIndexChanged(Object sender, EventArgs e)
        {

        }
        public virtual void MyEvent_TextChanged(Object sender, EventArgs e)
        {

        }
        public virtual void MyEvent_KeyDown(Object sender, KeyEventArgs e)
        {

        }
        public virtual void MyEvent_DoubleClick(Object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Prepares the panel for showing a stored invoice by blanking every control. Any exception
        /// from ClearControl is logged and not rethrown.
        /// </summary>
        public override void InitZfChBdFormData()
        {
            try
            {
                ClearControl();
            }
            catch (Exception e)
            {
                Common.System_Log.WriteLog(System_Log.LogType.debug, "ZfInitFormData加载发票界面数据时发生异常", e);
            }
        }

        /// <summary>
        /// Copies the header first and runs the subclass hook only if that copy succeeded;
        /// otherwise it returns false without touching the detail rows. The ref arguments are
        /// passed on but never reassigned here.
        /// </summary>
        public override bool BindZfChBdToControl(ref WLFP_FPK fpk, ref List<WLFP_FPK_MX> list, bool isCh)
        {
            if (EntityToControl(fpk))
                return BindZfChBdToControlEx(fpk, list, isCh);
            else
                return false;
        }
        /// <summary>
        /// Copies the stored amount in words when isCh is true, the stored SHKHSJ date into the
        /// "DtpSKHSJ" picker, and each detail row into numbered controls. Row n fills PMMCn, AMTn,
        /// DJn and JEn, counting from 1. For example, a three-row list fills PMMC1 to PMMC3, and
        /// higher-numbered row controls keep their text. No lookup here is caught, so a missing
        /// picker or a list longer than the panel's row controls throws to the caller.
        /// </summary>
        public virtual bool BindZfChBdToControlEx(WLFP_FPK fpk, List<WLFP_FPK_MX> list, bool isCh)
        {
            TextBox txb;
             if (isCh)
             {
                 // In this mode the record's own HJDX replaces the text EntityToControl derived
                 // from HJJE.
                 txb = (TextBox)(this.panelFp.Controls.Find("HJDX", false)[0]);
                 txb.Text = fpk.HJDX;
             }
               
                // The panel must have a "DtpSKHSJ" picker, and the value must be one the picker
                // accepts, or the assignment throws.
                DateTimePicker dtp = (DateTimePicker)(this.panelFp.Controls.Find("DtpSKHSJ", false)[0]);
                dtp.Value = CommonBLL.Format_DateTime(fpk.SHKHSJ);
           

            // The counter starts at 1 because the row controls are numbered from 1, and it moves
            // in step with the list's order.
            int i = 1;
            foreach (WLFP_FPK_MX mx in list)
            {
                TextBox txb_MC = (TextBox)(this.panelFp.Controls.Find("PMMC" + i, false)[0]);
                txb_MC.Text = mx.PMMC;
                TextBox txb_SL = (TextBox)(this.panelFp.Controls.Find("AMT" + i, false)[0]);
                // The quantity goes into the AMT box, not into one named after Sl.
                txb_SL.Text = mx.Sl;
                TextBox txb_DJ = (TextBox)(this.panelFp.Controls.Find("DJ" + i, false)[0]);
                txb_DJ.Text = mx.DJ;
                TextBox txb_JE = (TextBox)(this.panelFp.Controls.Find("JE" + i, false)[0]);
                txb_JE.Text = mx.JE;
                i++;
            }
            return true;
        }
    }
}
