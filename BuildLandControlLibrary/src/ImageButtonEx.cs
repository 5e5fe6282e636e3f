/*
 * Swaps the picture box's background image with the mouse state, using the three image properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BuildLandControlLibrary
{
    /// <summary>
    /// 图片按钮：平时显示 NormalImage，鼠标在上面时显示 MouseOverImage，按下时显示 MouseClickImage
    /// </summary>
    public class ImageButtonEx : PictureBox
    {
        public Image NormalImage { get; set; }
        public Image MouseOverImage { get; set; }
        public Image MouseClickImage { get; set; }

        private void Show(Image image)
        {
            // A null image leaves the current background in place.
            if (image != null)
                BackgroundImage = image;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            Show(MouseOverImage);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            Show(NormalImage);
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Show(MouseClickImage);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The release position, in client coordinates, picks the hover or the normal image, so
            // releasing outside the button shows the normal one.
            Show(ClientRectangle.Contains(e.Location) ? MouseOverImage : NormalImage);
            base.OnMouseUp(e);
        }
    }
}
