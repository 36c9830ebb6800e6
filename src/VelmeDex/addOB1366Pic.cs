using System;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.IO;
using TalnoNia;
using RenbeViaTyuPLUS260E4;
using RenbeViaTyu200M102B;
using RenbeViaTyuPLUS260G;
using RenbeViaTyuPLUS260G11;
using System.Drawing.Imaging;

namespace VelmeDex
{
    public partial class addOB1366Pic : Form
    {
        private void Primary_Num_Capture()
        {
            // Always captures the first entry of Screen.AllScreens, whatever screen this form is
            // on. Its Bounds can start at a negative X or Y on multi-monitor layouts, so the copy
            // origin is taken from Bounds rather than assumed to be 0,0.
            Screen vScreen = Screen.AllScreens[0];

            int vX = vScreen.Bounds.X;
            int vY = vScreen.Bounds.Y;
            int vWidth = vScreen.Bounds.Width;
            int vHeight = vScreen.Bounds.Height;

            using (Bitmap vBmp = new Bitmap(vWidth, vHeight))
            {

                using (Graphics vGraphics = Graphics.FromImage(vBmp))
                {

                    // Copies the full screen area into the bitmap at 0,0, so the bitmap must be
                    // exactly the screen's Width by Height.
                    vGraphics.CopyFromScreen(new Point(vX, vY), new Point(0, 0), vBmp.Size);
                    // The using block disposes the Graphics again on exit; the bitmap pixels are
                    // already filled at this point, so only vBmp is used below.
                    vGraphics.Dispose();
                    string vExePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    string vPSPath = Path.Combine(vExePath, "imgPS.jpg");
                    string CapPath = Path.Combine(up_path, "番号案内.jpg");

                    // The local copy is always written, even when the phone copy is turned off,
                    // because pictureBox1 loads its preview from this file path.
                    vBmp.Save(vPSPath, ImageFormat.Jpeg);
                    pictureBox1.ImageLocation = vPSPath;

                    // Only when mot_Comb10 is 1 does the capture also go to the up_path folder. A
                    // failed write there shows a dialog instead of throwing, so the call flow
                    // carries on.
                    if (mot_Comb10 == 1)
                    {
                        try
                        {
                            vBmp.Save(CapPath, ImageFormat.Jpeg);
                        }
                        catch (Exception)
                        {
                            // Focus goes back to Button1001 before the modal dialog opens, so the
                            // operator lands on the confirm button once it closes.
                            Button1001.Focus();
                            CheckMessage Dlg = new CheckMessage();
                            Dlg.textBox1.Text = "スマホで確認用にキャプチャーした画像を保存できません。" + Environment.NewLine +
                                                "設定でOneDrive内のフォルダーを指定してください。" + Environment.NewLine +
                                                "または、スマホで確認の設定を「使用しない」にしてください。" + Environment.NewLine +
                                                "保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                            Dlg.ShowDialog(this);
                        }
                    }


                }
            }
        }

