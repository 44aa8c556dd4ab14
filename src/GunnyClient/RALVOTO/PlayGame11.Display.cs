/*
 * Draws the top bar of PlayGame11 from the state ClientManager holds: the balance, an avatar image
 * made of rendered text, and the VIP icon, label and experience bar. UpdateMoneyDisplay compares
 * the freshly loaded TotalMoney with the LastMoney baseline that LoadGame records. On a change it
 * relabels, shows a balloon tip and shakes the window; on a rise, or no change, it reloads the VIP
 * record on a new thread. RefreshVip runs that reload and then calls UpdateVipIcon through Invoke,
 * because these methods touch controls and must run on the UI thread. The rest are helpers that
 * copy whole files to and from byte arrays and draw text over a soft halo.
 */
using ClientConnect;
using GunnyClient.Properties;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Image = System.Drawing.Image;

namespace GunnyClient.RALVOTO
{
    public partial class PlayGame11 : Form
    {
        /// <summary>
        /// Must run on the UI thread; RefreshBalance reaches it through Invoke. Any exception, for
        /// example one from a null CurrentUser, is swallowed by the outer catch, and the top bar
        /// keeps what it showed before.
        /// </summary>
        public void UpdateMoneyDisplay()
        {
            try
            {
                try
                {
                    // The loop leaves CurrentNickName set to the last character in the list; an
                    // empty list keeps the earlier name, which may still be null.
                    if (ClientManager.Instance.Characters.Count() > 0)
                    {
                        foreach (ListNickName character in ClientManager.Instance.Characters)
                        {
                            CurrentNickName = character.NickName;
                        }
                    }
                }
                catch
                {

                }
                // A LastMoney of zero or less means no baseline has been recorded yet, so only the
                // balance and avatar are drawn, with no tip and no shake.
                if (LastMoney > 0)
                {
                    // For example, with LastMoney at 1000 and a reloaded TotalMoney of 1500, both
                    // money_old and LastMoney become 1500 and the labels read "1,500$". The VIP
                    // record is then reloaded in the background, and the window shakes.
                    if (ClientManager.Instance.CurrentUser.TotalMoney > LastMoney)
                    {
                        ClientManager.Instance.money_old = ClientManager.Instance.CurrentUser.TotalMoney;
                        LastMoney = ClientManager.Instance.CurrentUser.TotalMoney;
                        // The "#,#" format with the invariant culture turns 1234567 into
                        // "1,234,567", but it turns 0 into an empty string, so a zero balance
                        // shows as "$" alone.
                        MoneyText = $"{ClientManager.Instance.CurrentUser.TotalMoney.ToString("#,#", CultureInfo.InvariantCulture)}$";
                        balanceButton.Text = MoneyText;
                        // NickSuffix decides which of two text forms is drawn; a null
                        // CurrentNickName interpolates as an empty segment rather than throwing.
                        if (NickSuffix == null)
                        {
                            avatarBox.Image = RenderTextImage($"https://portal.example/AppStore/{CurrentNickName}", new System.Drawing.Font("impact", 10, FontStyle.Bold), Color.Black, Color.White, 9);
                        }
                        else
                        {
                            avatarBox.Image = RenderTextImage($"https://portal.example/{CurrentNickName}/{NickSuffix}", new System.Drawing.Font("impact", 10, FontStyle.Bold), Color.Black, Color.White, 9);
                        }
                        // This sets MoneyButton's text and shows a balloon over it for 1000 ms,
                        // replacing any tip already open.
                        ClientManager.Instance.UpdateLabelText(MoneyButton, MoneyText, 1000, true);
                        try
                        {
                            // Loading the VIP record is a network call, so it runs on its own
                            // thread; RefreshVip marshals the redraw back with Invoke.
                            new Thread(RefreshVip).Start();
                        }
                        catch
                        {

                        }
                        // RunEffect blocks this thread for about 200 ms (10 moves of 20 ms each)
                        // and pumps messages with DoEvents while it does.
                        Nudge nudge = new Nudge(this);
                        nudge.RunEffect();
                        return;
                    }

                    else if (ClientManager.Instance.CurrentUser.TotalMoney < LastMoney)
                    {
                        // A drop is handled like a rise, except that the VIP panel is redrawn at
                        // once from the cached record instead of reloading it.
                        ClientManager.Instance.money_old = ClientManager.Instance.CurrentUser.TotalMoney;
                        LastMoney = ClientManager.Instance.CurrentUser.TotalMoney;
                        MoneyText = $"{ClientManager.Instance.CurrentUser.TotalMoney.ToString("#,#", CultureInfo.InvariantCulture)}$";
                        balanceButton.Text = MoneyText;
                        if (NickSuffix == null)
                        {
                            avatarBox.Image = RenderTextImage($"https://portal.example/AppStore/{CurrentNickName}", new System.Drawing.Font("impact", 10, FontStyle.Bold), Color.Black, Color.White, 9);
                        }
                        else
                        {
                            avatarBox.Image = RenderTextImage($"https://portal.example/{CurrentNickName}/{NickSuffix}", new System.Drawing.Font("impact", 10, FontStyle.Bold), Color.Black, Color.White, 9);
                        }
                        ClientManager.Instance.UpdateLabelText(MoneyButton, MoneyText, 1000, true);
                        // This call makes no request: UpdateVipIcon reads player_vip as already
                        // loaded, and it returns at once when the account's VipLevel is 0.
                        UpdateVipIcon(ClientManager.Instance.VipLevel);
                        Nudge nudge = new Nudge(this);
                        nudge.RunEffect();
                        return;
                    }
                    else
                    {
                        // With the balance unchanged, there is no tip and no shake, but the VIP
                        // record is still reloaded on each refresh.
                        balanceButton.Text = ClientManager.Instance.CurrentUser.TotalMoney.ToString("#,#", CultureInfo.InvariantCulture) + "$";
                        try
                        {
                            new Thread(RefreshVip).Start();
                        }
                        catch
                        {

                        }
                        if (NickSuffix == null)
                        {
                            avatarBox.Image = RenderTextImage($"https://portal.example/AppStore/{CurrentNickName}", new System.Drawing.Font("impact", 10, FontStyle.Bold), Color.Black, Color.White, 9);
                        }
                        else
                        {
                            avatarBox.Image = RenderTextImage($"https://portal.example/{CurrentNickName}/{NickSuffix}", new System.Drawing.Font("impact", 10, FontStyle.Bold), Color.Black, Color.White, 9);
                        }
                        return;
                    }
                }
                else
                {
                    // This branch only draws; LastMoney stays unset until LoadGame records it.
                    balanceButton.Text = ClientManager.Instance.CurrentUser.TotalMoney.ToString("#,#", CultureInfo.InvariantCulture) + "$";
                    if (NickSuffix == null)
                    {
                        avatarBox.Image = RenderTextImage($"https://portal.example/AppStore/{CurrentNickName}", new System.Drawing.Font("impact", 10, FontStyle.Bold), Color.Black, Color.White, 9);
                    }
                    else
                    {
                        avatarBox.Image = RenderTextImage($"https://portal.example/{CurrentNickName}/{NickSuffix}", new System.Drawing.Font("impact", 10, FontStyle.Bold), Color.Black, Color.White, 9);
                    }

                }
            }
            catch
            {

            }
        }
        public void ShowVipPanel()
        {
            // This only makes the panel visible; the caller sets the icon, label and bar values.
            vipIconBox.Visible = true;
            vipLabel.Visible = true;
            expProgress.Visible = true;
        }
        /// <summary>
        /// The level argument only gates the call: 0 returns at once. The icon itself is chosen
        /// from player_vip.VIPLevel, so the account's level and the record's level can differ.
        /// </summary>
        public void UpdateVipIcon(int level)
        {
            if (level == 0) { return; }
            try
            {
                // When there is no record, the panel is hidden and a reload is started. RefreshVip
                // calls back here only if a record arrives, so a reload that keeps failing ends
                // without a loop.
                if (ClientManager.Instance.player_vip == null)
                {
                    vipIconBox.Visible = false;
                    vipLabel.Visible = false;
                    expProgress.Visible = false;
                    try
                    {
                        new Thread(RefreshVip).Start();
                    }
                    catch
                    {

                    }
                }
                try
                {
                    // Levels 0 to 18 each get their own icon and the same label and bar; any other
                    // value, whether negative or above 18, takes the last branch.
                    if (ClientManager.Instance.player_vip != null)
                    {
                        if (ClientManager.Instance.player_vip.VIPLevel == 0)
                        {
                            ShowVipPanel();
                            vipIconBox.BackgroundImage = Resources._49_asset_vipIcon_levelBig0;
                            // The label is a decoded prefix followed by VIPExp/Exp; for example,
                            // VIPExp 250 and Exp 1000 give the prefix, then "250/1000".
                            vipLabel.Text = StringDecoder.Decode("CŽɴ̣иԡ") + ClientManager.Instance.player_vip.VIPExp.ToString() + "/" + ClientManager.Instance.player_vip_target.Exp.ToString();
                            // Maximum is set before Value on purpose. If VIPExp is greater than
                            // Exp, say 1200 against 1000, setting Value throws
                            // ArgumentOutOfRangeException, and the catch below hides the whole
                            // panel.
                            expProgress.Maximum = ClientManager.Instance.player_vip_target.Exp;
                            expProgress.Value = ClientManager.Instance.player_vip.VIPExp;
                        }
                        else if (ClientManager.Instance.player_vip.VIPLevel == 1)
                        {
                            ShowVipPanel();
                            vipIconBox.BackgroundImage = Resources._100_asset_seniorVipIcon_big_1;
                            vipLabel.Text = StringDecoder.Decode("CŽɴ̣иԡ") + ClientManager.Instance.player_vip.VIPExp.ToString() + "/" + ClientManager.Instance.player_vip_target.Exp.ToString();
                            expProgress.Maximum = ClientManager.Instance.player_vip_target.Exp;
                            expProgress.Value = ClientManager.Instance.player_vip.VIPExp;
                        }
                        else if (ClientManager.Instance.player_vip.VIPLevel == 2)
                        {
                            ShowVipPanel();
                            vipIconBox.BackgroundImage = Resources._103_asset_seniorVipIcon_big_2;
                            vipLabel.Text = StringDecoder.Decode("CŽɴ̣иԡ") + ClientManager.Instance.player_vip.VIPExp.ToString() + "/" + ClientManager.Instance.player_vip_target.Exp.ToString();
                            expProgress.Maximum = ClientManager.Instance.player_vip_target.Exp;
                            expProgress.Value = ClientManager.Instance.player_vip.VIPExp;
                        }
                        else if (ClientManager.Instance.player_vip.VIPLevel == 3)
                        {
                            ShowVipPanel();
                            vipIconBox.BackgroundImage = Resources._106_asset_seniorVipIcon_big_3;
                            vipLabel.Text = StringDecoder.Decode("CŽɴ̣иԡ") + ClientManager.Instance.player_vip.VIPExp.ToString() + "/" + ClientManager.Instance.player_vip_target.Exp.ToString();
                            expProgress.Maximum = ClientManager.Instance.player_vip_target.Exp;
                            expProgress.Value = ClientManager.Instance.player_vip.VIPExp;
                        }
                        else if (ClientManager.Instance.player_vip.VIPLevel == 4)
                        {
                            ShowVipPanel();
                            vipIconBox.BackgroundImage = Resources._110_asset_seniorVipIcon_big_4;
                            vipLabel.Text = StringDecoder.Decode("CŽɴ̣иԡ") + ClientManager.Instance.player_vip.VIPExp.ToString() + "/" + ClientManager.Instance.player_vip_target.Exp.ToString();
                            expProgress.Maximum = ClientManager.Instance.player_vip_target.Exp;
                            expProgress.Value = ClientManager.Instance.player_vip.VIPExp;
                        }
                        else if (ClientManager.Instance.player_vip.VIPLevel == 5)
                        {
                            ShowVipPanel();
                            vipIconBox.BackgroundImage = Resources._113_asset_seniorVipIcon_big_5;
                            vipLabel.Text = StringDecoder.Decode("CŽɴ̣иԡ") + ClientManager.Instance.player_vip.VIPExp.ToString() + "/" + ClientManager.Instance.player_vip_target.Exp.ToString();
                            expProgress.Maximum = ClientManager.Instance.player_vip_target.Exp;
                            expProgress.Value = ClientManager.Instance.player_vip.VIPExp;
                        }
                        else if (ClientManager.Instance.player_vip.VIPLevel == 6)
                        {
                            ShowVipPanel();
                            vipIconBox.BackgroundImage = Resources._115_asset_seniorVipIcon_big_6;
                            vipLabel.Text = StringDecoder.Decode("CŽɴ̣иԡ") + ClientManager.Instance.player_vip.VIPExp.ToString() + "/" + ClientManager.Instance.player_vip_target.Exp.ToString();
                            expProgress.Maximum = ClientManager.Instance.player_vip_target.Exp;
                            expProgress.Value = ClientManager.Instance.player_vip.VIPExp;
                        }
                        else if (ClientManager.Instance.player_vip.VIPLevel == 7)
                        {
                            ShowVipPanel();
                            vipIconBox.BackgroundImage = Resources._117_asset_seniorVipIcon_big_7;
                            vipLabel.Text = StringDecoder.Decode("CŽɴ̣иԡ") + ClientManager.Instance.player_vip.VIPExp.ToString() + "/" + ClientManager.Instance.player_vip_target.Exp.ToString();
                            expProgress.Maximum = ClientManager.Instance.player_vip_target.Exp;
                            expProgress.Value = ClientManager.Instance.player_vip.VIPExp;
                        }
                        else if (ClientManager.Instance.player_vip.VIPLevel == 8)
                        {
                            ShowVipPanel();
                            vipIconBox.BackgroundImage = Resources._119_asset_seniorVipIcon_big_8;
                            vipLabel.Text = StringDecoder.Decode("CŽɴ̣иԡ") + ClientManager.Instance.player_vip.VIPExp.ToString() + "/" + ClientManager.Instance.player_vip_target.Exp.ToString();
                            expProgress.Maximum = ClientManager.Instance.player_vip_target.Exp;
                            expProgress.Value = ClientManager.Instance.player_vip.VIPExp;
                        }
                        else if (ClientManager.Instance.player_vip.VIPLevel == 9)
                        {
                            ShowVipPanel();
                            vipIconBox.BackgroundImage = Resources.asset_seniorVipIcon_big_9;
                            vipLabel.Text = StringDecoder.Decode("CŽɴ̣иԡ") + ClientManager.Instance.player_vip.VIPExp.ToString() + "/" + ClientManager.Instance.player_vip_target.Exp.ToString();
                            expProgress.Maximum = ClientManager.Instance.player_vip_target.Exp;
                            expProgress.Value = ClientManager.Instance.player_vip.VIPExp;
                        }
                        else if (ClientManager.Instance.player_vip.VIPLevel == 10)
                        {
                            ShowVipPanel();
                            vipIconBox.BackgroundImage = Resources._199_asset_seniorVipIcon_big_10;
                            vipLabel.Text = StringDecoder.Decode("CŽɴ̣иԡ") + ClientManager.Instance.player_vip.VIPExp.ToString() + "/" + ClientManager.Instance.player_vip_target.Exp.ToString();
                            expProgress.Maximum = ClientManager.Instance.player_vip_target.Exp;
                            expProgress.Value = ClientManager.Instance.player_vip.VIPExp;
                        }
                        else if (ClientManager.Instance.player_vip.VIPLevel == 11)
                        {
                            ShowVipPanel();
                            vipIconBox.BackgroundImage = Resources._197_asset_seniorVipIcon_big_11;
                            vipLabel.Text = StringDecoder.Decode("CŽɴ̣иԡ") + ClientManager.Instance.player_vip.VIPExp.ToString() + "/" + ClientManager.Instance.player_vip_target.Exp.ToString();
                            expProgress.Maximum = ClientManager.Instance.player_vip_target.Exp;
                            expProgress.Value = ClientManager.Instance.player_vip.VIPExp;
                        }
                        else if (ClientManager.Instance.player_vip.VIPLevel == 12)
                        {
                            ShowVipPanel();
                            vipIconBox.BackgroundImage = Resources._196_asset_seniorVipIcon_big_12;
                            vipLabel.Text = StringDecoder.Decode("CŽɴ̣иԡ") + ClientManager.Instance.player_vip.VIPExp.ToString() + "/" + ClientManager.Instance.player_vip_target.Exp.ToString();
                            expProgress.Maximum = ClientManager.Instance.player_vip_target.Exp;
                            expProgress.Value = ClientManager.Instance.player_vip.VIPExp;
                        }
                        else if (ClientManager.Instance.player_vip.VIPLevel == 13)
                        {
                            ShowVipPanel();
                            vipIconBox.BackgroundImage = Resources._34_asset_seniorVipIcon_big_13;
                            vipLabel.Text = StringDecoder.Decode("CŽɴ̣иԡ") + ClientManager.Instance.player_vip.VIPExp.ToString() + "/" + ClientManager.Instance.player_vip_target.Exp.ToString();
                            expProgress.Maximum = ClientManager.Instance.player_vip_target.Exp;
                            expProgress.Value = ClientManager.Instance.player_vip.VIPExp;
                        }
                        else if (ClientManager.Instance.player_vip.VIPLevel == 14)
                        {
                            ShowVipPanel();
                            vipIconBox.BackgroundImage = Resources._32_asset_seniorVipIcon_big_14;
                            vipLabel.Text = StringDecoder.Decode("CŽɴ̣иԡ") + ClientManager.Instance.player_vip.VIPExp.ToString() + "/" + ClientManager.Instance.player_vip_target.Exp.ToString();
                            expProgress.Maximum = ClientManager.Instance.player_vip_target.Exp;
                            expProgress.Value = ClientManager.Instance.player_vip.VIPExp;
                        }
                        else if (ClientManager.Instance.player_vip.VIPLevel == 15)
                        {
                            ShowVipPanel();
                            vipIconBox.BackgroundImage = Resources._30_asset_seniorVipIcon_big_15;
                            vipLabel.Text = StringDecoder.Decode("CŽɴ̣иԡ") + ClientManager.Instance.player_vip.VIPExp.ToString() + "/" + ClientManager.Instance.player_vip_target.Exp.ToString();
                            expProgress.Maximum = ClientManager.Instance.player_vip_target.Exp;
                            expProgress.Value = ClientManager.Instance.player_vip.VIPExp;
                        }
                        else if (ClientManager.Instance.player_vip.VIPLevel == 16)
                        {
                            ShowVipPanel();
                            vipIconBox.BackgroundImage = Resources._200_asset_seniorVipIcon_big_16;
                            vipLabel.Text = StringDecoder.Decode("CŽɴ̣иԡ") + ClientManager.Instance.player_vip.VIPExp.ToString() + "/" + ClientManager.Instance.player_vip_target.Exp.ToString();
                            expProgress.Maximum = ClientManager.Instance.player_vip_target.Exp;
                            expProgress.Value = ClientManager.Instance.player_vip.VIPExp;
                        }
                        else if (ClientManager.Instance.player_vip.VIPLevel == 17)
                        {
                            ShowVipPanel();
                            vipIconBox.BackgroundImage = Resources._203_asset_seniorVipIcon_big_17;
                            vipLabel.Text = StringDecoder.Decode("CŽɴ̣иԡ") + ClientManager.Instance.player_vip.VIPExp.ToString() + "/" + ClientManager.Instance.player_vip_target.Exp.ToString();
                            expProgress.Maximum = ClientManager.Instance.player_vip_target.Exp;
                            expProgress.Value = ClientManager.Instance.player_vip.VIPExp;
                        }
                        else if (ClientManager.Instance.player_vip.VIPLevel == 18)
                        {
                            ShowVipPanel();
                            vipIconBox.BackgroundImage = Resources._206_asset_seniorVipIcon_big_18;
                            vipLabel.Text = StringDecoder.Decode("CŽɴ̣иԡ") + ClientManager.Instance.player_vip.VIPExp.ToString() + "/" + ClientManager.Instance.player_vip_target.Exp.ToString();
                            expProgress.Maximum = ClientManager.Instance.player_vip_target.Exp;
                            expProgress.Value = ClientManager.Instance.player_vip.VIPExp;
                        }
                        else
                        {
                            // For an unlisted level only the base icon is shown, stretched; the
                            // label and bar are hidden because there is no level whose exp they
                            // could show.
                            ShowVipPanel();
                            vipIconBox.BackgroundImage = Resources._49_asset_vipIcon_levelBig0;
                            vipIconBox.SizeMode = PictureBoxSizeMode.StretchImage;
                            vipIconBox.Visible = true;
                            vipLabel.Visible = false;
                            expProgress.Visible = false;
                        }
                    }
                }
                catch
                {
                    // A failure part way through, such as an out-of-range progress value, hides
                    // all three parts, so no half-updated panel is left showing.
                    vipIconBox.Visible = false;
                    vipLabel.Visible = false;
                    expProgress.Visible = false;
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// file -> byte[]
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public byte[] ReadBytes(string filePath)
        {
            // The buffer is sized from the file's length, so the (int) cast limits this to files
            // under 2 GB. A missing file throws to the caller, since there is no catch, only the
            // finally that closes the stream.
            FileStream fs = null;
            try
            {
                fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                byte[] bytes = new byte[(int)fs.Length];
                fs.Read(bytes, 0, Convert.ToInt32(fs.Length));
                return bytes;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }
        }

        /// <summary>
        /// byte[] -> file
        /// </summary>
        /// <param name="byteArray"></param>
        /// <param name="path"></param>
        public void SaveBytes(byte[] byteArray, string path)
        {
            BinaryWriter w = null;
            //打开一个写入器
            try
            {
                // File.Create overwrites an existing file and truncates it. The finally closes the
                // writer again if Write or Flush throws; closing it a second time on success has
                // no effect.
                w = new BinaryWriter(File.Create(path));
                //写入
                w.Write(byteArray);
                //清空缓冲区
                w.Flush();
                //关闭流
                w.Close();
            }
            finally
            {
                if (w != null)
                {
                    w.Close();
                }
            }
        }

        /// <summary>
        /// Builds a halo around the text. The text is drawn once in the glow colour at alpha 16;
        /// that bitmap is then stamped (blur+1)² times at every offset from 0 to blur, so the
        /// overlapping alpha builds up most at the centre. The text is drawn last on top. With blur
        /// 9, as the callers above pass, that is 100 stamps and the text sits at (4, 4).
        /// </summary>
        public static Image RenderTextImage(string text, System.Drawing.Font font, Color textColor, Color glowColor, int blur = 6)
        {
            Bitmap result = null;
            // A Graphics for the screen (window handle zero) is used only to measure the text
            // before any bitmap exists.
            using (Graphics measure = Graphics.FromHwnd(IntPtr.Zero))
            {
                SizeF size = measure.MeasureString(text, font);
                // The measured size is truncated toward zero, so a width of 120.7 gives a
                // 120-pixel bitmap.
                using (Bitmap textBitmap = new Bitmap((int)size.Width, (int)size.Height))
                using (Graphics g = Graphics.FromImage(textBitmap))
                using (SolidBrush glowBrush = new SolidBrush(Color.FromArgb(16, glowColor.R, glowColor.G, glowColor.B)))
                using (SolidBrush textBrush = new SolidBrush(textColor))
                {
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                    g.DrawString(text, font, glowBrush, 0f, 0f);
                    // The result is blur pixels larger in each direction, so the stamp at offset
                    // (blur, blur) still fits inside it.
                    result = new Bitmap(textBitmap.Width + blur, textBitmap.Height + blur);
                    using (Graphics resultGraphics = Graphics.FromImage(result))
                    {
                        resultGraphics.SmoothingMode = SmoothingMode.HighQuality;
                        resultGraphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
                        resultGraphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                        for (int x = 0; x <= blur; x++)
                        {
                            for (int y = 0; y <= blur; y++)
                            {
                                resultGraphics.DrawImageUnscaled(textBitmap, x, y);
                            }
                        }
                        // Integer division centres the text: blur 9 gives offset 4, leaving 4
                        // pixels of halo on the top and left and 5 on the bottom and right.
                        resultGraphics.DrawString(text, font, textBrush, blur / 2, blur / 2);
                    }
                }
            }
            // A new Bitmap is returned each time, and the caller owns it.
            return result;
        }
    }
}
