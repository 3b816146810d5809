/*
 * Serves each of the program's named images as a bitmap drawn on demand. Every property getter
 * calls Blank with a fixed width and height, so each read allocates a new Bitmap. Two reads of the
 * same property never return the same object, and the caller owns each one and should dispose it.
 * Blank fills the whole surface with a light grey and draws a one-pixel silver frame along its
 * outer edge. Nothing is cached or loaded from disk, so these getters have no shared state and can
 * be called in any order.
 */
using System.Drawing;

namespace talvoZo.Properties
{
    /// <summary>
    /// The program's images. The art is missing, so each one is a blank light-grey placeholder of
    /// the size of the control that shows it.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Builds one framed bitmap. A zero or negative size makes the Bitmap constructor throw an
        /// ArgumentException.
        /// </summary>
        private static Bitmap Blank(int width, int height)
        {
            var bitmap = new Bitmap(width, height);
            // The Graphics is disposed before returning, but the bitmap it drew on is handed to
            // the caller undisposed.
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.FromArgb(236, 236, 236));
                // DrawRectangle with a one-pixel pen covers x through x + width, so width - 1
                // keeps the frame on the last column. For 232 × 218 the frame runs from (0,0) to
                // (231,217), the last pixel in each direction.
                g.DrawRectangle(Pens.Silver, 0, 0, width - 1, height - 1);
            }
            return bitmap;
        }

        /// <summary>
        /// Each getter below creates a new bitmap with the size shown. Assigning one to a control
        /// on every repaint or every state change allocates again each time.
        /// </summary>
        public static Bitmap pic8 { get { return Blank(232, 218); } }
        public static Bitmap pic6 { get { return Blank(220, 68); } }
        public static Bitmap createbtn { get { return Blank(219, 53); } }
        public static Bitmap home_help { get { return Blank(232, 220); } }
        public static Bitmap loginbox { get { return Blank(232, 154); } }
        /// <summary>
        /// register_l and loginbtn have the same size, yet each read of either one still produces
        /// its own separate bitmap.
        /// </summary>
        public static Bitmap register_l { get { return Blank(74, 29); } }
        public static Bitmap loginbtn { get { return Blank(74, 29); } }
        public static Bitmap home_p1 { get { return Blank(607, 145); } }
        public static Bitmap home_p2 { get { return Blank(607, 156); } }
        public static Bitmap home_p3 { get { return Blank(607, 225); } }
        public static Bitmap brace { get { return Blank(202, 74); } }
        public static Bitmap home_b1 { get { return Blank(153, 43); } }
        public static Bitmap home_b2 { get { return Blank(153, 43); } }
        public static Bitmap home_b3 { get { return Blank(153, 43); } }
        public static Bitmap home_b4 { get { return Blank(153, 43); } }
        public static Bitmap home_b5 { get { return Blank(153, 43); } }
        public static Bitmap home_b6 { get { return Blank(153, 43); } }
        public static Bitmap home_b7 { get { return Blank(153, 43); } }
        public static Bitmap home_b8 { get { return Blank(153, 43); } }
        public static Bitmap home_b9 { get { return Blank(153, 43); } }
        public static Bitmap home_b10 { get { return Blank(153, 43); } }
        public static Bitmap home_b11 { get { return Blank(153, 43); } }
        public static Bitmap next { get { return Blank(181, 43); } }
        public static Bitmap pic9 { get { return Blank(33, 33); } }
        public static Bitmap box { get { return Blank(444, 147); } }
        public static Bitmap l { get { return Blank(191, 31); } }
        public static Bitmap pic13 { get { return Blank(28, 28); } }
        public static Bitmap pic14 { get { return Blank(63, 28); } }
        public static Bitmap pic16 { get { return Blank(127, 36); } }
        public static Bitmap preview { get { return Blank(127, 36); } }
        public static Bitmap pic19 { get { return Blank(127, 36); } }
        public static Bitmap h { get { return Blank(127, 36); } }
        public static Bitmap pic20 { get { return Blank(116, 36); } }
        public static Bitmap pic21 { get { return Blank(181, 43); } }
        public static Bitmap pic22 { get { return Blank(117, 32); } }
        public static Bitmap pic23 { get { return Blank(117, 32); } }
        public static Bitmap btnPrintCode { get { return Blank(117, 32); } }
        public static Bitmap PrintCard { get { return Blank(172, 32); } }
        public static Bitmap pic35 { get { return Blank(70, 31); } }
        public static Bitmap pic27 { get { return Blank(101, 31); } }
        public static Bitmap pic28 { get { return Blank(101, 31); } }
        public static Bitmap pic29 { get { return Blank(74, 31); } }
        public static Bitmap pic30 { get { return Blank(70, 31); } }
        public static Bitmap pic31 { get { return Blank(100, 31); } }
        public static Bitmap pic32 { get { return Blank(135, 31); } }
        public static Bitmap pic33 { get { return Blank(100, 31); } }
        public static Bitmap pic34 { get { return Blank(100, 31); } }
        public static Bitmap requestSMSCode { get { return Blank(153, 43); } }
        public static Bitmap style0_small { get { return Blank(80, 80); } }
        public static Bitmap style1_small { get { return Blank(80, 80); } }
        public static Bitmap style2_small { get { return Blank(80, 80); } }
        public static Bitmap style3_small { get { return Blank(80, 80); } }
        public static Bitmap style4_small { get { return Blank(80, 80); } }
        public static Bitmap style5_small { get { return Blank(80, 80); } }
        public static Bitmap projective { get { return Blank(172, 41); } }
        public static Bitmap btnStart { get { return Blank(129, 54); } }
        public static Bitmap btnStop { get { return Blank(129, 54); } }
        public static Bitmap ShowBox { get { return Blank(440, 82); } }
        /// <summary>
        /// This is the largest image. At the default 32 bits per pixel it takes 1024 × 768 × 4 =
        /// 3,145,728 bytes per read, so reading it repeatedly without disposing holds about 3 MB
        /// each time.
        /// </summary>
        public static Bitmap Background { get { return Blank(1024, 768); } }
    }
}