        //memo1
        private void button1015_Click(object sender, EventArgs e)
        {
            // A memo window is opened only when none is alive. A second click while it is open
            // does nothing, so there is never more than one memo1 window.
            if (fm1 == null || fm1.IsDisposed)
            {
                fm1 = new FormMemo1();
                fm1.Left = mdata[1];
                fm1.Top = mdata[2];
                fm1.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                fm1.Width = mdata[3];
                fm1.Height = mdata[4];
                fm1.textBox1.BackColor = Color.FromArgb(mdata[5], mdata[6], mdata[7]);
                fm1.textBox1.ForeColor = Color.FromArgb(mdata[8], mdata[9], mdata[10]);
                fm1.textBox1.Font = new Font(mText[2], fSize1);
                fm1.textBox1.Text = mText[3];
                fm1.Show();

                // The window is first filled from the saved text. It is cleared when the last save
                // recorded "closed", so old text only comes back if the memo was open at exit.
                if (mText[1] == "closed")
                {
                    fm1.textBox1.Text = "";
                }
                // Once the window is shown, the stored values are reset to the defaults. The live
                // window now holds the real state, and the next save reads it back from fm1. If
                // the window is later closed, the defaults below are what will be written.
                mText[1] = "closed"; // memo1 opened or closed
                mdata[1] = 460;  //memo1 position.X
                mdata[2] = 0;    // memo1 position.Y
                mdata[3] = 300;  // memo1 width
                mdata[4] = 110;  // memo1 height
                mdata[5] = 255; // memo1 BackColor R
                mdata[6] = 255; // memo1 BackColor G
                mdata[7] = 128; // memo1 BackColor B
                mdata[8] = 0;   // memo1 ForeColor R
                mdata[9] = 0;   // memo1 ForeColor G
                mdata[10] = 0;    // memo1 ForeColor B
                fSize1 = 16; // memo1 font size
                mText[2] = "Yu Gothic UI"; //memo1 font name
            }
        }
        //memo2
        private void button1016_Click(object sender, EventArgs e)
        {
            // Same scheme as memo1, using mdata[11..20], mText[4..6] and fSize2.
            if (fm2 == null || fm2.IsDisposed)
            {
                fm2 = new FormMemo2();
                fm2.Left = mdata[11];
                fm2.Top = mdata[12];
                fm2.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                fm2.Width = mdata[13];
                fm2.Height = mdata[14];
                fm2.textBox1.BackColor = Color.FromArgb(mdata[15], mdata[16], mdata[17]);
                fm2.textBox1.ForeColor = Color.FromArgb(mdata[18], mdata[19], mdata[20]);
                fm2.textBox1.Font = new Font(mText[5], fSize2);
                fm2.textBox1.Text = mText[6];
                fm2.Show();

                // Clears the text saved earlier when memo2 was recorded as closed at the last
                // save.
                if (mText[4] == "closed")
                {
                    fm2.textBox1.Text = "";
                }
                // Defaults to write if memo2 is closed before the next save; they match the
                // closed-branch literals in dataSet_and_wight.
                mText[4] = "closed"; // memo2 opened or closed
                mdata[11] = 800;  //memo2 position.X
                mdata[12] = 0;    // memo2 position.Y
                mdata[13] = 300;  // memo2 width
                mdata[14] = 110;  // memo2 height
                mdata[15] = 255; // memo2 BackColor R
                mdata[16] = 192; // memo2 BackColor G
                mdata[17] = 255; // memo2 BackColor B
                mdata[18] = 0;   // memo2 ForeColor R
                mdata[19] = 0;   // memo2 ForeColor G
                mdata[20] = 0;    // memo2 ForeColor B
                fSize2 = 16; // memo2 font size
                mText[5] = "Yu Gothic UI"; //memo2 font name
            }
        }

