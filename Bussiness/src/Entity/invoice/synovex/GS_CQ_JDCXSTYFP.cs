/*
 * Drives a Windows Forms invoice panel that has one motor-vehicle sale line. The constructor
 * caches extra TextBoxes. InitFormDataEx fills seller details and grey prompts, and the event
 * handlers turn prompts black on entry, grey on leave, and recompute SE, HJJE and HJDX whenever
 * SL_1 or JE changes. IsVliad_FKFMC and IsValid_FPKEx reject the first missing field and focus it.
 * SetFpkbyFpzlbmEx and SetFpkmxbyFpzlbm copy the panel into a WLFP_FPK header and a one-row
 * WLFP_FPK_MX list. For the ZfChBd path, InitZfChBdFormData clears the detail boxes and
 * BindZfChBdToControlEx refills them from stored records, negating amounts when IsCH holds.
 */
using System ;
using System.Collections.Generic;
using System.Windows.Forms ;
using Bussiness.Entity.Utility;
using Model ;
using BussinessTool ;
using System.Linq ;
using Common;
using System.Drawing;

namespace Bussiness.Entity.invoice.synovex
{
    /// <summary>
    /// 重庆国税通用机打发票
    /// </summary>
    public class GS_CQ_JDCXSTYFP : FP
    {
        /// <summary>
        /// Caches four TextBoxes that the other methods read directly. Controls.Find with false
        /// searches only the panel's direct children, and [0] throws if a name is absent, so the
        /// panel must hold all four controls as top-level children.
        /// </summary>
        public GS_CQ_JDCXSTYFP( Panel p, Model.login.LoginInfo l, String fpzlbm )
            : base( p, l, fpzlbm )
        {
            EXTPROP6 = ( TextBox ) panelFp.Controls.Find( "EXTPROP6", false )[0];
            EXTPROP7 = ( TextBox ) panelFp.Controls.Find( "EXTPROP7", false )[0];
            EXTPROP8 = ( TextBox ) panelFp.Controls.Find( "EXTPROP8", false )[0];
            JQBH = ( TextBox ) panelFp.Controls.Find( "JQBH", false )[0];
        }

        public override bool IsValid_FPK_MXEx()
        {
            return true;
        }

