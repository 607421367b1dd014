namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 图片选择：the field's current image ids, edited and handed back on OK.
    /// </summary>
    public class FrmImageChoose : FrmValueEdit
    {
        public FrmImageChoose(string imageVal, bool multiple) : base("选择图片", imageVal)
        {
            this.Name = "FrmImageChoose";
            tb_value.Multiline = multiple;
        }

        /// <summary>
        /// The chosen image ids (several, comma separated, when multiple).
        /// </summary>
        public string ImageVal
        {
            get { return Value; }
        }
    }
}