        /// <summary>
        /// Writes the memo state into main_line[28..31], closes both memos, and rewrites the whole
        /// config file from main_line[1..38]. main_line must already hold the other lines, so
        /// callers run main_textRead first.
        /// </summary>
        private void dataSet_and_wight()
        {
            Screen scrScreen = Screen.FromControl(this);
            int vWidth = scrScreen.Bounds.Width;
            int vHeight = scrScreen.Bounds.Height;
            // A memo may start at most 100 px from the right edge and 30 px from the bottom of the
            // screen this form is on. This keeps a grabbable part of the window on screen.
            // Example: on a 1920x1080 screen, Xmax is 1820 and Ymax is 1050.
            int Xmax = vWidth - 100;
            int Ymax = vHeight - 30;
            if (fm1 != null && !fm1.IsDisposed)
            {
                string StringX = fm1.Location.X.ToString();
                string StringY = fm1.Location.Y.ToString();
                string StringWidth = fm1.Width.ToString();
                string StringHeight = fm1.Height.ToString();


                // Position fields are padded to 5 characters. A coordinate of 10000 or more, or
                // below -9999, would widen the fixed layout.
                if (int.Parse(StringX) < 0)
                {
                    StringX = "0    ";
                }

                if (int.Parse(StringX) > Xmax)
                {
                    StringX = Xmax.ToString().PadRight(5, ' ');
                }

                if (int.Parse(StringY) < 0)
                {
                    StringY = "0    ";
                }

                if (int.Parse(StringY) > Ymax)
                {
                    StringY = Ymax.ToString().PadRight(5, ' ');
                }

                // Width and height are cut to the room left after the clamped position. Example: X
                // 1700 on a 1920-wide screen leaves 220, so a width of 300 is saved as 220.
                int diff00 = vWidth - int.Parse(StringX);
                int diff01 = vHeight - int.Parse(StringY);
                if (diff00 < int.Parse(StringWidth))
                {
                    StringWidth = diff00.ToString().PadRight(5, ' ');
                }

                if (diff01 < int.Parse(StringHeight))
                {
                    StringHeight = diff01.ToString().PadRight(5, ' ');
                }

                Color bColor = fm1.textBox1.BackColor;
                byte bR = bColor.R;
                byte bG = bColor.G;
                byte bB = bColor.B;
                string StringBghR = bR.ToString();
                string StringBghG = bG.ToString();
                string StringBghB = bB.ToString();

                Color fColor = fm1.textBox1.ForeColor;
                byte fR = fColor.R;
                byte fG = fColor.G;
                byte fB = fColor.B;
                string StringFghR = fR.ToString();
                string StringFghG = fG.ToString();
                string StringFghB = fB.ToString();

                float fontSize = fm1.textBox1.Font.Size;
                // "F2" uses the current culture's decimal separator, so whatever reads this line
                // back has to parse it the same way.
                string StringFontSize = fontSize.ToString("F2");
                string StringFontName = fm1.textBox1.Font.Name;
                string StringText = fm1.textBox1.Text;
                // Line breaks are stored as "$|" because each setting must stay on one line of the
                // file. Text typed as "$|" will come back as a line break.
                StringText = StringText.Replace("\r\n", "$|");

                // A fixed layout of key:value fields separated by "*". Colour values are padded to
                // 3 characters and font size to 6, to match the closed-branch literals. The font
                // name comes last because it has no fixed width.
                main_line[28] = "Memo1_Conf:" + "opened" + "*" +
                    "PosX:" + StringX.PadRight(5, ' ') + "*" +
                    "PosY:" + StringY.PadRight(5, ' ') + "*" +
                    "Widt:" + StringWidth.PadRight(5, ' ') + "*" +
                    "Heig:" + StringHeight.PadRight(5, ' ') + "*" +
                    "tBcR:" + StringBghR.PadRight(3, ' ') + "*" +
                    "tBcG:" + StringBghG.PadRight(3, ' ') + "*" +
                    "tBcB:" + StringBghB.PadRight(3, ' ') + "*" +
                    "tFcR:" + StringFghR.PadRight(3, ' ') + "*" +
                    "tFcG:" + StringFghG.PadRight(3, ' ') + "*" +
                    "tFcB:" + StringFghB.PadRight(3, ' ') + "*" +
                    "Size:" + StringFontSize.PadRight(6, ' ') + "*" +
                    "Name:" + StringFontName;
                main_line[29] = "Memo1_Text:" + StringText; //opened の次の行（29行目）に、テキストを登録する。

                // The memo is closed here, so the save must run only on exit. Any later save would
                // find fm1 disposed and write the defaults.
                fm1.Close();
                fm1.Dispose();
            }
            else
            {
                // When no memo is open, these defaults match the values button1015_Click resets
                // mdata to.
                main_line[28] = "Memo1_Conf:" + "closed" + "*" +
                    "PosX:" + "460  " + "*" +
                    "PosY:" + "0    " + "*" +
                    "Widt:" + "300  " + "*" +
                    "Heig:" + "110  " + "*" +
                    "tBcR:" + "255" + "*" +
                    "tBcG:" + "255" + "*" +
                    "tBcB:" + "128" + "*" +
                    "tFcR:" + "0  " + "*" +
                    "tFcG:" + "0  " + "*" +
                    "tFcB:" + "0  " + "*" +
                    "Size:" + "16.00 " + "*" +
                    "Name:" + "Yu Gothic UI";
                main_line[29] = "Memo1_Text:";
            }

            if (fm2 != null && !fm2.IsDisposed)
            {
                string StringX = fm2.Location.X.ToString();
                string StringY = fm2.Location.Y.ToString();
                string StringWidth = fm2.Width.ToString();
                string StringHeight = fm2.Height.ToString();
                if (int.Parse(StringX) < 0)
                {
                    StringX = "0    ";
                }

                if (int.Parse(StringX) > Xmax)
                {
                    StringX = Xmax.ToString().PadRight(5, ' ');
                }

                if (int.Parse(StringY) < 0)
                {
                    StringY = "0    ";
                }

                if (int.Parse(StringY) > Ymax)
                {
                    StringY = Ymax.ToString().PadRight(5, ' ');
                }

                int diff00 = vWidth - int.Parse(StringX);
                int diff01 = vHeight - int.Parse(StringY);
                if (diff00 < int.Parse(StringWidth))
                {
                    StringWidth = diff00.ToString().PadRight(5, ' ');
                }

                if (diff01 < int.Parse(StringHeight))
                {
                    StringHeight = diff01.ToString().PadRight(5, ' ');
                }

                Color bColor = fm2.textBox1.BackColor;
                byte bR = bColor.R;
                byte bG = bColor.G;
                byte bB = bColor.B;
                string StringBghR = bR.ToString();
                string StringBghG = bG.ToString();
                string StringBghB = bB.ToString();

                Color fColor = fm2.textBox1.ForeColor;
                byte fR = fColor.R;
                byte fG = fColor.G;
                byte fB = fColor.B;
                string StringFghR = fR.ToString();
                string StringFghG = fG.ToString();
                string StringFghB = fB.ToString();

                float fontSize = fm2.textBox1.Font.Size;
                string StringFontSize = fontSize.ToString("F2");
                string StringFontName = fm2.textBox1.Font.Name;
                string StringText = fm2.textBox1.Text;
                StringText = StringText.Replace("\r\n", "$|");

                main_line[30] = "Memo2_Conf:" + "opened" + "*" +
                    "PosX:" + StringX.PadRight(5, ' ') + "*" +
                    "PosY:" + StringY.PadRight(5, ' ') + "*" +
                    "Widt:" + StringWidth.PadRight(5, ' ') + "*" +
                    "Heig:" + StringHeight.PadRight(5, ' ') + "*" +
                    "tBcR:" + StringBghR.PadRight(3, ' ') + "*" +
                    "tBcG:" + StringBghG.PadRight(3, ' ') + "*" +
                    "tBcB:" + StringBghB.PadRight(3, ' ') + "*" +
                    "tFcR:" + StringFghR.PadRight(3, ' ') + "*" +
                    "tFcG:" + StringFghG.PadRight(3, ' ') + "*" +
                    "tFcB:" + StringFghB.PadRight(3, ' ') + "*" +
                    "Size:" + StringFontSize.PadRight(6, ' ') + "*" +
                    "Name:" + StringFontName;
                // Memo2 text goes on the line after its conf line, as with memo1.
                main_line[31] = "Memo2_Text:" + StringText; //opened の次の行（３１行目）にテキストを登録する。

                fm2.Close();
                fm2.Dispose();
            }
            else
            {
                main_line[30] = "Memo2_Conf:" + "closed" + "*" +
                    "PosX:" + "800  " + "*" +
                    "PosY:" + "0    " + "*" +
                    "Widt:" + "300  " + "*" +
                    "Heig:" + "110  " + "*" +
                    "tBcR:" + "255" + "*" +
                    "tBcG:" + "192" + "*" +
                    "tBcB:" + "255" + "*" +
                    "tFcR:" + "0  " + "*" +
                    "tFcG:" + "0  " + "*" +
                    "tFcB:" + "0  " + "*" +
                    "Size:" + "16.00 " + "*" +
                    "Name:" + "Yu Gothic UI";
                main_line[31] = "Memo2_Text:";
            }

            string vExePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string vconfigpath = Path.Combine(vExePath, "configPLUS260S.ini");
            // Index 0 of main_line is skipped, and the file is rewritten in full with exactly 38
            // lines, in this order.
            string[] vArray = new string[] {
                main_line[1], main_line[2], main_line[3], main_line[4], main_line[5],  main_line[6], main_line[7], main_line[8], main_line[9], main_line[10],
                main_line[11], main_line[12], main_line[13], main_line[14], main_line[15],  main_line[16], main_line[17], main_line[18], main_line[19], main_line[20],
                main_line[21], main_line[22], main_line[23], main_line[24], main_line[25],  main_line[26], main_line[27], main_line[28], main_line[29], main_line[30],
                main_line[31], main_line[32], main_line[33], main_line[34], main_line[35],  main_line[36], main_line[37], main_line[38] };
            System.IO.File.WriteAllLines(vconfigpath, vArray, System.Text.Encoding.UTF8);

        }

