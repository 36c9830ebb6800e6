using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using TalnoNia;

namespace KenKenTyuPLUS260E
{
    public partial class OBoard1366B1S3 : Form
    {
        /// <summary>
        /// Saves both memo windows' state into main_line[28..31], closing and disposing any memo
        /// that is still open, then writes main_line[1..38] to configPLUS260S.ini beside the
        /// executable. Index 0 is never written.
        /// </summary>
        private void dataSet_and_wight()
        {
            //画面保存
            Screen currentScreen = Screen.FromControl(this);
            int screenWidth = currentScreen.Bounds.Width;
            int screenHeight = currentScreen.Bounds.Height;

            // The saved position is clamped so at least 100 px of width and 30 px of height stay
            // on this screen. On a 1366x768 screen X is capped at 1266 and Y at 738.
            int maxPositionX = screenWidth - 100;
            int maxPositionY = screenHeight - 30;
            if (fm1 != null && !fm1.IsDisposed)
            {
                string positionX = fm1.Location.X.ToString();
                string positionY = fm1.Location.Y.ToString();
                string width = fm1.Width.ToString();
                string height = fm1.Height.ToString();

                // Clamped values are already padded to 5 characters. The PadRight(5) in the config
                // line then has no effect, so every field keeps a fixed width.
                if (int.Parse(positionX) < 0)
                    positionX = "0    ";
                if (int.Parse(positionX) > maxPositionX)
                    positionX = maxPositionX.ToString().PadRight(5, ' ');

                if (int.Parse(positionY) < 0)
                    positionY = "0    ";
                if (int.Parse(positionY) > maxPositionY)
                    positionY = maxPositionY.ToString().PadRight(5, ' ');
                // Width and height are measured after the clamp, so the saved window never reaches
                // past the screen edge. At X=1266 on a 1366 screen, a 300 px memo is saved as 100
                // px wide.
                int remainingWidth = screenWidth - int.Parse(positionX);
                int remainingHeight = screenHeight - int.Parse(positionY);

                if (remainingWidth < int.Parse(width))
                    width = remainingWidth.ToString().PadRight(5, ' ');

                if (remainingHeight < int.Parse(height))
                    height = remainingHeight.ToString().PadRight(5, ' ');
                Color backColor = fm1.textBox1.BackColor;
                byte backcolorR = backColor.R;
                byte backcolorG = backColor.G;
                byte backcolorB = backColor.B;
                string backR = backcolorR.ToString();
                string backG = backcolorG.ToString();
                string backB = backcolorB.ToString();
                Color forColor = fm1.textBox1.ForeColor;
                byte forcolorR = forColor.R;
                byte forcolorG = forColor.G;
                byte forcolorB = forColor.B;
                string forR = forcolorR.ToString();
                string forG = forcolorG.ToString();
                string forB = forcolorB.ToString();

                float fontsize = fm1.textBox1.Font.Size;
                string fSize = fontsize.ToString("F2");
                string fName = fm1.textBox1.Font.Name;
                string memoText1= fm1.textBox1.Text;
                // The file stores one record per line, so line breaks inside the memo become "$|".
                // Text loses its line breaks if it is read back without turning "$|" into a line
                // break again.
                memoText1 = memoText1.Replace("\r\n", "$|"); // 改行を「$|」に置き換えて１行で

                // Each field has a fixed tag and padded width: position and size 5, colour
                // channels 3, font size 6. Font size is written as "F2", e.g. 16 becomes "16.00 ".
                // The font name is last and unpadded, so it may hold any length.
                main_line[28] = "Memo1_Conf:opened*PosX:" + positionX.PadRight(5, ' ') + "*PosY:" + positionY.PadRight(5, ' ') + "*Widt:" + width.PadRight(5, ' ') + "*Heig:" + height.PadRight(5, ' ') + "*tBcR:" + backR.PadRight(3, ' ') + "*tBcG:" + backG.PadRight(3, ' ') + "*tBcB:" + backB.PadRight(3, ' ') + "*tFcR:" + forR.PadRight(3, ' ') + "*tFcG:" + forG.PadRight(3, ' ') + "*tFcB:" + forB.PadRight(3, ' ') + "*Size:" + fSize.PadRight(6, ' ') + "*Name:" + fName;
                main_line[29] = "Memo1_Text:" + memoText1;
                fm1.Close();
                fm1.Dispose();
            }
            else
            {
                // A memo that is closed or disposed gets fixed default settings and empty text, so
                // its own last position and colours are not kept.
                main_line[28] = "Memo1_Conf:closed*PosX:460  *PosY:0    *Widt:300  *Heig:120  *tBcR:255*tBcG:255*tBcB:128*tFcR:0  *tFcG:0  *tFcB:0  *Size:16.00 *Name:Yu Gothic UI";
                main_line[29] = "Memo1_Text:";
            }

            if (fm2 != null && !fm2.IsDisposed)
            {
                string positionX = fm2.Location.X.ToString();
                string positionY = fm2.Location.Y.ToString();
                string width = fm2.Width.ToString();
                string height = fm2.Height.ToString();

                if (int.Parse(positionX) < 0)
                    positionX = "0    ";
                if (int.Parse(positionX) > maxPositionX)
                    positionX = maxPositionX.ToString().PadRight(5, ' ');

                if (int.Parse(positionY) < 0)
                    positionY = "0    ";
                if (int.Parse(positionY) > maxPositionY)
                    positionY = maxPositionY.ToString().PadRight(5, ' ');
                int remainingWidth = screenWidth - int.Parse(positionX);
                int remainingHeight = screenHeight - int.Parse(positionY);

                if (remainingWidth < int.Parse(width))
                    width = remainingWidth.ToString().PadRight(5, ' ');

                if (remainingHeight < int.Parse(height))
                    height = remainingHeight.ToString().PadRight(5, ' ');

                Color backColor = fm2.textBox1.BackColor;
                byte backcolorR = backColor.R;
                byte backcolorG = backColor.G;
                byte backcolorB = backColor.B;
                string backR = backcolorR.ToString();
                string backG = backcolorG.ToString();
                string backB = backcolorB.ToString();
                Color forColor = fm2.textBox1.ForeColor;
                byte forcolorR = forColor.R;
                byte forcolorG = forColor.G;
                byte forcolorB = forColor.B;
                string forR = forcolorR.ToString();
                string forG = forcolorG.ToString();
                string forB = forcolorB.ToString();

                float fontsize = fm2.textBox1.Font.Size;
                string fSize = fontsize.ToString("F2");
                string fName = fm2.textBox1.Font.Name;
                string memoText2 = fm2.textBox1.Text;
                memoText2 = memoText2.Replace("\r\n", "$|"); // 改行を「$|」に置き換えて１行で
                main_line[30] = "Memo2_Conf:opened*PosX:" + positionX.PadRight(5, ' ') + "*PosY:" + positionY.PadRight(5, ' ') + "*Widt:" + width.PadRight(5, ' ') + "*Heig:" + height.PadRight(5, ' ') + "*tBcR:" + backR.PadRight(3, ' ') + "*tBcG:" + backG.PadRight(3, ' ') + "*tBcB:" + backB.PadRight(3, ' ') + "*tFcR:" + forR.PadRight(3, ' ') + "*tFcG:" + forG.PadRight(3, ' ') + "*tFcB:" + forB.PadRight(3, ' ') + "*Size:" + fSize.PadRight(6, ' ') + "*Name:" + fName;
                main_line[31] = "Memo2_Text:" + memoText2;
                fm2.Close();
                fm2.Dispose();
            }
            else
            {
                main_line[30] = "Memo2_Conf:closed*PosX:800  *PosY:0    *Widt:300  *Heig:120  *tBcR:255*tBcG:192*tBcB:255*tFcR:0  *tFcG:0  *tFcB:0  *Size:16.00 *Name:Yu Gothic UI";
                main_line[31] = "Memo2_Text:";
            }

            // DLLフォルダ
            string dllFolder = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            // This array lists main_line[1] through main_line[38] one by one. A new line must be
            // added here too, or it is never saved.
            string ran_path = Path.Combine(dllFolder, @"configPLUS260S.ini");

            string[] viewoneline03 = {
            main_line[1],main_line[2],main_line[3],main_line[4],main_line[5],main_line[6],main_line[7],main_line[8],main_line[9],main_line[10],
            main_line[11],main_line[12],main_line[13],main_line[14],main_line[15],main_line[16],main_line[17],main_line[18],main_line[19],main_line[20],
            main_line[21],main_line[22],main_line[23],main_line[24],main_line[25],main_line[26],main_line[27],main_line[28],main_line[29],main_line[30],
            main_line[31],main_line[32],main_line[33],main_line[34],main_line[35],main_line[36],main_line[37],main_line[38]
            };
            // This overwrites the whole file each time, so every line must already hold its
            // current value.
            File.WriteAllLines(ran_path, viewoneline03, System.Text.Encoding.UTF8);

        }

