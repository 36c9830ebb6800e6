using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Windows.Forms.Design;
using Microsoft.Web.WebView2.Core;//WebView関連

namespace TalnoNia
{
    public partial class addOperationBoard : Form
    {
        /// <summary>
        /// Opens the second sticky note from the saved mdata/mText values; does nothing if the note
        /// is already open.
        /// </summary>
        private void button1016_Click(object sender, EventArgs e)
        {
            if (fm2 == null || fm2.IsDisposed)
            {
                fm2 = new BeldeTorPLUS260E4.FormMemo2();
                fm2.Left = this.mdata[11];
                fm2.Top = this.mdata[12];
                fm2.StartPosition = FormStartPosition.Manual;
                fm2.Width = this.mdata[13];
                fm2.Height = this.mdata[14];
                fm2.textBox1.BackColor = Color.FromArgb(mdata[15], mdata[16], mdata[17]);
                fm2.textBox1.ForeColor = Color.FromArgb(mdata[18], mdata[19], mdata[20]);
                fm2.textBox1.Font = new Font(mText[5], fSize2);//文字サイズは変更できる
                fm2.textBox1.Text = mText[6];
                fm2.Show();
                // mText[4] is "closed" when the note was closed at the last save, so its saved
                // text is thrown away and the note opens empty.
                if (mText[4] == "closed")
                {
                    fm2.textBox1.Text = "";
                }
                // After the window has been built from them, the saved values are reset to the
                // closed defaults. If the note is later disposed and reopened in this session, it
                // comes back at 800,0, size 300x120, pink background, 16pt Yu Gothic UI, with no
                // text.
                mText[4] = "closed";
                mdata[11] = 800;
                mdata[12] = 0;
                mdata[13] = 300;
                mdata[14] = 120;
                mdata[15] = 255;
                mdata[16] = 192;
                mdata[17] = 255;
                mdata[18] = 0;
                mdata[19] = 0;
                mdata[20] = 0;
                fSize2 = 16.0F;
                mText[5] = "Yu Gothic UI";
            }
        }