        /// <summary>
        /// Builds the read-aloud text. Slot 0 replaces "&amp;A" in bouYoTXT1. Slots 1 to 8 are
        /// joined as "N番、" and replace "&amp;A" in bouYoTXT2. An empty part becomes a single space,
        /// so yomi01 is never empty. yomi02 is yomi01 plus one trailing space.
        /// </summary>
        private void yomiageTEXT()
        {
            //＆A番＆B番＆C番＆D番＆E番＆F番＆G番＆H番
            string val00 = d_Display_c[0] + "番";

            string str01 = bouYoTXT1;
            string str02 = str01.Replace("&A", val00);
            if (d_Display_c[0] == "")
            {
                str02 = " ";
            }

            string val01;
            string val02 = "";

            // Only indexes 1 to 8 are read, so d_Display_c needs at least 9 entries.
            for (int i = 1; i <= 8; i++)
            {
                if (d_Display_c[i] != "")
                {
                    val01 = d_Display_c[i] + "番、";
                    val02 = val02 + val01;
                }
            }

            if (val02 == "")
            {
                val01 = " ";
            }
            else
            {
                val01 = bouYoTXT2;
                val01 = val01.Replace("&A", val02);
            }

            yomi01 = str02 + val01;
            if (yomi01 == "")
            {
                yomi01 = " ";
            }
            yomi02 = yomi01 + " ";
        }