        /// <summary>
        /// Builds the read-aloud text. yomi01 holds the first called number through bouYoTXT1, then
        /// the rest (slots 1..3) through bouYoTXT2. yomi02 is the same text plus a trailing space.
        /// </summary>
        private void yomiageTEXT()
        {
            //一番目の処理

            string resMstopW = d_Display_c[0] + "番";
            string res0 = bouYoTXT1.Replace("&A", resMstopW);
            // With no first number, the first part is a single space. The rest are dropped as
            // well.
            if (d_Display_c[0] == "")
                res0 = " ";
        
            //二番目以降の処理
            string itiirestring = "";

            for (int i = 1; i <= 3; i++)
            {
                if (d_Display_c[i] != "")
                    itiirestring = itiirestring + d_Display_c[i] +"番、";
            }

            //読み上げ文字の構成
            string ans1;
            // If slots 1..3 are all empty, or slot 0 is empty, the second part is a single space,
            // so yomi01 always ends with a non-empty part.
            if (itiirestring == "" || d_Display_c[0] == "")
                ans1 = " ";
            else
                ans1 = bouYoTXT2.Replace("&A", itiirestring);

            yomi01 = res0 + ans1;
            if (yomi01 == "")
                yomi01 = " ";
            // yomi02 always differs from yomi01 by one trailing space. Alternating between them
            // through the two buttons puts a different string on the clipboard each time.
            yomi02 = yomi01 + " ";
        }

