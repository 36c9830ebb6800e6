/*
 * Handles the main form's refresh cycle for the patient guidance display and the actions around
 * it. Button3001_Click compares button states to decide whether a row changed. When one did, it
 * plays the sound, starts timer3 to blink newly added numbers, and starts timer4, whose single
 * tick captures the chosen monitor to a JPEG for pictureBox1 and, when mot_Comb10 is 1, to
 * up_path. The waiting-time editors and the settings dialog also push text to formDSP or
 * formDSP1280, chosen by resolution, and restart timer4. Read-aloud text is built for the
 * clipboard, and the layout of the two mini memo windows is written with the rest of main_line to
 * configPLUS260S.ini before Exit_process closes the form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TalnoNia;
using KenKenTyuPLUS260E4;


namespace KenKenTyu200
{
    public partial class addTwOB : Form
    {
        /// <summary>
        /// Drives the blink that Button3001_Click starts by setting u_BLKcounter to NumBlink * 2
        /// and enabling this timer. Odd counts darken the changed numbers through u_FlashPlace.
        /// Even counts restore the normal colours: the first cell of each row in yellow and the
        /// rest in white. The counter falls by one per tick, and the timer stops on the tick that
        /// sees 0, which is even. A blink started from a NumBlink of zero or more therefore ends in
        /// the restored state. With NumBlink 3 the ticks run from 6 down to 0: seven ticks, three
        /// dark phases.
        /// </summary>
        private void timer3_Tick_1(object sender, EventArgs e)      //上段点滅用タイマー
        {
            if (u_BLKcounter % 2 != 0)
            {
                u_FlashPlace();
            }
            else
            {
                // A resolution of 0 selects formDSP, and any other value selects formDSP1280. The
                // two branches set the same controls and must be kept in step.
                if (resolution == 0)
                {
                    formDSP.textBox0.ForeColor = Color.Yellow;
                    formDSP.textBox11.ForeColor = Color.White;
                    formDSP.textBox12.ForeColor = Color.White;
                    formDSP.textBox13.ForeColor = Color.White;
                    formDSP.textBox14.ForeColor = Color.White;
                    formDSP.textBox15.ForeColor = Color.White;
                    formDSP.textBox16.ForeColor = Color.White;
                    formDSP.textBox17.ForeColor = Color.White;
                    formDSP.textBox18.ForeColor = Color.White;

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
                {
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

            // The zero check comes after the colour step, so the tick that sees 0 still restores
            // the colours before the timer is disabled.
            if (u_BLKcounter == 0)
            {
                timer3.Enabled = false;
            }
            else
            {
                u_BLKcounter--;
            }
        }

        /// <summary>
        /// One-shot delay: the handler stops the timer before capturing, so each Start yields one
        /// capture. Button3004_Click_1 resets the interval from ss_timing.
        /// </summary>
        private void timer4_Tick(object sender, EventArgs e)            //共通待機タイマー
        {
            timer4.Stop();
            CaptureSelect();                    //2024.12.4 ディレイに全部載せしてみる
        }

        /// <summary>
        /// Darkens only numbers that are new since the previous display. Slot 0 turns black when
        /// its current value differs from u_BF_Display_c[0] (d_BF_Display_c[0] for the lower row);
        /// otherwise it keeps its colour. Slots 1 to 8 are all set black, then turned white again
        /// if their value appears anywhere in the previous slots 1 to 8, so a number that only
        /// moved does not blink. Example: previous {5, 9}, current {9, 12}: 9 goes white and 12
        /// stays black. Each array needs at least nine entries.
        /// </summary>
        private void u_FlashPlace()                            // 患者用案内画面を点滅させる
        {
            if (u_Display_c[0] != u_BF_Display_c[0])
            {
                u_ControlName[0].ForeColor = Color.Black;
            }

            if (d_Display_c[0] != d_BF_Display_c[0])
            {
                d_ControlName[0].ForeColor = Color.Black;
            }

            for (int u_i = 1; u_i <= 8; u_i++)
            {
                u_ControlName[u_i].ForeColor = Color.Black;     //一旦全部を黒にする  
                d_ControlName[u_i].ForeColor = Color.Black;
            }

            // Every current slot is compared with every previous slot, 64 comparisons per row. An
            // empty current slot turns white as soon as any previous slot 1 to 8 was also empty.
            for (int u_i = 1; u_i <= 8; u_i++)
            {
                for (int u_j = 1; u_j <= 8; u_j++)
                {
                    if (u_Display_c[u_i] == u_BF_Display_c[u_j])
                    {
                        u_ControlName[u_i].ForeColor = Color.White; //変更後の値がどこで違っているかを検索
                    }
                }
            }

            for (int d_i = 1; d_i <= 8; d_i++)
            {
                for (int d_j = 1; d_j <= 8; d_j++)
                {
                    if (d_Display_c[d_i] == d_BF_Display_c[d_j])
                    {
                        d_ControlName[d_i].ForeColor = Color.White; //変更後の値がどこで違っているかを検索
                    }
                }
            }
        }

        /// <summary>
        /// Builds update_time only when both mot_Comb10 and mot_Comb28 are 1; at 14:05 the result
        /// is " 14時05分に更新", with a leading space. Otherwise it falls back to the literal "更新時間",
        /// the same text that textBox66_TextChanged treats as its hidden state.
        /// </summary>
        private void koushinTIME()      //案内の時間を更新する 
        {
            if (mot_Comb10 == 1 && mot_Comb28 == 1)
            {
                DateTime now01 = DateTime.Now;
                update_time = " " + now01.ToString("HH時mm分") + "に更新";

            }
            else
            {
                update_time = "更新時間";
            }
        }

        /// <summary>
        /// Checked brings pictureBox5 to the front of its parent's z-order, and unchecked sends it
        /// behind the other controls; nothing else changes.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)   //念のため患者用モニターの表示面を奥にしておきます
        {
            if ( checkBox1.Checked == true)
            {
                pictureBox5.BringToFront();
            }
            else
            {
                pictureBox5.SendToBack();
            }
        }

        /// <summary>
        /// Decides whether and where to capture. Nothing happens when iCount is 1. Otherwise, a
        /// mot_Comb9 of 0 captures the second entry of Screen.AllScreens, and any other value
        /// captures the primary screen. Here it is reached through timer4_Tick, so captures follow
        /// the delay.
        /// </summary>
        private void CaptureSelect()
        {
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

        /// <summary>
        /// Copies the whole second monitor into an in-memory bitmap sized to that screen's bounds.
        /// The screen's X and Y are used as the source origin, so a monitor placed left of or above
        /// the primary one, with negative coordinates, is still read from the right place.
        /// Screen.AllScreens[1] needs at least two monitors attached.
        /// </summary>
        private void Secondary_Num_Capture()   
        {
            Screen targetScreen = Screen.AllScreens[1];
            int x_cor = targetScreen.Bounds.X;
            int y_cor = targetScreen.Bounds.Y;
            int width = targetScreen.Bounds.Width;
            int height = targetScreen.Bounds.Height;

            using (Bitmap bitmap = new Bitmap(width, height))                       //モニターの画像を imgPS.jpg というファイル名で取り込み、
            {
                using (Graphics g = Graphics.FromImage(bitmap))                     //オンメモリでBitmap（インスタンス名： bitmap ）で処理します
                {
                    // Copies bitmap.Size pixels, starting at the screen's origin, into the
                    // bitmap's top-left corner.
                    g.CopyFromScreen(new Point(x_cor, y_cor), new Point(0, 0), bitmap.Size);


                    string baseDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    // The preview file in the application folder is overwritten on every capture.
                    // pictureBox1 loads from this path, not from the bitmap, so the save has to
                    // finish before ImageLocation is set.
                    string imgPS = Path.Combine(baseDir, "imgPS.jpg");              //PictureBoxに渡す画を保存する場所
                    string imgSPH = Path.Combine(up_path, "番号案内.jpg");          //スマホ参照用画像ファイルの保存場所

                    bitmap.Save(imgPS, System.Drawing.Imaging.ImageFormat.Jpeg);    //PictureBoxに表示したいのでまずは格納
                    pictureBox1.ImageLocation = imgPS ;                             //PictureBoxに渡す

                    // Only when phone viewing is on (mot_Comb10 is 1) is a second copy written to
                    // up_path. Button3004_Click_1 forces mot_Comb10 to 0 when iCount is 1.
                    if (mot_Comb10 == 1)        //スマホ参照が無効のとき、出さないで良い。
                    {
                        // A failed shared save is caught and reported in a CheckMessage dialog
                        // instead of ending the program; by then the local preview is already
                        // saved and shown.
                        try {
                            bitmap.Save(imgSPH, System.Drawing.Imaging.ImageFormat.Jpeg);   //OneDriveの「番号案内.jpg」ファイルを更新
                        }
                        catch (Exception)
                        {
                            Button3001.Focus();     //フォーカスを移動し、コンボボックスに当たった判定になって誤動作しないようにする 
                            KenKenTyuPLUS260G11.CheckMessage backForm = new KenKenTyuPLUS260G11.CheckMessage();
                            backForm.textBox1.Text = "スマホで確認用にキャプチャーした画像を保存できません。"+Environment.NewLine+"設定でOneDrive内のフォルダーを指定してください。"+Environment.NewLine+"または、スマホで確認の設定を「使用しない」にしてください。"+Environment.NewLine+"保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                            backForm.ShowDialog(this);
                            backForm.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as Secondary_Num_Capture but for the primary screen. Changes to one should
        /// be made to both.
        /// </summary>
        private void Primary_Num_Capture()     
        {
            // Used when mot_Comb9 is not 0, as chosen in CaptureSelect.
            Screen targetScreen = Screen.PrimaryScreen;
            int x_cor = targetScreen.Bounds.X;
            int y_cor = targetScreen.Bounds.Y;
            int width = targetScreen.Bounds.Width;
            int height = targetScreen.Bounds.Height;

            using (Bitmap bitmap = new Bitmap(width, height))                       //モニターの画像を imgPS.jpg というファイル名で取り込み、
            {
                using (Graphics g = Graphics.FromImage(bitmap))                     //オンメモリでBitmap（インスタンス名： bitmap ）で処理します
                {
                    g.CopyFromScreen(new Point(x_cor, y_cor), new Point(0, 0), bitmap.Size);


                    string baseDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    string imgPS = Path.Combine(baseDir, "imgPS.jpg");              //PictureBoxに渡す画を保存する場所
                    string imgSPH = Path.Combine(up_path, "番号案内.jpg");          //スマホ参照用画像ファイルの保存場所

                    bitmap.Save(imgPS, System.Drawing.Imaging.ImageFormat.Jpeg);    //PictureBoxに表示したいのでまずは格納
                    pictureBox1.ImageLocation = imgPS;                              //PictureBoxに渡す

                    if (mot_Comb10 == 1)        //スマホ参照が無効のとき、出さないで良い。
                    {
                        try {
                            bitmap.Save(imgSPH, System.Drawing.Imaging.ImageFormat.Jpeg);   //OneDriveの「番号案内.jpg」ファイルを更新    
                        }
                        catch (Exception)
                        {
                            Button3001.Focus();     //フォーカスを移動し、コンボボックスに当たった判定になって誤動作しないようにする 
                            KenKenTyuPLUS260G11.CheckMessage backForm = new KenKenTyuPLUS260G11.CheckMessage();
                            backForm.textBox1.Text = "スマホで確認用にキャプチャーした画像を保存できません。"+Environment.NewLine+ "設定でOneDrive内のフォルダーを指定してください。" + Environment.NewLine + "または、スマホで確認の設定を「使用しない」にしてください。" + Environment.NewLine + "保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                            backForm.ShowDialog(this);
                            backForm.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any change to label22 replaces its text with the enabled or disabled status from
        /// mot_Comb10, so the number that Button3004_Click_1 writes never stays visible. Setting
        /// Text inside the handler raises the event once more, but the second pass writes identical
        /// text, which raises no further change, so it settles.
        /// </summary>
        private void label22_TextChanged(object sender, EventArgs e)
        {
            if(mot_Comb10 == 0)
            {
                label22.Text = "スマホで確認： 無効";
            }
            else
            {
                label22.Text = "スマホで確認： 有効";
            }
        }

        /// <summary>
        /// Opens mini memo 1 only when no live instance exists, so repeated clicks never stack
        /// windows. Geometry, colours, font and text come from mdata[1..10], mText[2], fSize1 and
        /// mText[3], which hold the loaded settings on the first open. Afterwards those slots are
        /// reset to defaults, so later opens in the same session start at the default layout with
        /// empty text.
        /// </summary>
        private void button2005_Click(object sender, EventArgs e)  //ミニメモ1の起動
        {
            if (fm1 == null || fm1.IsDisposed == true)      //子画面が出ていない時または破棄されている時のみ起動
            {
                fm1 = new FormMemo1();

                fm1.Left = mdata[1];
                fm1.Top = mdata[2];
                fm1.StartPosition = FormStartPosition.Manual;
                fm1.Width = mdata[3];
                fm1.Height = mdata[4];
                // Color.FromArgb with three ints needs each value from 0 to 255; the stored values
                // are used as they are.
                fm1.textBox1.BackColor = Color.FromArgb(mdata[5], mdata[6], mdata[7]);
                fm1.textBox1.ForeColor = Color.FromArgb(mdata[8], mdata[9], mdata[10]);

                fm1.textBox1.Font = new Font(mText[2], fSize1);
                fm1.textBox1.Text = mText[3];

                fm1.Show();

                // Checked after Show and after the text was assigned. "closed" empties the box,
                // and any other value keeps mText[3].
                if (mText[1] == "closed")
                {
                    fm1.textBox1.Text = "";     //初回起動時に限り初期値としてのメッセージが必要なのでtextBox1.Text = "";は初回のみ起動の処理に置く
                }

                //以下、起動の配列変数の初期化

                mText[1] = "closed";        //起動フラグ

                // These defaults are the same values that dataSet_and_write writes for a closed
                // memo 1. Keep the two in step.
                mdata[1] = 460;             //位置、大きさ
                mdata[2] = 0;

                mdata[3] = 300;
                mdata[4] = 120;

                mdata[5] = 255;             //色
                mdata[6] = 255;
                mdata[7] = 128;

                mdata[8] = 000;
                mdata[9] = 000;
                mdata[10] = 000;

                // The current font and size of an open memo are read back from the window itself
                // by dataSet_and_write, not from these fields.
                fSize1 = 16f;               //フォントサイズ　　記録しないと起動の都度１６になるので記憶する
                mText[2] = "Yu Gothic UI";  //フォント名  記録しないと起動の都度Yu Gothic UIになるので記憶する
            }
        }

        /// <summary>
        /// Same flow as mini memo 1, using mdata[11..20], mText[4..6] and fSize2. Its defaults
        /// differ only in left position 800 and background colour 255,192,255.
        /// </summary>
        private void button2004_Click(object sender, EventArgs e)  //ミニメモ２の起動
        {
            if (fm2 == null || fm2.IsDisposed == true)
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
                    fm2.textBox1.Text = "";     //初回起動時に限り初期値としてのメッセージが必要なのでtextBox1.Text = "";は初回のみ起動の記録に置く
                }

                // The flag is reset after the decision above, so only the first open can keep
                // loaded text; every later open clears it.
                mText[4] = "closed";        //起動フラグ

                // These defaults are the same values as the closed line for memo 2 in
                // dataSet_and_write.
                mdata[11] = 800;             //位置、大きさ
                mdata[12] = 0;

                mdata[13] = 300;
                mdata[14] = 120;

                mdata[15] = 255;             //色
                mdata[16] = 192;
                mdata[17] = 255;

                mdata[18] = 000;
                mdata[19] = 000;
                mdata[20] = 000;

                fSize2 = 16f;        //フォントサイズ　　記録しないと起動の都度１６になるので記憶する
                mText[5] = "Yu Gothic UI";    //フォント名  記録しないと起動の都度Yu Gothic UIになるので記憶する
            }
        }

        /// <summary>
        /// Captures both mini memos' state into main_line[28..31], then writes main_line[1..38] to
        /// configPLUS260S.ini in the application folder. An open memo is clamped to the screen
        /// holding this form, saved as an "opened" record, then closed and disposed. A memo never
        /// opened, or already disposed, gets the fixed "closed" record. Both callers here run
        /// main_textRead first, then this, then Exit_process.
        /// </summary>
        private void dataSet_and_write()        //ミニメモページの位置とサイズを保存する 再起動で保存するもの 2024.12.16再起動処理対応
        {
            Screen screen = Screen.FromControl(this);
            int screenRight = screen.Bounds.Right;
            int screenBottom = screen.Bounds.Bottom;

            // Upper limits for a memo's left and top edges: 100 pixels short of the right edge and
            // 30 short of the bottom. On a 1920x1080 screen at origin 0,0 the limits are x 1820
            // and y 1050.
            int adjustScreenWidth = screenRight - 100;
            int adjustScreenHeight = screenBottom - 30;

            //ミニメモ１の処理↓
            //「fm1 == null ||」は、ミニメモが一度も実行していない場合（変数fm1が初期状態のnullになっている状態）を除外するためのチェック（これがないと"Object not set to an instance of object"というエラーが発生する）

            if (fm1 != null && fm1.IsDisposed == false)
            {
                string x = fm1.Location.X.ToString();           //PC画面に表示されたミニメモページの位置、大きさ、色、フォントを取得
                string y = fm1.Location.Y.ToString();
                string W = fm1.Width.ToString();
                string H = fm1.Height.ToString();

                //表示位置が画面の外に出ていた場合は再定義
                if (int.Parse(x) < screen.Bounds.X)
                {
                    // Clamped values are padded to five characters; int.Parse below still accepts
                    // them, because the default integer style allows trailing spaces.
                    x = screen.Bounds.X.ToString().PadRight(5, ' ');        //表示位置が-80になっていると、保存値が-80になってしまう
                }
                if (int.Parse(x) > adjustScreenWidth)   //adjustScreenWidthは、幅方向100減算した「adjustScreenWidth」を使用（幅方向のタスクバーに被らないサイズにしている）
                {
                    x = adjustScreenWidth.ToString().PadRight(5,' ');
                }
                if (int.Parse(y) < screen.Bounds.Y)
                {
                    y = screen.Bounds.Y.ToString().PadRight(5, ' ');
                }
                if (int.Parse(y) > adjustScreenHeight)
                {
                    y = adjustScreenHeight.ToString().PadRight(5, ' ');
                }

                // For example, on a 1920 screen with x 1820 and W 300, W is cut to 100.
                int widthLeft = screenRight - int.Parse(x);     //表示位置をx、y軸的に保持するヘイトの最大幅を計算
                // Example: y 1070 on a 1080-high screen is clamped to 1050, leaving heightLeft 30,
                // so a height of 120 is saved as 30.
                int heightLeft = screenBottom - int.Parse(y);

                if (widthLeft < int.Parse(W))                       //ヘイトが表示可能な最大値を超えないよう規制
                {
                    W = widthLeft.ToString().PadRight(5, ' ');
                }
                if (heightLeft < int.Parse(H))
                {
                    H = heightLeft.ToString().PadRight(5, ' ');
                }

                Color colorPartsBackColor = fm1.textBox1.BackColor;
                byte redBackValue = colorPartsBackColor.R;
                byte GreenBackValue = colorPartsBackColor.G;
                byte BlueBackValue = colorPartsBackColor.B;

                string redBackText = redBackValue.ToString();
                string GreenBackText = GreenBackValue.ToString();
                string BlueBackText = BlueBackValue.ToString();

                Color colorPartsForeColor = fm1.textBox1.ForeColor;
                byte redForeValue = colorPartsForeColor.R;
                byte GreenForeValue = colorPartsForeColor.G;
                byte BlueForeValue = colorPartsForeColor.B;

                string redForeText = redForeValue.ToString();
                string GreenForeText = GreenForeValue.ToString();
                string BlueForeText = BlueForeValue.ToString();

                float saveFSizeFloat = fm1.textBox1.Font.Size;
                // Two decimals, so 16 becomes "16.00", which the record then pads to six
                // characters.
                string saveFsize = saveFSizeFloat.ToString("F2");
                string saveFName = fm1.textBox1.Font.Name;

                string saveTxtText = fm1.textBox1.Text;

                // "\r\n" is replaced first so that a Windows line break becomes a single "$|"
                // rather than "\r$|"; this keeps the memo text on one line of the settings file.
                saveTxtText = saveTxtText.Replace("\r\n", "$|").Replace("\n", "$|");

                // Fixed-width fields, each with a key and separated by '*': position and size
                // padded to 5, colour components to 3, font size to 6. The font name comes last
                // and is unpadded, so it may contain spaces. The closed record below uses the same
                // layout.
                main_line[28] = "Memo1_Conf:opened*PosX:" + x.PadRight(5, ' ') + "*PosY:" + y.PadRight(5, ' ') + "*Widt:" + W.PadRight(5, ' ') + "*Heig:" + H.PadRight(5, ' ') + "*tBcR:" + redBackText.PadRight(3, ' ') + "*tBcG:" + GreenBackText.PadRight(3, ' ') + "*tBcB:" + BlueBackText.PadRight(3, ' ') + "*tFcR:" + redForeText.PadRight(3, ' ') + "*tFcG:" + GreenForeText.PadRight(3, ' ') + "*tFcB:" + BlueForeText.PadRight(3, ' ') + "*Size:" + saveFsize.PadRight(6, ' ') + "*Name:" + saveFName;
                main_line[29] = "Memo1_Text:" + saveTxtText;

                // After this the field still refers to a disposed form, so a later call writes the
                // closed record.
                fm1.Close();
                fm1.Dispose();  //表示中のミニメモ１のページを削除      
            }
            else //「fm1 == null」つまりミニメモ１が未使用のとき、あるいはfm1がnullになっているときは、parseFileState関数の初期化データを保存
            {
                main_line[28] = "Memo1_Conf:closed*PosX:460  *PosY:0    *Widt:300  *Heig:120  *tBcR:255*tBcG:255*tBcB:128*tFcR:0  *tFcG:0  *tFcB:0  *Size:16.00 *Name:Yu Gothic UI";
                main_line[29] = "Memo1_Text:";
            }
            //ミニメモ１の処理↑


            //ミニメモ２の処理↓
            if (fm2 != null && fm2.IsDisposed == false)
            {
                string x = fm2.Location.X.ToString();
                string y = fm2.Location.Y.ToString();
                string W = fm2.Width.ToString();
                string H = fm2.Height.ToString();

                //表示位置が画面の外に出ていた場合は再定義
                if (int.Parse(x) < screen.Bounds.X)
                {
                    x = screen.Bounds.X.ToString().PadRight(5, ' ');        //表示位置が-80になっていると、保存値が-80になってしまう
                }
                if (int.Parse(x) > adjustScreenWidth)   //adjustScreenWidthは、幅方向100減算した「adjustScreenWidth」を使用（幅方向のタスクバーに被らないサイズにしている）
                {
                    x = adjustScreenWidth.ToString().PadRight(5, ' ');
                }
                if (int.Parse(y) < screen.Bounds.Y)
                {
                    y = screen.Bounds.Y.ToString().PadRight(5, ' ');
                }
                if (int.Parse(y) > adjustScreenHeight)
                {
                    y = adjustScreenHeight.ToString().PadRight(5, ' ');
                }

                int widthLeft = screenRight - int.Parse(x);     //表示位置をx、y軸的に保持するヘイトの最大幅を計算
                int heightLeft = screenBottom - int.Parse(y);

                if (widthLeft < int.Parse(W))                       //ヘイトが表示可能な最大値を超えないよう規制
                {
                    W = widthLeft.ToString().PadRight(5, ' ');
                }
                if (heightLeft < int.Parse(H))
                {
                    H = heightLeft.ToString().PadRight(5, ' ');
                }

                Color colorPartsBackColor = fm2.textBox1.BackColor;
                byte redBackValue = colorPartsBackColor.R;
                byte GreenBackValue = colorPartsBackColor.G;
                byte BlueBackValue = colorPartsBackColor.B;

                string redBackText = redBackValue.ToString();
                string GreenBackText = GreenBackValue.ToString();
                string BlueBackText = BlueBackValue.ToString();

                Color colorPartsForeColor = fm2.textBox1.ForeColor;
                byte redForeValue = colorPartsForeColor.R;
                byte GreenForeValue = colorPartsForeColor.G;
                byte BlueForeValue = colorPartsForeColor.B;

                string redForeText = redForeValue.ToString();
                string GreenForeText = GreenForeValue.ToString();
                string BlueForeText = BlueForeValue.ToString();

                float saveFSizeFloat = fm2.textBox1.Font.Size;
                string saveFsize = saveFSizeFloat.ToString("F2");
                string saveFName = fm2.textBox1.Font.Name;

                string saveTxtText = fm2.textBox1.Text;

                saveTxtText = saveTxtText.Replace("\r\n", "$|").Replace("\n", "$|");

                main_line[30] = "Memo2_Conf:opened*PosX:" + x.PadRight(5, ' ') + "*PosY:" + y.PadRight(5, ' ') + "*Widt:" + W.PadRight(5, ' ') + "*Heig:" + H.PadRight(5, ' ') + "*tBcR:" + redBackText.PadRight(3, ' ') + "*tBcG:" + GreenBackText.PadRight(3, ' ') + "*tBcB:" + BlueBackText.PadRight(3, ' ') + "*tFcR:" + redForeText.PadRight(3, ' ') + "*tFcG:" + GreenForeText.PadRight(3, ' ') + "*tFcB:" + BlueForeText.PadRight(3, ' ') + "*Size:" + saveFsize.PadRight(6, ' ') + "*Name:" + saveFName;
                main_line[31] = "Memo2_Text:" + saveTxtText;

                 fm2.Close();
                fm2.Dispose();  //表示中のミニメモ２のページを削除        
            }
            else //「fm2 == null」つまりミニメモ２が未使用のとき、あるいはfm2がnullになっているときは、parseFileState関数の初期化データを保存
            {
                main_line[30] = "Memo2_Conf:closed*PosX:800  *PosY:0    *Widt:300  *Heig:120  *tBcR:255*tBcG:192*tBcB:255*tFcR:0  *tFcG:0  *tFcB:0  *Size:16.00 *Name:Yu Gothic UI";
                main_line[31] = "Memo2_Text:";
            }
            //ミニメモ２の処理↑

            //設定ファイルの記録
            string baseDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            // The whole file in the application base folder is replaced, not merged, so the
            // program needs write access there.
            string configfilePath = Path.Combine(baseDir, "configPLUS260S.ini");

            // Only indices 1 to 38 are written, in order, one per line; main_line[0] is not part
            // of the file, and the array needs at least 39 entries.
            string[] wtLines = new[] { main_line[1], main_line[2], main_line[3], main_line[4], main_line[5], main_line[6], main_line[7], main_line[8], main_line[9], main_line[10], main_line[11], main_line[12], main_line[13], main_line[14], main_line[15], main_line[16], main_line[17], main_line[18], main_line[19], main_line[20], main_line[21], main_line[22], main_line[23], main_line[24], main_line[25], main_line[26], main_line[27], main_line[28], main_line[29], main_line[30], main_line[31], main_line[32], main_line[33], main_line[34], main_line[35], main_line[36], main_line[37], main_line[38] };

            // Encoding.UTF8 makes File.WriteAllLines write a byte-order mark at the start of the
            // file.
            File.WriteAllLines(configfilePath, wtLines, Encoding.UTF8);
        }

        /// <summary>
        /// Builds the upper-row read-aloud text into yomi01 and yomi02. The first number goes into
        /// bouYoTXT1 and the rest into bouYoTXT2, both through the "&amp;A" marker. Example:
        /// u_Display_c[0] "12" with slots "15" and "20" gives bouYoTXT1 carrying "12番" and
        /// bouYoTXT2 carrying "15番、20番、".
        /// </summary>
        private void u_yomiageTEXT()                        //読み上げ用 上段
        {
            string a1 = u_Display_c[0] + "番";              //２段以降のフォーマットに合わせて「百」の記述
            string b1 = bouYoTXT1.Replace("&A", a1);        //「はいつぎはX番にお願いします」か「Xさんお入りください」
            if (u_Display_c[0] == "")
            {
                // A single space rather than an empty string, so an empty first slot adds no
                // words.
                b1 = " ";                                   //「はいつぎはXXXにお願いします」や、「さんお入りください」を読み上げないように記録する
            }

            string a2 = "";
            // Empty slots are skipped, so gaps between numbers add no separators; every kept
            // number ends with "、", the last one included.
            for (int n = 1; n <= 8; n++)
            {
                if (u_Display_c[n] != "")                                           //次に２段以降の記述作成 最後の１個かどうかで「、」を入れるかどうか
                {
                    a2 = a2 + (u_Display_c[n] + "番、");
                }
            }
            string b2;
            if (a2 == "")
            {
                b2 = " ";                                   //「次は****」を読み上げないように記録する
            }
            else
            {
                b2 = bouYoTXT2.Replace("&A", a2);          //「つぎは？？番？？番？？番」
            }

            yomi01 = b1 + b2;

            // yomi01 can only be empty when both replaced templates come out empty.
            // Clipboard.SetText rejects an empty string, which is why this fallback exists.
            if (yomi01 == "")
            {
                yomi01 = " ";           //空白のみ入れるとエラーを吐くため「１つ半角スペースがわりに記録する
            }

            // yomi02 differs from yomi01 only by a trailing space. The paired buttons copy them
            // alternately, so consecutive clicks never place identical text on the clipboard.
            yomi02 = yomi01 + " ";     //３段以上案内時の「番はX番に-・・・・・」という読み上げが入ってこないように２つ記録した   
        }


        /// <summary>
        /// Lower-row twin of u_yomiageTEXT, reading d_Display_c and filling yomi03 and yomi04; a
        /// change to one belongs in both.
        /// </summary>
        private void d_yomiageTEXT()                        //読み上げ用 下段
        {
            string a1 = d_Display_c[0] + "番";              //２段以降のフォーマットに合わせて「百」の記述
            string b1 = bouYoTXT1.Replace("&A", a1);        //「はいつぎはX番にお願いします」か「Xさんお入りください」
            if (d_Display_c[0] == "")
            {
                b1 = " ";                                   //「はいつぎはXXXにお願いします」や、「さんお入りください」を読み上げないように記録する
            }

            string a2 = "";
            for (int n = 1; n <= 8; n++)
            {
                if (d_Display_c[n] != "")                                           //次に２段以降の記述作成 最後の１個かどうかで「、」を入れるかどうか
                {
                    a2 = a2 + (d_Display_c[n] + "番、");
                }
            }
            string b2;
            if (a2 == "")
            {
                b2 = " ";                                   //「次は****」を読み上げないように記録する
            }
            else
            {
                b2 = bouYoTXT2.Replace("&A", a2);          //「つぎは？？番？？番？？番」
            }

            yomi03 = b1 + b2;

            if (yomi03 == "")
            {
                yomi03 = " ";           //空白のみ入れるとエラーを吐くため「１つ半角スペースがわりに記録する
            }

            yomi04 = yomi03 + " ";     //３段以上案内時の「番はX番に-・・・・・」という読み上げが入ってこないように２つ記録した   
        }

        /// <summary>
        /// Rebuilds the text from the current display before copying, then brings button3018 to the
        /// front so the next click copies yomi02. button3018 swaps back, so the pair acts as one
        /// toggling button.
        /// </summary>
        private void button3017_Click(object sender, EventArgs e)
        {
            u_yomiageTEXT();
            Clipboard.SetText(yomi01);
            button3018.BringToFront();
        }

        private void button3018_Click(object sender, EventArgs e)
        {
            u_yomiageTEXT();
            Clipboard.SetText(yomi02);
            button3017.BringToFront();
        }

        /// <summary>
        /// Lower-row counterpart: button4017 and button4018 alternate between yomi03 and yomi04.
        /// </summary>
        private void button4017_Click(object sender, EventArgs e)
        {
            d_yomiageTEXT();
            Clipboard.SetText(yomi03);
            button4018.BringToFront();
        }

        private void button4018_Click(object sender, EventArgs e)
        {
            d_yomiageTEXT();
            Clipboard.SetText(yomi04);
            button4017.BringToFront();
        }


        /// <summary>
        /// Main refresh. For each row, change detection sums the indices of bTN entries, with state
        /// 2 into one total and state 1 into another; slots 1 to 1000 are the upper row and 1001 to
        /// 2000 the lower. When no state-2 entry exists and the state-1 sum equals the stored
        /// total, the row's diff flag is cleared. Example: only bTN[3] and bTN[5] at 1, with a
        /// stored total of 8, means no change. bTN needs index 2000.
        /// </summary>
        private void Button3001_Click(object sender, EventArgs e)               //案内としてボタン
        {
            //上段の処理↓
            int T_plusBlue = 0;     //上段ボタンの合計
            int H_plusBlue = 0;     //上段確定済み番号

            for (int n = 1; n <= 1000; n++)
            {
                if (bTN[n] == 2)      //設定としてデフォルト・黄色いボタン
                {
                    T_plusBlue = T_plusBlue + n;
                }
                else if(bTN[n] == 1)      //完了し結果を送信されたボタン
                {
                    H_plusBlue = H_plusBlue + n;
                }
            }

            if (H_plusBlue == G_Plus_Blue && T_plusBlue == 0)   //上段に変化がないときは更新なし
            {
                u_diff = 0;
            }

            // The stored total counts both states, so an entry that moves from 2 to 1 between
            // clicks leaves the next comparison equal.
            G_Plus_Blue = T_plusBlue + H_plusBlue;     //上段ボタンの合計値を記録


            //下段の処理↓
            int T_plusSalmon = 0;
            int H_plusSalmon = 0;

            for (int n = 1001; n <= 2000; n++)
            {
                if (bTN[n] == 2)
                {
                    T_plusSalmon = T_plusSalmon + n;
                }
                else if (bTN[n] == 1)
                {
                    H_plusSalmon = H_plusSalmon + n;
                }
            }

            if (H_plusSalmon == G_Plus_Salmon && T_plusSalmon == 0)   //下段に変化がないときは更新なし
            {
                d_diff = 0;
            }

            G_Plus_Salmon = T_plusSalmon + H_plusSalmon;


            // The diff flags are tested only after these calls and the other updates, then cleared
            // at the end of the handler, so a value of 1 lasts for one click.
            u_decision_btn_Flag();              //ボタンの記録処理
            d_decision_btn_Flag();



            koushinTIME();                      //更新時間を出す処理
            u_blink_off();                      //やめたときのみ有効にしたいが、今はボタン操作での切換えに関わらずブリンクをOFFにしたくないのでこの位置に配置しています。

            u_set_max();                        //上段の「最高時間」をラベルに記録
            u_set_wait();                       //上段の「しばらくお待ち下さい。」の処理

            d_set_max();                       //下段の「最高時間」をラベルに記録
            d_set_wait();                      //下段の「しばらくお待ち下さい。」の処理

            // Only a real row change triggers capture, sound and blink; a click with no change
            // leaves the previous capture in place.
            if(u_diff == 1 || d_diff == 1)      //上段または下段が変わったとき、PC患者用モニターの切替えのみのときはキャプチャーを写さない
            {
                timer4.Start();                //キャプチャー描画ディレイ処理

                PlaySound();
                // Enabling the timer before setting the counter is harmless: a Windows Forms timer
                // ticks on the UI thread and cannot fire until this handler returns.
                timer3.Enabled = true;
                // Each blink takes two ticks, one dark and one restored, so the counter is twice
                // NumBlink.
                u_BLKcounter = NumBlink * 2;                  //０にすると非表示になって終わりますが、1回点滅するのに２秒かかります
            }

            operat_moji();

            u_diff = 0;     //2024.12.6     使い終わったら0にすること
            d_diff = 0;
        }

        /// <summary>
        /// Replays the announcement sound without touching the display.
        /// </summary>
        private void Button3002_Click(object sender, EventArgs e)
        {
            PlaySound();
        }

        /// <summary>
        /// Opens the waiting-time editor on Button3003's current text. It copies the result to the
        /// button and to textBox9 of whichever patient display matches resolution. Button3003 comes
        /// to the front for any value other than the placeholder "待ち時間"; with the placeholder,
        /// button4003 is put in front instead. timer4 then refreshes the capture.
        /// </summary>
        private void Button3003_Click(object sender, EventArgs e)
        {
            WaitingTimeBoard backForm = new WaitingTimeBoard();
            backForm.strParam = Button3003.Text;

            backForm.ShowDialog(this);
            Button3003.Text = backForm.strParam;

            if (resolution == 0)
            {
                formDSP.textBox9.Text = backForm.strParam;  //サブディスプレイに即反映
            }
            else
            {
                formDSP1280.textBox9.Text = backForm.strParam;    //サブディスプレイに即反映
            }
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so strParam
            // can still be read above before this Dispose.
            backForm.Dispose();

            if (Button3003.Text == "待ち時間")
            {
                button4003.BringToFront();
            }
            else
            {
                Button3003.BringToFront();
            }

            timer4.Start();                //キャプチャー描画ディレイ処理
        }

        /// <summary>
        /// The entry shown while the placeholder is active. It edits the same Button3003 text, so
        /// both buttons share one value.
        /// </summary>
        private void button4003_Click(object sender, EventArgs e)
        {
            WaitingTimeBoard backForm = new WaitingTimeBoard();
            backForm.strParam = Button3003.Text;

            backForm.ShowDialog(this);
            Button3003.Text = backForm.strParam;
            Button3003.BringToFront();

            if (resolution == 0)
            {
                formDSP.textBox9.Text = backForm.strParam;  //サブディスプレイに即反映
            }
            else
            {
                formDSP1280.textBox9.Text = backForm.strParam;  //サブディスプレイに即反映
            }
            backForm.Dispose();

            if (Button3003.Text == "待ち時間")
            {
                button4003.BringToFront();
            }
            else
            {
                Button3003.BringToFront();
            }

            timer4.Start();                //キャプチャー描画ディレイ処理
        }


        /// <summary>
        /// Same pattern for the second waiting time: button3203 and button4004 share button3203's
        /// text, mirrored to textBox29.
        /// </summary>
        private void button3203_Click_1(object sender, EventArgs e)
        {
            WaitingTimeBoard backForm = new WaitingTimeBoard();
            backForm.strParam = button3203.Text;

            backForm.ShowDialog(this);
            button3203.Text = backForm.strParam;

            if (resolution == 0)
            {
                formDSP.textBox29.Text = backForm.strParam; //サブディスプレイに即反映
            }
            else
            {
                formDSP1280.textBox29.Text = backForm.strParam; //サブディスプレイに即反映
            }
            backForm.Dispose();

            if (button3203.Text == "待ち時間")
            {
                button4004.BringToFront();
            }
            else
            {
                button3203.BringToFront();
            }

            timer4.Start();                //キャプチャー描画ディレイ処理
        }

        private void button4004_Click(object sender, EventArgs e)
        {
            WaitingTimeBoard backForm = new WaitingTimeBoard();
            backForm.strParam = button3203.Text;

            backForm.ShowDialog(this);
            button3203.Text = backForm.strParam;
            button3203.BringToFront();

            if (resolution == 0)
            {
                formDSP.textBox29.Text = backForm.strParam; //サブディスプレイに即反映
            }
            else
            {
                formDSP1280.textBox29.Text = backForm.strParam; //サブディスプレイに即反映
            }
            backForm.Dispose();

            if (button3203.Text == "待ち時間")
            {
                button4004.BringToFront();
            }
            else
            {
                button3203.BringToFront();
            }

            timer4.Start();                //キャプチャー描画ディレイ処理
        }

        /// <summary>
        /// Runs after the settings dialog closes. Settings are reloaded with main_textRead and
        /// main_readdataSet first, so mot_Comb3 and mot_Comb4 hold the new values when compared
        /// with befor_mot3 and befor_mot4. The display, capture, speech text and labels are then
        /// rebuilt. Finally, a key built from fixed-length prefixes of several main_subline entries
        /// is compared with reStart_value. A difference offers to save and exit at once.
        /// </summary>
        private void Button3004_Click_1(object sender, EventArgs e)
        {
            ConfigBoard backForm = new ConfigBoard();
            backForm.ShowDialog(this);    
            backForm.Dispose();

            main_textRead();     //戻ってきたときにコンフィグボードでの記憶結果を記憶させないといけない


            main_readdataSet();  //ここに来た時にこの記録を行わないと次のif文でずれる

            //上段結果の処理
            if (mot_Comb3 != befor_mot3)      //バックアップがあると判断したは過去に結果を送っているはず
            {
                // Runs only when the reloaded mot_Comb3 differs from befor_mot3.
                Batch_finished_A();
            }

            //下段結果の処理
            if (mot_Comb4 != befor_mot4)      //以下同文
            {
                Batch_finished_B();
            }

            // The colour text goes to both patient display forms, whatever resolution is.
            formDSP.textBox81.Text = Form_Color;     //2024.12.16  再起動で推奨とPCの画面色をMC送りする処理を追加　補足：frmDSP色変数もmot_comb6とともにIsNullやEmptyで開始直前にチェック;
            formDSP1280.textBox81.Text = Form_Color;     //2024.12.16  再起動で推奨とPCの画面色をMC送りする処理を追加　補足：frmDSP色変数もmot_comb6とともにIsNullやEmptyで開始直前にチェック;

            // Each prefix is a Substring from 0, so main_subline[1], [17] and [18] need at least
            // 2, 3 and 3 characters, and the others at least 1. The result is eight prefixes
            // joined by '+'.
            resultExit = main_subline[1].Substring(0, 2) + "+" + main_subline[15].Substring(0, 1) + "+" + main_subline[16].Substring(0, 1) + "+" + main_subline[17].Substring(0, 3) + "+" + main_subline[18].Substring(0, 3) + "+" + main_subline[19].Substring(0, 1) + "+" + main_subline[21].Substring(0, 1) + "+" + main_subline[34].Substring(0, 1);    //キャンセルのときは最終ファイルのところがconfigfilePLUS260Sの数値になっているはず。2つ比較して解像度とスマホ設定が違っていたら再起動を促す。

            // The active resolution is put back to origi_reso, so a changed value stays pending
            // until a restart.
            resolution = origi_reso;        //解像度は、再起動しない限り適用されない。元に戻して記録

            if (iCount == 1)
            {
                // With iCount 1, phone output is switched off after every reload, so that instance
                // writes nothing to up_path from the capture methods.
                mot_Comb10 = 0;     //スマホ参照は、1つめの起動だけ出力のように変更。2つ目は出力無し。 2024.9.20
            }

            // The new delay applies to the next Start, including the one below.
            timer4.Interval = ss_timing;//キャプチャー用ディレイタイマーの時間を再定義をconfifgPLUSの「21」から読み込んで規定
            webView2_set();             //WebViewページの反映

            koushinTIME();  //時間して更新の表示※ｽﾏﾎで確認：有効")==falseのときにコメントアウト。falseのとき更新時間の表示が消える（地味にお気に入りの仕掛け。ただし無効に操作することに慣れてきてからちょっと未完成に感じたので復活さた)
            subDSP_moji();              //サブディスプレイ反映
            operat_moji();              //患者用モニター反映
            timer4.Start();             //キャプチャー描画ディレイ処理

            u_yomiageTEXT();            //読み上げ用の処理
            d_yomiageTEXT();            //読み上げ用の処理

            Mask_the_picture();
                                        //↓途中確認用のラベルに記録

            label22.Text = mot_Comb10.ToString();       //「label22.Text = mot_Comb10.ToString();」は「mot_Comb10 == falase の時はC#側のラベルをテキストに無効を記録という処理
            label23.Text = "点滅回数： " + NumBlink.ToString();


            //　2024.12.16
            //再起動の対象となる設定項目変更をチェック
            //対象は保存先、ミニメモの初期位置と大きさ、サブの画面配置、解像度、スマホ参照設定、保存ファイルの所在

            if (resultExit != reStart_value)        //設定の保留をチェックし、あった場合にはトリガーを引く
            {

                KenKenTyuPLUS260G.ConfirmExit backForm1 = new KenKenTyuPLUS260G.ConfirmExit();
                backForm1.button3.BackColor = Color.LightCoral;
                backForm1.textBox1.BackColor = Color.MistyRose;
                backForm1.textBox1.TextAlign = HorizontalAlignment.Left;

                backForm1.textBox1.Text = "今すぐソフトを終了しますか？　（反映にソフトの終了が必要な項目が含まれています）　　";
                backForm1.ShowDialog(this);
                // OK saves and exits through the same steps as Button3005_Click; Cancel closes the
                // dialog and the program keeps running.
                switch (backForm1.DialogResult)
                {
                    case DialogResult.OK:
                        backForm1.Dispose();
                        main_textRead();
                        dataSet_and_write();
                        Exit_process();
                        break;
                    case DialogResult.Cancel:
                        backForm1.Dispose();
                        break;
                }
                // Focus moves to Button3001 whichever choice was made.
                Button3001.Focus();     //フォーカスを移動し、コンボボックスに当たった判定になって誤動作しないようにする 
            }
        }

        /// <summary>
        /// After confirmation, clears the upper row in one step. mot_Comb3 is set to 0 before
        /// Batch_finished_A runs. Button3001.PerformClick then runs the full refresh, including its
        /// change check, before the display, capture and speech text are rebuilt again here.
        /// </summary>
        private void button3020_Click(object sender, EventArgs e)       //上段を結果の送信のみで処理する（例. 患者対応による検査中止時など）
        {
            KenKenTyuPLUS260G.ConfirmExit backForm1 = new KenKenTyuPLUS260G.ConfirmExit();
            backForm1.button3.BackColor = Color.DarkSeaGreen;
            backForm1.textBox1.BackColor = Color.PaleGoldenrod;
            backForm1.textBox1.TextAlign = HorizontalAlignment.Left;

            backForm1.textBox1.Text = "上段を一括クリアし結果は患者用モニターに反映します。" + Environment.NewLine + "よろしいですか？";
            backForm1.ShowDialog(this);
            switch (backForm1.DialogResult)
            {
                case DialogResult.OK:
                    backForm1.Dispose();

                    mot_Comb3 = 0;            //一括のときはバックアップ作成を行わない

                    Batch_finished_A();

                    u_diff = 0;
                    // PerformClick runs Button3001_Click inside this handler, so its timer4.Start
                    // and the one below act on the same timer.
                    Button3001.PerformClick();  //これは患者用案内が「X番からの案内」で使われている最中にちゃんとクリアするための操作
                    subDSP_moji();
                    operat_moji();
                    timer4.Start();             //キャプチャー描画ディレイ処理

                    u_yomiageTEXT();            //読み上げ用の処理
                    break;
                case DialogResult.Cancel:
                    backForm1.Dispose();
                    break;
            }
        }

        /// <summary>
        /// Lower-row twin of button3020_Click, using mot_Comb4, Batch_finished_B and d_diff.
        /// </summary>
        private void button4020_Click(object sender, EventArgs e)       //下段を結果の送信のみで処理する（例. 患者対応による検査中止時など）
        {
            KenKenTyuPLUS260G.ConfirmExit backForm1 = new KenKenTyuPLUS260G.ConfirmExit();
            backForm1.button3.BackColor = Color.Thistle;
            backForm1.textBox1.BackColor = Color.PaleGoldenrod;
            backForm1.textBox1.TextAlign = HorizontalAlignment.Left;

            backForm1.textBox1.Text = "下段を一括クリアし結果は患者用モニターに反映します。" + Environment.NewLine + "よろしいですか？";
            backForm1.ShowDialog(this);
            switch (backForm1.DialogResult)
            {
                case DialogResult.OK:
                    backForm1.Dispose();

                    mot_Comb4 = 0;            //一括のときはバックアップ作成を行わない

                    Batch_finished_B();

                    d_diff = 0;
                    Button3001.PerformClick();  //これは患者用案内が「X番からの案内」で使われている最中にちゃんとクリアするための操作
                    subDSP_moji();
                    operat_moji();
                    timer4.Start();             //キャプチャー描画ディレイ処理

                    d_yomiageTEXT();            //読み上げ用の処理
                    break;
                case DialogResult.Cancel:
                    backForm1.Dispose();
                    break;
            }
        }


        /// <summary>
        /// Exit after confirmation: main_textRead, then dataSet_and_write to save the settings and
        /// memo layout, then Exit_process to close. Cancel only disposes the dialog.
        /// </summary>
        private void Button3005_Click(object sender, EventArgs e)       //終了
        {
            //分かり易くするため、空色で色付け
            KenKenTyuPLUS260G.ConfirmExit backForm1 = new KenKenTyuPLUS260G.ConfirmExit();
            backForm1.button3.BackColor = Color.CadetBlue;
            backForm1.textBox1.BackColor = Color.LightBlue;
            backForm1.textBox1.TextAlign = HorizontalAlignment.Center;              //デフォルトの表示文書の左寄せアラインを中央寄せに変更

            backForm1.textBox1.Text = "終了しますか？";
            backForm1.ShowDialog(this);
            switch (backForm1.DialogResult)
            {
                case DialogResult.OK:
                    backForm1.Dispose();

                    //Exit_processを実行前にdataSet_and_writeを起動してみた記述を追加   2024.8.11 
                    main_textRead();
                    dataSet_and_write();

                    Exit_process();

                    break;
                case DialogResult.Cancel:
                    backForm1.Dispose();
                    break;
            }
        }

        /// <summary>
        /// Before closing, when phone output is on and iCount is not 1, replaces the shared image
        /// in up_path with direction_board.jpg from the application folder, so it no longer shows
        /// the last capture. A failed copy is reported in a dialog. Close runs in every case.
        /// </summary>
        private void Exit_process()
        {
            if (mot_Comb10 == 1 && iCount != 1)      //スマホ参照が有効かつ、一意が複数起動していない =表示用に即切り替える
            {
                string baseDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                string smpPath = Path.Combine(baseDir, "direction_board.jpg");      //スマホ用の元画像

                string smpPath2 = Path.Combine(up_path, "番号案内.jpg");            //スマホ用の保存先と確認用ページのImageLocationに渡す

                try {
                    // The overwrite flag lets the copy replace the existing file; without it, an
                    // existing target would make File.Copy throw.
                    File.Copy(smpPath, smpPath2, true);
                }
                catch (Exception)
                {
                    Button3001.Focus();     //フォーカスを移動し、コンボボックスに当たった判定になって誤動作しないようにする 
                    KenKenTyuPLUS260G11.CheckMessage backForm = new KenKenTyuPLUS260G11.CheckMessage();
                    backForm.textBox1.Text = "スマホで確認用の画像（番号案内.jpg）を保存できません。"+Environment.NewLine+"設定でOneDrive内のフォルダーを指定しているか確認し、direction_board.jpgがKenKenTyuPLUS260M.exeと同じ場所にあるかも確認してください。"+Environment.NewLine+ "また保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                    backForm.ShowDialog(this);
                }
            }
            Close();    //終了
        }



        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, not from a finalizer; the base
            // Form then releases the window.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