        /// <summary>
        /// Checks the fields in a fixed order and stops at the first empty one. It shows that
        /// field's message under code 901011, moves focus there and returns false, so the user
        /// fixes one field per attempt. What counts as empty is decided by IsNullForTextBox.
        /// </summary>
        public override bool IsValid_FPKEx()
        {
            if( IsNullForTextBox( FKFZJHM ) )
            {
                CommonBLL.TISHI_ShowMessage( CommonBLL.TISHI_STOPTIME, 901011, "请输入购买方身份证号码/组织机构代码！" );
                FKFZJHM.Focus();
                return false;
            }
            if( IsNullForTextBox( EXTPROP6 ) )
            {
                CommonBLL.TISHI_ShowMessage( CommonBLL.TISHI_STOPTIME, 901011, "请输入购买方纳税人识别号！" );
                EXTPROP6.Focus();
                return false;
            }
            if( IsNullForTextBox( ZHG ) )
            {
                CommonBLL.TISHI_ShowMessage( CommonBLL.TISHI_STOPTIME, 901011, "请输入车辆类型！" );
                ZHG.Focus();
                return false;
            }
            if( IsNullForTextBox( XHG ) )
            {
                CommonBLL.TISHI_ShowMessage( CommonBLL.TISHI_STOPTIME, 901011, "请输入厂牌型号！" );
                XHG.Focus();
                return false;
            }
             if( IsNullForTextBox( JFD ) )
            {
                CommonBLL.TISHI_ShowMessage( CommonBLL.TISHI_STOPTIME, 901011, "请输入产地！" );
                JFD.Focus();
                return false;
            }
             if( IsNullForTextBox( EXTPROP2 ) )
             {
                 CommonBLL.TISHI_ShowMessage( CommonBLL.TISHI_STOPTIME, 901011, "请输入商检单号！" );
                 EXTPROP2.Focus();
                 return false;
             }
               if( IsNullForTextBox( EXTPROP3 ) )
            {
                CommonBLL.TISHI_ShowMessage( CommonBLL.TISHI_STOPTIME, 901011, "请输入发动机号码！" );
                EXTPROP3.Focus();
                return false;
            }
               if( IsNullForTextBox( SWDJH ) )
               {
                   CommonBLL.TISHI_ShowMessage( CommonBLL.TISHI_STOPTIME, 901011, "请输入车辆识别代号/车架号码！" );
                   SWDJH.Focus();
                   return false;
               }
             if( IsNullForTextBox( SKFLXDH ) )
            {
                CommonBLL.TISHI_ShowMessage( CommonBLL.TISHI_STOPTIME, 901011, "请输入电话！" );
                SKFLXDH.Focus();
                return false;
            }
             if( IsNullForTextBox( FKDWDZ ) )
             {
                 CommonBLL.TISHI_ShowMessage( CommonBLL.TISHI_STOPTIME, 901011, "请输入账号！" );
                 FKDWDZ.Focus();
                 return false;
             }
             if( IsNullForTextBox( EXTPROP4 ) )
            {
                CommonBLL.TISHI_ShowMessage( CommonBLL.TISHI_STOPTIME, 901011, "请输入开户银行！" );
                EXTPROP4.Focus();
                return false;
            }
          // SL_1 is the value that MyEvent_TextChanged multiplies with JE, so a blank here would
          // leave SE and HJJE unset.
          if( IsNullForTextBox( SL_1 ) )
            {
                CommonBLL.TISHI_ShowMessage( CommonBLL.TISHI_STOPTIME, 901011, "请输入增值税税率或征收率！" );
                SL_1.Focus();
                return false;
            }
             if( IsNullForTextBox( EXTPROP8 ) )
            {
                CommonBLL.TISHI_ShowMessage( CommonBLL.TISHI_STOPTIME, 901011, "请输入限乘人数！" );
                EXTPROP8.Focus();
                return false;
            }
            return true ;
        }


        /// <summary>
        /// Treats both blank text and the CommonBLL.TISHI_请输入 prompt text as missing. This is
        /// needed because InitFormDataEx fills FKFMC with that prompt rather than leaving it empty.
        /// </summary>
        public override bool IsVliad_FKFMC()
        {
            if( FKFMC.Text.Trim().Length == 0 || FKFMC.Text.Trim().Equals( CommonBLL.TISHI_请输入 ) )
            {
                CommonBLL.TISHI_ShowMessage( CommonBLL.TISHI_STOPTIME, 901007, "请输入购买方名称！" );
                FKFMC.Focus();
                return false;
            }
            return true;
        }