        private void button1017_Click(object sender, EventArgs e)
        {
            yomiageTEXT();
            Clipboard.SetText(yomi01); // クリップボードにコピー
            // The two copy buttons swap places, so each press copies the other variant.
            button1018.BringToFront();

        }

        private void button1018_Click(object sender, EventArgs e)
        {
            yomiageTEXT();
            Clipboard.SetText(yomi02); // クリップボードにコピー
            button1017.BringToFront();
        }
        /// <summary>
        /// Sums the indexes of every number in state 1 and in state 2 to tell whether anything
        /// changed since the last press. If the state-1 sum equals the saved total and nothing is
        /// in state 2, the press does not count as a new call.
        /// </summary>
        private void Button1001_Click(object sender, EventArgs e)
        {
            int diffLn = 0; int diffLh = 0;
            for (int i = 1; i <= 1000; i++)
            {
                if (bTN[i] == 1)
                { diffLn += i; }
                else
                if (bTN[i] == 2)
                { diffLh += i; }
            }
            if (diffLn == G_Plus_S && diffLh == 0)
            {
                diff = 0;
            }
            // The next press compares against this combined total.
            G_Plus_S = diffLn + diffLh;
  
            decision_btn_Flag();  // 決定ボタンからの信号をOに　H=0 H1=0
            enter_blink_off();    // 決定ボタン点滅off
            koushinTIME();
            d_set_max();   //d表示をここに移動
            d_set_wait();
            wait_No9();   //待ち人数と番号対応　配列No8 1000まで
            // Sound and blinking start only for a new call. BLKcounter is twice NumBlink, e.g. 3
            // blinks gives 6 timer ticks.
            if (diff == 1)  //diff==1は新たな呼び出し
            {
                timer3.Start();
                PlaySound();
                timer2.Enabled = true;
                BLKcounter =  NumBlink *2;
            }
            operat_moji();  //操作説明欄文字
            // diff is reset so a later press without changes does not ring again.
            diff = 0;
        }

