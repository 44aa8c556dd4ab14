/*
 * The launcher's images and icon. The art is missing, so each image is a blank placeholder of its
 * size and ico holds the bytes of a blank icon.
 */
using System.Drawing;
using System.IO;

namespace GunnyClient.Properties
{
    /// <summary>
    /// Every property builds a new object on each read, so nothing is cached and each caller gets
    /// its own bitmap or array to keep or dispose.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The two backgrounds are 683 by 529, the QR images 190 by 169, the small badges 26 by 26
        /// and the VIP icons 48 by 48; callers laying these out get those sizes even though nothing
        /// is drawn.
        /// </summary>
        internal static Bitmap background => Blank(683, 529);
        internal static Bitmap bg_star => Blank(683, 529);
        internal static Bitmap qrcode_apps_apple_com => Blank(190, 169);
        internal static Bitmap qrcode_play_google_com => Blank(190, 169);
        internal static Bitmap BaoTri => Blank(26, 26);
        internal static Bitmap new_26px => Blank(26, 26);
        internal static Bitmap hot_icon_1_1 => Blank(26, 26);
        internal static Bitmap so1 => Blank(26, 26);
        internal static Bitmap so2 => Blank(26, 26);
        internal static Bitmap so3 => Blank(26, 26);
        internal static Bitmap so4 => Blank(26, 26);
        internal static Bitmap so5 => Blank(26, 26);
        internal static Bitmap so6 => Blank(26, 26);
        internal static Bitmap _49_asset_vipIcon_levelBig0 => Blank(48, 48);
        internal static Bitmap _100_asset_seniorVipIcon_big_1 => Blank(48, 48);
        internal static Bitmap _103_asset_seniorVipIcon_big_2 => Blank(48, 48);
        internal static Bitmap _106_asset_seniorVipIcon_big_3 => Blank(48, 48);
        internal static Bitmap _110_asset_seniorVipIcon_big_4 => Blank(48, 48);
        internal static Bitmap _113_asset_seniorVipIcon_big_5 => Blank(48, 48);
        internal static Bitmap _115_asset_seniorVipIcon_big_6 => Blank(48, 48);
        internal static Bitmap _117_asset_seniorVipIcon_big_7 => Blank(48, 48);
        internal static Bitmap _119_asset_seniorVipIcon_big_8 => Blank(48, 48);
        internal static Bitmap asset_seniorVipIcon_big_9 => Blank(48, 48);
        internal static Bitmap _199_asset_seniorVipIcon_big_10 => Blank(48, 48);
        internal static Bitmap _197_asset_seniorVipIcon_big_11 => Blank(48, 48);
        internal static Bitmap _196_asset_seniorVipIcon_big_12 => Blank(48, 48);
        internal static Bitmap _34_asset_seniorVipIcon_big_13 => Blank(48, 48);
        internal static Bitmap _32_asset_seniorVipIcon_big_14 => Blank(48, 48);
        internal static Bitmap _30_asset_seniorVipIcon_big_15 => Blank(48, 48);
        internal static Bitmap _200_asset_seniorVipIcon_big_16 => Blank(48, 48);
        internal static Bitmap _203_asset_seniorVipIcon_big_17 => Blank(48, 48);
        internal static Bitmap _206_asset_seniorVipIcon_big_18 => Blank(48, 48);

        /// <summary>
        /// Turns a blank 32 by 32 bitmap into an icon handle, saves that icon into memory and
        /// returns the stream's bytes in ICO format.
        /// </summary>
        internal static byte[] ico
        {
            get
            {
                using (Bitmap bitmap = Blank(32, 32))
                using (Icon icon = Icon.FromHandle(bitmap.GetHicon()))
                using (MemoryStream stream = new MemoryStream())
                {
                    icon.Save(stream);
                    // ToArray copies the whole buffer whatever the stream's position, so the bytes
                    // are complete once Save returns.
                    return stream.ToArray();
                }
            }
        }

        /// <summary>
        /// A new Bitmap uses 32-bit ARGB with every pixel zero, so each image is fully transparent;
        /// a width or height of zero or less makes the constructor throw ArgumentException.
        /// </summary>
        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }
    }
}