        /// <summary>
        /// Order matters. The loop below writes the grey prompt into every name from
        /// GetInitInputControls, and the assignments after it then overwrite SKFMC, FKDWDZ and
        /// SKDWDZ with seller data in black. Moving those lines above the loop would leave them
        /// showing the prompt.
        /// </summary>
        public override void InitFormDataEx()
        {
            //初始化公共信息
            ( ( TextBox ) panelFp.Controls.Find( "EXTPROP6", false )[0] ).Text = CommonBLL.TISHI_SPACE;
            ( ( TextBox ) panelFp.Controls.Find( "EXTPROP7", false )[0] ).Text = CommonBLL.TISHI_SPACE;
            ( ( TextBox ) panelFp.Controls.Find( "EXTPROP8", false )[0] ).Text = CommonBLL.TISHI_SPACE;
            ( ( TextBox ) panelFp.Controls.Find( "JQBH", false )[0] ).Text = CommonBLL.TISHI_SPACE;
            //初始化发票信息
            FP_DM.ForeColor = Color.Red;
            // FP_DM and FPHM get red bold text. MyEvent_Leave returns early for these two boxes so
            // the colour is never reset.
            FP_DM.Font = new Font("宋体",12,FontStyle.Bold);
            FPHM.ForeColor = Color.Red;
            FPHM.Font = new Font("宋体",12,FontStyle.Bold);
            FKFMC.Text = "";
            BZ.Text = "";
            ( ( TextBox ) panelFp.Controls.Find( "SKDWDZ", false )[0] ).Text = info.Nsr_DJZCDZ;
            ( ( TextBox ) panelFp.Controls.Find( "SKFLXDH", false )[0] ).Text =info.Nsr_skflxdh;
            ( ( TextBox ) panelFp.Controls.Find( "BZ", false )[0] ).Text = info.Nsr_KHYHMC;
            ( ( TextBox ) panelFp.Controls.Find( "GSDJH", false )[0] ).Text = info.Nsr_KHYHZH;
            // SKFLXDH is skipped because it was just filled from info.Nsr_skflxdh and the prompt
            // would replace it. Every other listed name, including BZ, ends up holding the prompt
            // text in light grey.
            string[] initInputControls = GetInitInputControls;
            Control control = null;
            foreach( string name in initInputControls )
            {
                if( name == "SKFLXDH" )
                    continue;
                control = panelFp.Controls.Find( name, false )[0];
                control.Text = CommonBLL.TISHI_请输入;
                control.ForeColor = Color.LightGray;
            }
            ( ( TextBox ) panelFp.Controls.Find( "JE", false )[0] ).Text = "0.00";
            ( ( TextBox ) panelFp.Controls.Find( "JE", false )[0] ).ForeColor = Color.LightGray;
            // JQBH, SWJGMC and SWJG_DM are not in the prompt list, so their values from info stay
            // as set.
            JQBH.Text = info.Jsp_Jqbh;
            SWJGMC.Text = info.Nsr_SWJGMC;
            SWJG_DM.Text = info.Nsr_SWJGDM;
            SKFMC.Text = info.Nsr_skfmc;
            SKFMC.ForeColor = Color.Black;
           
            FKDWDZ.Text = info.Nsr_KHYHZH;
            FKDWDZ.ForeColor = Color.Black;
          
          EXTPROP4.Text = info.Nsr_KHYHMC;
          EXTPROP4.ForeColor = Color.Black;

            SKDWDZ.Text = info.Nsr_DJZCDZ;
            SKDWDZ.ForeColor = Color.Black;
           
        }

        /// <summary>
        /// 初始化需要输入的TextBox
        /// </summary>
        private string[] GetInitInputControls
        {
            // Returns a new array on each read, so callers can change the result without affecting
            // later reads.
            get
            {
                String[] initInputControls = {
                                                 "EXTPROP3","YSGJ","JFD",
                                                 "XHG","ZHG","SWDJH","SKFLXDH","FKFZJHM",
                                                 "SKFMC","DJXH","FKFMC","SHKHSJ","SKDWDZ",
                                                 "PM_DM","JLDWMC","EXTPROP6","EXTPROP7","EXTPROP8","FKDWDZ","BZ","EXTPROP2"
                                             };
                return initInputControls;
            }
        }