        /// <summary>
        /// Saves the position, size, colours, font and text of both sticky notes into
        /// main_line[28..31], closes them, then writes main_line[1..38] to configPLUS260S.ini
        /// beside the executable. The file is overwritten in UTF-8, one entry per line.
        /// </summary>
        private void dataSet_and_wight()
        {
            //WinFormで現在のウィンドウがあるスクリーンの情報を取る
            Screen myScreen2 = Screen.FromControl(this);
            int wi = myScreen2.Bounds.Width;
            int hi = myScreen2.Bounds.Height;

            // A window may start at most 100 px from the right edge and 30 px from the bottom. On
            // a 1920x1080 screen, X is limited to 1820 and Y to 1050, so some of the note stays on
            // screen.
            int d_x_wi = wi - 100;
            int d_y_hi = hi - 30;

            if (this.fm1 != null && !fm1.IsDisposed)
            {
                string kk = fm1.Location.X.ToString();
                if (int.Parse(kk) < 0)
                {
                    // The trailing spaces keep the field five characters wide, the same as the
                    // PadRight(5) values. int.Parse still reads it as 0 because it allows trailing
                    // white space.
                    kk = "0    ";
                }
                if (int.Parse(kk) > d_x_wi)
                {
                    kk = d_x_wi.ToString().PadRight(5, ' ');
                }

                string k2 = fm1.Location.Y.ToString();
                if (int.Parse(k2) < 0)
                {
                    k2 = "0    ";
                }
                if (int.Parse(k2) > d_y_hi)
                {
                    k2 = d_y_hi.ToString().PadRight(5, ' ');
                }

                string k3 = fm1.Width.ToString();
                string k4 = fm1.Height.ToString();

                // The space left between the clamped position and the screen edge. On a 1920-wide
                // screen with X clamped to 1820, k5 is 100, so a 300 px wide note is saved as 100
                // wide.
                int k5 = wi - int.Parse(kk);
                int k6 = hi - int.Parse(k2);

                if (k5 < int.Parse(k3))
                {
                    k3 = k5.ToString().PadRight(5, ' ');
                }
                if (k6 < int.Parse(k4))
                {
                    k4 = k6.ToString().PadRight(5, ' ');
                }

                Color sColor = fm1.textBox1.BackColor;
                byte Bg_R = sColor.R;
                byte Bg_G = sColor.G;
                byte Bg_B = sColor.B;
                string tBcR = Bg_R.ToString();
                string tBcG = Bg_G.ToString();
                string tBcB = Bg_B.ToString();

                Color sColor2 = fm1.textBox1.ForeColor;
                byte Fg_R = sColor2.R;
                byte Fg_G = sColor2.G;
                byte Fg_B = sColor2.B;
                string tFcR = Fg_R.ToString();
                string tFcG = Fg_G.ToString();
                string tFcB = Fg_B.ToString();
                float fs = fm1.textBox1.Font.Size;
                string tSize = fs.ToString("F2");
                string tName = fm1.textBox1.Font.Name;
                string tag_text = fm1.textBox1.Text;
                // A TextBox line break is CRLF, and every ini entry must fit on one line. "$|"
                // stands in for each line break.
                tag_text = tag_text.Replace("\r\n", "$|");

                // Fixed-width fields: 5 characters for positions and sizes, 3 for each colour
                // channel, 6 for the size ("16.00 "). The name comes last with no padding, so a
                // name containing '*' still stays at the end of the entry.
                main_line[28] = "Memo1_Conf:opened" + "*PosX:" + kk.PadRight(5, ' ') + "*PosY:" + k2.PadRight(5, ' ') + "*Widt:" + k3.PadRight(5, ' ') + "*Heig:" + k4.PadRight(5, ' ') + "*tBcR:" + tBcR.PadRight(3, ' ') + "*tBcG:" + tBcG.PadRight(3, ' ') + "*tBcB:" + tBcB.PadRight(3, ' ') + "*tFcR:" + tFcR.PadRight(3, ' ') + "*tFcG:" + tFcG.PadRight(3, ' ') + "*tFcB:" + tFcB.PadRight(3, ' ') + "*Size:" + tSize.PadRight(6, ' ') + "*Name:" + tName;
                main_line[29] = "Memo1_Text:" + tag_text;

                // Closed here so the settings write below also marks this note as saved.
                fm1.Close();
                fm1.Dispose();
            }
            else
            {
                // No open note means the closed state with default layout and empty text is
                // written, whatever was stored before.
                main_line[28] = "Memo1_Conf:closed" + "*PosX:460  *PosY:0    *Widt:300  *Heig:120  *tBcR:255*tBcG:255*tBcB:128*tFcR:0  *tFcG:0  *tFcB:0  *Size:16.00 *Name:Yu Gothic UI";
                main_line[29] = "Memo1_Text:";
            }

            if (this.fm2 != null && !fm2.IsDisposed)//fm2が開いている場合
            {//fm2を閉じる
                string kk = fm2.Location.X.ToString();
                if (int.Parse(kk) < 0)
                {
                    kk = "0    ";
                }
                if (int.Parse(kk) > d_x_wi)
                {
                    kk = d_x_wi.ToString().PadRight(5, ' ');
                }

                string k2 = fm2.Location.Y.ToString();
                if (int.Parse(k2) < 0)
                {
                    k2 = "0    ";
                }
                if (int.Parse(k2) > d_y_hi)
                {
                    k2 = d_y_hi.ToString().PadRight(5, ' ');
                }

                string k3 = fm2.Width.ToString();
                string k4 = fm2.Height.ToString();

                int k5 = wi - int.Parse(kk);
                int k6 = hi - int.Parse(k2);

                if (k5 < int.Parse(k3))
                {
                    k3 = k5.ToString().PadRight(5, ' ');
                }
                if (k6 < int.Parse(k4))
                {
                    k4 = k6.ToString().PadRight(5, ' ');
                }

                Color sColor = fm2.textBox1.BackColor;
                byte Bg_R = sColor.R;
                byte Bg_G = sColor.G;
                byte Bg_B = sColor.B;
                string tBcR = Bg_R.ToString();
                string tBcG = Bg_G.ToString();
                string tBcB = Bg_B.ToString();

                Color sColor2 = fm2.textBox1.ForeColor;
                byte Fg_R = sColor2.R;
                byte Fg_G = sColor2.G;
                byte Fg_B = sColor2.B;
                string tFcR = Fg_R.ToString();
                string tFcG = Fg_G.ToString();
                string tFcB = Fg_B.ToString();

                float fs = fm2.textBox1.Font.Size;
                string tSize = fs.ToString("F2");
                string tName = fm2.textBox1.Font.Name;
                string tag_text = fm2.textBox1.Text;
                tag_text = tag_text.Replace("\r\n", "$|");  //テキストの改行はCRLFコードになるためこのプログラムでは1行扱い これを$|で置き換えて

                main_line[30] = "Memo2_Conf:opened" + "*PosX:" + kk.PadRight(5, ' ') + "*PosY:" + k2.PadRight(5, ' ') + "*Widt:" + k3.PadRight(5, ' ') + "*Heig:" + k4.PadRight(5, ' ') + "*tBcR:" + tBcR.PadRight(3, ' ') + "*tBcG:" + tBcG.PadRight(3, ' ') + "*tBcB:" + tBcB.PadRight(3, ' ') + "*tFcR:" + tFcR.PadRight(3, ' ') + "*tFcG:" + tFcG.PadRight(3, ' ') + "*tFcB:" + tFcB.PadRight(3, ' ') + "*Size:" + tSize.PadRight(6, ' ') + "*Name:" + tName;
                main_line[31] = "Memo2_Text:" + tag_text;

                fm2.Close();
                fm2.Dispose();
            }
            else
            {
                main_line[30] = "Memo2_Conf:closed" + "*PosX:800  *PosY:0    *Widt:300  *Heig:120  *tBcR:255*tBcG:192*tBcB:255*tFcR:0  *tFcG:0  *tFcB:0  *Size:16.00 *Name:Yu Gothic UI";
                main_line[31] = "Memo2_Text:";
            }

            // Entry 0 is not written. The file must hold exactly 38 entries in this order, because
            // the reading code finds each setting by its line number.
            string daa = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string system_path = System.IO.Path.Combine(daa, "configPLUS260S.ini");
            string[] lines11 = {main_line[1],  main_line[2],  main_line[3],  main_line[4],  main_line[5],  main_line[6], 
                 main_line[7],  main_line[8],  main_line[9], main_line[10], main_line[11], main_line[12], main_line[13], 
                 main_line[14], main_line[15], main_line[16], main_line[17], main_line[18], main_line[19], main_line[20],
                 main_line[21], main_line[22], main_line[23], main_line[24], main_line[25], main_line[26], main_line[27],
                 main_line[28], main_line[29], main_line[30], main_line[31], main_line[32], main_line[33], main_line[34],
                 main_line[35], main_line[36], main_line[37], main_line[38] };
            System.IO.File.WriteAllLines(system_path, lines11, Encoding.UTF8);
        }

