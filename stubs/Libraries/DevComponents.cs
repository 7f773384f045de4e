// Stand-in for the DevComponents DotNetBar UI controls (commercial, not served): plain WinForms
// controls with only the members Frm_AddTF.Designer.cs uses.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eCornerType { Square }

    public enum eShortcut { None, F2 }

    /// <summary>Look of a control's border or background; kept, not drawn.</summary>
    public class ElementStyle
    {
        public string Class { get; set; }
        public eCornerType CornerType { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox
    {
        private readonly ElementStyle border = new ElementStyle();

        public ElementStyle Border
        {
            get { return border; }
        }

        public bool PreventEnterBeep { get; set; }
    }
}

namespace DevComponents.Editors
{
    using DevComponents.DotNetBar;

    public class InputButton
    {
        public eShortcut Shortcut { get; set; }
    }

    /// <summary>An integer up/down box with no upper bound below int.MaxValue.</summary>
    public class IntegerInput : NumericUpDown
    {
        private readonly ElementStyle backgroundStyle = new ElementStyle();
        private readonly InputButton buttonFreeText = new InputButton();

        public IntegerInput()
        {
            Maximum = int.MaxValue;
        }

        /// <summary>Typed text is taken in first, so Text and Value agree.</summary>
        public new int Value
        {
            get
            {
                ValidateEditText();
                return (int)base.Value;
            }
            set { base.Value = value; }
        }

        public int MinValue
        {
            get { return (int)Minimum; }
            set { Minimum = value; }
        }

        public bool ShowUpDown { get; set; }

        public ElementStyle BackgroundStyle
        {
            get { return backgroundStyle; }
        }

        public InputButton ButtonFreeText
        {
            get { return buttonFreeText; }
        }
    }
}