        /// <summary>
        /// Setting label12.Text to anything triggers this handler, which swaps in the status
        /// wording. Its own assignment raises the event again, and that second pass writes the same
        /// text.
        /// </summary>
        private void label12_TextChanged(object sender, EventArgs e)
        {
            if (mot_Comb10 == 0)
            {
                label12.Text = "スマホで確認： 無効";
            }
            else
            {
                label12.Text = "スマホで確認： 有効";
            }
        }

        /// <summary>
        /// Buttons 1017 and 1018 take turns being in front. Each click copies the other variant,
        /// and the two differ only by one trailing space.
        /// </summary>
        private void button1017_Click(object sender, EventArgs e)
        {
            yomiageTEXT();
            Clipboard.SetText(yomi01);
            button1018.BringToFront();
        }

        private void button1018_Click(object sender, EventArgs e)
        {
            yomiageTEXT();
            Clipboard.SetText(yomi02);
            button1017.BringToFront();
        }

        // button1001  「一連クリア」
        private void Button1001_Click(object sender, EventArgs e)
        {
            int vGET = 0;
            int vShare = 0;
            // Both sums are over button indexes 1 to 1000, so bTN needs at least 1001 entries. A
            // pressed index in state 1 adds to vGET, one in state 2 adds to vShare.
            for (int i = 1; i <= 1000; i++)
            {
                if (bTN[i] == 1)
                {
                    vGET = vGET + i;
                }
                else if (bTN[i] == 2)
                {
                    vShare = vShare + i;
                }

            }

            // If the state-1 sum equals the last stored total and nothing is in state 2, the click
            // counts as no change. diff is set to 0 so no sound or blinking follows. Because these
            // are sums, two different sets with the same total also look unchanged.
            if (vGET == G_Plus_S && vShare == 0)
            {
                diff = 0;
            }

            G_Plus_S = vGET + vShare;

            decision_btn_Flag();
            enter_blink_off();

            koushinTIME();

            d_set_max();
            d_set_wait();

            // On a change, blinking runs for NumBlink*2 timer ticks, one on and one off for each
            // blink. Example: NumBlink 3 gives 6 ticks.
            if (diff == 1)
            {
                timer4.Start();
                PlaySound();
                timer2.Enabled = true;
                BLKcounter = NumBlink * 2;
            }
            operat_moji();





            // diff is reset after every click, so the next change has to set it again.
            diff = 0;
        }