        /// <summary>
        /// Always captures Screen.AllScreens[0], even when this panel is on another monitor. A
        /// bitmap the size of that screen is copied from its top-left corner.
        /// </summary>
        private void Primary_Num_Capture()
        {
            //必ずプライマリ画面の座標から、キャプチャーを行う

            //プライマリ画面の情報を取得する
            Screen myScreen2 = Screen.AllScreens[0];

            int scr_x = myScreen2.Bounds.X;
            int scr_y = myScreen2.Bounds.Y;

            int sc_Wi = myScreen2.Bounds.Width;
            int sc_Hi = myScreen2.Bounds.Height;

            using (Bitmap bmp = new Bitmap(sc_Wi, sc_Hi))
            {
                //Graphicsの作成

                using (Graphics g = Graphics.FromImage(bmp))
                {
                    //画面全体をコピーする

                    g.CopyFromScreen(new Point(scr_x, scr_y), new Point(0, 0), bmp.Size);
                    // The using block disposes g as well; the extra Dispose is harmless because
                    // Graphics allows a second call.
                    g.Dispose();

                    string daa = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    string system_path = System.IO.Path.Combine(daa, "imgPS.jpg");
                    string file_path = System.IO.Path.Combine(up_path, "番号案内.jpg");
                    // The local copy is always written and shown in pictureBox1. The copy for the
                    // shared folder is written only when mot_Comb10 is 1.
                    bmp.Save(system_path, ImageFormat.Jpeg);

                    //ImageFormatは保存形式を指定

                    pictureBox1.ImageLocation = system_path;

                    if (mot_Comb10 == 1)
                    {
                        try
                        {
                            // up_path is the folder chosen in settings. Any failure, such as a
                            // missing folder or no write permission, shows a dialog instead of
                            // being thrown.
                            bmp.Save(file_path, ImageFormat.Jpeg);
                        }
                        catch (Exception)//IO例外が起きた場合、ファイルへの保存ができないのでエラー表示をする
                        {
                            Button1001.Focus();
                            BeldeTorPLUS260G11.CheckMessage c_form11 = new BeldeTorPLUS260G11.CheckMessage();
                            c_form11.textBox1.Text = "スマホで確認用にキャプチャーした画像を保存できません。" + Environment.NewLine + "設定でOneDrive内のフォルダーを指定してください。" + Environment.NewLine + "または、スマホで確認の設定を「使用しない」にしてください。" + Environment.NewLine + "保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                            c_form11.ShowDialog(this);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the text to read aloud. d_Display_c[0] is the number being called now and fills
        /// &amp;A in bouYoTXT1. Slots 1-8 are the other numbers; the non-empty ones are joined into
        /// &amp;A of bouYoTXT2. With slot 0 = "12" and slots 1,2 = "10","11", the joined part is
        /// "10番、11番、".
        /// </summary>
        private void yomiageTEXT()
        {
            string info_text1;
            string info_text2;
            string sas_text;

            string alart;

            int i;

            alart = d_Display_c[0] + "番";
            info_text1 = bouYoTXT1.Replace("&A", alart);

            if (d_Display_c[0] == "")
            {
                // No current number means a single space replaces the whole first sentence,
                // including its fixed wording.
                info_text1 = " ";
            }

            alart = "";
            //               ここから・・・・（件数）
            for (i = 1; i <= 8; i++)
            {

                if (d_Display_c[i] != "")
                {
                    alart = alart + d_Display_c[i] + "番、";
                }
            }

            if (alart == "")
            {
                sas_text = " ";                
            }
            else
            {
                sas_text = bouYoTXT2.Replace("&A",alart);
            }

            yomi01 = info_text1 + sas_text;
            if (yomi01 == "")
            {
                yomi01 = " ";
            }

            // yomi02 is yomi01 plus one trailing space. The two copy buttons swap places after
            // each press, so two presses in a row put different text on the clipboard.
            yomi02 = yomi01 + " ";
        }

        private void button1017_Click(object sender, EventArgs e)
        {
            yomiageTEXT();
            Clipboard.SetText(yomi01);
            this.button1018.BringToFront();
        }

        private void button1018_Click(object sender, EventArgs e)
        {
            yomiageTEXT();
            Clipboard.SetText(yomi02);
            this.button1017.BringToFront();
        }

        private void label12_TextChanged(object sender, EventArgs e)
        {
            if (mot_Comb10 == 0)
            {
                this.label12.Text = "スマホで確認： 無効";
            }
            else
            {
                this.label12.Text = "スマホで確認： 有効";
            }
        }

        /// <summary>
        /// Enter/call button. Buttons with bTN state 1 add their index to G_Comb and those with
        /// state 2 add to S_Comb. If the state-1 sum equals the last total and nothing is in state
        /// 2, diff is cleared, and the sound and blinking are skipped.
        /// </summary>
        private void Button1001_Click(object sender, EventArgs e)
        {

            //////////////////// 事前準備 ////////////////////
            //enter を押したときに、動作する
            //呼出合計件数をまずは計算し、最後に数を反映る

            int G_Comb = 0;
            int S_Comb = 0;

            int i;
            for (i = 1; i <= 1000; i++)
            {
                if (bTN[i] == 1)
                {
                    G_Comb = G_Comb + i;
                }
                else if (bTN[i] == 2)
                {
                    S_Comb = S_Comb + i;
                }
            }

            if (G_Comb == G_Plus_S && S_Comb == 0)
            {
                this.diff = 0; //進行方向が変わっていない場合は加算しない
            }

            // Saved for the comparison on the next press.
            G_Plus_S = G_Comb + S_Comb;

            decision_btn_Flag();
            enter_blink_off();
            koushinTIME();        //後半の項目更新   
            d_set_max();
            d_set_wait();

            if (this.diff == 1)
            {
                timer3.Start();        //timer3を起動する
                PlaySound();           //音が鳴る設定の場合は音が鳴る
                timer2.Enabled = true; //番号点灯用の時間を計測する。
                // Two timer ticks per blink (on, then off), so NumBlink 3 gives 6.
                BLKcounter = NumBlink * 2; //点滅を繰り返す
            }
            
            operat_moji();
            // Reset after use so the next press starts without a pending change.
            diff = 0;
        }

        private void button1003_Click(object sender, EventArgs e)
        {
            //待ち時間の設定が組み込まれた
            WaitingTimeBoard c_form = new WaitingTimeBoard();
            c_form.strParam = button1003.Text;
            c_form.ShowDialog(this);
            button1003.Text = c_form.strParam;
            // resolution 0 uses formDSP; any other value uses formDSP1280.
            if (resolution == 0)
            {
                formDSP.textBox19.Text = c_form.strParam;
            }
            else
            {
                formDSP1280.textBox19.Text = c_form.strParam;
            }

            c_form.Dispose();
            // The two buttons overlap. Whichever is sent to back stays hidden: with the default
            // "待ち時間" text, button1023 stays on top, and after a time is entered button1003 shows
            // its text.
            if (button1003.Text == "待ち時間")
            {
                this.button1003.SendToBack();
            }
            else
            {
                this.button1023.SendToBack();
            }
            timer3.Start();
        }
        //待ち時間を入力するボタンの下に隠れるようにするボタン
        private void button1023_Click(object sender, EventArgs e)
        {
            WaitingTimeBoard c_form = new WaitingTimeBoard();
            c_form.strParam = button1003.Text;
            c_form.ShowDialog(this);
            button1003.Text = c_form.strParam;
            button1023.SendToBack();
            if (resolution == 0)
            {
                formDSP.textBox19.Text = c_form.strParam;
            }
            else
            {
                formDSP1280.textBox19.Text = c_form.strParam;
            }

            c_form.Dispose();
            if (button1003.Text == "待ち時間")
            {
                this.button1003.SendToBack();
            }
            else
            {
                this.button1023.SendToBack();
            }
            timer3.Start();
        }

        private void button1004_Click(object sender, EventArgs e)
        {
            PlaySound();
        }

        private void button1005_Click(object sender, EventArgs e)//Setup 1　との統合バージョン
        {
            ConfigBoard c_form = new ConfigBoard();
            c_form.ShowDialog(this);
            main_textRead();//起動時に読む条件設定のテキストファイルを再度読み込む
            main_readdataSet();//条件設定のテキストファイルのデータを1行づつ小分けにする

            // befor_mot3 holds the reset setting from before the settings dialog. A change runs
            // the reset at once.
            if (mot_Comb3 != befor_mot3)
            {
                //画面ごとの件数リセットが呼び出し前と異なっている場合
                Batch_finished(); //リセットを実行する
            }

            this.formDSP.textBox81.Text = Form_Color;//新モニター　色の変更
            this.formDSP1280.textBox81.Text = Form_Color;//新モニター　色の変更

            // Takes the first characters of settings that only apply after a restart. Substring
            // throws if any of these entries is shorter than the length taken.
            resultExit = main_subline[1].Substring(0, 2) + "+" + main_subline[15].Substring(0, 1) + "+" + main_subline[16].Substring(0, 1) + "+" + main_subline[17].Substring(0, 3) + "+" + main_subline[18].Substring(0, 3) + "+" + main_subline[19].Substring(0, 1) + "+" + main_subline[21].Substring(0, 1) + "+" + main_subline[34].Substring(0, 1);
            //  該当項目を連結
            resolution = origi_reso; //解像度は強制的に最初に戻す（すぐに効果を確認できるように）

            // iCount 1 always turns off the phone check, whatever the settings say.
            if (iCount == 1)
            {
                mot_Comb10 = 0;
            }//キャプチャーモード 関係なく表示しないに強制する。

            timer3.Interval = ss_timing;

            webView2_set(); //webview関係の設定

            koushinTIME();       //後半の項目更新
            subDSP_moji();       //新モニター患者モニター画面換算　文字列
            operat_moji();       //旧モニター患者モニター画面換算

            timer3.Start();      //直ちに動作させる

            yomiageTEXT();
            Mask_the_picture();
            // Setting this text raises label12_TextChanged, which replaces the number with the
            // enabled or disabled label.
            this.label12.Text = mot_Comb10.ToString();
            this.label13.Text = "点滅回数： " + NumBlink.ToString();
            
            // A restart-only setting differs from the value the program started with, so the user
            // is asked to exit.
            if (resultExit != this.reStart_value)
            {
                BeldeTorPLUS260G.ConfirmExit c_form13 = new BeldeTorPLUS260G.ConfirmExit();
                c_form13.button3.BackColor = Color.LightCoral;
                c_form13.textBox1.BackColor = Color.MistyRose;
                c_form13.textBox1.TextAlign = HorizontalAlignment.Left;
                c_form13.textBox1.Text = "今すぐソフトを終了しますか？" + "　" + "（反映にソフトの終了が必要な項目が含まれています）" + "　　";
                c_form13.ShowDialog(this);

                switch (c_form13.DialogResult)
                {
                    case DialogResult.OK:
                        c_form13.Dispose();
                        // The settings file is read again before saving so that the memo entries
                        // are written on top of the latest saved settings.
                        main_textRead();
                        dataSet_and_wight();//表示しているウィンドウの位置座標を保存する
                        Exit_process();
                        break;
                    case DialogResult.Cancel:
                        c_form13.Dispose();
                        break;
                }
                Button1001.Focus();
            }
            
        }

        private void button1019_Click(object sender, EventArgs e)
        {
            BeldeTorPLUS260G.ConfirmExit c_form = new BeldeTorPLUS260G.ConfirmExit();
            c_form.button3.BackColor = Color.DarkSeaGreen;
            c_form.textBox1.BackColor = Color.PaleGoldenrod;
            c_form.textBox1.TextAlign = HorizontalAlignment.Left;
            c_form.textBox1.Text = "一括クリアし結果は患者用モニターに反映します。よろしいですか？";
            c_form.ShowDialog(this);
            switch (c_form.DialogResult)
            {
                case DialogResult.OK:
                    c_form.Dispose();
                    // Forced to 0 so that Batch_finished clears everything, not just the counts
                    // for each screen.
                    mot_Comb3 = 0;//画面ごとの件数リセット　条件を0に
                    Batch_finished();//リセットを実行する。従来の「クリア」

                    // Cleared before the call so the reset press makes no sound or blinking.
                    diff = 0;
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

                    subDSP_moji();       //新モニター患者モニター画面換算　文字列
                    operat_moji();       //旧モニター患者モニター画面換算

                    timer3.Start();

                    yomiageTEXT();
                    break;
                case DialogResult.Cancel:
                    c_form.Dispose();
                    break;
            }
        }

        private void button1006_Click_1(object sender, EventArgs e)
        {
            //アプリケーションの終了
            BeldeTorPLUS260G.ConfirmExit c_form = new BeldeTorPLUS260G.ConfirmExit();
            c_form.button3.BackColor = Color.CadetBlue;
            c_form.textBox1.BackColor = Color.LightBlue;
            c_form.textBox1.TextAlign = HorizontalAlignment.Center;
            c_form.textBox1.Text = "終了しますか？";
            c_form.ShowDialog(this);
            switch (c_form.DialogResult)
            {
                case DialogResult.OK:
                    c_form.Dispose();
                    main_textRead();
                    dataSet_and_wight();
                    Exit_process();
                    break;
                case DialogResult.Cancel:
                    c_form.Dispose();
                    break;
            }
        }

        /// <summary>
        /// When the phone check is on, the shared-folder image is replaced with direction_board.jpg
        /// from the program folder before closing. If the copy fails, a message is shown but the
        /// panel still closes.
        /// </summary>
        private void Exit_process()
        {
            if (mot_Comb10 == 1 && iCount != 1)
            {
                string daa = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                string file_path = System.IO.Path.Combine(daa, "direction_board.jpg");
                string system_path = System.IO.Path.Combine(up_path, "番号案内.jpg");
                try
                {
                    // ファイルをコピー
                    System.IO.File.Copy(file_path, system_path, true);
                }
                catch (Exception)
                {
                    Button1001.Focus();
                    BeldeTorPLUS260G11.CheckMessage c_form11 = new BeldeTorPLUS260G11.CheckMessage();
                    c_form11.textBox1.Text = "スマホで確認用の画像（番号案内.jpg）を保存できません。" + Environment.NewLine + "設定でOneDrive内のフォルダーを指定しているか確認し、direction_board.jpgがBeldeTorPLUS260M.exeと同じ場所にあるかも確認してください。" + Environment.NewLine + "また保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                    c_form11.ShowDialog(this);
                }
                
            }
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