        /// <summary>
        /// 初始化需要输入的TextBox
        /// </summary>
        private List<string> GetInitInputCtl
        {
            // Copies the array into a List on every access so that Contains can be used.
            // MyEvent_Enter and MyEvent_Leave each rebuild it on every event.
            get
            {
                List<string> ctlList = new List<string> ();
                foreach( string name in GetInitInputControls )
                    ctlList.Add( name );
                return ctlList;
            }
        }
        /// <summary>
        /// Adds this invoice kind's extra header values to an fpk that the caller already filled.
        /// Each text goes through CommonBLL.SetTISHIString, and DJXH comes from the login info
        /// rather than from the panel.
        /// </summary>
        public override WLFP_FPK SetFpkbyFpzlbmEx( WLFP_FPK fpk )
        {
            fpk.EXTPROP6 = CommonBLL.SetTISHIString( EXTPROP6.Text );
            fpk.EXTPROP7 = CommonBLL.SetTISHIString( EXTPROP7.Text );
            fpk.EXTPROP8 = CommonBLL.SetTISHIString( EXTPROP8.Text );

            fpk.Jqbh = CommonBLL.SetTISHIString( JQBH.Text );
            fpk.DJXH = info.Nsr_SBH;
            return fpk;
        }
        /// <summary>
        /// Always returns exactly one detail row with XH "1" and the fixed PMMC "机动车销售". SL_1 is
        /// passed through Format_Percent before being stored as a string, while the other amounts
        /// keep their text form after SetTISHIString.
        /// </summary>
        public override List<WLFP_FPK_MX> SetFpkmxbyFpzlbm()
        {
            List<WLFP_FPK_MX> fpkmxList = new List<WLFP_FPK_MX>();
            WLFP_FPK_MX fpkmx = new WLFP_FPK_MX();
            fpkmx.XH = "1";
            fpkmx.FP_DM = FP_DM.Text;
            fpkmx.FPHM = FPHM.Text;
            fpkmx.SL_1 = CommonBLL.Format_Percent( ( ( TextBox ) panelFp.Controls.Find( "SL_1", false )[0] ).Text ).ToString();
            fpkmx.SE = CommonBLL.SetTISHIString( ( ( TextBox ) panelFp.Controls.Find( "SE", false )[0] ).Text );
            fpkmx.JE = CommonBLL.SetTISHIString( ( ( TextBox ) panelFp.Controls.Find( "JE", false )[0] ).Text );
            fpkmx.PM_DM = CommonBLL.SetTISHIString( ( ( TextBox ) panelFp.Controls.Find( "PM_DM", false )[0] ).Text );
            fpkmx.JLDWMC = CommonBLL.SetTISHIString( ( ( TextBox ) panelFp.Controls.Find( "JLDWMC", false )[0] ).Text );
            fpkmx.PMMC = "机动车销售";
            fpkmxList.Add( fpkmx );
            return fpkmxList;
        }
        /// <summary>
        /// The type check compares the exact runtime type name, so a control derived from TextBox
        /// does not match and is ignored. JE is handled apart from the list because it is not one
        /// of the prompt names but still needs to turn black on entry.
        /// </summary>
        public override void MyEvent_Enter( Object sender, EventArgs e )
        {
            if( sender.GetType().Name.Equals( "TextBox" ) )
            {
                TextBox ctl = ( TextBox ) sender;
                if( GetInitInputCtl.Contains( ctl.Name ) )
                {
                    FPEvent.SetTextColorToBlack( ctl );
                }
                else if( ctl.Name == "JE" )
                {
                    FPEvent.SetTextColorToBlack( ctl );
                }
            }

        }
        /// <summary>
        /// Listed prompt boxes go back to grey through FPEvent.SetTextColorToLightGray. HJJE and SE
        /// are reformatted with Format_JE_00, and JE uses the numeric grey variant. Any other
        /// TextBox is left unchanged.
        /// </summary>
        public override void MyEvent_Leave( Object sender, EventArgs e )
        {
            if( sender.GetType().Name.Equals( "TextBox" ) )
            {
                TextBox ctl = ( TextBox ) sender;
                if( ctl.Name == "FP_DM" || ctl.Name == "FPHM" ) return;
                if( GetInitInputCtl.Contains( ctl.Name ) )
                {
                    FPEvent.SetTextColorToLightGray( ctl, false );
                }
                else
                    switch ( ctl.Name )
                    {
                        case "HJJE":
                        case "SE":
                        ctl.Text=CommonBLL.Format_JE_00(ctl.Text);
                            break;
                        case "JE":
                            FPEvent.SetTextColorToLightGrayAndNum ( ctl, false);
                            break;
                        default:
                            break;
                    }
            }

        }
        /// <summary>
        /// Gives a fixed Enter-key focus chain: on the JDFPDM combo box Enter focuses JDFPHM, and
        /// on JDFPHM it focuses FKFMC. Other keys and controls are ignored.
        /// </summary>
        public override void MyEvent_KeyDown( Object sender, KeyEventArgs e )
        {
            if( sender.GetType().Name.Equals( "TextBox" ) )
            {
                TextBox ctl = ( TextBox ) sender;
                if( e.KeyValue == ( int ) KeyBoardButtonValue.ENTER ) //回车
                {
                    if( ctl.Name == "JDFPHM" )
                    {
                        panelFp.Controls.Find( "FKFMC", false )[0].Focus();
                        return;
                    }
                }
            }

            else if( sender.GetType().Name.Equals( "ComboBox" ) )
            {
                ComboBox cbBox = ( ComboBox ) sender;
                if( e.KeyValue == ( int ) KeyBoardButtonValue.ENTER ) //回车
                {
                    if( cbBox.Name == "JDFPDM" )
                    {
                        panelFp.Controls.Find( "JDFPHM", false )[0].Focus();
                    }
                }

            }
           
        }
        /// <summary>
        /// Setting ctl.Text inside this handler raises TextChanged again when the text differs, so
        /// each correction below runs the handler once more on the corrected value.
        /// </summary>
        public override void MyEvent_TextChanged( Object sender, EventArgs e )
        {
            if( sender.GetType().Name.Equals( "TextBox" ) )
            {
                TextBox ctl = ( TextBox ) sender;
                // Mirrors JDFPHM into FPHM on every keystroke.
                if( ctl.Name == "JDFPHM" )
                {
                    panelFp.Controls.Find( "FPHM", false )[0].Text = ctl.Text;
                }
                 // A change to either SL_1 or JE recomputes SE, HJJE and HJDX, but only when both
                 // boxes are non-empty. If SL_1 fails CommonBLL.IsSL it is replaced with
                 // TISHI_NULL, and if JE is not numeric it is replaced with TISHI_STR_NUM2.
                 if( ctl.Name == "SL_1" || ctl.Name == "JE" )
                {
                    if( ctl.Name == "SL_1" )
                    {
                        ctl.Text = CommonBLL.IsSL ( ctl.Text ) ? ctl.Text : CommonBLL.TISHI_NULL;
                    }
                    if( ctl.Name == "JE" )
                    {
                        if( IsXTWCH )
                        {
                            if( !CommonBLL.IsNumeric( ctl.Text ) ) ctl.Text = CommonBLL.TISHI_STR_NUM2;
                        }
                        else
                        {
                            if( !CommonBLL.IsNumeric( ctl.Text ) ) ctl.Text = CommonBLL.TISHI_STR_NUM2;
                        }
                    }
                    string SL = ( ( TextBox ) panelFp.Controls.Find( "SL_1", false )[0] ).Text;
                    string JE = ( ( TextBox ) panelFp.Controls.Find( "JE", false )[0] ).Text;
                    if( SL.Length > 0 && JE.Length > 0 )
                    {
                        // If JE does not parse, TryParse leaves je at 0, so SE and HJJE become the
                        // truncated value of 0. Example: JE 1000 with a rate value of 0.17 gives a
                        // product of 170 and a sum of 1170 before Format_Truncate_JE, and HJDX
                        // shows the sum in words via ToChineseMoneyFu.
                        decimal sl = CommonBLL.Format_Percent( SL );
                        decimal je = 0;
                        decimal.TryParse( JE, out je );
                        decimal se;
                        se = CommonBLL.Format_Truncate_JE( je * sl );

                        ( ( TextBox ) panelFp.Controls.Find( "SE", false )[0] ).Text = se.ToString();
                        decimal hjSE;
                        hjSE = CommonBLL.Format_Truncate_JE( se + je );
                        ( ( TextBox ) panelFp.Controls.Find( "HJJE", false )[0] ).Text = hjSE.ToString();
                        ( ( TextBox ) panelFp.Controls.Find( "HJDX", false )[0] ).Text = CommonBLL.ToChineseMoneyFu(hjSE);
                    }
                }
                // Replaces non-integer text in EXTPROP8 with TISHI_NULL.
                if( ctl.Name == "EXTPROP8" )//限乘人数
                {
                    ctl.Text = CommonBLL.IsInt ( ctl.Text ) ? ctl.Text : CommonBLL.TISHI_NULL;
                }
                // EXTPROP7 accepts any numeric text, not just integers.
                if( ctl.Name == "EXTPROP7" )//行驶证吨位
                {
                    ctl.Text = CommonBLL.IsNumeric ( ctl.Text ) ? ctl.Text : CommonBLL.TISHI_NULL;
                }
            }
        }

