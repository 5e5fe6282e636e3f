/*
 * Filters typed characters by InputMode; OnKeyPress marks a rejected character as handled so the
 * text box does not insert it.
 */
using System.Windows.Forms;

namespace BuildLandControlLibrary
{
    /// <summary>
    /// 输入方式
    /// </summary>
    public enum InputModeEnum
    {
        /// <summary>普通文本框，不限制</summary>
        Normal,
        /// <summary>只能输入文字，不能输入数字和符号</summary>
        NoneAndText,
        /// <summary>数值：数字、一个小数点、开头的负号</summary>
        Value,
        /// <summary>任意字符</summary>
        Any,
        /// <summary>只能输入数字</summary>
        Digit,
        /// <summary>全部字符</summary>
        All
    }

    /// <summary>
    /// 按 InputMode 过滤键入字符的文本框
    /// </summary>
    public class TextBoxEx : TextBox
    {
        public InputModeEnum InputMode { get; set; }

        /// <summary>
        /// 在当前光标处键入 c 后文本是否仍符合输入方式
        /// </summary>
        private bool Accepts(char c)
        {
            // Control characters such as backspace always pass, so editing keys keep working.
            if (char.IsControl(c))
                return true;
            switch (InputMode)
            {
                case InputModeEnum.Digit:
                    return char.IsDigit(c);
                case InputModeEnum.NoneAndText:
                    return !char.IsDigit(c) && !char.IsPunctuation(c) && !char.IsSymbol(c);
                case InputModeEnum.Value:
                    // The text as it would read after the key, with any selection replaced.
                    string text = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, c.ToString());
                    double value;
                    // A dot or minus passes if the result still parses with 0 appended: 12 plus a
                    // dot gives 12.0 and passes, a second dot gives 12.5.0 and fails, a minus
                    // after 12 gives 12-0 and fails; other non-digits fail.
                    return char.IsDigit(c) || ((c == '.' || c == '-') && (text == "-" || text == "-." || text == "." || double.TryParse(text + "0", out value)));
                default:
                    return true;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!Accepts(e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}
