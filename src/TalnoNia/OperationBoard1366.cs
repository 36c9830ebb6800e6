/*
 * Runs the operator side of a number-calling board. Numbers 1 to 1000 are buttons on tab pages,
 * and their states are kept in bTN. A Call gathers the picked numbers into the called set. It
 * works out the highest called number and up to eight lower numbers still waiting, then pushes
 * them to a second display form and to the board's own buttons, and when something changed it
 * plays a chime and blinks the changed slots. Settings come from configPLUS260S.ini, which is read
 * line by line into main_line and main_subline; main_textRead must run before any method that
 * indexes main_subline. A one-shot timer captures the primary screen to a JPEG for phone viewing,
 * and on exit the memo-window state is written back into the config file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.IO;
using Microsoft.Web.WebView2.Core;
using NAudio.Wave;

namespace TalnoNia
{
    public partial class OperationBoard1366 : System.Windows.Forms.Form
    {
        #region 変数と起動時の設定
        // bTN[1..1000]: 0 waiting, 1 called (confirmed), 2 picked but not yet called.
        private int[] bTN = new int[1001];
        /// <summary>
        /// Memo geometry and colours. Indexes 1 to 10 hold memo 1 as left, top, width, height,
        /// background RGB and text RGB; 11 to 20 hold the same for memo 2. Index 0 is unused.
        /// </summary>
        private int[] mdata = new int[21];
        /// <summary>
        /// Index 1 holds memo 1's "opened" or "closed" flag, 2 its font name and 3 its text.
        /// Indexes 4 to 6 hold the same for memo 2.
        /// </summary>
        private string[] mText = new string[7];
        /// <summary>
        /// Display slots as text. Slot 0 is the highest called number, and slots 1 to 8 are the
        /// waiting numbers in ascending order; an empty string leaves a slot blank.
        /// </summary>
        private string[] d_Display_c = new string[10];
        /// <summary>
        /// Copy of d_Display_c taken just before each recomputation, so FlashPlace can compare the
        /// old slots with the new ones.
        /// </summary>
        private string[] d_BF_Display_c = new string[10];
        private string[] ST_number = new string[5];
        /// <summary>
        /// Config lines kept by line number, with index 0 unused; main_subline holds the same lines
        /// with their 11-character key removed.
        /// </summary>
        private string[] main_line = new string[40];
        private string[] main_subline = new string[40];
        /// <summary>
        /// The nine number boxes on whichever display instance matches resolution: slot 0 maps to
        /// textBox0 and slots 1 to 8 map to textBox11 to textBox18.
        /// </summary>
        private Control[] d_ControlName = new Control[10];

        /// <summary>
        /// Read once when the form is constructed. A single monitor turns off phone checking and
        /// skips every screen capture.
        /// </summary>
        int iCount = Screen.AllScreens.Length;

        // One display form for both resolutions; resolution picks the instance that is shown.
        DSPboard1366 formDSP = new DSPboard1366();
        /// <summary>
        /// Both instances are built and both receive Form_Color, but all other text goes only to
        /// the instance chosen by resolution.
        /// </summary>
        DSPboard1366 formDSP1280 = new DSPboard1366();
        /// <summary>
        /// Null until the first open, and recreated once the user has closed and disposed the
        /// window.
        /// </summary>
        public KenKenTyuPLUS260E4.FormMemo1 fm1 = null;
        public KenKenTyuPLUS260E4.FormMemo2 fm2 = null;

        /// <summary>
        /// diff is 0 when nothing changed, 1 when a change is waiting for Call, and 2 at a fresh
        /// start. G_Plus_S is the called-plus-picked sum at the last Call, BLKcounter counts the
        /// remaining slot-blink ticks, and blin is the call button's blink phase. comb1 is the
        /// thousands digit, and overNUM is the first waiting number that is not shown, or 0.
        /// </summary>
        private int diff, G_Plus_S, BLKcounter, NumBlink, blin, MAX_num, comb1, overNUM;
        private int mot_Comb3, mot_Comb9, mot_Comb10, mot_Comb28, Mask, resolution, origi_reso, befor_mot3, ss_timing;
        private float fSize1, fSize2;
        /// <summary>
        /// reStart_value and resultExit are compared after the settings dialog to decide whether a
        /// restart is needed. bouYoTXT1 and bouYoTXT2 are templates in which "&amp;A" is replaced
        /// by numbers.
        /// </summary>
        private string reStart_value, resultExit, Form_Color, bouYoTXT1, bouYoTXT2, yomi01, yomi02;
        private string up_path, add_credit, sound_source, update_time;
        /// <summary>
        /// Kept in fields so that playback outlives sound_Play; sound_Stop disposes the pair before
        /// the next chime starts.
        /// </summary>
        private WaveOutEvent outputDevice;
        private AudioFileReader audioFile;

        public OperationBoard1366()
        {
            // Builds the designer controls, including the tab pages of number buttons and the
            // three timers used here.
            InitializeComponent();
        }

        /// <summary>
        /// The startup order matters: the config must be read, then the display boxes bound, then
        /// the display filled, and only then can the first capture be started.
        /// </summary>
        private void OperationBoard1366_Load(object sender, EventArgs e)
        {
            //config情報の読み込み
            main_textRead();
            // Parses fixed-width fields out of main_subline, so main_textRead must already have
            // filled it.
            main_readdataSet();
            // Uses ss_timing and mot_Comb3, which main_readdataSet has just set.
            set_initial();

            // With two screens the display goes to the second one when mot_Comb9 is 0, else to
            // the first.
            if (iCount != 1)
            {
                Screen Scr1 = Screen.AllScreens[mot_Comb9 == 0 ? 1 : 0];
                // Location is honoured only when StartPosition is Manual, so both properties are
                // set on both instances.
                formDSP.StartPosition = FormStartPosition.Manual;
                formDSP.Location = Scr1.Bounds.Location;
                formDSP1280.StartPosition = FormStartPosition.Manual;
                formDSP1280.Location = Scr1.Bounds.Location;
            }
            // Must run before subDSP_suji, because subDSP_suji writes through the d_ControlName
            // entries bound here.
            ControlNameSet();
            subDSP_suji();
            // Initialisation is asynchronous, so the scrolling page is loaded later, in
            // InitializationCompleted.
            WebView2_Initialize();
            subDSP_moji();
            formDSP.textBox81.Text = Form_Color;
            formDSP1280.textBox81.Text = Form_Color;
            textBox15.Visible = false;
            // The call button starts steady; Batch_finished may switch the blinking on again just
            // after.
            enter_blink_off();
            //完了番号から表示且つ色付け
            Batch_finished();
            operat_moji();
            // With thousands digit 9, number 1000 would show as 1000 + 9×1000 = 10000, and its
            // button is hidden.
            if (ST_number[3] == "9")
            {
                button1000.Visible = false;
            }
            if (iCount == 1)
            {
                // This overrides the configured value after label12 has already been set in
                // set_initial.
                mot_Comb10 = 0;
            }
            if (resolution == 0)
            {
                // Only the instance chosen by resolution is shown; the other stays hidden for the
                // session.
                formDSP.Show();
            }
            else
            {
                formDSP1280.Show();
            }
            // A missing phone-check folder is reported, and the program folder is used instead.
            if (!Directory.Exists(up_path) && mot_Comb10 == 1)
            {
                this.ActiveControl = Button1001;
                KenKenTyuPLUS260G11.CheckMessage mb = new KenKenTyuPLUS260G11.CheckMessage();
                mb.textBox1.Text = "スマホで確認用の画像保存フォルダが存在しません。" + Environment.NewLine +
                                   "設定でOneDrive内のフォルダーを指定してください。" + Environment.NewLine +
                                   "または、スマホで確認の設定を「使用しない」にしてください。" + Environment.NewLine +
                                   "保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                mb.ShowDialog(this);
                // From here on, captures for the phone go to the program folder.
                up_path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            }
            Mask_the_picture();
            // Starts the first capture once ss_timing milliseconds have passed.
            timer3.Start();
            Memo_set();
        }

        private void set_initial()
        {
            // The placeholder "更新時間" means no time has been recorded, and textBox66 hides itself
            // while it holds this text.
            update_time = "更新時間";
            textBox66.Text = update_time;
            origi_reso = resolution;
            // 2 marks "nothing pressed since start"; Batch_finished keeps the call button still then.
            diff = 2;
            G_Plus_S = 0;
            timer3.Interval = ss_timing;
            // The finished number at startup; button1005_Click compares against it to decide
            // whether to run Batch_finished again.
            befor_mot3 = mot_Comb3;
            // Assigning the digit fires label12_TextChanged, which replaces it with an enabled or
            // disabled caption.
            label12.Text = mot_Comb10.ToString();
            label13.Text = "点滅回数： " + NumBlink;
            reStart_value = main_subline[1].Substring(0, 2) + "+" + main_subline[15].Substring(0, 1) + "+" + main_subline[16].Substring(0, 1) + "+" + main_subline[17].Substring(0, 3) +
                            "+" + main_subline[18].Substring(0, 3) + "+" + main_subline[19].Substring(0, 1) + "+" + main_subline[21].Substring(0, 1) + "+" + main_subline[34].Substring(0, 1);
            // All nine slots start empty, so the first subDSP_suji shows blanks.
            for (int i = 0; i <= 8; i++)
            {
                d_Display_c[i] = "";
            }
        }

        /// <summary>
        /// CoreWebView2 stays null until initialisation completes, so navigation waits for the
        /// completion handler instead of running here.
        /// </summary>
        private void WebView2_Initialize()
        {
            if (resolution == 0)
            {
                formDSP.webView21.CoreWebView2InitializationCompleted += InitializationCompleted;
                formDSP.webView21.EnsureCoreWebView2Async(null);
            }
            else
            {
                formDSP1280.webView21.CoreWebView2InitializationCompleted += InitializationCompleted;
                formDSP1280.webView21.EnsureCoreWebView2Async(null);
            }
        }

        /// <summary>
        /// Hooks DOMContentLoaded and turns off the browser's own shortcut keys before the page is
        /// loaded, so the hook also covers the first navigation.
        /// </summary>
        private void InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            if (resolution == 0)
            {
                formDSP.webView21.CoreWebView2.DOMContentLoaded += CoreWebView2_DOMContentLoaded;
                formDSP.webView21.CoreWebView2.Settings.AreBrowserAcceleratorKeysEnabled = false;
            }
            else
            {
                formDSP1280.webView21.CoreWebView2.DOMContentLoaded += CoreWebView2_DOMContentLoaded;
                formDSP1280.webView21.CoreWebView2.Settings.AreBrowserAcceleratorKeysEnabled = false;
            }
            webView2_set();
        }

        /// <summary>
        /// Runs after every load of the page, including the reload that follows the settings
        /// dialog.
        /// </summary>
        private void CoreWebView2_DOMContentLoaded(object sender, CoreWebView2DOMContentLoadedEventArgs e)
        {
            // The scrolling banner shows no scrollbar.
            if (resolution == 0)
            {
                formDSP.webView21.ExecuteScriptAsync("document.body.style.msOverflowStyle = 'none';");
                formDSP.webView21.ExecuteScriptAsync("document.body.style.overflow = 'hidden';");
            }
            else
            {
                formDSP1280.webView21.ExecuteScriptAsync("document.body.style.msOverflowStyle = 'none';");
                formDSP1280.webView21.ExecuteScriptAsync("document.body.style.overflow = 'hidden';");
            }
        }

        /// <summary>
        /// Also called after the settings dialog, so the page is reloaded and shows any edited
        /// scrolling text.
        /// </summary>
        private void webView2_set()
        {
            string myPP = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            // AbsoluteUri turns the local path into an escaped file URI that Navigate accepts,
            // even for a folder with spaces or non-ASCII characters.
            string fileUri = new Uri(Path.Combine(myPP, "Scroll_Text260.html")).AbsoluteUri;

            if (resolution == 0)
            {
                formDSP.webView21.CoreWebView2.Navigate(fileUri);
            }
            else
            {
                formDSP1280.webView21.CoreWebView2.Navigate(fileUri);
            }
        }
        #endregion

        #region スマホで待ち状況を確認する
        //複数モニター環境下にあるプライマリーモニターの画像キャプチャ
        //スマホ表示用　保存パス = 番号案内.jpg
        //imgPS.jpg
        private void Primary_Num_Capture()
        {
            // The capture covers only the primary screen, whatever monitor the display form is on.
            Screen primaryScreen = Screen.PrimaryScreen;       //プライマリディスプレイ
            int curPrimaryScreen_X = primaryScreen.Bounds.X;
            int curPrimaryScreen_Y = primaryScreen.Bounds.Y;
            int curPrimaryScreen_W = primaryScreen.Bounds.Width;
            int curPrimaryScreen_H = primaryScreen.Bounds.Height;

            // The bitmap and Graphics are disposed once both saves are done, so each capture
            // allocates afresh.
            using (Bitmap picture_image = new Bitmap(curPrimaryScreen_W, curPrimaryScreen_H))
            {
                using (Graphics g = Graphics.FromImage(picture_image))
                {                    

                    // Copies the screen area that starts at the primary screen's origin into the
                    // bitmap's top-left corner, at full screen size.
                    g.CopyFromScreen(new Point(curPrimaryScreen_X, curPrimaryScreen_Y), new Point(0, 0), picture_image.Size);

                    string myPP = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    string im_path = Path.Combine(myPP, "imgPS.jpg");
                    string up_path2 = Path.Combine(up_path, "番号案内.jpg");

                    // The local copy is always written and is shown in pictureBox1 as a preview;
                    // ImageLocation loads it from the file.
                    picture_image.Save(im_path, System.Drawing.Imaging.ImageFormat.Jpeg);
                    pictureBox1.ImageLocation = im_path; 

                    //スマホ確認設定が有効のとき
                    if (mot_Comb10 == 1)
                    {
                        try
                        {
                            // Overwrites the phone image in up_path. If saving fails, a message is
                            // shown and the next capture tries again.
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
                            mb.Dispose();
                        }
                    }
                }
            }
        }

        // One capture per Start(): the delay (ss_timing) lets the screens repaint first.
        private void timer3_Tick(object sender, EventArgs e)
        {
            // Stopping first makes every Start produce exactly one tick, so each caller that wants
            // a fresh image calls timer3.Start again.
            timer3.Stop();
            if (iCount != 1)
            {
                Primary_Num_Capture();
            }
        }

        //スマホの更新時間が見えないようにする
        private void textBox66_TextChanged(object sender, EventArgs e)
        {
            // Placeholder text hides the box, and a real time shows it.
            if (textBox66.Text == "更新時間")
            {
                textBox66.Visible = false;
            }
            else
            {
                textBox66.Visible = true;
            }
        }

        //更新時間は、スマホで確認が有効で表示する設定のときだけ記載する
        private void koushinTIME()
        {
            // update_time is only stored here; subDSP_suji, subDSP_moji and operat_moji copy it to
            // the screens later.
            if (mot_Comb10 == 1 && mot_Comb28 == 1)
            {
                DateTime dt = DateTime.Now;
                // Example: at 14:05 the result is " 14時05分に更新".
                update_time = " " + dt.ToString("HH時mm分") + "に更新";
            }
            else
            {
                update_time = "更新時間";
            }
        }

        //スマホの読み上げテキストを作成する
        private void yomiageTEXT()
        {
            // Builds both clipboard texts from the current slots. Example: slot 0 "2037" and slots
            // "2031" and "2034" give bouYoTXT1 with "&A" replaced by "2037番", followed by
            // bouYoTXT2 with "&A" replaced by "2031番、2034番、".
            string strA;

            string strB = d_Display_c[0] + "番";
            yomi01 = bouYoTXT1.Replace("&A", strB);

            if (d_Display_c[0] == "")
            {
                // A single space rather than an empty string, because Clipboard.SetText rejects an
                // empty string.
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
            // The waiting list is dropped when there is nothing waiting or when no number has been
            // called.
            if (strB == "" || d_Display_c[0] == "")
            {
                strA = " ";
            }
            else
            {
                strA = bouYoTXT2.Replace("&A", strB);
            }
                
            yomi01 = yomi01 + strA;

            if (yomi01 == "")
            {
                yomi01 = " ";
            }
            // yomi02 differs from yomi01 only by a trailing space.
            yomi02 = yomi01 + " ";
        }

        //スマホの番号案内テキストをコピーする
        private void button1017_Click(object sender, EventArgs e)
        {
            // The text is rebuilt from the current slots, so the copy always matches the last
            // Call.
            yomiageTEXT();
            Clipboard.SetText(yomi01);
            // Brings the other copy button to the front, so the two copies take turns.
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

        /// <summary>
        /// Opens memo 1 only when it is not already open, using the values that Memo_set parsed
        /// from config.
        /// </summary>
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

                // A memo that was closed at the last exit opens empty, while one that was open
                // gets its saved text back.
                if (mText[1] == "closed")
                {
                    fm1.textBox1.Text = "";
                }
                // From here on, reopening after the user has closed the window uses the default
                // layout below. These are the same values as the closed-memo line in
                // dataSet_and_write: 460,0, 300×120, background 255,255,128, black 16-point text.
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

        /// <summary>
        /// Works the same way for memo 2, using indexes 11 to 20 and mText 4 to 6.
        /// </summary>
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

                // Memo 2's defaults differ only in position 800,0 and background 255,192,255,
                // matching its closed line in dataSet_and_write.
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

        // Lines 28 to 31 hold the memo windows as dataSet_and_write writes them; a memo that
        // was open at the last exit is opened again through its button.
        private void Memo_set()
        {
            // Fixed columns after the key: the flag takes 0 to 5, each 5-wide number starts 11
            // columns after the last, each 3-wide colour 9 after, the size takes 110 to 115 and
            // the font name starts at 122. Int32.Parse accepts the trailing pad spaces.
            mdata[1] = Int32.Parse(main_subline[28].Substring(12, 5));
            mdata[2] = Int32.Parse(main_subline[28].Substring(23, 5));
            mdata[3] = Int32.Parse(main_subline[28].Substring(34, 5));
            mdata[4] = Int32.Parse(main_subline[28].Substring(45, 5));
            mdata[5] = Int32.Parse(main_subline[28].Substring(56, 3));
            mdata[6] = Int32.Parse(main_subline[28].Substring(65, 3));
            mdata[7] = Int32.Parse(main_subline[28].Substring(74, 3));
            mdata[8] = Int32.Parse(main_subline[28].Substring(83, 3));
            mdata[9] = Int32.Parse(main_subline[28].Substring(92, 3));
            mdata[10] = Int32.Parse(main_subline[28].Substring(101, 3));
            fSize1 = Single.Parse(main_subline[28].Substring(110, 6));
            // The first six characters are the flag, "opened" or "closed".
            mText[1] = main_subline[28].Substring(0, 6);
            mText[2] = main_subline[28].Substring(122);
            // "$|" stands for a line break, as dataSet_and_write encodes it.
            mText[3] = main_subline[29].Replace("$|", Environment.NewLine);

            mdata[11] = Int32.Parse(main_subline[30].Substring(12, 5));
            mdata[12] = Int32.Parse(main_subline[30].Substring(23, 5));
            mdata[13] = Int32.Parse(main_subline[30].Substring(34, 5));
            mdata[14] = Int32.Parse(main_subline[30].Substring(45, 5));
            mdata[15] = Int32.Parse(main_subline[30].Substring(56, 3));
            mdata[16] = Int32.Parse(main_subline[30].Substring(65, 3));
            mdata[17] = Int32.Parse(main_subline[30].Substring(74, 3));
            mdata[18] = Int32.Parse(main_subline[30].Substring(83, 3));
            mdata[19] = Int32.Parse(main_subline[30].Substring(92, 3));
            mdata[20] = Int32.Parse(main_subline[30].Substring(101, 3));
            fSize2 = Single.Parse(main_subline[30].Substring(110, 6));
            mText[4] = main_subline[30].Substring(0, 6);
            mText[5] = main_subline[30].Substring(122);
            mText[6] = main_subline[31].Replace("$|", Environment.NewLine);

            // Opening through the button reuses its geometry, colour and text logic.
            if (mText[1] == "opened")
                button1015.PerformClick();
            if (mText[4] == "opened")
                button1016.PerformClick();
        }
        #endregion

        #region スマホ表示制御       
        private void label12_TextChanged(object sender, EventArgs e)
        {
            // The caption follows mot_Comb10, whatever text was assigned.
            if (mot_Comb10 == 0)
            {
                label12.Text = "スマホで確認： 無効";
            }
            else
            {
                label12.Text = "スマホで確認： 有効";
            }
        }

        // Mask (line 27) 1 covers the capture preview; checkBox1 switches it by hand.
        private void Mask_the_picture()
        {
            // Setting checkBox1 also fires its CheckedChanged handler, which applies the same
            // z-order when the state changes.
            if (Mask == 0)
            {
                pictureBox5.SendToBack();
                checkBox1.Checked = false;
            }
            else
            {
                pictureBox5.BringToFront();
                checkBox1.Checked = true;
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                pictureBox5.BringToFront();
            }
            else
            {
                pictureBox5.SendToBack();
            }
        }
        #endregion

        #region config情報の更新を記載する

        private void dataSet_and_write()
        {
            //メイン画面のスクリーンの右端と下端を取得
            Screen Scr1 = Screen.FromControl(this);
            int nMainScrnX = Scr1.Bounds.Right;
            int nMainScrnY = Scr1.Bounds.Bottom;

            //画面外の対策
            int maxX = nMainScrnX - 100;
            int maxY = nMainScrnY - 30;

            //メモフォーム表示の場合
            if (fm1 != null && !fm1.IsDisposed)
            {
                string posX = fm1.Location.X.ToString();
                string posY = fm1.Location.Y.ToString();
                string width = fm1.Width.ToString();
                string height = fm1.Height.ToString();

                //画面外の対策
                if (int.Parse(posX) < Scr1.Bounds.X)
                {
                    // Padding gives the 5-character field that Memo_set reads; int.Parse below
                    // accepts the trailing spaces.
                    posX = Scr1.Bounds.X.ToString().PadRight(5, ' ');
                }
                if (int.Parse(posX) > maxX)
                {
                    posX = maxX.ToString().PadRight(5, ' ');
                }
                if (int.Parse(posY) < Scr1.Bounds.Y)
                {
                    posY = Scr1.Bounds.Y.ToString().PadRight(5, ' ');
                }
                if (int.Parse(posY) > maxY)
                {
                    posY = maxY.ToString().PadRight(5, ' ');
                }

                // Width and height are clamped to the room left between the clamped position and
                // the screen edge. Example: screen 1366 wide, X=1200, width 300 gives widthLeft=166, so
                // the saved width becomes 166.
                int widthLeft = nMainScrnX - int.Parse(posX);
                int heightLeft = nMainScrnY - int.Parse(posY);
                if (widthLeft < int.Parse(width))
                {
                    width = widthLeft.ToString().PadRight(5, ' ');
                }
                if (heightLeft < int.Parse(height))
                {
                    height = heightLeft.ToString().PadRight(5, ' ');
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
                // "F2" gives, for example, "16.00", which is padded to the six columns, 110 to
                // 115, that Memo_set parses.
                string fontSize = q1.ToString("F2");
                string sfName = fm1.textBox1.Font.Name;
                string memoText = fm1.textBox1.Text;
                // Encodes line breaks so that the memo text fits on one config line.
                memoText = memoText.Replace(Environment.NewLine, "$|");

                // The field order and widths must match the Substring offsets in Memo_set.
                main_line[28] = "Memo1_Conf:opened*" +
                                "PosX:" + posX.PadRight(5, ' ') + "*" +
                                "PosY:" + posY.PadRight(5, ' ') + "*" +
                                "Widt:" + width.PadRight(5, ' ') + "*" +
                                "Heig:" + height.PadRight(5, ' ') + "*" +
                                "tBcR:" + sR1.PadRight(3, ' ') + "*" +
                                "tBcG:" + sG1.PadRight(3, ' ') + "*" +
                                "tBcB:" + sB1.PadRight(3, ' ') + "*" +
                                "tFcR:" + sR2.PadRight(3, ' ') + "*" +
                                "tFcG:" + sG2.PadRight(3, ' ') + "*" +
                                "tFcB:" + sB2.PadRight(3, ' ') + "*" +
                                "Size:" + fontSize.PadRight(6, ' ') + "*" +
                                "Name:" + sfName;

                main_line[29] = "Memo1_Text:" + memoText;
                // Called only on the way to exit, so the memo is closed and disposed here.
                fm1.Close();
                fm1.Dispose();
            }

            //メモフォームが表示されていない場合
            else
            {
                // A closed memo is saved with the defaults, so at the next start Memo_set reads
                // "closed" and leaves it shut.
                main_line[28] = "Memo1_Conf:closed*PosX:460  *PosY:0    *Widt:300  *Heig:120  *tBcR:255*tBcG:255*tBcB:128*tFcR:0  *tFcG:0  *tFcB:0  *Size:16.00 *Name:Yu Gothic UI";
                main_line[29] = "Memo1_Text:";
            }

            if (fm2 != null && !fm2.IsDisposed)
            {
                string posX = fm2.Location.X.ToString();
                string posY = fm2.Location.Y.ToString();
                string width = fm2.Width.ToString();
                string height = fm2.Height.ToString();

                //画面外の対策
                if (int.Parse(posX) < Scr1.Bounds.X)
                {
                    posX = Scr1.Bounds.X.ToString().PadRight(5, ' ');
                }
                if (int.Parse(posX) > maxX)
                {
                    posX = maxX.ToString().PadRight(5, ' ');
                }
                if (int.Parse(posY) < Scr1.Bounds.Y)
                {
                    posY = Scr1.Bounds.Y.ToString().PadRight(5, ' ');
                }
                if (int.Parse(posY) > maxY)
                {
                    posY = maxY.ToString().PadRight(5, ' ');
                }

                int widthLeft = nMainScrnX - int.Parse(posX);
                int heightLeft = nMainScrnY - int.Parse(posY);
                if (widthLeft < int.Parse(width))
                {
                    width = widthLeft.ToString().PadRight(5, ' ');
                }
                if (heightLeft < int.Parse(height))
                {
                    height = heightLeft.ToString().PadRight(5, ' ');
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
                string fontSize = q1.ToString("F2");
                string fName2 = fm2.textBox1.Font.Name;
                string memoText = fm2.textBox1.Text;
                memoText = memoText.Replace(Environment.NewLine, "$|");

                main_line[30] = "Memo2_Conf:opened*" +
                                "PosX:" + posX.PadRight(5, ' ') + "*" +
                                "PosY:" + posY.PadRight(5, ' ') + "*" +
                                "Widt:" + width.PadRight(5, ' ') + "*" +
                                "Heig:" + height.PadRight(5, ' ') + "*" +
                                "tBcR:" + sR1.PadRight(3, ' ') + "*" +
                                "tBcG:" + sG1.PadRight(3, ' ') + "*" +
                                "tBcB:" + sB1.PadRight(3, ' ') + "*" +
                                "tFcR:" + sR2.PadRight(3, ' ') + "*" +
                                "tFcG:" + sG2.PadRight(3, ' ') + "*" +
                                "tFcB:" + sB2.PadRight(3, ' ') + "*" +
                                "Size:" + fontSize.PadRight(6, ' ') + "*" +
                                "Name:" + fName2;

                main_line[31] = "Memo2_Text:" + memoText;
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

            // Index 0 is left out, so file line N is main_line[N], the same numbering
            // main_textRead uses.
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

            // Encoding.UTF8 writes a byte-order mark, which StreamReader in main_textRead detects
            // when reading.
            System.IO.File.WriteAllLines(configpath, strs, Encoding.UTF8);
        }

        private void main_textRead()
        {
            string myPP = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string readfile = Path.Combine(myPP, "configPLUS260S.ini");
            // Starting at 1 makes main_line[N] hold file line N.
            int idx = 1;
            using (StreamReader sr = new StreamReader(readfile))
            {
                // main_subline[N] is line N less its 11-character key.
                while ((main_line[idx] = sr.ReadLine()) != null)
                {
                    // Each line must have at least the 11-character key, or Substring throws.
                    main_subline[idx] = main_line[idx].Substring(11);
                    idx += 1;
                }
            }
        }

        private void main_readdataSet()
        {
            string myPP = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

            // Each setting sits at the start of its subline at a fixed width, and Int32.Parse
            // throws on a non-digit.
            ST_number[3] = main_subline[15].Substring(0, 1);
            mot_Comb3 = Int32.Parse(main_subline[17].Substring(0, 3));
            mot_Comb9 = Int32.Parse(main_subline[21].Substring(0, 1));
            mot_Comb10 = Int32.Parse(main_subline[24].Substring(0, 1));
            mot_Comb28 = Int32.Parse(main_subline[35].Substring(0, 1));
            resolution = Int32.Parse(main_subline[19].Substring(0, 1));
            add_credit = main_subline[37];
            NumBlink = Int32.Parse(main_subline[14].Substring(0, 1));
            Mask = Int32.Parse(main_subline[27].Substring(0, 1));
            // Four digits of milliseconds, used as the capture delay.
            ss_timing = Int32.Parse(main_subline[36].Substring(0, 4));
            Form_Color = main_subline[7].Substring(0, 1);
            bouYoTXT1 = main_subline[32];
            bouYoTXT2 = main_subline[33];
            // Eleven characters, matched exactly by the cases in PlaySound.
            sound_source = main_subline[4].Substring(0, 11);
            up_path = main_subline[25];
            // The root of drive C means "not set"; the program folder is used.
            if (up_path == @"c:\" || up_path == @"C:\")
            {
                up_path = myPP;
            }
        }
        #endregion

        #region 呼出しボタン：入力数値の表示・点滅・音声

        /// <summary>
        /// Call: records picks as called, recomputes the slots, updates both screens and, when diff
        /// is 1, captures, plays the chime and blinks.
        /// </summary>
        private void button1001_Click(object sender, EventArgs e)
        {

            int confirmedSum = 0;
            int pickedSum = 0;
            // Bucket numbers 1 to 1000 are summed by state. Example: 3 and 5 called (state 2)
            // gives pickedSum=8. If nothing is called and the sum of finished numbers (state 1) equals
            // the last stored total, nothing changed, so diff is cleared and no sound or blink
            // runs.
            for (int i = 1; i <= 1000; i++)
            {
                //診断済
                if (bTN[i] == 1)
                {
                    confirmedSum = confirmedSum + i;
                }
                //呼出し済
                else if (bTN[i] == 2)
                {
                    pickedSum = pickedSum + i;
                }
            }
            if (confirmedSum == G_Plus_S && pickedSum == 0)
            {
                diff = 0;
            }
            // Stored after decision_btn_Flag has made picks into calls. Example: called sum 10 and
            // picked 8 store 18, so a second Call with no changes finds confirmedSum = 18 and
            // clears diff.
            G_Plus_S = confirmedSum + pickedSum;

            // Must come before d_set_max, which counts only state 1.
            decision_btn_Flag();
            enter_blink_off();
            koushinTIME();
            // Sets MAX_num and comb1, which d_set_wait and wait_No9 both use.
            d_set_max();
            d_set_wait();
            wait_No9();

            if (diff == 1)//呼出し時に計数と呼出し番号が相違する場合
            {
                timer3.Start();
                PlaySound();
                timer2.Enabled = true;
                // Two ticks for each blink. Example: NumBlink 3 gives 6, and timer2 then ticks at
                // 6, 5, 4, 3, 2, 1 and 0, darkening changed slots on 5, 3 and 1 and ending in
                // normal colours.
                BLKcounter = NumBlink * 2;
            }

            operat_moji();
            // Cleared so that a Call with no button presses since does not chime again.
            diff = 0;
        }

        //番号ボタン：押すたびに 待ち(0) → 選択(2, Gold) → 待ち(0)、呼出し済(1) は 待ち(0) に戻る
        private void Buttons_Click(object sender, EventArgs e)
        {
            // The name after "button" is the number, e.g. "button37" gives 37.
            string ctrlName = ((Button)sender).Name;
            // Example: "button37" gives 37; the handler assumes every wired button follows this
            // pattern.
            int num = Int32.Parse(ctrlName.Substring(6));

            switch (bTN[num])
            {
                case 0:
                    ((Control)sender).BackColor = Color.Gold;
                    // Gold marks a picked number, which decision_btn_Flag later turns Cyan.
                    bTN[num] = 2;
                    break;
                // Pressing a called number un-calls it, setting its state back to waiting.
                case 1:
                    ((Control)sender).BackColor = Color.AliceBlue;
                    bTN[num] = 0;
                    break;
                case 2:
                    ((Control)sender).BackColor = Color.AliceBlue;
                    bTN[num] = 0;
                    break;
            }
            // Any press, even one that un-picks, starts the call button blinking and marks a
            // change.
            enter_blink_on();
            diff = 1;
        }

        //選択(2)の番号を呼出し済(1)にする
        private void decision_btn_Flag()
        {
            foreach (TabPage tabPage in TabControl1.TabPages)
            {
                foreach (Control c in tabPage.Controls)
                {
                    // The match is on colour, not on bTN. Color.Gold's Name is "Gold", so button
                    // colours and bTN states move in step.
                    if (c is Button && c.BackColor.Name == "Gold")
                    {
                        c.BackColor = Color.Cyan;
                    }
                }
            }
            // Every picked number becomes called.
            for (int i = 1; i <= 1000; i++)
            {
                if (bTN[i] == 2)
                {
                    bTN[i] = 1;
                }
            }
        }

        //呼出しボタンの点滅
        private void enter_blink_off()
        {
            blin = 0;
            timer1.Enabled = false;
            Button1001.BackColor = Color.AliceBlue;
        }

        private void enter_blink_on()
        {
            blin = 1;
            timer1.Enabled = true;
        }

        /// <summary>
        /// Each tick flips the call button between HotPink and AliceBlue; the interval is set in
        /// the designer.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            switch (blin)
            {
                case 0:
                    Button1001.BackColor = Color.HotPink;
                    blin = 1;
                    break;
                case 1:
                    Button1001.BackColor = Color.AliceBlue;
                    blin = 0;
                    break;
            }
        }

        //表示する番号：呼出し済の最大番号
        private void d_set_max()
        {
            // Keeps the previous slot 0 for FlashPlace.
            d_BF_Display_c[0] = d_Display_c[0];
            MAX_num = 0;
            // The loop runs upward, so MAX_num ends as the highest called number, or 0 when none
            // is called.
            for (int i = 1; i <= 1000; i++)
            {
                if (bTN[i] == 1)
                {
                    MAX_num = i;
                }
            }
            // The first digit of line 15 gives the thousands: digit 2 and number 37 show "2037".
            comb1 = Int32.Parse(ST_number[3]);
            // MAX_num here is never above 1000.
            int cnt = MAX_num + comb1 * 1000;
            d_Display_c[0] = cnt.ToString().Trim();
            // Nothing called yet: the number stays blank.
            if (MAX_num % 1000 == 0 && MAX_num / 1000 < 1)
            {
                d_Display_c[0] = "";
            }
        }

        //表示する番号：最大番号より下でまだ待っている番号（8件まで、小さい順）
        private void d_set_wait()
        {
            int cnt, i;
            // Index 0 stays 0 so that, after sorting, the found numbers land at indexes 1 and up.
            int[] nArr = new int[9];

            for (int j = 1; j <= 8; j++)
            {
                // 10000 marks an empty slot and sorts after any number.
                nArr[j] = 10000;
                d_BF_Display_c[j] = d_Display_c[j];
            }
            nArr[0] = 0;
            // Walks down from the highest called number and collects up to eight waiting numbers,
            // nearest first.
            cnt = MAX_num;
            i = 1;
            while (cnt > 0 && i < 9)
            {
                if (bTN[cnt] == 0)
                {
                    nArr[i] = cnt;
                    i += 1;
                }
                cnt -= 1;
            }
            // Sorting puts them in ascending order with the empty slots last. Example: MAX_num 10
            // with 3, 7 and 9 waiting gives [0,3,7,9,10000,…], and with comb1 2 the slots read
            // "2003", "2007", "2009" and five blanks.
            System.Array.Sort(nArr);

            for (int j = 8; j >= 1; j--)
            {
                cnt = nArr[j] + comb1 * 1000;
                d_Display_c[j] = cnt.ToString().Trim();
                if (nArr[j] == 10000)
                {
                    d_Display_c[j] = "";
                }
            }
            // Pushes the new slots straight to the display boxes.
            subDSP_suji();
        }

        //9件目の待ち番号（表示されない最初の番号）
        private void wait_No9()
        {
            // Walks down in the same way as d_set_wait but records the ninth waiting number.
            // Because the eight shown are the nearest, this one and everything lower go unshown.
            int cnt = MAX_num;
            int i = 1;
            overNUM = 0;
            // Example: MAX_num 21 with 1 to 20 waiting finds 20 down to 13 for the slots, and 12
            // becomes overNUM before the offset is added.
            while (cnt > 0 && i < 10)
            {
                if (bTN[cnt] == 0 && i == 9)
                {
                    overNUM = cnt;
                }
                if (bTN[cnt] == 0)
                {
                    i += 1;
                }
                cnt -= 1;
            }
            if (overNUM != 0)
            {
                overNUM += comb1 * 1000;
            }
        }

        private void ControlNameSet()
        {
            string[] names = { "textBox0", "textBox11", "textBox12", "textBox13", "textBox14", "textBox15", "textBox16", "textBox17", "textBox18" };
            for (int i = 0; i <= 8; i++)
            {
                if (resolution == 0)
                {
                    // Looks the name up among the form's direct child controls.
                    d_ControlName[i] = formDSP.Controls[names[i]];
                }
                else
                {
                    d_ControlName[i] = formDSP1280.Controls[names[i]];
                }
            }
        }

        //患者用モニター：固定の文字
        private void subDSP_moji()
        {
            if (resolution == 0)
            {
                formDSP.textBox2.Text = main_subline[8];
                formDSP.textBox3.Text = main_subline[9];
                formDSP.textBox4.Text = main_subline[11];
                formDSP.textBox5.Text = main_subline[12];
                formDSP.textBox69.Text = add_credit;
                formDSP.textBox77.Text = update_time;
                formDSP.Show();
            }
            else
            {
                formDSP1280.textBox2.Text = main_subline[8];
                formDSP1280.textBox3.Text = main_subline[9];
                formDSP1280.textBox4.Text = main_subline[11];
                formDSP1280.textBox5.Text = main_subline[12];
                formDSP1280.textBox69.Text = add_credit;
                formDSP1280.textBox77.Text = update_time;
                formDSP1280.Show();
            }
        }

        //患者用モニター：番号
        private void subDSP_suji()
        {
            // Writes through the boxes bound by ControlNameSet, so the slots appear on the
            // selected display.
            for (int i = 0; i <= 8; i++)
            {
                d_ControlName[i].Text = d_Display_c[i];
            }
            if (resolution == 0)
            {
                formDSP.textBox77.Text = update_time;
                formDSP.Show();
            }
            else
            {
                formDSP1280.textBox77.Text = update_time;
                formDSP1280.Show();
            }
        }

        //操作盤の番号表示（患者用モニターと同じ番号）
        private void operat_moji()
        {
            // Mirrors the nine slots on the operator board in the same order as the display.
            button1002.Text = d_Display_c[0];
            button1007.Text = d_Display_c[1];
            button1008.Text = d_Display_c[2];
            button1009.Text = d_Display_c[3];
            button1010.Text = d_Display_c[4];
            button1011.Text = d_Display_c[5];
            button1012.Text = d_Display_c[6];
            button1013.Text = d_Display_c[7];
            button1014.Text = d_Display_c[8];
            textBox66.Text = update_time;
            // The warning shows only when some waiting number could not fit in the eight slots.
            if (overNUM == 0)
            {
                textBox15.Visible = false;
            }
            else
            {
                textBox15.Text = overNUM + "以下の待ち番号は表示されません";
                textBox15.Visible = true;
            }
        }

        //完了番号（line 17）までを呼出し済にし、それ以外を待ちに戻す
        private void Batch_finished()
        {
            foreach (TabPage tabPage in TabControl1.TabPages)
            {
                foreach (Control c in tabPage.Controls)
                {
                    // The number is parsed from each control's name before the Button check, so
                    // every control on the tab pages is parsed.
                    int ciNum = Int32.Parse(c.Name.Substring(6));
                    if (c is Button)
                    {
                        if (ciNum <= mot_Comb3)
                        {
                            // Gold here goes with state 1, and the next Call's decision_btn_Flag
                            // turns every Gold button Cyan.
                            c.BackColor = Color.Gold;
                        }
                        else
                        {
                            c.BackColor = Color.AliceBlue;
                        }
                    }
                }
            }
            for (int i = 1; i <= 1000; i++)
            {
                if (i <= mot_Comb3)
                {
                    bTN[i] = 1;
                }
                else
                {
                    bTN[i] = 0;
                }
            }
            // The slots are cleared but not pushed to the screens; the next Call recomputes them.
            for (int i = 0; i <= 8; i++)
            {
                d_Display_c[i] = "";
            }
            // The call button stays still only at a start with nothing done (diff 2).
            if (mot_Comb3 == 0 && diff == 2)
            {
                enter_blink_off();
            }
            else
            {
                // Otherwise the next Call counts as a change and chimes.
                enter_blink_on();
                diff = 1;
            }
        }

        //変わった番号を点滅させる：奇数回で黒（消える）、偶数回で元の色
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Odd counts darken the changed slots, and even counts restore slot 0 to Yellow and
            // the others to White.
            if (BLKcounter % 2 != 0)
            {
                FlashPlace();
            }
            else
            {
                d_ControlName[0].ForeColor = Color.Yellow;
                for (int i = 1; i <= 8; i++)
                {
                    d_ControlName[i].ForeColor = Color.White;
                }
            }
            // The timer stops after the tick at 0, which is even, so it always ends in normal
            // colours.
            if (BLKcounter == 0)
            {
                timer2.Enabled = false;
            }
            else
            {
                BLKcounter--;
            }
        }

        // Slot 0 blinks when it changed; slots 1-8 blink when their number was in none of the
        // previous slots 1-8.
        private void FlashPlace()
        {
            if (d_Display_c[0] != d_BF_Display_c[0])
            {
                // Black text leaves the slot looking empty for that tick.
                d_ControlName[0].ForeColor = Color.Black;
            }
            for (int i = 1; i <= 8; i++)
            {
                // Every waiting slot is darkened first; a slot whose text also appears in any old
                // slot 1 to 8 is turned back to White, and two empty slots count as a match.
                d_ControlName[i].ForeColor = Color.Black;
            }
            for (int i = 1; i <= 8; i++)
            {
                for (int j = 1; j <= 8; j++)
                {
                    if (d_Display_c[i] == d_BF_Display_c[j])
                    {
                        d_ControlName[i].ForeColor = Color.White;
                    }
                }
            }
        }
        #endregion

        #region 時間の記載

        private void button1003_Click(object sender, System.EventArgs e)
        {
            // The dialog edits strParam, and the result is copied to the board button and the
            // display's textBox19.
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
            // "待ち時間" is the empty placeholder. The z-order of button1003 and button1023 decides
            // which of the two is in front.
            if (button1003.Text == "待ち時間")
            {
                button1003.SendToBack();
            }
            else
            {
                button1023.SendToBack();
            }

            // A new capture lets the phone image show the updated time.
            timer3.Start();
        }

        /// <summary>
        /// Does the same as button1003_Click, opening the dialog with the current time text.
        /// </summary>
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

        private void PlaySound()
        {
            try
            {
                // Only these five exact 11-character values play anything; any other value is
                // silent.
                switch (sound_source)
                {
                    case "chime10.wav":
                        // Each case ends and releases the previous chime before starting its own.
                        sound_Stop();
                        sound_Play(@"chime10.wav");
                        break;
                    case "chime20.wav":
                        sound_Stop();
                        sound_Play(@"chime20.wav");
                        break;
                    // The setting is padded to 11 characters; the file name has no space.
                    case "sample .wav":
                        sound_Stop();
                        sound_Play(@"sample.wav");
                        break;
                    case "chime30.mp3":
                        sound_Stop();
                        sound_Play(@"chime30.mp3");
                        break;
                    case "chime40.mp3":
                        sound_Stop();
                        sound_Play(@"chime40.mp3");
                        break;
                }
            }
            catch (Exception)
            {
                Button1001.Focus();
                KenKenTyuPLUS260G11.CheckMessage mb = new KenKenTyuPLUS260G11.CheckMessage();
                mb.textBox1.Text = "チャイムを再生できません。" + Environment.NewLine + Environment.NewLine +
                                   "このチャイムの音源ファイルが壊れているか、ファイルが無い可能性があります。" + Environment.NewLine +
                                   "設定で別なチャイム音を指定するか、正常な音源ファイルをセットしてください。";
                mb.ShowDialog(this);
            }
        }

        /// <summary>
        /// The names are relative and resolve against the process's current directory. WaveOutEvent
        /// plays in the background, so this returns at once.
        /// </summary>
        public void sound_Play(string fileName)
        {
            outputDevice = new WaveOutEvent();
            audioFile = new AudioFileReader(fileName);
            outputDevice.Init(audioFile);
            outputDevice.Play();
        }

        public void sound_Stop()
        {
            // The device and reader are released together, and errors while stopping are ignored.
            if (outputDevice != null)
            {
                try
                {
                    outputDevice.Stop();
                    outputDevice.Dispose();
                    outputDevice = null;
                    audioFile.Dispose();
                    audioFile = null;
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region 設定ボタン

        /// <summary>
        /// After the settings dialog the config is read again and applied, and settings that need a
        /// restart trigger the exit prompt.
        /// </summary>
        private void button1005_Click(object sender, System.EventArgs e)
        {
            ConfigBoard form = new ConfigBoard();
            form.ShowDialog(this);
            form.Dispose();

            //config情報の読み込み
            main_textRead();
            main_readdataSet();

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
            
            // A single monitor keeps phone checking off, whatever the new settings say.
            if (iCount == 1)
            {
                mot_Comb10 = 0;
            }


            //以下config情報の反映
            //DSP制御2
            timer3.Interval = ss_timing;
            // Reloads the page so that edited scrolling text shows.
            webView2_set();
            koushinTIME();
            subDSP_moji();
            operat_moji();
            timer3.Start();//操作盤からサブ画面への情報伝達
            yomiageTEXT();//スマホ
            
            Mask_the_picture();

            label12.Text = mot_Comb10.ToString();
            label13.Text = "点滅回数： " + NumBlink.ToString();

            // A difference in any of the restart fields offers to exit now.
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
                        // The config is read again before saving, so that dataSet_and_write writes
                        // the settings just changed along with the memo window state.
                        main_textRead();
                        dataSet_and_write();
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

                    mot_Comb3 = 0;
                    // Makes every number waiting. The button blinks and diff becomes 1, unless
                    // this is a fresh start with nothing done (diff 2).
                    Batch_finished();
                    // Cleared before Call so the empty result is shown without a chime or blink.
                    diff = 0;
                    // With nothing called, this Call blanks all the slots, clears overNUM and sets
                    // G_Plus_S to 0.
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
                    // Re-reads the file first so that any settings saved during the session are
                    // written back together with the memo state.
                    main_textRead();
                    dataSet_and_write();
                    Exit_process();
                    break;

                case DialogResult.Cancel:
                    frm.Dispose();
                    break;
            }
        }

        /// <summary>
        /// On exit with phone checking on, the phone image is replaced by direction_board.jpg, so
        /// the last capture is not left in place.
        /// </summary>
        private void Exit_process()
        {
            //スマホで確認する
            if (mot_Comb10 == 1 && iCount != 1)
            {
                string myPP = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                string im_path1 = Path.Combine(myPP, "direction_board.jpg");
                string up_path2 = Path.Combine(up_path, "番号案内.jpg");
                // Overwrites the existing file; if copying fails, a message is shown and the form
                // still closes.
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
        /// <summary>
        /// Releases the designer's components before the base form disposes itself.
        /// </summary>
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