        private void button1003_Click(object sender, EventArgs e)
        {
            TalnoNia.WaitingTimeBoard waitT = new TalnoNia.WaitingTimeBoard();
            waitT.strParam = button1003.Text;//書き込み
            waitT.ShowDialog(this);
            button1003.Text = waitT.strParam;//読み込み
            // The waiting time goes to whichever display form matches the current resolution,
            // formDSP or formDSP1280.
            if (resolution == 0)
                formDSP.textBox19.Text = waitT.strParam;
            else
                formDSP1280.textBox19.Text = waitT.strParam;
            waitT.Dispose(); 
            // When the text is still the default "待ち時間", button1003 goes behind button1023.
            // Otherwise button1023 goes behind.
            if (button1003.Text == "待ち時間")
                button1003.SendToBack();
            else
                button1023.SendToBack();
            timer3.Start();

        }

        private void button1023_Click(object sender, EventArgs e)
        {
            TalnoNia.WaitingTimeBoard waitT = new TalnoNia.WaitingTimeBoard();
            waitT.strParam = button1003.Text;//書き込み
            waitT.ShowDialog(this);
            button1003.Text = waitT.strParam;//読み込み
            button1023.SendToBack();
            if (resolution == 0)
                formDSP.textBox19.Text = waitT.strParam;
            else
                formDSP1280.textBox19.Text = waitT.strParam;
            waitT.Dispose(); 
            if (button1003.Text == "待ち時間")
                button1003.SendToBack();
            else
                button1023.SendToBack();
            timer3.Start();
        }

        private void button1004_Click(object sender, EventArgs e)
        {
            PlaySound();
        }


        private void button1005_Click(object sender, EventArgs e)
        {
            TalnoNia.ConfigBoard sched = new TalnoNia.ConfigBoard();
            sched.ShowDialog(this);
            sched.Dispose();
            // Settings are read again after the dialog closes, so every value below comes from the
            // saved file, not from the previous session.
            main_textRead(); main_readdataSet();
            if (mot_Comb3 != befor_mot3)
            {
                Batch_finished();
            }
            formDSP.textBox81.Text = Form_Color;
            formDSP1280.textBox81.Text = Form_Color;
            // 起動時基本値と終了時の基本値とを比較
            resultExit = main_subline[1].Substring(0, 2) + "+" 
                + main_subline[15].Substring(0, 1) + "+"
                + main_subline[16].Substring(0, 1) + "+" 
                + main_subline[17].Substring(0, 3) + "+" 
                + main_subline[18].Substring(0, 3) + "+" 
                + main_subline[19].Substring(0, 1) + "+" 
                + main_subline[21].Substring(0, 1) +"+"
                + main_subline[34].Substring(0, 1) ;

            resolution = origi_reso;
            if (iCount == 1)
                mot_Comb10 = 0;  //形式らしさ使用away
            timer3.Interval = ss_timing;

            koushinTIME();
            subDSP_moji();
            operat_moji();
            timer3.Start();
            yomiageTEXT();
            Mask_the_picture();

            label10.Text = mot_Comb10.ToString();
            label11.Text = "点滅回数： " + NumBlink.ToString();
            // If the key differs from the value at startup, some changed setting only takes effect
            // after a restart, so the user is offered to exit now.
            if (resultExit != reStart_value)
            {
                KenKenTyuPLUS260G.ConfirmExit  rExit = new KenKenTyuPLUS260G.ConfirmExit();
                rExit.button3.BackColor = System.Drawing.Color.LightCoral;  
                rExit.textBox1.BackColor = System.Drawing.Color.MistyRose;  
                rExit.textBox1.TextAlign = HorizontalAlignment.Left;
                rExit.textBox1.Text = "今すぐソフトを終了しますか？　（反映にソフトの終了が必要な項目が含まれています）　　";
                rExit.ShowDialog(this);
                switch (rExit.DialogResult)
                {
                    case DialogResult.OK:
                        rExit.Dispose();
                        main_textRead();
                        // main_textRead runs before the memo state is saved, so the other lines
                        // written to the file are the ones just loaded.
                        dataSet_and_wight();
                        Exit_process();
                        break;
                    case DialogResult.Cancel:
                        rExit.Dispose();
                        break;
                }
                Button1001.Focus();
            }
        }