        public override void MyEvent_SelectedIndexChanged( Object sender, EventArgs e )
        {
        }

        public override void MyEvent_DoubleClick( Object sender, EventArgs e )
        {
        }
        /// <summary>
        /// Runs the base reset first, then blanks the five detail boxes that only this form owns,
        /// so BindZfChBdToControlEx starts from empty values.
        /// </summary>
        public override void InitZfChBdFormData()
        {
            base.InitZfChBdFormData();
            ( ( TextBox ) panelFp.Controls.Find( "JE", false )[0] ).Text = CommonBLL.TISHI_NULL;
            ( ( TextBox ) panelFp.Controls.Find( "JLDWMC", false )[0] ).Text = CommonBLL.TISHI_NULL;
            ( ( TextBox ) panelFp.Controls.Find( "PM_DM", false )[0] ).Text = CommonBLL.TISHI_NULL;
            ( ( TextBox ) panelFp.Controls.Find( "SL_1", false )[0] ).Text = CommonBLL.TISHI_NULL;
            ( ( TextBox ) panelFp.Controls.Find( "SE", false )[0] ).Text = CommonBLL.TISHI_NULL;
        }
        #region 发票废作红冲作用办法

        /// <summary>
        /// Fills the extra header boxes from fpk and the first detail row from list. Any exception
        /// ends the call with false, for example an empty list, a missing control, or a null fpk
        /// with a non-null list. Boxes already written before the failure keep their new text.
        /// </summary>
        public override bool BindZfChBdToControlEx( WLFP_FPK fpk, List<WLFP_FPK_MX> list, bool isCh )
        {
            try
            {
                if( fpk != null )
                {
                    ( ( TextBox ) panelFp.Controls.Find( "EXTPROP6", false )[0] ).Text = fpk.EXTPROP6;
                    ( ( TextBox ) panelFp.Controls.Find( "EXTPROP7", false )[0] ).Text = fpk.EXTPROP7;
                    ( ( TextBox ) panelFp.Controls.Find( "EXTPROP8", false )[0] ).Text = fpk.EXTPROP8;
                    ( ( TextBox ) panelFp.Controls.Find( "EXTPROP4", false )[0] ).Text = fpk.EXTPROP4;
                    ( ( TextBox ) panelFp.Controls.Find( "JQBH", false )[0] ).Text = fpk.Jqbh;
                }
                if( list != null )
                {
                    WLFP_FPK_MX tempFpkmx = list[0];
                    ( ( TextBox ) panelFp.Controls.Find( "SL_1", false )[0] ).Text = tempFpkmx.SL_1;
                    // When IsCH(fpk.FPZT_DM) holds, SE and JE are shown negated by prefixing "-".
                    // Only JE is checked for a sign, so a JE of "100.00" becomes "-100.00", while
                    // an existing "-100.00" is left as is. This also edits the list item itself,
                    // so later readers of that record see the signed text.
                    if( IsCH( fpk.FPZT_DM ) )
                    {
                        if( tempFpkmx.JE.IndexOf( "-" ) < 0 )
                        {
                            tempFpkmx.SE = "-" + tempFpkmx.SE;
                            tempFpkmx.JE = "-" + tempFpkmx.JE;
                        }
                    }
                    ( ( TextBox ) panelFp.Controls.Find( "SE", false )[0] ).Text = tempFpkmx.SE;
                    ( ( TextBox ) panelFp.Controls.Find( "JE", false )[0] ).Text = tempFpkmx.JE;
                    ( ( TextBox ) panelFp.Controls.Find( "PM_DM", false )[0] ).Text = tempFpkmx.PM_DM;
                    ( ( TextBox ) panelFp.Controls.Find( "JLDWMC", false )[0] ).Text = tempFpkmx.JLDWMC;
                }
                return true;
            }
            catch( Exception )
            {
                return false;
            }
        }
        #endregion

    }
}