        //待ち時間更新
        private void button1003_Click(object sender, EventArgs e)
        {
            WaitingTimeBoard dB = new WaitingTimeBoard();
            dB.strParam = this.button1003.Text;
            dB.ShowDialog(this);
            // The dialog's result is copied to the button and to whichever display form matches
            // resolution, where 0 means formDSP.
            this.button1003.Text = dB.strParam;
            if (resolution == 0)
            {
                this.formDSP.textBox9.Text = dB.strParam;
            }
            else
            {
                this.formDSP1280.textBox9.Text = dB.strParam;
            }
            dB.Dispose();
            // The button caption "待ち時間" means no time is set. In that case button1023 is left on
            // top; otherwise button1003 is.
            if (button1003.Text == "待ち時間")
            {
                button1003.SendToBack();
            }
            else
            {
                button1023.SendToBack();
            }

            timer4.Start();

        }

        private void button1023_Click(object sender, EventArgs e)
        {
            WaitingTimeBoard dB = new WaitingTimeBoard();
            dB.strParam = this.button1003.Text;
            dB.ShowDialog(this);
            this.button1003.Text = dB.strParam;
            button1023.SendToBack();
            if (resolution == 0)
            {
                this.formDSP.textBox9.Text = dB.strParam;
            }
            else
            {
                this.formDSP1280.textBox9.Text = dB.strParam;
            }
            dB.Dispose();
            if (button1003.Text == "待ち時間")
            {
                button1003.SendToBack();
            }
            else
            {
                button1023.SendToBack();
            }

            timer4.Start();

        }

        //音だけ を再生する
        private void button1004_Click(object sender, EventArgs e)
        {
            PlaySound();
        }

