// Stand-in for the outside library's XRite.UI.Scalable.Control namespace: the panel base, the
// label and the two scroll buttons, with the members that the panel's designer sets.
using System.Drawing;
using System.Windows.Forms;

namespace XRite.UI.Scalable.Control
{
    public class ScalablePanel : UserControl
    {
    }

    public class ScalableLabel : Label
    {
        public Color BorderColor { get; set; }
        public bool PaintBorder { get; set; }

        public EFontSize XRiteFontSize
        {
            set { Font = new Font(Font.FontFamily, (float)value, Font.Style); }
        }

        /// <summary>
        /// Sans serif is the only font type.
        /// </summary>
        public EFontType XRiteFontType
        {
            set { Font = new Font(FontFamily.GenericSansSerif, Font.Size, Font.Style); }
        }
    }

    public class BtnMoveLeft : Button
    {
        public Image Icon { get; set; }
        public Point IconLocation { get; set; }
        public Size IconSize { get; set; }
        public bool InActive { get; set; }
        public bool Selected { get; set; }
        public bool TextVerticalCentered { get; set; }
        public Color TransparentColor { get; set; }

        public EFontSize XRiteFontSize
        {
            set { Font = new Font(Font.FontFamily, (float)value, Font.Style); }
        }

        public EFontStyle XRiteFontStyle
        {
            set { Font = new Font(Font, (FontStyle)value); }
        }

        /// <summary>
        /// Sans serif is the only font type.
        /// </summary>
        public EFontType XRiteFontType
        {
            set { Font = new Font(FontFamily.GenericSansSerif, Font.Size, Font.Style); }
        }
    }

    /// <summary>
    /// Differs from the left button only in where the panel puts it and what it does on a click.
    /// </summary>
    public class BtnMoveRight : BtnMoveLeft
    {
    }
}
