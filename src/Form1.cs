using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SDO_Tester__1._1
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The row images by index: 1 pass, 2 warning, 3 fail; 0 is blank.
        /// </summary>
        public static List<Image> imageList1 = new List<Image>
        {
            Square(Color.Transparent), Square(Color.Green), Square(Color.Orange), Square(Color.Red)
        };

        private static Image Square(Color color)
        {
            Bitmap bitmap = new Bitmap(16, 16);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Brush brush = new SolidBrush(color))
            {
                graphics.FillRectangle(brush, 2, 2, 12, 12);
            }
            return bitmap;
        }
    }
}
