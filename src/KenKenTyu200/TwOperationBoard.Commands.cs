/*
 * Drives the operator board's answer cycle for an upper and a lower row: confirming answers from
 * the button-state table, blinking newly shown numbers on the display form, and screen-capturing
 * the display to JPEG files for a phone-check image. It also builds read-aloud text for the
 * clipboard, manages the two sticky-memo windows, and persists memo state with the rest of the
 * settings lines when the program exits. The confirm handler starts the blink timer (timer3) and
 * the one-shot capture timer (timer4). Several settings paths (clear, waiting time, settings) end
 * by starting timer4, so the captured image follows each visible change. The flags mot_Comb10
 * (phone check), iCount and resolution, shared across handlers, choose which display form, capture
 * and save steps apply.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using TalnoNia;
using KenKenTyuPLUS260G;
using KenKenTyuPLUS260E4;
using KenKenTyuPLUS260G11;

namespace KenKenTyu200
{
    public partial class TwOperationBoard : Form
    {
        /// <summary>
        /// Runs once per blink step while timer3 is enabled. u_BLKcounter is loaded with NumBlink *
        /// 2 by the confirm handler and counts down by one per tick. Odd values flash the changed
        /// places and even values restore the normal colors. For NumBlink = 3 the ticks see 6, 5,
        /// 4, 3, 2, 1, 0: three flashes on 5, 3 and 1, and a restore on the final 0 tick, which
        /// also stops the timer.
        /// </summary>
        private void timer3_Tick_1(object sender, EventArgs e)
        {
            // Odd counts call u_FlashPlace, which blacks out the numbers that are new since the
            // previous confirm; the even branch undoes this.
            if (u_BLKcounter % 2 != 0)
            { // 番号が変わった場所を明るく点滅
                u_FlashPlace();
            }
            else
            {
                // resolution selects which display form is showing: 0 is the standard form
                // formDSP, any other value the larger formDSP1280. Only the form in use is
                // recolored, and each form's lead boxes textBox0 and textBox1 go back to yellow
                // while the eight number boxes per row go back to white.
                if (resolution == 0)
                { // 子画面表示中　標準
                    // 上段の色を元に戻す
                    formDSP.textBox0.ForeColor = Color.Yellow;
                    formDSP.textBox11.ForeColor = Color.White;
                    formDSP.textBox12.ForeColor = Color.White;
                    formDSP.textBox13.ForeColor = Color.White;
                    formDSP.textBox14.ForeColor = Color.White;
                    formDSP.textBox15.ForeColor = Color.White;
                    formDSP.textBox16.ForeColor = Color.White;
                    formDSP.textBox17.ForeColor = Color.White;
                    formDSP.textBox18.ForeColor = Color.White;
                    // 下段の色を元に戻す
                    formDSP.textBox1.ForeColor = Color.Yellow;
                    formDSP.textBox31.ForeColor = Color.White;
                    formDSP.textBox32.ForeColor = Color.White;
                    formDSP.textBox33.ForeColor = Color.White;
                    formDSP.textBox34.ForeColor = Color.White;
                    formDSP.textBox35.ForeColor = Color.White;
                    formDSP.textBox36.ForeColor = Color.White;
                    formDSP.textBox37.ForeColor = Color.White;
                    formDSP.textBox38.ForeColor = Color.White;
                }
                else
                { // 子画面表示中 Ｆａｍｉｌｙ
                    formDSP1280.textBox0.ForeColor = Color.Yellow;
                    formDSP1280.textBox11.ForeColor = Color.White;
                    formDSP1280.textBox12.ForeColor = Color.White;
                    formDSP1280.textBox13.ForeColor = Color.White;
                    formDSP1280.textBox14.ForeColor = Color.White;
                    formDSP1280.textBox15.ForeColor = Color.White;
                    formDSP1280.textBox16.ForeColor = Color.White;
                    formDSP1280.textBox17.ForeColor = Color.White;
                    formDSP1280.textBox18.ForeColor = Color.White;
                    formDSP1280.textBox1.ForeColor = Color.Yellow;
                    formDSP1280.textBox31.ForeColor = Color.White;
                    formDSP1280.textBox32.ForeColor = Color.White;
                    formDSP1280.textBox33.ForeColor = Color.White;
                    formDSP1280.textBox34.ForeColor = Color.White;
                    formDSP1280.textBox35.ForeColor = Color.White;
                    formDSP1280.textBox36.ForeColor = Color.White;
                    formDSP1280.textBox37.ForeColor = Color.White;
                    formDSP1280.textBox38.ForeColor = Color.White;
                }
            }
            // 点滅回数を決定する
            if (u_BLKcounter == 0)
            {
                // Reaching zero stops the timer on the same tick that restored the colors, because
                // 0 is even, so blinking always ends in the normal color state.
                timer3.Enabled = false;
            }
            else
            {
                u_BLKcounter--;
            }
        }

        /// <summary>
        /// Works as a one-shot delay: whoever calls timer4.Start gets a single capture after
        /// timer4.Interval, which the settings handler sets from ss_timing.
        /// </summary>
        private void timer4_Tick(object sender, EventArgs e)
        { // 子画面を取り込む
            // Stopping first keeps the timer from firing again while the capture and any error
            // dialog are running.
            timer4.Stop();
            // 子画面を取り込む
            CaptureSelect(); // スマホ用の画像を取り込む
        }

        /// <summary>
        /// Marks what changed between the previous display (u_BF_Display_c, d_BF_Display_c) and the
        /// current one (u_Display_c, d_Display_c), for both rows. Slot 0 turns black only when its
        /// value differs from the previous slot 0. Slots 1 to 8 are first all set black, then reset
        /// to white if their value appears anywhere in the previous slots 1 to 8. Only numbers that
        /// are new to the row stay black. Example: previous slots hold 12 and 15, current slots
        /// hold 12 and 18; 12 matches and goes white, 18 finds no match and stays black.
        /// </summary>
        private void u_FlashPlace()
        { // ＩＦ文で正解に飛ばないとき
            // Slot 0 is compared position-to-position only, unlike slots 1 to 8, and keeps
            // whatever color it had when unchanged.
            if (u_Display_c[0] != u_BF_Display_c[0])
            {
                u_ControlName[0].ForeColor = Color.Black;
            }
            if (d_Display_c[0] != d_BF_Display_c[0])
            {
                d_ControlName[0].ForeColor = Color.Black;
            }

            // Everything in slots 1 to 8 starts black so that the search below only has to whiten
            // the matches.
            for (byte i = 1; i <= 8; i++)
            {
                u_ControlName[i].ForeColor = Color.Black; // 番号案内と比較する
                d_ControlName[i].ForeColor = Color.Black;
            }

            // The search is order-independent: a number that merely moved to another slot still
            // counts as old and is not flashed. Empty slots also match each other.
            for (byte i = 1; i <= 8; i++)
            {
                for (byte j = 1; j <= 8; j++)
                {
                    if (u_Display_c[i] == u_BF_Display_c[j])
                    {
                        u_ControlName[i].ForeColor = Color.White;
                    }
                }
            }

            for (byte i = 1; i <= 8; i++)
            {
                for (byte j = 1; j <= 8; j++)
                {
                    if (d_Display_c[i] == d_BF_Display_c[j])
                    {
                        d_ControlName[i].ForeColor = Color.White;
                    }
                }
            }
        }

        //*****スマホで確認の有無*****
        private void textBox66_TextChanged(object sender, EventArgs e)
        {
            // Hides the box while it holds the placeholder text that koushinTIME writes when there
            // is no update time to show, and shows it for any other text.
            if (textBox66.Text == "更新時間")
            {
                textBox66.Visible = false;
            }
            else
            {
                textBox66.Visible = true;
            }
        }

        //*****スマホで確認の有無*****
        private void koushinTIME()
        {
            // A timestamp is produced only when both mot_Comb10 and mot_Comb28 equal 1; otherwise
            // update_time falls back to the placeholder that hides textBox66.
            if (mot_Comb10 == 1 && mot_Comb28 == 1)
            { // スマホで確認：有効で更新時間
                DateTime dt = DateTime.Now;
                // Example: at 14:05 the format gives " 14時05分に更新", with a leading space and a
                // 24-hour clock.
                update_time = " " + dt.ToString("HH時mm分") + "に更新";
            }
            else
            {
                update_time = "更新時間";
            }
        }

        //*****子画面の取り込み*****
        private void CaptureSelect()
        { // 子画面の取り込み
            // With iCount == 1 no capture is taken at all. mot_Comb9 == 0 captures the second
            // monitor (AllScreens[1]), and any other value captures the primary one.
            if (iCount != 1)
            {
                if (mot_Comb9 == 0)
                {
                    Secondary_Num_Capture();
                }
                else
                {
                    Primary_Num_Capture();
                }
            }
        }

        //***** Ｓｅｃｏｎｄａｒｙです一時的な包む *****
        private void Secondary_Num_Capture()
        {
            // Index 1 is the second entry in the system's screen list. The full bounds of that
            // screen, including its desktop offset, define the capture area.
            Screen currentScreen = Screen.AllScreens[1];
            Point screenOrigin = new Point(currentScreen.Bounds.X, currentScreen.Bounds.Y);
            int width = currentScreen.Bounds.Width;
            int height = currentScreen.Bounds.Height;
            using (Bitmap screenBmp = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(screenBmp))
                {
                    // Copies the screen area starting at the screen's own origin into the bitmap
                    // at (0,0), so the image covers exactly that one monitor at its native size.
                    g.CopyFromScreen(screenOrigin, new Point(0, 0), screenBmp.Size);

                    // Two targets: imgPS.jpg in the application folder feeds the on-board preview,
                    // and 番号案内.jpg in the configured folder up_path is the copy for the phone
                    // check.
                    string up_path1 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    string save1FileName = Path.Combine(up_path1, "imgPS.jpg");
                    string save2FileName = Path.Combine(this.up_path, "番号案内.jpg");

                    //*****画像を保存する*****
                    screenBmp.Save(save1FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                    // pictureBox1 loads the image from the path that was just written, so the
                    // local save has to finish first.
                    this.pictureBox1.ImageLocation = save1FileName; // 画像への場所を描く

                    //*****スマホで確認する*****
                    if (mot_Comb10 == 1)
                    { // スマホで確認用にキャプチャーした画像を保存する
                        // Only the phone-check save is guarded. A failure there leaves the preview
                        // intact, moves focus to the confirm button and shows a CheckMessage
                        // dialog telling the user to pick a synced folder, turn the phone check
                        // off, or check write permission.
                        try
                        {
                            screenBmp.Save(save2FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                        }
                        catch (Exception ex)
                        {
                            Button3001.Focus();
                            CheckMessage frmOther = new CheckMessage();
                            frmOther.textBox1.Text = "スマホで確認用にキャプチャーした画像を保存できません。"
                                                    + System.Environment.NewLine + "設定でOneDrive内のフォルダーを指定してください。"
                                                    + System.Environment.NewLine + "または、スマホで確認の設定を「使用しない」にしてください。"
                                                    + System.Environment.NewLine + "保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                            frmOther.ShowDialog(this);
                            frmOther.Dispose();
                        }
                    }
                }
            }
        }

        //***** Ｐｒｉｍａｒｙです一時的な包む *****
        private void Primary_Num_Capture()
        {
            // Same steps as the secondary capture, but reading the primary screen. The two methods
            // write the same file names, so only the last capture survives.
            Screen currentScreen = Screen.PrimaryScreen;
            Point screenOrigin = new Point(currentScreen.Bounds.X, currentScreen.Bounds.Y);
            int width = currentScreen.Bounds.Width;
            int height = currentScreen.Bounds.Height;
            using (Bitmap screenBmp = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(screenBmp))
                {
                    // Same copy as the secondary capture, with PrimaryScreen bounds as the source.
                    g.CopyFromScreen(screenOrigin, new Point(0, 0), screenBmp.Size);

                    string up_path2 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    string save1FileName = Path.Combine(up_path2, "imgPS.jpg");
                    string save2FileName = Path.Combine(this.up_path, "番号案内.jpg");

                    //*****画像を保存する*****
                    screenBmp.Save(save1FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                    this.pictureBox1.ImageLocation = save1FileName; // 画像への場所を描く

                    //*****スマホで確認する*****
                    if (mot_Comb10 == 1)
                    { // スマホで確認用にキャプチャーした画像を保存する
                        try
                        {
                            // Same guarded phone-check save and message as the secondary capture.
                            screenBmp.Save(save2FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                        }
                        catch (Exception ex)
                        {
                            Button3001.Focus();
                            CheckMessage frmOther = new CheckMessage();
                            frmOther.textBox1.Text = "スマホで確認用にキャプチャーした画像を保存できません。"
                                                    + System.Environment.NewLine + "設定でOneDrive内のフォルダーを指定してください。"
                                                    + System.Environment.NewLine + "または、スマホで確認の設定を「使用しない」にしてください。"
                                                    + System.Environment.NewLine + "保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                            frmOther.ShowDialog(this);
                            frmOther.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens memo 1 unless it is already open. A disposed form counts as closed, so reopening
        /// after the user closed it builds a fresh FormMemo1. Position, size, colors and font come
        /// from mdata[1..10], fSize1 and mText[2], which are loaded from the saved settings line at
        /// startup.
        /// </summary>
        private void button2004_Click(object sender, EventArgs e)
        {
            if (this.fm1 == null || this.fm1.IsDisposed)
            {
                this.fm1 = new FormMemo1();

                // 以前のメモの位置、高さ、幅を新しいメモにセット
                this.fm1.Left = this.mdata[1];
                this.fm1.Top = this.mdata[2];
                this.fm1.StartPosition = FormStartPosition.Manual;
                this.fm1.Width = this.mdata[3];
                this.fm1.Height = this.mdata[4];

                // 文字色、背景色にデータをセット
                this.fm1.textBox1.BackColor = Color.FromArgb(this.mdata[5], this.mdata[6], this.mdata[7]);
                // Colors are stored as separate RGB components, background in mdata[5..7] and text
                // in mdata[8..10], the same order dataSet_and_write writes them in.
                this.fm1.textBox1.ForeColor = Color.FromArgb(this.mdata[8], this.mdata[9], this.mdata[10]);

                // フォントの指定
                this.fm1.textBox1.Font = new Font(this.mText[2], this.fSize1);

                // mText[3] holds the saved memo text. mText[1] records whether the memo was open
                // ("opened") or "closed" when it was saved.
                this.fm1.textBox1.Text = this.mText[3];

                // Manual start position was set before Show, so Left and Top are honored instead
                // of a system-chosen place.
                this.fm1.Show();

                // 保存データが閉じた状態のデータを初めて読み込む時は　文字消す
                if (this.mText[1] == "closed")
                {
                    // A memo saved as closed starts empty even though its text was just loaded.
                    this.fm1.textBox1.Text = "";
                }
                // Marking the state "closed" after the first open means any later reopen in this
                // session also starts with empty text.
                this.mText[1] = "closed";

                // メモの初期値設定
                this.mdata[1] = 460; // XPos1
                // The saved geometry is used only for the first open. After that, mdata and the
                // font fields are reset to defaults, so reopening a closed memo gives a 300×120
                // memo at (460,0) in light yellow with black text. These values match the defaults
                // dataSet_and_write writes for a closed memo 1.
                this.mdata[2] = 000; // YPos1
                this.mdata[3] = 300; // 幅
                this.mdata[4] = 120; // 高さ

                this.mdata[5] = 255; // 背景色R
                this.mdata[6] = 255; // 背景色G
                this.mdata[7] = 128; // 背景色B
                this.mdata[8] = 000; // 文字　Ｒ
                this.mdata[9] = 000; // 文字　Ｇ
                this.mdata[10] = 000; // 文字　Ｂ
                this.fSize1 = 16; // フォントサイズ
                this.mText[2] = "Yu Gothic UI"; //フォントネーム
            }
        }

        /// <summary>
        /// Same open-once logic as memo 1, using mdata[11..20], fSize2 and mText[4..6] for memo 2.
        /// </summary>
        private void button2002_Click(object sender, EventArgs e)
        {
            if (this.fm2 == null || this.fm2.IsDisposed)
            {
                this.fm2 = new FormMemo2();

                // 以前のメモの位置、高さ、幅を新しいメモにセット
                this.fm2.Left = this.mdata[11];
                this.fm2.Top = this.mdata[12];
                this.fm2.StartPosition = FormStartPosition.Manual;
                this.fm2.Width = this.mdata[13];
                this.fm2.Height = this.mdata[14];

                // 文字色、背景色にデータをセット
                this.fm2.textBox1.BackColor = Color.FromArgb(this.mdata[15], this.mdata[16], this.mdata[17]);
                this.fm2.textBox1.ForeColor = Color.FromArgb(this.mdata[18], this.mdata[19], this.mdata[20]);

                // フォントの指定
                this.fm2.textBox1.Font = new Font(this.mText[5], this.fSize2);

                this.fm2.textBox1.Text = this.mText[6];

                this.fm2.Show();

                // 保存データが閉じた状態のデータを初めて読み込む時は　文字消す
                if (this.mText[4] == "closed")
                {
                    this.fm2.textBox1.Text = "";
                }
                this.mText[4] = "closed";

                // メモの初期値設定
                this.mdata[11] = 800; // XPos2
                // Memo 2 defaults (800,0), 300×120, light pink background and black text; these
                // match the closed-memo-2 line written at save time.
                this.mdata[12] = 000; // YPos2
                this.mdata[13] = 300; // 幅
                this.mdata[14] = 120; // 高さ

                this.mdata[15] = 255; // 背景色R
                this.mdata[16] = 192; // 背景色G
                this.mdata[17] = 255; // 背景色B
                this.mdata[18] = 000; // 文字　Ｒ
                this.mdata[19] = 000; // 文字　Ｇ
                this.mdata[20] = 000; // 文字　Ｂ
                this.fSize2 = 16; // フォントサイズ
                this.mText[5] = "Yu Gothic UI"; // フォントネーム
            }
        }

        //***** ＩＷ＂の有る無し *****
        private void dataSet_and_write()
        {
            // ディスプレイの画面サイズを取得し画面内に収める
            Screen myScreen = Screen.FromControl(this);
            // Right and Bottom are absolute desktop coordinates of the screen showing this form,
            // so the clamps below work on multi-monitor layouts where that screen is not at (0,0).
            int w = myScreen.Bounds.Right;  //右端の座標
            int h = myScreen.Bounds.Bottom; //下端の座標

            // 画面外のものを無理やり内側に押し込む
            int maxX = w - 100;
            // A memo may sit at most 100 px from the right edge and 30 px from the bottom, which
            // keeps part of it reachable on the next start.
            int maxY = h - 30;

            // 開いたままのメモの座標設定  X, Y, Width, Height

            if (fm1 != null && !fm1.IsDisposed)
            {     // fm1がnullでなくDialogができてなくIsDisposedではない objectを破棄してない場合にメモデータ保存
                // Values are kept as strings because they go straight into the fixed-width
                // settings line. int.Parse accepts the trailing spaces that PadRight adds on
                // clamped values, so re-parsing them below works.
                string Xpos1 = fm1.Location.X.ToString();   // 推奨値画面に対し半分のX位置
                string Ypos1 = fm1.Location.Y.ToString();
                string Widt1 = fm1.Width.ToString();
                string Heig1 = fm1.Height.ToString();

                // ディスプレー外に出そうなときは　かってに戻す
                if (int.Parse(Xpos1) < myScreen.Bounds.X)
                {
                    Xpos1 = myScreen.Bounds.X.ToString().PadRight(5, ' ');
                }
                // Example on a 1920-wide screen at X 0: maxX is 1820, so a memo left at X 1900 is
                // saved at 1820.
                if (int.Parse(Xpos1) > maxX)
                {
                    Xpos1 = maxX.ToString().PadRight(5, ' ');
                }
                // ディスプレー外に出そうなときは　かってに戻す
                if (int.Parse(Ypos1) < myScreen.Bounds.Y)
                {
                    Ypos1 = myScreen.Bounds.Y.ToString().PadRight(5, ' ');
                }
                if (int.Parse(Ypos1) > maxY)
                {
                    Ypos1 = maxY.ToString().PadRight(5, ' ');
                }
                // The remaining room is measured from the already clamped position, so size is
                // clamped after position. With X clamped to 1820, 100 px remain and a 300-wide
                // memo is saved as 100 wide.
                int Xpos1w = w - int.Parse(Xpos1);
                int Ypos1h = h - int.Parse(Ypos1);
                // メモの大きさを画面からはみ出さないようにする
                if (Xpos1w < int.Parse(Widt1))
                {
                    Widt1 = Xpos1w.ToString().PadRight(5, ' ');
                }
                if (Ypos1h < int.Parse(Heig1))
                {
                    Heig1 = Ypos1h.ToString().PadRight(5, ' ');
                }
                // 文字色と背景色を数字に変換する
                Color BackcolorR = this.fm1.textBox1.BackColor;
                byte BcolR = BackcolorR.R;
                byte BcolG = BackcolorR.G;
                byte BcolB = BackcolorR.B;
                string BcolRs = BcolR.ToString();
                string BcolGs = BcolG.ToString();
                string BcolBs = BcolB.ToString();

                Color ForecolorR = this.fm1.textBox1.ForeColor;
                byte FcolR = ForecolorR.R;
                byte FcolG = ForecolorR.G;
                byte FcolB = ForecolorR.B;
                string FcolRs = FcolR.ToString();
                string FcolGs = FcolG.ToString();
                string FcolBs = FcolB.ToString();

                // 文字サイズを文字に変換する
                float FonSize1 = this.fm1.textBox1.Font.Size;
                // The size is written with two decimals, for example "16.00", padded to six
                // characters.
                string FSize1 = FonSize1.ToString("F2");

                // フォント名
                string FonName1 = this.fm1.textBox1.Font.Name;

                // 文章を変更しておく
                string m1_text = this.fm1.textBox1.Text;
                // Line breaks become "$|" because each memo's text must fit in one line of the
                // line-based settings file. CRLF is replaced before LF so Windows breaks don't
                // leave stray characters.
                m1_text = m1_text.Replace("\r\n", "$|").Replace("\n", "$|");

                // main_line[28] holds memo 1's layout as "*"-separated "key:value" fields. Numbers
                // are space-padded to fixed widths (5 for geometry, 3 for color parts, 6 for size)
                // and the font name is last, unpadded.
                this.main_line[28] = "Memo1_Conf:opened" +
                                     "*PosX:" + Xpos1.PadRight(5, ' ') +
                                     "*PosY:" + Ypos1.PadRight(5, ' ') +
                                     "*Widt:" + Widt1.PadRight(5, ' ') +
                                     "*Heig:" + Heig1.PadRight(5, ' ') +
                                     "*tBcR:" + BcolRs.PadRight(3, ' ') +
                                     "*tBcG:" + BcolGs.PadRight(3, ' ') +
                                     "*tBcB:" + BcolBs.PadRight(3, ' ') +
                                     "*tFcR:" + FcolRs.PadRight(3, ' ') +
                                     "*tFcG:" + FcolGs.PadRight(3, ' ') +
                                     "*tFcB:" + FcolBs.PadRight(3, ' ') +
                                     "*Size:" + FSize1.PadRight(6, ' ') +
                                     "*Name:" + FonName1;
                this.main_line[29] = "Memo1_Text:" + m1_text;

                // Saving closes and disposes the memo, so this method belongs on exit paths only;
                // both calls below come just before Exit_process.
                fm1.Close();// fm1の終了
                fm1.Dispose();
            }
            else
            {
                // A memo that is not open is written with the "closed" marker and the same
                // defaults that button2004_Click falls back to, and with empty text.
                this.main_line[28] = "Memo1_Conf:closed*PosX:460  *PosY:0    *Widt:300  *Heig:120  *tBcR:255*tBcG:255*tBcB:128*tFcR:0  *tFcG:0  *tFcB:0  *Size:16.00 *Name:Yu Gothic UI";
                this.main_line[29] = "Memo1_Text:";
            }

            // Memo 2 follows the same clamping and encoding, writing main_line[30] and
            // main_line[31].
            if (fm2 != null && !fm2.IsDisposed)
            {     // fm2がnullでなくDialogができてなくIsDisposedではない objectを破棄してない場合にメモデータ保存
                string Xpos2 = fm2.Location.X.ToString();   // 推奨値画面に対し半分のX位置
                string Ypos2 = fm2.Location.Y.ToString();
                string Widt2 = fm2.Width.ToString();
                string Heig2 = fm2.Height.ToString();

                // ディスプレー外に出そうなときは　かってに戻す
                if (int.Parse(Xpos2) < myScreen.Bounds.X)
                {
                    Xpos2 = myScreen.Bounds.X.ToString().PadRight(5, ' ');
                }
                if (int.Parse(Xpos2) > maxX)
                {
                    Xpos2 = maxX.ToString().PadRight(5, ' ');
                }
                // ディスプレー外に出そうなときは　かってに戻す
                if (int.Parse(Ypos2) < myScreen.Bounds.Y)
                {
                    Ypos2 = myScreen.Bounds.Y.ToString().PadRight(5, ' ');
                }
                if (int.Parse(Ypos2) > maxY)
                {
                    Ypos2 = maxY.ToString().PadRight(5, ' ');
                }
                // Room left is computed against the same screen edges w and h as memo 1.
                int Xpos2w = w - int.Parse(Xpos2);
                int Ypos2h = h - int.Parse(Ypos2);
                // メモの大きさを画面からはみ出さないようにする
                if (Xpos2w < int.Parse(Widt2))
                {
                    Widt2 = Xpos2w.ToString().PadRight(5, ' ');
                }
                if (Ypos2h < int.Parse(Heig2))
                {
                    Heig2 = Ypos2h.ToString().PadRight(5, ' ');
                }
                // 文字色と背景色を数字に変換する
                Color BackcolorR = this.fm2.textBox1.BackColor;
                byte BcolR = BackcolorR.R;
                byte BcolG = BackcolorR.G;
                byte BcolB = BackcolorR.B;
                string BcolRs = BcolR.ToString();
                string BcolGs = BcolG.ToString();
                string BcolBs = BcolB.ToString();

                Color ForecolorR = this.fm2.textBox1.ForeColor;
                byte FcolR = ForecolorR.R;
                byte FcolG = ForecolorR.G;
                byte FcolB = ForecolorR.B;
                string FcolRs = FcolR.ToString();
                string FcolGs = FcolG.ToString();
                string FcolBs = FcolB.ToString();

                // 文字サイズを文字に変換する
                float FonSize2 = this.fm2.textBox1.Font.Size;
                string FSize2 = FonSize2.ToString("F2");

                // フォント名
                string FonName2 = this.fm2.textBox1.Font.Name;

                // 文章を変更しておく
                string m2_text = this.fm2.textBox1.Text;
                m2_text = m2_text.Replace("\r\n", "$|").Replace("\n", "$|");

                // Same field layout as memo 1's line, so both memo lines parse the same way.
                this.main_line[30] = "Memo2_Conf:opened" +
                                     "*PosX:" + Xpos2.PadRight(5, ' ') +
                                     "*PosY:" + Ypos2.PadRight(5, ' ') +
                                     "*Widt:" + Widt2.PadRight(5, ' ') +
                                     "*Heig:" + Heig2.PadRight(5, ' ') +
                                     "*tBcR:" + BcolRs.PadRight(3, ' ') +
                                     "*tBcG:" + BcolGs.PadRight(3, ' ') +
                                     "*tBcB:" + BcolBs.PadRight(3, ' ') +
                                     "*tFcR:" + FcolRs.PadRight(3, ' ') +
                                     "*tFcG:" + FcolGs.PadRight(3, ' ') +
                                     "*tFcB:" + FcolBs.PadRight(3, ' ') +
                                     "*Size:" + FSize2.PadRight(6, ' ') +
                                     "*Name:" + FonName2;

                this.main_line[31] = "Memo2_Text:" + m2_text;

                fm2.Close();// fm2の終了
                fm2.Dispose();
            }
            else
            {
                // Closed defaults for memo 2 match those reset in button2002_Click.
                this.main_line[30] = "Memo2_Conf:closed*PosX:800  *PosY:0    *Widt:300  *Heig:120  *tBcR:255*tBcG:192*tBcB:255*tFcR:0  *tFcG:0  *tFcB:0  *Size:16.00 *Name:Yu Gothic UI";
                this.main_line[31] = "Memo2_Text:";
            }

            // The settings file lives in the application folder, not in up_path.
            string appDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string sdat_path = Path.Combine(appDir, "configPLUS260S.ini");

            // テキストへデータを書き込んで保存する
            String[] abuf = { main_line[1], main_line[2], main_line[3], main_line[4], main_line[5], main_line[6],
                                 main_line[7], main_line[8], main_line[9], main_line[10], main_line[11], main_line[12],
                                 main_line[13], main_line[14], main_line[15], main_line[16], main_line[17], main_line[18],
                                 main_line[19], main_line[20], main_line[21], main_line[22], main_line[23], main_line[24],
                                 main_line[25], main_line[26], main_line[27], main_line[28], main_line[29], main_line[30],
                                 main_line[31], main_line[32], main_line[33], main_line[34], main_line[35], main_line[36],
                                 main_line[37], main_line[38] };

            // Writes main_line[1] through main_line[38] in order, one entry per line, replacing
            // the whole file. Any setting held in other entries of main_line is not written.
            System.IO.File.WriteAllLines(sdat_path, abuf, System.Text.Encoding.UTF8); // 文字コードを指定してテキストファイルに書き込む
        }


        /// <summary>
        /// Setting label22.Text to anything, such as mot_Comb10.ToString() in the settings handler,
        /// is turned into a readable phone-check status: 0 shows disabled and any other value shows
        /// enabled.
        /// </summary>
        private void label22_TextChanged(object sender, EventArgs e)
        { // スマホチェックボックスのフラグ
            if (mot_Comb10 == 0)
            {
                this.label22.Text = "スマホで確認： 無効";
            }
            else
            {
                this.label22.Text = "スマホで確認： 有効";
            }
        }

        //*****ここから棒読みテキストの処理の仕方*****
        private void u_yomiageTEXT()
        {
            // Builds the upper-row read-aloud text from two templates: bouYoTXT1 gets the slot-0
            // number and bouYoTXT2 gets the list of slots 1 to 8, each put in place of "&A".
            // Example: slot 0 "5" and slots "12", "18" give bouYoTXT1 with "5番" and bouYoTXT2 with
            // "12番、18番、".
            string d_or_u = u_Display_c[0] + "番";
            String yomi01a = bouYoTXT1.Replace("&A", d_or_u);

            // An empty slot 0 drops the first sentence and leaves a single space.
            if (u_Display_c[0] == "") // 正解者が居なかった時の対応
            {
                yomi01a = " ";
            }

            string repl_body = "";
            // Empty slots are skipped, so the list contains only filled slots, in slot order.
            for (int i = 1; i <= 8; i++)
            {
                if (u_Display_c[i] != "")
                {
                    repl_body = repl_body + u_Display_c[i] + "番、";
                }
            }

            String yomi02a;
            // Clipboard.SetText rejects an empty string, so every empty case falls back to a
            // space.
            if (repl_body == "") // 正解者が居なかった時の対応
            {
                yomi02a = " "; // 本当は棒読みへ渡すことはできない
            }
            else
            {
                yomi02a = bouYoTXT2.Replace("&A", repl_body);
            }

            // 棒読みのテキストを置き換える
            yomi01 = yomi01a + yomi02a;
            // Checked again on the joined text in case the templates themselves are empty.
            if (yomi01 == "") // 正解者が居なかった時の対応  二重あっても良い
            {
                yomi01 = " ";
            }
            // 再入力用に　スペースをつけておく
            yomi02 = yomi01 + " ";
        }

        /// <summary>
        /// Lower-row copy of u_yomiageTEXT, reading d_Display_c and writing yomi03 and yomi04.
        /// </summary>
        private void d_yomiageTEXT()
        {
            string d_or_d = d_Display_c[0] + "番";
            String yomi03a = bouYoTXT1.Replace("&A", d_or_d);

            if (d_Display_c[0] == "") // 正解者が居なかった時の対応
            {
                yomi03a = " ";
            }

            string repl_body = "";
            for (int i = 1; i <= 8; i++)
            {
                if (d_Display_c[i] != "")
                {
                    repl_body = repl_body + d_Display_c[i] + "番、";
                }
            }

            String yomi04a;
            if (repl_body == "") // 正解者が居なかった時の対応
            {
                yomi04a = " "; // 本当は棒読みへ渡すことはできない
            }
            else
            {
                yomi04a = bouYoTXT2.Replace("&A", repl_body);
            }

            // 棒読みのテキストを置き換える
            yomi03 = yomi03a + yomi04a;
            if (yomi03 == "") // 正解者が居なかった時の対応  二重あっても良い
            {
                yomi03 = " ";
            }
            // 再入力用に　スペースをつけておく
            yomi04 = yomi03 + " ";
        }

        //***** 棒読みのテキストを作成する *****
        private void button3017_Click(object sender, EventArgs e)
        {
            // The text is rebuilt on every click from the current display, then the twin button is
            // raised. Alternate clicks copy yomi01 and yomi02, which differ only by a trailing
            // space, so each copy is a different clipboard string from the one before.
            this.u_yomiageTEXT();
            Clipboard.SetText(yomi01); // 棒読みのテキストをクリップボードへ渡す
            this.button3018.BringToFront(); // ボタンを入れ替え再入力しますと見せる
        }

        private void button3018_Click(object sender, EventArgs e)
        {
            this.u_yomiageTEXT();
            Clipboard.SetText(yomi02); // 棒読みのテキストをクリップボードへ渡す
            this.button3017.BringToFront(); // ボタンを入れ替え再入力しますと見せる
        }

        private void button4017_Click(object sender, EventArgs e)
        {
            this.d_yomiageTEXT();
            Clipboard.SetText(yomi03); // 棒読みのテキストをクリップボードへ渡す
            this.button4018.BringToFront(); // ボタンを入れ替え再入力しますと見せる
        }

        private void button4018_Click(object sender, EventArgs e)
        {
            this.d_yomiageTEXT();
            Clipboard.SetText(yomi04); // 棒読みのテキストをクリップボードへ渡す
            this.button4017.BringToFront(); // ボタンを入れ替え再入力しますと見せる
        }
        //*****ここから回答を確定する処理の仕方*****

        private void Button3001_Click(object sender, EventArgs e)
        { // 解答を確定する
            //*****上段の処理の仕方*****
            int upperPicked = 0;
            // Each button in bTN is in state 2 or 1, or in neither. Indexes 1 to 1000 belong to
            // the upper row and 1001 to 2000 to the lower row. Each row adds the index numbers of
            // its state-2 buttons and of its state-1 buttons separately.
            int upperConfirmed = 0;
            int lowerPicked = 0;
            int lowerConfirmed = 0;


            //拡張ボタン1～1000をＢＬＵＥ外側としてボタン値をカウントする
            for (int i = 1; i <= 1000; i++)
            {
                // Example: bTN[3] = 1 and bTN[5] = 2 give upperConfirmed 3 and upperPicked 5.
                if (bTN[i] == 2)
                {
                    upperPicked += i;
                }
                else
                if (bTN[i] == 1)
                {
                    upperConfirmed += i;
                }
            }
            // If nothing is in state 2 and the state-1 total equals the total saved at the last
            // confirm, the row is treated as unchanged and u_diff is cleared.
            if (upperConfirmed == G_Plus_Blue && upperPicked == 0)
            { // ---0でブルー　--1でブリンク（外側が黄色があれば赤で報知）
                u_diff = 0;
            }
            // Saves this confirm's total (8 in the example above) for the comparison on the next
            // click.
            G_Plus_Blue = upperPicked + upperConfirmed;

            //拡張ボタン1001～2000をＳｏ内側としてボタン値をカウントする
            for (int i = 1001; i <= 2000; i++)
            {
                // Same summing for the lower row, compared against G_Plus_Salmon.
                if (bTN[i] == 2)
                {
                    lowerPicked += i;
                }
                else
                if (bTN[i] == 1)
                {
                    lowerConfirmed += i;
                }
            }
            if (lowerConfirmed == G_Plus_Salmon && lowerPicked == 0)
            { // ---0でブルー　--1でブリンク（外側が黄色があれば赤で報知）
                d_diff = 0;
            }
            G_Plus_Salmon = lowerPicked + lowerConfirmed;

            // The row flag routines, the time stamp and the limits run before the blink check
            // below, so any change they make to u_diff or d_diff decides whether blinking starts.
            u_decision_btn_Flag();      //上段に１がある時　２を上書きしない、ＢＬＵＥに切り替える
            d_decision_btn_Flag();      //下段に１がある時　２を上書きしない、Salmonに切り替える
            koushinTIME();              // 更新時間の表示

            u_blink_off();              //上段ブリンクタイマー発火解除
            u_set_max();                //上段最大４回答
            u_set_wait();               //上段解答時待ち時間設定
            d_set_max();                //下段最大４回答
            d_set_wait();               //下段解答時待ち時間設定
            u_wait_No9();               //上段──を無回答などで入れる
            d_wait_No9();               //下段──を無回答などで入れる

            //*********ブリンク点滅の開始****************
            if (u_diff == 1 || d_diff == 1)
            {
                // bTN1～2000内に１がある場合は　点滅
                timer4.Start(); // 子画面の取り込みを後で始める
                PlaySound(); // 音だしを更に遅くするタイマー　　最後に子画面取り込みを実施
                timer3.Enabled = true;
                // Twice NumBlink because each blink needs one flash tick and one restore tick in
                // timer3_Tick_1. Capture, sound and blinking all start together, and the capture
                // fires after timer4's interval.
                u_BLKcounter = NumBlink * 2; // ブリンク数に２倍あたえておくとブリンク開始してしまう
            }

            // Runs on every confirm, whether or not anything blinked.
            operat_moji();      //U+D向けの棒読みの内容変化は早める必要

            // 変更ステータスを戻す
            u_diff = 0;
            // Change flags are cleared last, so the next confirm starts from a clean state.
            d_diff = 0;
        }

        /// <summary>
        /// Only plays the sound; it touches no display state.
        /// </summary>
        private void Button3002_Click(object sender, EventArgs e)
        { //解答時に音を出す
            PlaySound();
        }

        //***** 名称変更　待ち時間設定　*****
        private void Button3003_Click(object sender, EventArgs e)
        { // 待ち時間更新
            // Edits the upper waiting-time label: the current text goes into the WaitingTimeBoard
            // dialog and its result comes back into Button3003 and the display form's textBox9.
            WaitingTimeBoard frmTwo = new WaitingTimeBoard();

            //パラメータをセット
            frmTwo.strParam = Button3003.Text;
            // ShowDialog blocks until the dialog closes, so strParam already holds the edited
            // value on the next line.
            frmTwo.ShowDialog(this);

            //孫画面の値を親フォームのラベルに反映
            Button3003.Text = frmTwo.strParam;

            // 子画面の表示に反映させ、可変へ
            if (this.resolution == 0)
            {
                // Only the display form that matches resolution is updated.
                this.formDSP.textBox9.Text = frmTwo.strParam; // 標準画面
            }
            else
            {
                this.formDSP1280.textBox9.Text = frmTwo.strParam; // Family画面
            }

            frmTwo.Dispose();

            //ラベルを入れ替えして　待ったが無いようにする
            if (Button3003.Text == "待ち時間")
            {
                // Button3003 and button4003 are stacked. While the label still reads the default
                // "待ち時間", button4003 is shown on top; once a real value is set, Button3003 is.
                this.button4003.BringToFront();
            }
            else
            {
                this.Button3003.BringToFront();
            }

            //  画像を更新させる
            timer4.Start();
        }

        /// <summary>
        /// Second face of the same upper waiting-time setting; it edits Button3003's text just like
        /// Button3003_Click and then applies the same stacking rule.
        /// </summary>
        private void button4003_Click(object sender, EventArgs e)
        { //名称変更 待ち時間設定
            WaitingTimeBoard frmTwo = new WaitingTimeBoard();

            //パラメータをセット
            frmTwo.strParam = Button3003.Text;
            frmTwo.ShowDialog(this);

            //孫画面の値を親フォームのラベルに反映
            Button3003.Text = frmTwo.strParam;
            // ここで子画面のラベルと反映
            this.Button3003.BringToFront();

            // 子画面の表示に反映させ、可変へ
            if (this.resolution == 0)
            {
                this.formDSP.textBox9.Text = frmTwo.strParam; // 標準画面
            }
            else
            {
                this.formDSP1280.textBox9.Text = frmTwo.strParam; // Family画面
            }

            frmTwo.Dispose();

            //ラベルを入れ替えして　待ったが無いようにする
            if (Button3003.Text == "待ち時間")
            {
                this.button4003.BringToFront();
            }
            else
            {
                this.Button3003.BringToFront();
            }

            //  画像を更新させる
            timer4.Start();
        }

        /// <summary>
        /// Lower-row waiting time: button3203's text is edited and mirrored to the display form's
        /// textBox29, with button4004 as its stacked twin.
        /// </summary>
        private void button3203_Click_1(object sender, EventArgs e)
        { // 名称変更　待ち時間設定
            WaitingTimeBoard frmTwo = new WaitingTimeBoard();

            //パラメータをセット
            frmTwo.strParam = button3203.Text;
            frmTwo.ShowDialog(this);

            //孫画面の値を親フォームのラベルに反映
            button3203.Text = frmTwo.strParam;
            // ここで子画面のラベルと反映
            if (this.resolution == 0)
            {
                this.formDSP.textBox29.Text = frmTwo.strParam; // 標準画面
            }
            else
            {
                this.formDSP1280.textBox29.Text = frmTwo.strParam; // Family画面
            }

            frmTwo.Dispose();

            //ラベルを入れ替えして　待ったが無いようにする
            if (button3203.Text == "待ち時間")
            {
                this.button4004.BringToFront();
            }
            else
            {
                this.button3203.BringToFront();
            }

            //  画像を更新させる
            timer4.Start();
        }

        /// <summary>
        /// Twin of button3203_Click_1 with the same effect on button3203 and textBox29.
        /// </summary>
        private void button4004_Click(object sender, EventArgs e)
        { // 名称変更　待ち時間設定
            WaitingTimeBoard frmTwo = new WaitingTimeBoard();

            //パラメータをセット
            frmTwo.strParam = button3203.Text;
            frmTwo.ShowDialog(this);

            //孫画面の値を親フォームのラベルに反映
            button3203.Text = frmTwo.strParam;

            // ここで子画面のラベルと反映
            this.button3203.BringToFront();
            if (this.resolution == 0)
            {
                this.formDSP.textBox29.Text = frmTwo.strParam; // 標準画面
            }
            else
            {
                this.formDSP1280.textBox29.Text = frmTwo.strParam; // Family画面
            }

            frmTwo.Dispose();

            //ラベルを入れ替えして　待ったが無いようにする
            if (button3203.Text == "待ち時間")
            {
                this.button4004.BringToFront();
            }
            else
            {
                this.button3203.BringToFront();
            }

            //  画像を更新させる
            timer4.Start();
        }

        //***** 名称変更　クリア機能を強化 初期化する *****
        private void button3020_Click(object sender, EventArgs e)
        { // クリアＡ
            // Clears the upper row only after the ConfirmExit dialog returns OK; Cancel just
            // disposes the dialog.
            ConfirmExit frmOther = new ConfirmExit();
            frmOther.button3.BackColor = Color.DarkSeaGreen;
            frmOther.textBox1.BackColor = Color.PaleGoldenrod;
            frmOther.textBox1.TextAlign = HorizontalAlignment.Left;
            frmOther.textBox1.Text = "上段を一括クリアし結果は患者用モニターに反映します。" + System.Environment.NewLine
                                     + "よろしいですか？";

            frmOther.ShowDialog(this);

            //「はい」が押された時だけ実行
            //frmOther.DialogResult プロパティで通知されたダイアログボックスの値を取得
            switch (frmOther.DialogResult)
            {
                case DialogResult.OK:
                    frmOther.Dispose();

                    //一時的に上段の自動クリアを止めておく
                    mot_Comb3 = 0;
                    // Upper auto clear is switched off (mot_Comb3 = 0) before the batch clear
                    // runs.
                    Batch_finished_A();
                    u_diff = 0;
                    // Clearing u_diff first and then running the confirm handler re-totals the
                    // now-cleared upper row. The display text, the capture and the read-aloud text
                    // are refreshed afterwards.
                    Button3001.PerformClick(); // 解答を確定ボタンを押してリセットを指示する
                    subDSP_moji(); //棒読み対象外部最後の設定
                    operat_moji(); //棒読み用
                    timer4.Start();

                    u_yomiageTEXT();

                    break;

                case DialogResult.Cancel:
                    frmOther.Dispose();
                    break;
            }
        }

        /// <summary>
        /// Lower-row version of the clear, switching off mot_Comb4 and using Batch_finished_B and
        /// d_yomiageTEXT.
        /// </summary>
        private void button4020_Click(object sender, EventArgs e)
        { // クリアＢ
            ConfirmExit frmOther = new ConfirmExit();
            frmOther.button3.BackColor = Color.Thistle;
            frmOther.textBox1.BackColor = Color.PaleGoldenrod;
            frmOther.textBox1.TextAlign = HorizontalAlignment.Left;
            frmOther.textBox1.Text = "下段を一括クリアし結果は患者用モニターに反映します。" + System.Environment.NewLine
                                     + "よろしいですか？";

            frmOther.ShowDialog(this);

            //「はい」が押された時だけ実行
            //frmOther.DialogResult プロパティで通知されたダイアログボックスの値を取得
            switch (frmOther.DialogResult)
            {
                case DialogResult.OK:
                    frmOther.Dispose();

                    //一時的に下段の自動クリアを止めておく
                    mot_Comb4 = 0;
                    Batch_finished_B();
                    d_diff = 0;
                    Button3001.PerformClick(); // 解答を確定ボタンを押してリセットを指示する
                    subDSP_moji(); //棒読み対象外部最後の設定
                    operat_moji(); //棒読み用
                    timer4.Start();

                    d_yomiageTEXT();

                    break;

                case DialogResult.Cancel:
                    frmOther.Dispose();
                    break;
            }
        }

        //***** 設定 *****
        private void Button3004_Click(object sender, EventArgs e)
        { // 設定
            // After the modal settings dialog closes, settings are re-read and re-applied. A batch
            // clear runs for each row whose auto-clear setting changed (mot_Comb3 against
            // befor_mot3, mot_Comb4 against befor_mot4).
            ConfigBoard frmTwo = new ConfigBoard();
            frmTwo.ShowDialog(this);
            frmTwo.Dispose();

            //  初期化処理ではなく設定の出入りの場合に内容をラベルへ反映する
            main_textRead();
            // データセットする
            main_readdataSet();

            if (mot_Comb3 != befor_mot3)  // 上側を子画面からコントロール
            {
                Batch_finished_A();
            }

            if (mot_Comb4 != befor_mot4) // 下側を子画面からコントロール
            {
                Batch_finished_B();
            }

            // 背景色反映
            formDSP.textBox81.Text = Form_Color;
            // Both display forms get the background color value, whichever one is in use.
            formDSP1280.textBox81.Text = Form_Color;

            // 設定から戻ってきた時に待避して、再起動か判断する
            this.resultExit = main_subline[1].Substring(0, 2) + '+' + // Xpos 大画面内側
                    main_subline[15].Substring(0, 1) + '+' + // sX
                    main_subline[16].Substring(0, 1) + '+' + // Sy2
                    main_subline[17].Substring(0, 3) + '+' + // Fco2
                    main_subline[18].Substring(0, 3) + '+' + // Floa2
                    //*****スマホで確認を反映*****
                    main_subline[19].Substring(0, 1) + '+' + // mot_Comb10 スマホの制御機能を確認
                    this.main_subline[21].Substring(0, 1) + '+' +  // kensa---------(保守機能)
                    this.main_subline[34].Substring(0, 1);  // BlackOUT

            // Restores resolution from origi_reso; the size is taken from main_subline[15] and
            // [16] prefixes checked below, not applied live. The resultExit fingerprint above
            // requires those main_subline entries to be at least as long as the prefixes taken, or
            // Substring throws.
            resolution = origi_reso;
            if (iCount == 1)
            { // ファミリーモードでは　待機ポイントへ戻さない
                this.mot_Comb10 = 0; // スマホ通知を必ず無効に見せる
            }

            // ss_timing becomes timer4's delay for every later capture.
            timer4.Interval = ss_timing; // 画面切り替えの呼び出しタイミング
            webView2_set();

            koushinTIME(); // 更新時間の待避

            subDSP_moji(); // 下段の設定が置き換わる
            operat_moji(); // 引数保持は下部で対応(非同期対応可能でない)

            timer4.Start();// 番号案内の更新

            u_yomiageTEXT(); // 棒読みのテキストを作っておく
            d_yomiageTEXT();
            Mask_the_picture();

            //*****動作確認 *****
            //  設定から戻ってきた時にラベルに反映する
            label22.Text = mot_Comb10.ToString();
            // label22 receives the raw flag and its TextChanged handler turns it into the status
            // text.
            label23.Text = "点滅回数： " + NumBlink.ToString();

            // 待避したデータと比較する
            if (resultExit != reStart_value)
            {
                // 大画面に対して　ラベルを違うように文字変換
                ConfirmExit frmOther = new ConfirmExit();
                frmOther.button3.BackColor = Color.LightCoral;
                frmOther.textBox1.BackColor = Color.MistyRose;
                frmOther.textBox1.TextAlign = HorizontalAlignment.Left;
                frmOther.textBox1.Text = "今すぐソフトを終了しますか？　（反映にソフトの終了が必要な項目が含まれています）　　";
                frmOther.ShowDialog(this);

                //「はい」が押された時だけ終了
                //frmOther.DialogResult プロパティで通知されたダイアログボックスの値を取得
                switch (frmOther.DialogResult)
                {
                    case DialogResult.OK:
                        frmOther.Dispose();
                        //*****各メモのデータをパスへ書き込む
                        main_textRead();
                        dataSet_and_write();

                        Exit_process();
                        break;

                    case DialogResult.Cancel:
                        frmOther.Dispose();
                        break;
                }

                Button3004.Focus();  // 番号案内で隠れた部分の設定ボタンへフォーカスを戻す
            }
        }


        // ***** exitへ *****
        private void Button3005_Click(object sender, EventArgs e)
        { // exit
            // Exit asks for confirmation. On OK, settings are re-read, then memo state and all
            // settings lines are written, and the form closes.
            ConfirmExit frmOther = new ConfirmExit();

            // textBox1に文字を表示する。
            frmOther.button3.BackColor = Color.CadetBlue;
            frmOther.textBox1.BackColor = Color.LightBlue;
            frmOther.textBox1.TextAlign = HorizontalAlignment.Center;
            frmOther.textBox1.Text = "終了しますか？";
            frmOther.ShowDialog(this);

            //「はい」が押された時だけ終了
            //frmOther.DialogResult プロパティで通知されたダイアログボックスの値を取得
            switch (frmOther.DialogResult)
            {
                case DialogResult.OK:
                    frmOther.Dispose();
                    //*****各メモのデータをパスへ書き込む********
                    main_textRead();
                    // Must run before Exit_process, because it closes the memo forms and writes
                    // the settings file while their state still exists.
                    dataSet_and_write();
                    //*****終了********
                    Exit_process();
                    break;

                case DialogResult.Cancel:
                    frmOther.Dispose();
                    break;
            }
        }
        /// <summary>
        /// On exit with the phone check on and iCount not 1, the shared phone image in up_path is
        /// overwritten with direction_board.jpg from the application folder.
        /// </summary>
        private void Exit_process()
        {
            //*****番号案内の削除仕様ではなく　スマホ用に変更する*****
            if (mot_Comb10 == 1 && iCount != 1)
            { // スマホでお知らせが有効になっているとスマホ用にdirection_board.jpgをコピーする
                string exe_path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                string exd_path = Path.Combine(exe_path, "direction_board.jpg");
                string exc_path = Path.Combine(up_path, "番号案内.jpg");

                //スマホお知らせエラーメッセ***
                try
                {
                    // The true argument allows overwriting the capture left there earlier.
                    System.IO.File.Copy(exd_path, exc_path, true); // 上書き許可
                }
                catch (Exception ex)
                { // スマホで確認の書き込みが失敗した場合は　メッセで知らせる
                    Button3001.Focus();
                    CheckMessage frmOther = new CheckMessage();
                    frmOther.textBox1.Text = "スマホで確認用の画像（番号案内.jpg）を保存できません。"
                                            + System.Environment.NewLine + "設定でOneDrive内のフォルダーを指定しているか確認し、direction_board.jpgがKenKenTyuPLUS260M.exeと同じ場所にあるかも確認してください。"
                                            + System.Environment.NewLine + "また保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                    frmOther.ShowDialog(this);
                }
            }
            // Close runs whether or not the copy succeeded, after any error dialog is dismissed.
            Close();
        }

        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// Form release the rest.
        /// </summary>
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