        ///   「一括クリア」ボタン処理           
        private void button1019_Click(object sender, EventArgs e)
        {

            KenKenTyuPLUS260G.ConfirmExit baKa = new KenKenTyuPLUS260G.ConfirmExit();
            baKa.button3.BackColor = System.Drawing.Color.DarkSeaGreen;
            baKa.textBox1.BackColor = System.Drawing.Color.PaleGoldenrod;
            baKa.textBox1.TextAlign = HorizontalAlignment.Left;
            baKa.textBox1.Text = "一括クリアし結果は患者用モニターに反映します。よろしいですか？";
            baKa.ShowDialog(this);
            switch (baKa.DialogResult)
            {
                case DialogResult.OK:
                    baKa.Dispose(); 
                    // mot_Comb3 and diff are set to 0 before the clicks, so the clicks below clear
                    // the numbers without starting sound or blinking.
                    mot_Comb3 = 0; Batch_finished(); diff = 0;
                    // The button clicks run in order, and their results go to the patient monitor.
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
                    operat_moji();timer3.Start();
                    yomiageTEXT();
                    break;
                    case DialogResult.Cancel:
                    baKa.Dispose();
                    break;
            }
        }


        private void button1006_Click(object sender, EventArgs e)
        {
            KenKenTyuPLUS260G.ConfirmExit exitF2 = new KenKenTyuPLUS260G.ConfirmExit();
            exitF2.button3.BackColor = System.Drawing.Color.CadetBlue;
            exitF2.textBox1.BackColor = System.Drawing.Color.LightBlue;
            exitF2.textBox1.TextAlign = HorizontalAlignment.Center;
            exitF2.textBox1.Text = "終了しますか？";
            exitF2.ShowDialog(this);
            switch (exitF2.DialogResult)
            {
                case DialogResult.OK:
                    exitF2.Dispose();
                    main_textRead();
                    dataSet_and_wight();
                    Exit_process();

                    break;
                case DialogResult.Cancel:
                    exitF2.Dispose();
                    break;
            }
        }

        //終了前の処理
        private void Exit_process()
        {
            // The phone guidance image is copied only when mot_Comb10 is 1 and iCount is not 1. An
            // existing file at the destination is overwritten.
            if (mot_Comb10 == 1 && iCount != 1)
            {
                string dllFolder = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

                //  direction_board.jpgの指定
                string sourceImagePath = Path.Combine(dllFolder, @"direction_board.jpg");
                // 保存先のファイルパス
                string up_board = Path.Combine(up_path, @"番号案内.jpg");
                // jpg画像を保存
                try
                {
                    File.Copy(sourceImagePath, up_board, true); // スマホ用画像保存
                }
                catch (Exception)  //まず起こらない
                {
                    // If the copy fails, the message is shown and the form still closes.
                    Button1001.Focus();
                    KenKenTyuPLUS260G11.CheckMessage cMess = new KenKenTyuPLUS260G11.CheckMessage();
                    cMess.textBox1.Text = "スマホで確認用の画像（番号案内.jpg）を保存できません。" + Environment.NewLine + "設定でOneDrive内のフォルダーを指定しているか確認し、direction_board.jpgがKenKenTyuPLUS260M.exeと同じ場所にあるかも確認してください。" + Environment.NewLine + "また保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                    cMess.ShowDialog(this);
                }
            }
            this.Close();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
