namespace JallaRel
{
    /// <summary>
    /// IxraVo.us_textboxFixBorder under the name the forms use. Its own enum names are aliases of
    /// the base's two values each, so the base's key filtering does the work.
    /// </summary>
    public class us_textbox : IxraVo.us_textboxFixBorder
    {
        /// <summary>
        /// All, NORMAL and Text take any character (TextNa); Decimal_, INTERGER and Number take
        /// digits, dot and minus only (IntNa).
        /// </summary>
        public new enum TypeText : int
        {
            All = (int)IxraVo.us_textboxFixBorder.TypeText.TextNa,
            Decimal_ = (int)IxraVo.us_textboxFixBorder.TypeText.IntNa,
            NORMAL = All,
            Text = All,
            INTERGER = Decimal_,
            Number = Decimal_
        }
        public new TypeText DataType
        {
            get { return (TypeText)base.DataType; }
            set { base.DataType = (IxraVo.us_textboxFixBorder.TypeText)value; }
        }

        /// <summary>
        /// Enter makes Enter move to the next control (use); All_ and ANY leave every key to the
        /// text box (no).
        /// </summary>
        public new enum TypeKeypress : int
        {
            Enter = (int)IxraVo.us_textboxFixBorder.TypeKeypress.use,
            All_ = (int)IxraVo.us_textboxFixBorder.TypeKeypress.no,
            ANY = All_
        }
        public new TypeKeypress KeypressType
        {
            get { return (TypeKeypress)base.KeypressType; }
            set { base.KeypressType = (IxraVo.us_textboxFixBorder.TypeKeypress)value; }
        }
    }
}
