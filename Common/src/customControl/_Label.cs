/*
 * Label that carries one message record as plain string properties: code, sender, type, title,
 * content, publish date, link and five extension fields. It adds no drawing or behavior; the
 * properties start null, and their Description attributes are shown in designer property grids.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Common.customControl
{
   public class _Label:Label
    {
        #region 属性

        [Description("系统消息代码")]
        public string XXXXDM { get; set; }

        [Description("消息发起方")]
        public string XXFQF { get; set; }

        [Description("消息类型")]
        public string XXLX { get; set; }

        [Description("消息标题")]
        public string XXBT { get; set; }

        [Description("消息内容")]
        public string XXNR { get; set; }

        [Description("消息发布日期")]
        public string XXFBRQ { get; set; }

        [Description("消息相关链接")]
        public string XX_URL { get; set; }

        [Description("扩展字段1")]
        public string EXP1 { get; set; }

        [Description("扩展字段2")]
        public string EXP2 { get; set; }

        [Description("扩展字段3")]
        public string EXP3 { get; set; }

        [Description("扩展字段4")]
        public string EXP4 { get; set; }

        [Description("扩展字段5")]
        public string EXP5 { get; set; }

        #endregion
    }
}
