using KenKenTyuPLUS260E4;
using KenKenTyuPLUS260G;
using KenKenTyuPLUS260G11;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace VelmeDex
{
    public partial class OB1366Pic : Form
    {
        /// <summary>
        /// Captures the first entry in Screen.AllScreens at its full bounds. The bitmap matches
        /// that screen's size, so other monitors are never included.
        /// </summary>
        private void Primary_Num_Capture()
        {
            //主ディスプレイの取得
            Screen myScreen = Screen.AllScreens[0];
            int x = myScreen.Bounds.X;
            int y = myScreen.Bounds.Y;
            int width = myScreen.Bounds.Width;
            int height = myScreen.Bounds.Height;

            using (System.Drawing.Bitmap wmgSampleScreen
                = new System.Drawing.Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(wmgSampleScreen))
                {
                    //画面全体をコピー
                    g.CopyFromScreen(new Point(x, y), new Point(0, 0),
                                     wmgSampleScreen.Size);
                    g.Dispose();
                    string appDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    string directionPath = Path.Combine(appDir, "imgPS.jpg");
                    string upperPath = Path.Combine(up_path, "番号案内.jpg");
                    // The local copy is always written and shown in pictureBox1, whatever the
                    // phone-viewing setting, so the preview works even when the cloud folder is
                    // not set.
                    wmgSampleScreen.Save(directionPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                    pictureBox1.ImageLocation = directionPath;
                    // The copy to up_path is attempted only when phone viewing is on (mot_Comb10
                    // == 1). A failure there is caught and reported so the local capture still
                    // stands.
                    if (mot_Comb10 == 1)
                    {
                        try
                        {
                            wmgSampleScreen.Save(upperPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                        }
                        catch (Exception)
                        {
                            // Focus goes back to the call button before the modal message, so the
                            // operator can keep calling once it is closed.
                            Button1001.Focus();
                            CheckMessage ds = new CheckMessage();
                            ds.textBox1.Text = "スマホで確認用にキャプチャーした画像を保存できません。" + Environment.NewLine +
                                               "設定でOneDrive内のフォルダーを指定してください。" + Environment.NewLine +
                                               "または、スマホで確認の設定を「使用しない」にしてください。" + Environment.NewLine +
                                               "保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                            ds.ShowDialog(this);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens memo 1 only if it is not already open. It restores position, size, colours, font
        /// and text from mdata[1..10], fSize1 and mText[2..3].
        /// </summary>
        private void button1015_Click(object sender, EventArgs e)
        {
            if (fm1 == null || fm1.IsDisposed)
            {
                fm1 = new FormMemo1();
                fm1.Left = mdata[1];
                fm1.Top = mdata[2];
                fm1.StartPosition = FormStartPosition.Manual;
                fm1.Width = mdata[3];
                fm1.Height = mdata[4];
                fm1.textBox1.BackColor = Color.FromArgb(mdata[5], mdata[6], mdata[7]);
                fm1.textBox1.ForeColor = Color.FromArgb(mdata[8], mdata[9], mdata[10]);
                fm1.textBox1.Font = new Font(mText[2], fSize1);
                fm1.textBox1.Text = mText[3];
                fm1.Show();
                // mText[1] holds the state saved at the last exit. "closed" means the memo was not
                // open then, so the stored text is blanked after showing.
                if (mText[1] == "closed")
                {
                    fm1.textBox1.Text = "";
                }
                // After restoring, the in-memory values are reset to the defaults. If this memo is
                // closed and reopened in the same session, it comes back at 460,0 with size
                // 300x110, a pale yellow background, black text, 16pt and empty contents. The live
                // values are read from the form itself when saving.
                mText[1] = "closed";
                mdata[1] = 460;
                mdata[2] = 0;
                mdata[3] = 300;
                mdata[4] = 110;
                mdata[5] = 255;
                mdata[6] = 255;
                mdata[7] = 128;
                mdata[8] = 0;
                mdata[9] = 0;
                mdata[10] = 0;
                fSize1 = 16;
                mText[2] = "Yu Gothic UI";
            }
        }

        /// <summary>
        /// Same as memo 1, but uses mdata[11..20], fSize2 and mText[4..6]. Its default is at 800,0
        /// with a pink background.
        /// </summary>
        private void button1016_Click(object sender, EventArgs e)
        {
            if (fm2 == null || fm2.IsDisposed)
            {
                fm2 = new FormMemo2();
                fm2.Left = mdata[11];
                fm2.Top = mdata[12];
                fm2.StartPosition = FormStartPosition.Manual;
                fm2.Width = mdata[13];
                fm2.Height = mdata[14];
                fm2.textBox1.BackColor = Color.FromArgb(mdata[15], mdata[16], mdata[17]);
                fm2.textBox1.ForeColor = Color.FromArgb(mdata[18], mdata[19], mdata[20]);
                fm2.textBox1.Font = new Font(mText[5], fSize2);
                fm2.textBox1.Text = mText[6];
                fm2.Show();
                if (mText[4] == "closed")
                {
                    fm2.textBox1.Text = "";
                }
                mText[4] = "closed";
                mdata[11] = 800;
                mdata[12] = 0;
                mdata[13] = 300;
                mdata[14] = 110;
                mdata[15] = 255;
                mdata[16] = 192;
                mdata[17] = 255;
                mdata[18] = 0;
                mdata[19] = 0;
                mdata[20] = 0;
                fSize2 = 16;
                mText[5] = "Yu Gothic UI";
            }
        }

        /// <summary>
        /// Writes the current memo state into main_line[28..31] and then rewrites the whole config
        /// file from main_line[1..38]. main_line[0] is never written. callers run main_textRead
        /// first, so the other lines come from the file as it is now.
        /// </summary>
        private void dataSet_and_wight()
        {
            //設定項目の保存の操作
            Screen myScreen = Screen.FromControl(this);
            int width = myScreen.Bounds.Width;
            int height = myScreen.Bounds.Height;
            // Clamps are taken from the screen the main form is on. Keeping 100 px right and 30 px
            // bottom margins leaves part of the memo reachable after restore.
            int w = width - 100;
            int h = height - 30;

            if (fm1 != null && !fm1.IsDisposed)
            {
                string x = fm1.Location.X.ToString();
                string y = fm1.Location.Y.ToString();
                string ww = fm1.Width.ToString();
                string hh = fm1.Height.ToString();
                // The padded strings such as "0    " are parsed again below. Int32.Parse accepts
                // trailing white space by default, so the padding does not break the later
                // comparisons.
                if (Int32.Parse(x) < 0)
                {
                    x = "0    ";
                }
                if (Int32.Parse(x) > w)
                {
                    x = w.ToString().PadRight(5, ' ');
                }
                if (Int32.Parse(y) < 0)
                {
                    y = "0    ";
                }
                if (Int32.Parse(y) > h)
                {
                    y = h.ToString().PadRight(5, ' ');
                }
                // Width and height are cut so the memo ends at the screen edge. For example, on a
                // 1920x1080 screen a memo at x=1900 with width 300 gets x=1820 and width 100.
                int a1 = width - Int32.Parse(x);
                int a2 = height - Int32.Parse(y);
                if (a1 < Int32.Parse(ww))
                {
                    ww = a1.ToString().PadRight(5, ' ');
                }
                if (a2 < Int32.Parse(hh))
                {
                    hh = a2.ToString().PadRight(5, ' ');
                }
                Color color1 = fm1.textBox1.BackColor;
                byte red = color1.R;
                byte green = color1.G;
                byte blue = color1.B;
                string re = red.ToString();
                string gn = green.ToString();
                string bl = blue.ToString();
                Color color2 = fm1.textBox1.ForeColor;
                byte red1 = color2.R;
                byte green1 = color2.G;
                byte blue1 = color2.B;
                string re1 = red1.ToString();
                string gn1 = green1.ToString();
                string bl1 = blue1.ToString();
                float f = fm1.textBox1.Font.Size;
                string size = f.ToString("F2");
                string name = fm1.textBox1.Font.Name;
                string text = fm1.textBox1.Text;
                // Line breaks become "$|" so the whole memo text fits on one config line. Text
                // that already contains "$|" will read back as a line break.
                text = text.Replace("\r\n", "$|");
                // The config line has fixed field widths: 5 for position and size, 3 for each
                // colour byte, 6 for the size with two decimals. Numbers longer than the width are
                // not cut.
                main_line[28] = "Memo1_Conf:opened*PosX:" + x.PadRight(5, ' ') + "*PosY:" + y.PadRight(5, ' ') +
                               "*Widt:" + ww.PadRight(5, ' ') + "*Heig:" + hh.PadRight(5, ' ') +
                               "*tBcR:" + re.PadRight(3, ' ') + "*tBcG:" + gn.PadRight(3, ' ') + "*tBcB:" + bl.PadRight(3, ' ') +
                               "*tFcR:" + re1.PadRight(3, ' ') + "*tFcG:" + gn1.PadRight(3, ' ') + "*tFcB:" + bl1.PadRight(3, ' ') +
                               "*Size:" + size.PadRight(6, ' ') + "*Name:" + name;
                main_line[29] = "Memo1_Text:" + text;
                // The memo is closed after saving because this runs only on the way to exit.
                fm1.Close();
                fm1.Dispose();
            }
            else
            {
                // When the memo is not open, defaults are stored with state "closed". The next
                // open then restores the default layout with empty text.
                main_line[28] = "Memo1_Conf:closed*PosX:460  *PosY:0    *Widt:300  *Heig:110  " +
                               "*tBcR:255*tBcG:255*tBcB:128*tFcR:0  *tFcG:0  *tFcB:0  *Size:16.00 *Name:Yu Gothic UI";
                main_line[29] = "Memo1_Text:";
            }
            if (fm2 != null && !fm2.IsDisposed)
            {
                string x1 = fm2.Location.X.ToString();
                string y1 = fm2.Location.Y.ToString();
                string ww1 = fm2.Width.ToString();
                string hh1 = fm2.Height.ToString();
                if (Int32.Parse(x1) < 0)
                {
                    x1 = "0    ";
                }
                if (Int32.Parse(x1) > w)
                {
                    x1 = w.ToString().PadRight(5, ' ');
                }
                if (Int32.Parse(y1) < 0)
                {
                    y1 = "0    ";
                }
                if (Int32.Parse(y1) > h)
                {
                    y1 = h.ToString().PadRight(5, ' ');
                }
                int a1 = width - Int32.Parse(x1);
                int a2 = height - Int32.Parse(y1);
                if (a1 < Int32.Parse(ww1))
                {
                    ww1 = a1.ToString().PadRight(5, ' ');
                }
                if (a2 < Int32.Parse(hh1))
                {
                    hh1 = a2.ToString().PadRight(5, ' ');
                }
                Color col2 = fm2.textBox1.BackColor;
                byte red2 = col2.R;
                byte green2 = col2.G;
                byte blue2 = col2.B;
                string re2 = red2.ToString();
                string gn2 = green2.ToString();
                string bl2 = blue2.ToString();
                Color col3 = fm2.textBox1.ForeColor;
                byte red3 = col3.R;
                byte green3 = col3.G;
                byte blue3 = col3.B;
                string re3 = red3.ToString();
                string gn3 = green3.ToString();
                string bl3 = blue3.ToString();
                float f1 = fm2.textBox1.Font.Size;
                string size1 = f1.ToString("F2");
                string name1 = fm2.textBox1.Font.Name;
                string text1 = fm2.textBox1.Text;
                text1 = text1.Replace("\r\n", "$|");
                main_line[30] = "Memo2_Conf:opened*PosX:" + x1.PadRight(5, ' ') + "*PosY:" + y1.PadRight(5, ' ') +
                               "*Widt:" + ww1.PadRight(5, ' ') + "*Heig:" + hh1.PadRight(5, ' ') +
                               "*tBcR:" + re2.PadRight(3, ' ') + "*tBcG:" + gn2.PadRight(3, ' ') + "*tBcB:" + bl2.PadRight(3, ' ') +
                               "*tFcR:" + re3.PadRight(3, ' ') + "*tFcG:" + gn3.PadRight(3, ' ') + "*tFcB:" + bl3.PadRight(3, ' ') +
                               "*Size:" + size1.PadRight(6, ' ') + "*Name:" + name1;
                main_line[31] = "Memo2_Text:" + text1;
                fm2.Close();
                fm2.Dispose();
            }
            else
            {
                main_line[30] = "Memo2_Conf:closed*PosX:800  *PosY:0    *Widt:300  *Heig:110  " +
                               "*tBcR:255*tBcG:192*tBcB:255*tFcR:0  *tFcG:0  *tFcB:0  *Size:16.00 *Name:Yu Gothic UI";
                main_line[31] = "Memo2_Text:";
            }
            string appDir1 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string configPath = Path.Combine(appDir1, "configPLUS260S.ini");
            string[] main_edit = { main_line[1], main_line[2], main_line[3], main_line[4], main_line[5],
                                  main_line[6], main_line[7], main_line[8], main_line[9], main_line[10],
                                  main_line[11], main_line[12], main_line[13], main_line[14], main_line[15],
                                  main_line[16], main_line[17], main_line[18], main_line[19], main_line[20],
                                  main_line[21], main_line[22], main_line[23], main_line[24], main_line[25],
                                  main_line[26], main_line[27], main_line[28], main_line[29], main_line[30],
                                  main_line[31], main_line[32], main_line[33], main_line[34], main_line[35],
                                  main_line[36], main_line[37], main_line[38] };
            // Encoding.UTF8 writes a byte-order mark at the start of the file.
            File.WriteAllLines(configPath, main_edit, System.Text.Encoding.UTF8);
        }

        /// <summary>
        /// Builds read-aloud text. d_Display_c[0] is the number being called, and slots 1 to 8 are
        /// the waiting numbers, each followed by "番、". If no number is being called, the waiting
        /// list is never read.
        /// </summary>
        private void yomiageTEXT()
        {
            string s;
            string tmp;
            tmp = d_Display_c[0] + "番";
            s = bouYoTXT1.Replace("&A", tmp);
            if (d_Display_c[0] == "")
            {
                // An empty current number gives a single space rather than a template with a bare
                // "番".
                s = " ";
            }
            tmp = string.Empty;
            for (int i = 1; i <= 8; i++)
            {
                if (d_Display_c[i] != "")
                {
                    tmp = tmp + d_Display_c[i] + "番、";
                }
            }
            if (tmp == string.Empty || d_Display_c[0] == "")
            {
                s = string.Concat(s, " ");
            }
            else
            {
                s += bouYoTXT2.Replace("&A", tmp);
            }
            yomi01 = s;
            if (yomi01 == "")
            {
                yomi01 = " ";
            }
            // yomi02 differs from yomi01 only by a trailing space. The two clipboard buttons
            // alternate, so each copy is a new clipboard value even when the numbers are
            // unchanged.
            yomi02 = yomi01 + " ";
        }

        /// <summary>
        /// Setting Text here raises TextChanged once more. The second pass assigns the same status
        /// string, which raises no further event. Callers trigger this by assigning
        /// mot_Comb10.ToString().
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

        /// <summary>
        /// Sums the indices 1 to 1000 whose bTN state is 1 and, separately, those whose state is 2.
        /// For example, bTN[3]=1 and bTN[7]=2 give Nw=3, Nb=7 and G_Plus_S=10.
        /// </summary>
        private void button1001_Click(object sender, EventArgs e)
        {
            int Nw = 0;
            int Nb = 0;
            for (int i = 1; i <= 1000; i++)
            {
                if (bTN[i] == 1)
                {
                    Nw = Nw + i;
                }
                else if (bTN[i] == 2)
                {
                    Nb = Nb + i;
                }
            }
            // Same state-1 sum as last time with nothing in state 2 counts as no change, so diff
            // is cleared and no sound or blink follows. This compare must come before G_Plus_S is
            // overwritten.
            if (Nw == G_Plus_S && Nb == 0)
            {
                diff = 0;
            }
            G_Plus_S = Nw + Nb;
            decision_btn_Flag();
            enter_blink_off();
            koushinTIME();
            d_set_max();
            d_set_wait();
            wait_No9();

            if (diff == 1)
            {
                timer4.Start();
                PlaySound();
                timer2.Enabled = true;
                // Blink counter counts on and off phases, so twice the blink count.
                BLKcounter = NumBlink * 2;
            }
            operat_moji();
            // diff is cleared after each confirm, so the next sound needs a new change.
            diff = 0;
        }

        private void button1003_Click(object sender, EventArgs e)
        {
            TalnoNia.WaitingTimeBoard WTB = new TalnoNia.WaitingTimeBoard();
            WTB.strParam = button1003.Text;
            WTB.ShowDialog(this);
            button1003.Text = WTB.strParam;
            if (resolution == 0)
            {
                formDSP.textBox9.Text = WTB.strParam;
            }
            else
            {
                formDSP1280.textBox9.Text = WTB.strParam;
            }
            WTB.Dispose();
            // The button left in front depends on whether the label is back to "待ち時間".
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
            TalnoNia.WaitingTimeBoard WTB = new TalnoNia.WaitingTimeBoard();
            // Same as button1003_Click: the dialog edits button1003's text, so both buttons share
            // one value.
            WTB.strParam = button1003.Text;
            WTB.ShowDialog(this);
            button1003.Text = WTB.strParam;
            button1023.SendToBack();
            if (resolution == 0)
            {
                formDSP.textBox9.Text = WTB.strParam;
            }
            else
            {
                formDSP1280.textBox9.Text = WTB.strParam;
            }
            WTB.Dispose();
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

        private void button1004_Click(object sender, EventArgs e)
        {
            PlaySound();
        }

        /// <summary>
        /// Reloads settings after the dialog, whether it was saved or cancelled, then reapplies
        /// everything that can change without a restart.
        /// </summary>
        private void button1005_Click(object sender, EventArgs e)
        {
            TalnoNia.ConfigBoard SettingValueConf = new TalnoNia.ConfigBoard();
            SettingValueConf.ShowDialog(this);
            SettingValueConf.Dispose();

            main_textRead();
            main_readdataSet();



            // Batch_finished runs only when mot_Comb3 differs from befor_mot3.
            if (mot_Comb3 != befor_mot3)
            {
                Batch_finished();
            }
            // Slide time per picture is 4 s per step plus 4 s. For example, mot_Comb7=2 gives
            // 12000 ms and "12 秒/枚".
            playSEC = (mot_Comb7 * 4 + 4) * 1000;
            picSEC = playSEC / 1000 + " 秒/枚";
            temp_picName = picName.Replace(".jpg", "");
            picName = temp_picName;
            PicSet();
            // mot_Comb8 values 0 to 4 select the picture set. Any other value leaves picName as it
            // was.
            bool flag = mot_Comb8 == 0;
            if (flag)
            {
                picName = "infopic00";
            }
            else
            {
                bool flag2 = mot_Comb8 == 1;
                if (flag2)
                {
                    picName = "infopic10";
                }
                else
                {
                    bool flag3 = mot_Comb8 == 2;
                    if (flag3)
                    {
                        picName = "infopic20";
                    }
                    else
                    {
                        bool flag4 = mot_Comb8 == 3;
                        if (flag4)
                        {
                            picName = "infopic30";
                        }
                        else if (mot_Comb8 == 4)
                        {
                            picName = "imgFolder";
                        }
                    }
                }
            }
            PicSet();

            formDSP.textBox81.Text = Form_Color;
            formDSP1280.textBox81.Text = Form_Color;

            // Joins the leading characters of settings that need a restart. Each main_subline
            // entry must be at least as long as its Substring length, or this throws.
            resultExit = main_subline[1].Substring(0, 2) + "+" + main_subline[15].Substring(0, 1) +
                                   "+" + main_subline[16].Substring(0, 1) + "+" + main_subline[17].Substring(0, 3) +
                                   "+" + main_subline[18].Substring(0, 3) + "+" + main_subline[19].Substring(0, 1) +
                                   "+" + main_subline[21].Substring(0, 1) + "+" + main_subline[34].Substring(0, 1);

            resolution = origi_reso;
            //キャプチャーの不具合対策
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
            timer4.Interval = ss_timing;
            koushinTIME();
            subDSP_moji();
            operat_moji();
            timer4.Start();
            yomiageTEXT();
            Mask_the_picture();
            label12.Text = mot_Comb10.ToString();
            label13.Text = "点滅回数： " + NumBlink.ToString();
            // Changed restart-only settings prompt for exit. Cancel keeps running with them not
            // yet applied.
            if (resultExit != reStart_value)
            {
                ConfirmExit Cfm = new ConfirmExit();
                Cfm.button3.BackColor = Color.LightCoral;
                Cfm.textBox1.BackColor = Color.MistyRose;
                Cfm.textBox1.TextAlign = HorizontalAlignment.Left;
                Cfm.textBox1.Text = "今すぐソフトを終了しますか？　" + "（反映にソフトの終了が必要な項目が含まれています）　　";
                Cfm.ShowDialog(this);
                switch (Cfm.DialogResult)
                {
                    case DialogResult.OK:
                        Cfm.Dispose();
                        // Re-reading first makes the save write the new settings file lines
                        // together with the memo state.
                        main_textRead();
                        dataSet_and_wight();
                        Exit_process();
                        break;
                    case DialogResult.Cancel:
                        Cfm.Dispose();
                        break;
                }
                Button1001.Focus();
            }
        }

        private void button1019_Click(object sender, EventArgs e)
        {
            ConfirmExit Cfm = new ConfirmExit();
            Cfm.button3.BackColor = Color.DarkSeaGreen;
            Cfm.textBox1.BackColor = Color.PaleGoldenrod;
            Cfm.textBox1.TextAlign = HorizontalAlignment.Left;
            Cfm.textBox1.Text = "一括クリアし結果は患者用モニターに反映します。よろしいですか？";
            Cfm.ShowDialog(this);
            switch (Cfm.DialogResult)
            {
                case DialogResult.OK:
                    Cfm.Dispose();
                    // mot_Comb3 is zeroed before Batch_finished, and diff before the clicks, so
                    // the mass clear does not sound or blink.
                    mot_Comb3 = 0;
                    Batch_finished();
                    diff = 0;
                    // Each click clears one area and reposts to the patient monitor.
                    Button1001.PerformClick();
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
                    Cfm.Dispose();
                    break;
            }
        }

        private void button1006_Click(object sender, EventArgs e)
        {
            ConfirmExit Cfm = new ConfirmExit();
            Cfm.button3.BackColor = Color.CadetBlue;
            Cfm.textBox1.BackColor = Color.LightBlue;
            Cfm.textBox1.TextAlign = HorizontalAlignment.Center;
            Cfm.textBox1.Text = "終了しますか？";
            Cfm.ShowDialog(this);
            switch (Cfm.DialogResult)
            {
                case DialogResult.OK:
                    Cfm.Dispose();
                    main_textRead();
                    dataSet_and_wight();
                    Exit_process();
                    break;
                case DialogResult.Cancel:
                    Cfm.Dispose();
                    break;
            }
        }

        /// <summary>
        /// On exit with phone viewing on, direction_board.jpg from the app folder replaces 番号案内.jpg
        /// in the cloud folder, overwriting it. This is skipped when iCount == 1.
        /// </summary>
        private void Exit_process()
        {
            //移送
            if (mot_Comb10 == 1 && !(iCount == 1))
            {
                string appDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                string directionPath = Path.Combine(appDir, "direction_board.jpg");
                string upperPath = Path.Combine(up_path, "番号案内.jpg");
                try
                {
                    File.Copy(directionPath, upperPath, true);
                }
                catch (Exception)
                {
                    Button1001.Focus();
                    CheckMessage ds = new CheckMessage();
                    ds.textBox1.Text = "スマホで確認用の画像（番号案内.jpg）を保存できません。" + Environment.NewLine +
                                       "設定でOneDrive内のフォルダーを指定しているか確認し、direction_board.jpgがKenKenTyuPLUS260M.exeと同じ場所にあるかも確認してください。" + Environment.NewLine +
                                       "また保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                    ds.ShowDialog(this);
                }
            }
            // Close runs even if the copy failed, after the message is dismissed.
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
