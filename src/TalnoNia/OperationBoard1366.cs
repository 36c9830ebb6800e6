using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using AxWMPLib;
using System.Text;
using System.IO;

namespace TalnoNia
{
    public partial class OperationBoard1366 : System.Windows.Forms.Form
    {
        #region スマホで待ち状況を確認する
        //複数モニター環境下にあるプライマリーモニターの画像キャプチャ
        //スマホ表示用　保存パス = 番号案内.jpg
        //imgPS.jpg
        private void Primary_Num_Capture()
        {
            Screen SubScreen = Screen.AllScreens[0];       //配列番号指定 プライマリディスプレイ
            int curPrimaryScreen_X = SubScreen.Bounds.X;
            int curPrimaryScreen_Y = SubScreen.Bounds.Y;
            int curPrimaryScreen_W = SubScreen.Bounds.Width;
            int curPrimaryScreen_H = SubScreen.Bounds.Height;

            using (Bitmap picture_image = new Bitmap(curPrimaryScreen_W, curPrimaryScreen_H))
            {
                using (Graphics g = Graphics.FromImage(picture_image))
                {                    

                    // The primary screen can sit at a non-zero origin in a multi-monitor layout,
                    // so the copy starts from its Bounds rather than from (0,0).
                    g.CopyFromScreen(new Point(curPrimaryScreen_X, curPrimaryScreen_Y), new Point(0, 0), picture_image.Size);
                    g.Dispose();

                    string myPP = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    string im_path = Path.Combine(myPP, "imgPS.jpg");
                    string up_path2 = Path.Combine(up_path, "番号案内.jpg");

                    // The local copy is saved and shown first, so the preview in pictureBox1 still
                    // updates when the upload folder cannot be written.
                    picture_image.Save(im_path, System.Drawing.Imaging.ImageFormat.Jpeg);
                    pictureBox1.ImageLocation = im_path; 

                    //スマホ確認設定が有効のとき
                    if (mot_Comb10 == 1)
                    {
                        try
                        {
                            // A failure here only shows a message; the capture method carries on,
                            // and the local image remains.
                            picture_image.Save(up_path2, System.Drawing.Imaging.ImageFormat.Jpeg);
                        }
                        catch (Exception)
                        {
                            Button1001.Focus();
                            KenKenTyuPLUS260G11.CheckMessage mb = new KenKenTyuPLUS260G11.CheckMessage();
                            mb.textBox1.Text = "スマホで確認用にキャプチャーした画像を保存できません。" + Environment.NewLine +
                                               "設定でOneDrive内のフォルダーを指定してください。" + Environment.NewLine +
                                               "または、スマホで確認の設定を「使用しない」にしてください。" + Environment.NewLine +
                                               "保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                            mb.ShowDialog(this);
                        }
                    }
                }
            }
        }

        //スマホの更新時間が見えないようにする
        private void textBox66_TextChanged(object sender, EventArgs e)
        {
            if (textBox66.Text == "更新時間")
            {
                textBox66.Visible = false;
            }
            else
            {
                textBox66.Visible = true;
            }
        }

        //スマホの読み上げテキストを作成する
        private void yomiageTEXT()
        {
            string strA;

            string strB = d_Display_c[0] + "番";
            yomi01 = bouYoTXT1.Replace("&A", strB);

            // If there is no current number, the first part becomes a single space rather than a
            // bare "番".
            if (d_Display_c[0] == "")
            {
                yomi01 = " ";
            }

            strB = "";
            for (int i = 1; i <= 8;i++ )
            {
                if (d_Display_c[i] != "")
                {
                    strB = strB + d_Display_c[i] + "番、";
                }
            }
            // The waiting list is read out only when there is a current number and at least one
            // waiting entry in slots 1 to 8. Each entry ends in "番、".
            if (strB == "" || d_Display_c[0] == "")
            {
                strA = " ";
            }
            else
            {
                strA = bouYoTXT2.Replace("&A", strB);
            }
                
            yomi01 = yomi01 + strA;

            // A single space stands in for empty text, because Clipboard.SetText throws on an
            // empty string.
            if (yomi01 == "")
            {
                yomi01 = " ";
            }
            // yomi02 is the same text with one trailing space, so the two copy buttons hold
            // different strings.
            yomi02 = yomi01 + " ";
        }