        //初期設定
        private void button1005_Click(object sender, EventArgs e)
        {
            ConfigBoard bD = new ConfigBoard();
            bD.ShowDialog(this);
            bD.Dispose();

            //config を設定後に、連動表示で反映する。情報掲示機のみの機能はリロードする。

            main_textRead();
            main_readdataSet();
            if (!(mot_Comb3 == befor_mot3))
            {
                Batch_finished();
            }
            // Seconds per picture is 4*(mot_Comb7+1). Example: mot_Comb7 2 gives 12000 ms and "12
            // 秒/枚".
            playSEC = ((mot_Comb7 * 4) + 4) * 1000;
            picSEC = (playSEC / 1000).ToString() + " 秒/枚";  //これがデジタルサイネージに送出する。
            temp_picName = picName.Replace(".jpg", "");
            picName = temp_picName;
            PicSet();

            switch (mot_Comb8)
            {
                case 0:
                    picName = "infopic00"; break;
                case 1:
                    picName = "infopic10"; break;
                case 2:
                    picName = "infopic20"; break;
                case 3:
                    picName = "infopic30"; break;
                case 4:
                    picName = "imgFolder"; break;

            }

            PicSet();
            formDSP.textBox81.Text = Form_Color;
            formDSP1280.textBox81.Text = Form_Color;
            // A signature built from the settings that only take effect after a restart. Substring
            // throws if any of those lines is shorter than the length taken.
            resultExit = main_subline[1].Substring(0, 2) + "+" + main_subline[15].Substring(0, 1) + "+" + main_subline[16].Substring(0, 1) + "+" +
                 main_subline[17].Substring(0, 3) + "+" + main_subline[18].Substring(0, 3) + "+" + main_subline[19].Substring(0, 1) + "+" +
                 main_subline[21].Substring(0, 1) + "+" + main_subline[34].Substring(0, 1);

            resolution = origi_reso;

            // When iCount is 1, phone viewing is forced off.
            if (iCount == 1)
            {
                mot_Comb10 = 0;
            }

            DSPpicName = picName;
            if (DSPpicName == "infopic00.jpg" || DSPpicName == "なし.jpg")
            {
                DSPpicName = "なし";
            }
            if (DSPpicName == "imgFolder" || DSPpicName == "フォルダ内画像")
            {
                DSPpicName = "imgFolder内画像";
            }
            DSPpicSEC = picSEC;

            timer4.Interval = ss_timing; // ConfigBoard で変更
            koushinTIME();
            subDSP_moji();
            operat_moji();
            timer4.Start();
            yomiageTEXT();

            Mask_the_picture();
            label12.Text = mot_Comb10.ToString();
            label13.Text = "点滅回数： " + NumBlink.ToString();
            // The signature differs from the one taken at start-up, so the user is offered an
            // immediate exit.
            if (resultExit != reStart_value)
            {
                ConfirmExit d = new ConfirmExit();
                d.button3.BackColor = Color.LightCoral;
                d.textBox1.BackColor = Color.MistyRose;
                d.textBox1.TextAlign = HorizontalAlignment.Left;
                d.textBox1.Text = "今すぐソフトを終了しますか？　（反映にソフトの終了が必要な項目が含まれています）　　";
                d.ShowDialog(this);

                switch (d.DialogResult)
                {
                    case DialogResult.OK:
                        d.Dispose();
                        main_textRead();
                        // Reload before saving, so the file written on exit is based on the
                        // current file contents.
                        dataSet_and_wight();
                        Exit_process();
                        break;
                    case DialogResult.Cancel:
                        d.Dispose();
                        break;
                }
                Button1001.Focus();
            }


        }
        //一括クリア
        private void button1019_Click(object sender, EventArgs e)
        {

            ConfirmExit d = new ConfirmExit();
            d.button3.BackColor = Color.DarkSeaGreen;
            d.textBox1.BackColor = Color.PaleGoldenrod;
            d.textBox1.TextAlign = HorizontalAlignment.Left;
            d.textBox1.Text = "一括クリアし結果は患者用モニターに反映します。よろしいですか？";
            d.ShowDialog(this);

            switch (d.DialogResult)
            {
                case DialogResult.OK:
                    d.Dispose();
                    // mot_Comb3 is set to 0 before Batch_finished. The PerformClick calls below
                    // then commit each display with diff 0, so no sound or blinking.
                    mot_Comb3 = 0;
                    Batch_finished();
                    diff = 0;
                    Button1001.PerformClick(); //enter表示を消す。確定する
                    button1002.PerformClick();
                    button1007.PerformClick();
                    button1008.PerformClick();
                    button1009.PerformClick();
                    button1010.PerformClick();
                    button1011.PerformClick();
                    button1012.PerformClick();
                    button1013.PerformClick();
                    button1014.PerformClick();

                    subDSP_moji();
                    operat_moji();
                    timer4.Start();
                    yomiageTEXT();

                    break;
                case DialogResult.Cancel:
                    d.Dispose(); break;

            }
        }
        //終了
        private void button1006_Click(object sender, EventArgs e)
        {
            ConfirmExit d = new ConfirmExit();
            d.button3.BackColor = Color.CadetBlue;
            d.textBox1.BackColor = Color.LightBlue;
            d.textBox1.TextAlign = HorizontalAlignment.Center;
            d.textBox1.Text = "終了しますか？";
            d.ShowDialog(this);

            switch (d.DialogResult)
            {
                case DialogResult.OK:
                    d.Dispose();
                    main_textRead();
                    dataSet_and_wight();
                    Exit_process();
                    break;
                case DialogResult.Cancel:
                    d.Dispose();
                    break;
            }

        }


        private void Exit_process()
        {
            if (mot_Comb10 == 1)
            {
                // On exit, the phone image is replaced with direction_board.jpg from the program
                // folder, unless iCount is 1.
                if (iCount != 1)
                {
                    string vExePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    string SourcePath = Path.Combine(vExePath, "direction_board.jpg");
                    string DestnPath = Path.Combine(up_path, "番号案内.jpg");
                    try
                    {
                        System.IO.File.Copy(SourcePath, DestnPath, true);
                    }
                    catch (Exception)
                    {
                        Button1001.Focus();
                        CheckMessage Dlg = new CheckMessage();
                        Dlg.textBox1.Text = "スマホで確認用の画像（番号案内.jpg）を保存できません。" + Environment.NewLine +
                                            "設定でOneDrive内のフォルダーを指定しているか確認し、direction_board.jpgがKenKenTyuPLUS260M.exeと同じ場所にあるかも確認してください。" + Environment.NewLine +
                                            "また保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                        Dlg.ShowDialog(this);
                    }
                }
            }

            // Close comes after the copy and after any error dialog, so the message appears before
            // the form goes away.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