        //スマホの番号案内テキストをコピーする
        private void button1017_Click(object sender, EventArgs e)
        {
            yomiageTEXT();
            // The two copy buttons swap places on each click, so the one just used is covered by
            // the other.
            Clipboard.SetText(yomi01);
            button1018.BringToFront();
        }

        //スマホの読み上げテキストをコピーする
        private void button1018_Click(object sender, EventArgs e)
        {
            yomiageTEXT();
            Clipboard.SetText(yomi02);
            button1017.BringToFront();
        }
        #endregion

        #region 表示用メモ下記

        private void button1015_Click(object sender, EventArgs e)
        {
            // インスタンスを生成
            if (fm1 == null || fm1.IsDisposed)
            {
                fm1 = new KenKenTyuPLUS260E4.FormMemo1();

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

                // The window always opens with the stored text first. If the previous session
                // saved the memo as "closed", the text is then cleared, so a memo closed at exit
                // starts empty.
                if (mText[1] == "closed")
                {
                    fm1.textBox1.Text = "";
                }
                // After the first open, mText and mdata are reset to the closed defaults. A later
                // reopen in the same session, after the user closes the window, starts from the
                // default position, colours and font.
                mText[1] = "closed";

                mdata[1] = 460;
                mdata[2] = 0;
                mdata[3] = 300;
                mdata[4] = 120;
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

        private void button1016_Click(object sender, EventArgs e)
        {

            // インスタンスを生成
            if (fm2 == null || fm2.IsDisposed)
            {
                fm2 = new KenKenTyuPLUS260E4.FormMemo2();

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
                mdata[14] = 120;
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
        #endregion

        #region スマホ表示制御       
        private void label12_TextChanged(object sender, EventArgs e)
        {
            // The label's own text is replaced by the status wording. Setting label12.Text to the
            // number from mot_Comb10 raises this handler again, and it then shows the readable
            // status.
            if (mot_Comb10 == 0)
            {
                label12.Text = "スマホで確認： 無効";
            }
            else
            {
                label12.Text = "スマホで確認： 有効";
            }
        }
        #endregion

        #region config情報の更新を記載する

        private void dataSet_and_wight()
        {
            //メイン画面のスクリーンサイズを取得
            Screen Scr1 = Screen.FromControl(this);
            int nMainScrnX = Scr1.Bounds.Width;
            int nMainScrnY = Scr1.Bounds.Height;

            //画面外の対策
            int n3 = nMainScrnX - 100;
            int n4 = nMainScrnY - 30;

            //メモフォーム表示の場合
            if (fm1 != null && !fm1.IsDisposed)
            {
                string sss1 = fm1.Location.X.ToString();
                string sss2 = fm1.Location.Y.ToString();
                string sss3 = fm1.Width.ToString();
                string sss4 = fm1.Height.ToString();

                //画面外の対策
                if (int.Parse(sss1) < 0)
                {
                    // The clamped values are padded to five characters, the same width that the
                    // fixed-width PosX/PosY/Widt/Heig fields use in the config line.
                    sss1 = "0    ";
                }
                if (int.Parse(sss1) > n3)
                {
                    sss1 = n3.ToString().PadRight(5, ' ');
                }
                if (int.Parse(sss2) < 0)
                {
                    sss2 = "0    ";
                }
                if (int.Parse(sss2) > n4)
                {
                    sss2 = n4.ToString().PadRight(5, ' ');
                }

                // Width and height are clamped to the room left between the clamped position and
                // the screen edge. Example: screen 1366 wide, X=1200, width 300 gives n5=166, so
                // the saved width becomes 166.
                int n5 = nMainScrnX - int.Parse(sss1);
                int n6 = nMainScrnY - int.Parse(sss2);
                if (n5 < int.Parse(sss3))
                {
                    sss3 = n5.ToString().PadRight(5, ' ');
                }
                if (n6 < int.Parse(sss4))
                {
                    sss4 = n6.ToString().PadRight(5, ' ');
                }

                Color cl1 = fm1.textBox1.BackColor;
                byte clR = cl1.R;
                byte clG = cl1.G;
                byte clB = cl1.B;
                string sR1 = clR.ToString();
                string sG1 = clG.ToString();
                string sB1 = clB.ToString();

                Color cl2 = fm1.textBox1.ForeColor;
                byte clR2 = cl2.R;
                byte clG2 = cl2.G;
                byte clB2 = cl2.B;
                string sR2 = clR2.ToString();
                string sG2 = clG2.ToString();
                string sB2 = clB2.ToString();

                float q1 = fm1.textBox1.Font.Size;
                string ss5 = q1.ToString("F2");
                string sfName = fm1.textBox1.Font.Name;
                string sss6 = fm1.textBox1.Text;
                // Line breaks are stored as "$|" because each config entry must stay on one line
                // of the file written by WriteAllLines.
                sss6 = sss6.Replace(Environment.NewLine, "$|");

                // The field order and padded widths (5 for position and size, 3 for colour
                // channels, 6 for font size) form the layout of the config line. Keep them in step
                // with the default "closed" line below and with the code that reads the line back.
                main_line[28] = "Memo1_Conf:opened*" +
                                "PosX:" + sss1.PadRight(5, ' ') + "*" +
                                "PosY:" + sss2.PadRight(5, ' ') + "*" +
                                "Widt:" + sss3.PadRight(5, ' ') + "*" +
                                "Heig:" + sss4.PadRight(5, ' ') + "*" +
                                "tBcR:" + sR1.PadRight(3, ' ') + "*" +
                                "tBcG:" + sG1.PadRight(3, ' ') + "*" +
                                "tBcB:" + sB1.PadRight(3, ' ') + "*" +
                                "tFcR:" + sR2.PadRight(3, ' ') + "*" +
                                "tFcG:" + sG2.PadRight(3, ' ') + "*" +
                                "tFcB:" + sB2.PadRight(3, ' ') + "*" +
                                "Size:" + ss5.PadRight(6, ' ') + "*" +
                                "Name:" + sfName;

                main_line[29] = "Memo1_Text:" + sss6;
                // The memo window is closed here so that the values just saved are the ones it had
                // at this moment.
                fm1.Close();
                fm1.Dispose();
            }

            //メモフォームが表示されていない場合
            else
            {
                // This default line must keep the same layout as the "opened" line, and the same
                // values as the defaults that button1015_Click writes back into mdata.
                main_line[28] = "Memo1_Conf:closed*PosX:460  *PosY:0    *Widt:300  *Heig:120  *tBcR:255*tBcG:255*tBcB:128*tFcR:0  *tFcG:0  *tFcB:0  *Size:16.00 *Name:Yu Gothic UI";
                main_line[29] = "Memo1_Text:";
            }

            if (fm2 != null && !fm2.IsDisposed)
            {
                string ss7 = fm2.Location.X.ToString();
                string ss8 = fm2.Location.Y.ToString();
                string ss9 = fm2.Width.ToString();
                string ss10 = fm2.Height.ToString();

                //画面外の対策
                if (int.Parse(ss7) < 0)
                {
                    ss7 = "0    ";
                }
                if (int.Parse(ss7) > n3)
                {
                    ss7 = n3.ToString().PadRight(5, ' ');
                }
                if (int.Parse(ss8) < 0)
                {
                    ss8 = "0    ";
                }
                if (int.Parse(ss8) > n4)
                {
                    ss8 = n4.ToString().PadRight(5, ' ');
                }

                int n5 = nMainScrnX - int.Parse(ss7);
                int n6 = nMainScrnY - int.Parse(ss8);
                if (n5 < int.Parse(ss9))
                {
                    ss9 = n5.ToString().PadRight(5, ' ');
                }
                if (n6 < int.Parse(ss10))
                {
                    ss10 = n6.ToString().PadRight(5, ' ');
                }

                Color cl1 = fm2.textBox1.BackColor;
                byte clR = cl1.R;
                byte clG = cl1.G;
                byte clB = cl1.B;
                string sR1 = clR.ToString();
                string sG1 = clG.ToString();
                string sB1 = clB.ToString();

                Color cl2 = fm2.textBox1.ForeColor;
                byte clR2 = cl2.R;
                byte clG2 = cl2.G;
                byte clB2 = cl2.B;
                string sR2 = clR2.ToString();
                string sG2 = clG2.ToString();
                string sB2 = clB2.ToString();

                float q1 = fm2.textBox1.Font.Size;
                string ss11 = q1.ToString("F2");
                string fName2 = fm2.textBox1.Font.Name;
                string ss12 = fm2.textBox1.Text;
                ss12 = ss12.Replace(Environment.NewLine, "$|");

                main_line[30] = "Memo2_Conf:opened*" +
                                "PosX:" + ss7.PadRight(5, ' ') + "*" +
                                "PosY:" + ss8.PadRight(5, ' ') + "*" +
                                "Widt:" + ss9.PadRight(5, ' ') + "*" +
                                "Heig:" + ss10.PadRight(5, ' ') + "*" +
                                "tBcR:" + sR1.PadRight(3, ' ') + "*" +
                                "tBcG:" + sG1.PadRight(3, ' ') + "*" +
                                "tBcB:" + sB1.PadRight(3, ' ') + "*" +
                                "tFcR:" + sR2.PadRight(3, ' ') + "*" +
                                "tFcG:" + sG2.PadRight(3, ' ') + "*" +
                                "tFcB:" + sB2.PadRight(3, ' ') + "*" +
                                "Size:" + ss11.PadRight(6, ' ') + "*" +
                                "Name:" + fName2;

                main_line[31] = "Memo2_Text:" + ss12;
                fm2.Close();
                fm2.Dispose();
            }

            //メモフォームが表示されていない場合
            else
            {
                main_line[30] = "Memo2_Conf:closed*PosX:800  *PosY:0    *Widt:300  *Heig:120  *tBcR:255*tBcG:192*tBcB:255*tFcR:0  *tFcG:0  *tFcB:0  *Size:16.00 *Name:Yu Gothic UI";
                main_line[31] = "Memo2_Text:";
            }

            string myPP = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string configpath = Path.Combine(myPP, "configPLUS260S.ini");

            // Only main_line[1] to [38] are written, one per line. Index 0 is left out, so a new
            // config entry needs both a slot in main_line and an entry in this array.
            string[] strs = new string[] { main_line[1], main_line[2], main_line[3],
                                           main_line[4], main_line[5], main_line[6],
                                           main_line[7], main_line[8], main_line[9],
                                           main_line[10], main_line[11], main_line[12],
                                           main_line[13], main_line[14], main_line[15],
                                           main_line[16], main_line[17], main_line[18],
                                           main_line[19], main_line[20], main_line[21],
                                           main_line[22], main_line[23], main_line[24],
                                           main_line[25], main_line[26], main_line[27],
                                           main_line[28], main_line[29], main_line[30],
                                           main_line[31], main_line[32],main_line[33],
                                           main_line[34], main_line[35], main_line[36],
                                           main_line[37], main_line[38] };

            System.IO.File.WriteAllLines(configpath, strs, Encoding.UTF8);
        }
        #endregion

        #region 呼出しボタン：入力数値の表示・点滅・音声

        private void button1001_Click(object sender, EventArgs e)
        {

            int n1 = 0;
            int n2 = 0;
            // Bucket numbers 1 to 1000 are summed by state. Example: 3 and 5 called (state 2)
            // gives n2=8. If nothing is called and the sum of finished numbers (state 1) equals
            // the last stored total, nothing changed, so diff is cleared and no sound or blink
            // runs.
            for (int i = 1; i <= 1000; i++)
            {
                //診断済
                if (bTN[i] == 1)
                {
                    n1 = n1 + i;
                }
                //呼出し済
                else if (bTN[i] == 2)
                {
                    n2 = n2 + i;
                }
            }
            if (n1 == G_Plus_S && n2 == 0)
            {
                diff = 0;
            }
            // G_Plus_S stores this click's total for the next comparison. It is set before
            // decision_btn_Flag, which runs after it.
            G_Plus_S = n1 + n2;

            decision_btn_Flag();
            enter_blink_off();
            koushinTIME();
            d_set_max();
            d_set_wait();
            wait_No9();

            if (diff == 1)//呼出し時に計数と呼出し番号が相違する場合
            {
                timer3.Start();
                PlaySound();
                timer2.Enabled = true;
                // The blink counter is twice NumBlink, one tick to switch on and one to switch
                // off. Example: NumBlink 3 gives 6 ticks.
                BLKcounter = NumBlink * 2;
            }

            operat_moji();
            // diff is reset after each call, so sound and blink fire only for the click that set
            // it.
            diff = 0;
        }
        #endregion

        #region 時間の記載

        private void button1003_Click(object sender, System.EventArgs e)
        {
            WaitingTimeBoard form = new WaitingTimeBoard();
            form.strParam = button1003.Text;
            form.ShowDialog(this);
            button1003.Text = form.strParam;
            if (resolution == 0)
            {
                formDSP.textBox19.Text = form.strParam;
            }
            else
            {
                formDSP1280.textBox19.Text = form.strParam;
            }
            form.Dispose();
            // The placeholder text "待ち時間" means no waiting time is set. Which button goes to the
            // back depends on it, so the matching button stays in front.
            if (button1003.Text == "待ち時間")
            {
                button1003.SendToBack();
            }
            else
            {
                button1023.SendToBack();
            }

            timer3.Start();
        }

        private void button1023_Click(object sender, EventArgs e)
        {
            WaitingTimeBoard form = new WaitingTimeBoard();
            form.strParam = button1003.Text;
            form.ShowDialog(this);
            button1003.Text = form.strParam;
            button1023.SendToBack();
            if (resolution == 0)
            {
                formDSP.textBox19.Text = form.strParam;
            }
            else
            {
                formDSP1280.textBox19.Text = form.strParam;
            }
            form.Dispose();
            if (button1003.Text == "待ち時間")
            {
                button1003.SendToBack();
            }
            else
            {
                button1023.SendToBack();
            }

            timer3.Start();
        }
        #endregion

        #region 音声ガイダンス
        private void button1004_Click(object sender, System.EventArgs e)
        {
            PlaySound();
        }
        #endregion

        #region 設定ボタン

        private void button1005_Click(object sender, System.EventArgs e)
        {
            ConfigBoard form = new ConfigBoard();
            form.ShowDialog(this);
            form.Dispose();

            //config情報の読み込み
            main_textRead();
            main_readdataSet();

            // A change of mot_Comb3 in the settings runs Batch_finished, just as the bulk clear
            // does.
            if (mot_Comb3 != befor_mot3)
            {
                Batch_finished();
            }
            
            formDSP.textBox81.Text = Form_Color;
            formDSP1280.textBox81.Text = Form_Color;

            //ソフト終了の判断
            resultExit = main_subline[1].Substring(0, 2) + "+" + main_subline[15].Substring(0, 1) + "+" + main_subline[16].Substring(0, 1) + "+" + main_subline[17].Substring(0, 3) +
                         "+" + main_subline[18].Substring(0, 3) + "+" + main_subline[19].Substring(0, 1) + "+" + main_subline[21].Substring(0, 1) + "+" + main_subline[34].Substring(0, 1);

            resolution = origi_reso;
            
            // When iCount is 1, phone checking is forced off whatever the config says.
            // Exit_process skips the upload on that same condition.
            if (iCount == 1)
            {
                mot_Comb10 = 0;
            }


            //以下config情報の反映
            //DSP制御2
            timer3.Interval = ss_timing;
            webView2_set();
            koushinTIME();
            subDSP_moji();
            operat_moji();
            timer3.Start();//操作盤からサブ画面への情報伝達
            yomiageTEXT();//スマホ
            
            Mask_the_picture();

            label12.Text = mot_Comb10.ToString();
            label13.Text = "点滅回数： " + NumBlink.ToString();

            if(resultExit != reStart_value)
            {
                KenKenTyuPLUS260G.ConfirmExit frm = new KenKenTyuPLUS260G.ConfirmExit();
                frm.button3.BackColor = Color.LightCoral;
                frm.textBox1.BackColor = Color.MistyRose;
                frm.textBox1.TextAlign = HorizontalAlignment.Left;
                frm.textBox1.Text = "今すぐソフトを終了しますか？　" +
                                    "（反映にソフトの終了が必要な項目が含まれています）　　";

                frm.ShowDialog(this);
                switch (frm.DialogResult)
                {
                    case DialogResult.OK:
                        frm.Dispose();
                        // The config is read again before saving, so that dataSet_and_wight writes
                        // the settings just changed along with the memo window state.
                        main_textRead();
                        dataSet_and_wight();
                        Exit_process();
                        break;

                    case DialogResult.Cancel:
                        frm.Dispose();
                        break;
                }
                Button1001.Focus();
            }

        }
        #endregion

        #region 一括クリアボタン

        private void button1019_Click(object sender, EventArgs e)
        {
            KenKenTyuPLUS260G.ConfirmExit frm = new KenKenTyuPLUS260G.ConfirmExit();
            frm.button3.BackColor = Color.DarkSeaGreen;
            frm.textBox1.BackColor = Color.PaleGoldenrod;
            frm.textBox1.TextAlign = HorizontalAlignment.Left;
            frm.textBox1.Text = "一括クリアし結果は患者用モニターに反映します。よろしいですか？";

            frm.ShowDialog(this);
            switch (frm.DialogResult)
            {
                case DialogResult.OK:
                    frm.Dispose();

                    // mot_Comb3 is set to 0 before Batch_finished, and diff is cleared, so the
                    // simulated clicks below reset every slot without starting sound or blink.
                    mot_Comb3 = 0;
                    Batch_finished();
                    diff = 0;
                    // Each slot button is clicked in turn to clear it through its own handler. The
                    // display and the phone text are refreshed only once, after all of them.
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
                    //DSP制御2
                    timer3.Start();//操作盤からサブ画面への情報伝達
                    yomiageTEXT();//スマホ
                    break;

                case DialogResult.Cancel:
                    frm.Dispose();
                    break;
            }
        }
        #endregion

        #region 終了ボタン
        private void button1006_Click(object sender, EventArgs e)
        {
            KenKenTyuPLUS260G.ConfirmExit frm = new KenKenTyuPLUS260G.ConfirmExit();
            frm.button3.BackColor = Color.CadetBlue;
            frm.textBox1.BackColor = Color.LightBlue;
            frm.textBox1.TextAlign = HorizontalAlignment.Center;
            frm.textBox1.Text = "終了しますか？";

            frm.ShowDialog(this);
            switch (frm.DialogResult)
            {
                case DialogResult.OK:
                    frm.Dispose();
                    main_textRead();
                    dataSet_and_wight();
                    Exit_process();
                    break;

                case DialogResult.Cancel:
                    frm.Dispose();
                    break;
            }
        }

        private void Exit_process()
        {
            //スマホで確認する
            if (mot_Comb10 == 1 && iCount != 1)
            {
                string myPP = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                string im_path1 = Path.Combine(myPP, "direction_board.jpg");
                string up_path2 = Path.Combine(up_path, "番号案内.jpg");
                // On exit the shared image is overwritten with the direction_board.jpg from the
                // application folder, so phones no longer show a stale queue. A failure shows a
                // message, and the form still closes.
                try { System.IO.File.Copy(im_path1, up_path2, true); }
                catch (Exception)
                {
                    Button1001.Focus();
                    KenKenTyuPLUS260G11.CheckMessage mb = new KenKenTyuPLUS260G11.CheckMessage();

                    mb.textBox1.Text = "スマホで確認用の画像（番号案内.jpg）を保存できません。" + Environment.NewLine +
                                               "設定でOneDrive内のフォルダーを指定しているか確認し、direction_board.jpgがKenKenTyuPLUS260M.exeと同じ場所にあるかも確認してください。" + Environment.NewLine +
                                               "また保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                    mb.ShowDialog(this);
                }
            }
            Close();
        }
        #endregion

        #region System.ComponentModel.IContainer
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
