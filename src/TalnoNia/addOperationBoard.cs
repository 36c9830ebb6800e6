using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Microsoft.Web.WebView2.Core;//WebView関連
using NAudio.Wave;

namespace TalnoNia
{
    public partial class addOperationBoard : Form
    {
        // bTN[1..1000]: 0 waiting, 1 called (confirmed), 2 picked but not yet called.
        private int[] bTN = new int[1001];
        /// <summary>
        /// mdata[1..10] hold the first memo's left, top, width, height, back-colour RGB and
        /// text-colour RGB; mdata[11..20] hold the same for the second memo. Index 0 is not used.
        /// </summary>
        private int[] mdata = new int[21];
        /// <summary>
        /// mText[1] and mText[4] hold "opened" or "closed", mText[2] and mText[5] hold the font
        /// names, and mText[3] and mText[6] hold the memo texts with "$|" already turned back into
        /// line breaks.
        /// </summary>
        private string[] mText = new string[7];
        /// <summary>
        /// Slot 0 holds the last number of the unbroken finished run, and slots 1 to 8 hold called
        /// numbers beyond it, both with the thousands offset added. An empty string leaves a box
        /// blank; the loops use only slots 0 to 8.
        /// </summary>
        private string[] d_Display_c = new string[10];
        /// <summary>
        /// The values shown before the latest recalculation. d_set_max and d_set_wait copy them
        /// here before overwriting, and FlashPlace compares against them.
        /// </summary>
        private string[] d_BF_Display_c = new string[10];
        private string[] ST_number = new string[5];
        /// <summary>
        /// Raw config lines stored from index 1, so the array takes at most 39 lines; index 0 stays
        /// unused.
        /// </summary>
        private string[] main_line = new string[40];
        /// <summary>
        /// Each raw line minus its first 11 characters. Every line in the file must therefore be at
        /// least 11 characters long.
        /// </summary>
        private string[] main_subline = new string[40];
        /// <summary>
        /// Filled by ControlNameSet with the nine number boxes of whichever display form is in use.
        /// subDSP_suji and the blink code write through it.
        /// </summary>
        private Control[] d_ControlName = new Control[10];

        /// <summary>
        /// The screen count is read once, when the form is built. A value of 1 turns off the
        /// capture, the phone-check image and the update-time text.
        /// </summary>
        int iCount = Screen.AllScreens.Length;

        // One display form for both resolutions; resolution picks the instance that is shown.
        DSPboard1366 formDSP = new DSPboard1366();
        /// <summary>
        /// A second instance of the same display class. resolution decides which of the two
        /// instances gets the WebView, the texts and Show(); the other is only positioned and
        /// coloured.
        /// </summary>
        DSPboard1366 formDSP1280 = new DSPboard1366();
        /// <summary>
        /// fm1 stays null until the first memo is opened. button1015 makes a new window only when
        /// fm1 is null or disposed.
        /// </summary>
        public KenKenTyuPLUS260E4.FormMemo1 fm1 = null;
        public KenKenTyuPLUS260E4.FormMemo2 fm2 = null;

        /// <summary>
        /// diff is 2 at start, 1 after a number press or a reset that leaves numbers called, and 0
        /// after a call. G_Plus_S is the sum of the called and picked numbers at the last call.
        /// BLKcounter counts the remaining blink half-steps and blin is the call button's blink
        /// phase. Break_num is the number just before the first waiting one, and comb1 is the
        /// thousands digit.
        /// </summary>
        private int diff, G_Plus_S, BLKcounter, NumBlink, blin, Break_num, comb1, overNum;
        private string str_overNum;
        private int mot_Comb3, mot_Comb9, mot_Comb10, mot_Comb28, Mask, resolution, origi_reso, befor_mot3, ss_timing;
        private float fSize1, fSize2;
        /// <summary>
        /// reStart_value is set at load and resultExit after the settings dialog; the two are
        /// compared. bouYoTXT1 and bouYoTXT2 are announcement templates in which "&amp;A" is
        /// replaced by numbers.
        /// </summary>
        private string reStart_value, resultExit, Form_Color, bouYoTXT1, bouYoTXT2, yomi01, yomi02;
        private string up_path, add_credit, sound_source, update_time;
        /// <summary>
        /// The current playback. sound_Play replaces it and sound_Stop stops and disposes it.
        /// </summary>
        private WaveOutEvent outputDevice;
        private AudioFileReader audioFile;

        public addOperationBoard()
        {
            // Only the designer controls are built here; all other setup waits for the Load event.
            InitializeComponent();
        }

        private void addOperationBoard_Load(object sender, EventArgs e)
        {
            //config情報の読み込み
            main_textRead();
            // This parses fields from main_subline, so it must follow main_textRead.
            main_readdataSet();
            // This needs resolution, ss_timing and mot_Comb3, which main_readdataSet has just set.
            set_initial();

            // With two screens the display goes to the second one when mot_Comb9 is 0, else to
            // the first.
            if (iCount != 1)
            {
                Screen Scr1 = Screen.AllScreens[mot_Comb9 == 0 ? 1 : 0];
                formDSP.StartPosition = FormStartPosition.Manual;
                // Both display instances get the chosen screen's top-left corner, because which
                // one is shown is decided later by resolution.
                formDSP.Location = Scr1.Bounds.Location;
                formDSP1280.StartPosition = FormStartPosition.Manual;
                formDSP1280.Location = Scr1.Bounds.Location;
            }
            // This must come before subDSP_suji, which writes through d_ControlName.
            ControlNameSet();
            subDSP_suji();
            // This only starts the WebView2 set-up. Navigation happens later in
            // InitializationCompleted, once the core is ready.
            WebView2_Initialize();
            subDSP_moji();
            formDSP.textBox81.Text = Form_Color;
            formDSP1280.textBox81.Text = Form_Color;
            textBox15.Visible = false;
            enter_blink_off();
            //完了番号から表示且つ色付け
            Batch_finished();
            operat_moji();
            if (ST_number[3] == "9")
            {
                button1000.Visible = false;
            }
            // With one screen, mot_Comb10 is forced to 0. That disables the phone-check saves, the
            // folder warning below, the update time and the image copy on exit.
            if (iCount == 1)
            {
                mot_Comb10 = 0;
            }
            // Only the instance that matches resolution is shown; the other stays hidden.
            if (resolution == 0)
            {
                formDSP.Show();
            }
            else
            {
                formDSP1280.Show();
            }
            // A missing phone-check folder is reported, and the program folder is used instead.
            if (!Directory.Exists(up_path) && mot_Comb10 == 1)
            {
                // The call button is made the active control before the modal dialog, so it is the
                // one active once the dialog closes.
                this.ActiveControl = Button1001;
                KenKenTyuPLUS260G11.CheckMessage mb = new KenKenTyuPLUS260G11.CheckMessage();
                mb.textBox1.Text = "スマホで確認用の画像保存フォルダが存在しません。" + Environment.NewLine +
                                   "設定でOneDrive内のフォルダーを指定してください。" + Environment.NewLine +
                                   "または、スマホで確認の設定を「使用しない」にしてください。" + Environment.NewLine +
                                   "保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                mb.ShowDialog(this);
                // The program folder replaces the missing folder, so later saves of 番号案内.jpg go
                // there instead.
                up_path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            }
            // The mask is set before the first capture. timer3 then captures once after ss_timing
            // milliseconds.
            Mask_the_picture();
            timer3.Start();
            // This runs last because it may open the memo windows through their buttons.
            Memo_set();
        }

        private void set_initial()
        {
            update_time = "更新時間";
            textBox66.Text = update_time;
            // button1005 puts resolution back to this value after the settings are reloaded, so
            // the display instance chosen at load stays in use.
            origi_reso = resolution;
            // 2 marks "nothing pressed since start"; Batch_finished keeps the call button still then.
            diff = 2;
            G_Plus_S = 0;
            timer3.Interval = ss_timing;
            // button1005 compares the reloaded mot_Comb3 with this load-time value to decide
            // whether to rerun Batch_finished.
            befor_mot3 = mot_Comb3;
            // label12_TextChanged replaces this "0" or "1" with the status text.
            label12.Text = mot_Comb10.ToString();
            label13.Text = "点滅回数： " + NumBlink;
            reStart_value = main_subline[1].Substring(0, 2) + "+" + main_subline[15].Substring(0, 1) + "+" + main_subline[16].Substring(0, 1) + "+" + main_subline[17].Substring(0, 3) +
                            "+" + main_subline[18].Substring(0, 3) + "+" + main_subline[19].Substring(0, 1) + "+" + main_subline[21].Substring(0, 1) + "+" + main_subline[34].Substring(0, 1);
            // Slots 0 to 8 start as empty strings rather than null, so the first subDSP_suji
            // writes blank boxes.
            for (int i = 0; i <= 8; i++)
            {
                d_Display_c[i] = "";
            }
        }

        private void WebView2_Initialize()
        {
            if (resolution == 0)
            {
                // The handler is attached before EnsureCoreWebView2Async starts, so the completion
                // event cannot be missed. The returned task is not awaited.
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
        /// Runs once the WebView2 core exists; before that, CoreWebView2 is null.
        /// </summary>
        private void InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            if (resolution == 0)
            {
                // DOMContentLoaded is attached before webView2_set navigates, so the first page
                // load already hides the scrollbar.
                formDSP.webView21.CoreWebView2.DOMContentLoaded += CoreWebView2_DOMContentLoaded;
                // Turns off browser shortcuts such as reload and print inside the banner.
                formDSP.webView21.CoreWebView2.Settings.AreBrowserAcceleratorKeysEnabled = false;
            }
            else
            {
                formDSP1280.webView21.CoreWebView2.DOMContentLoaded += CoreWebView2_DOMContentLoaded;
                formDSP1280.webView21.CoreWebView2.Settings.AreBrowserAcceleratorKeysEnabled = false;
            }
            // The first navigation to the banner page happens here.
            webView2_set();
        }

        /// <summary>
        /// Runs after every navigation, including the new one that button1005 starts through
        /// webView2_set.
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
        /// Needs CoreWebView2 to be ready, so it is first called from InitializationCompleted.
        /// </summary>
        private void webView2_set()
        {
            string myPP = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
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
        /// <summary>
        /// Re-reading overwrites entries from index 1 onward; main_line[idx] gets null at the end
        /// of the file, which ends the loop.
        /// </summary>
        private void main_textRead()
        {
            string myPP = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string readfile = Path.Combine(myPP, "configPLUS260S.ini");
            int idx = 1;
            // Uses StreamReader's default UTF-8 decoding, which matches the UTF-8 that
            // dataSet_and_write writes.
            using (StreamReader sr = new StreamReader(readfile))
            {
                // main_subline[N] is line N less its 11-character key.
                while ((main_line[idx] = sr.ReadLine()) != null)
                {
                    // For example, "Memo1_Text:" is exactly 11 characters, so main_subline[29] is
                    // just the memo text.
                    main_subline[idx] = main_line[idx].Substring(11);
                    idx += 1;
                }
            }
        }

        private void main_readdataSet()
        {
            string myPP = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

            ST_number[3] = main_subline[15].Substring(0, 1);
            // Three characters are read, so the finished count runs from 0 to 999.
            mot_Comb3 = Int32.Parse(main_subline[17].Substring(0, 3));
            mot_Comb9 = Int32.Parse(main_subline[21].Substring(0, 1));
            mot_Comb10 = Int32.Parse(main_subline[24].Substring(0, 1));
            mot_Comb28 = Int32.Parse(main_subline[35].Substring(0, 1));
            resolution = Int32.Parse(main_subline[19].Substring(0, 1));
            add_credit = main_subline[37];
            NumBlink = Int32.Parse(main_subline[14].Substring(0, 1));
            Mask = Int32.Parse(main_subline[27].Substring(0, 1));
            // Four characters are read: "1500" gives a capture 1.5 s after timer3 starts.
            ss_timing = Int32.Parse(main_subline[36].Substring(0, 4));
            Form_Color = main_subline[7].Substring(0, 1);
            bouYoTXT1 = main_subline[32];
            bouYoTXT2 = main_subline[33];
            // Exactly 11 characters are kept, to match the 11-character names in PlaySound's
            // cases.
            sound_source = main_subline[4].Substring(0, 11);
            up_path = main_subline[25];
            // The root of drive C means "not set"; the program folder is used.
            if (up_path == @"c:\" || up_path == @"C:\")
            {
                up_path = myPP;
            }
        }

        // Lines 28 to 31 hold the memo windows as dataSet_and_write writes them; a memo that
        // was open at the last exit is opened again through its button.
        private void Memo_set()
        {
            // After "opened" or "closed" (6 characters) and "*PosX:" (6 characters), PosX starts
            // at index 12. Each five-wide field plus a six-character tag moves the next field on
            // by 11 (23, 34, 45). The three-wide colour fields move on by 9 (56 to 101). Size sits
            // at 110 to 115, and the font name starts at 122.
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
            mText[1] = main_subline[28].Substring(0, 6);
            mText[2] = main_subline[28].Substring(122);
            // This undoes the "$|" that dataSet_and_write puts in place of line breaks.
            mText[3] = main_subline[29].Replace("$|", "\r\n");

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
            mText[6] = main_subline[31].Replace("$|", "\r\n");

            // PerformClick runs the same handler as a click, so saved windows open through
            // button1015 and button1016.
            if (mText[1] == "opened")
                button1015.PerformClick();
            if (mText[4] == "opened")
                button1016.PerformClick();
        }

        /// <summary>
        /// Opens the first sticky note from the saved mdata/mText values; does nothing if the note
        /// is already open.
        /// </summary>
        private void button1015_Click(object sender, EventArgs e)
        {
            if (fm1 == null || fm1.IsDisposed)
            {
                // StartPosition is Manual, so Left and Top from the saved values are kept rather
                // than replaced by a default spot.
                fm1 = new KenKenTyuPLUS260E4.FormMemo1();
                fm1.Left = this.mdata[1];
                fm1.Top = this.mdata[2];
                fm1.StartPosition = FormStartPosition.Manual;
                fm1.Width = this.mdata[3];
                fm1.Height = this.mdata[4];
                // Color.FromArgb throws for values above 255, so the saved colour fields must stay
                // in 0 to 255.
                fm1.textBox1.BackColor = Color.FromArgb(mdata[5], mdata[6], mdata[7]);
                fm1.textBox1.ForeColor = Color.FromArgb(mdata[8], mdata[9], mdata[10]);
                fm1.textBox1.Font = new Font(mText[2], fSize1);
                fm1.textBox1.Text = mText[3];
                fm1.Show();
                // The saved text is shown only when the memo was open at the last exit; a "closed"
                // record empties it.
                if (mText[1] == "closed")
                {
                    fm1.textBox1.Text = "";
                }
                // After the first opening the saved values are replaced by defaults, so a memo
                // closed and reopened in the same session comes back empty at 460,0 with size
                // 300x120, back colour 255,255,128, black text and Yu Gothic UI 16.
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
                fSize1 = 16.0F;
                mText[2] = "Yu Gothic UI";
            }
        }

        private void button1016_Click(object sender, EventArgs e)
        {
            if (fm2 == null || fm2.IsDisposed)
            {
                // Same as button1015, but for the second memo with mdata[11..20], mText[4..6] and
                // fSize2.
                fm2 = new KenKenTyuPLUS260E4.FormMemo2();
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
                if (mText[4] == "closed")
                {
                    fm2.textBox1.Text = "";
                }
                // Reopening in the same session gives the defaults at 800,0, size 300x120, back
                // colour 255,192,255 and black text.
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

        private void dataSet_and_write()
        {
            //WinFormで現在のウィンドウがあるスクリーンの情報を取る
            Screen myScreen2 = Screen.FromControl(this);
            int right = myScreen2.Bounds.Right;
            int bottom = myScreen2.Bounds.Bottom;

            // The saved left edge is at most 100 px left of the screen's right edge, and the top
            // at most 30 px above its bottom. A 1920x1080 screen at 0,0 gives maxX 1820 and maxY
            // 1050.
            int maxX = right - 100;
            int maxY = bottom - 30;

            if (this.fm1 != null && !fm1.IsDisposed)
            {
                string posX = fm1.Location.X.ToString();
                if (int.Parse(posX) < myScreen2.Bounds.X)
                {
                    // The trailing spaces keep the field five characters wide, the same as the
                    // other PadRight(5) values. int.Parse still reads it because it allows trailing
                    // white space.
                    posX = myScreen2.Bounds.X.ToString().PadRight(5, ' ');
                }
                // This test reads posX again because the test above may already have replaced it.
                if (int.Parse(posX) > maxX)
                {
                    posX = maxX.ToString().PadRight(5, ' ');
                }

                string posY = fm1.Location.Y.ToString();
                if (int.Parse(posY) < myScreen2.Bounds.Y)
                {
                    posY = myScreen2.Bounds.Y.ToString().PadRight(5, ' ');
                }
                if (int.Parse(posY) > maxY)
                {
                    posY = maxY.ToString().PadRight(5, ' ');
                }

                string width = fm1.Width.ToString();
                string height = fm1.Height.ToString();

                // The space left between the clamped position and the screen edge. On a 1920-wide
                // screen with X clamped to 1820, widthLeft is 100, so a 300 px wide note is saved as 100
                // wide.
                int widthLeft = right - int.Parse(posX);
                int heightLeft = bottom - int.Parse(posY);

                if (widthLeft < int.Parse(width))
                {
                    width = widthLeft.ToString().PadRight(5, ' ');
                }
                if (heightLeft < int.Parse(height))
                {
                    height = heightLeft.ToString().PadRight(5, ' ');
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
                // F2 gives two decimals, so 16 becomes "16.00", padded to the six-character field
                // that Memo_set reads at 110.
                string tSize = fs.ToString("F2");
                string tName = fm1.textBox1.Font.Name;
                string tag_text = fm1.textBox1.Text;
                // Line breaks become "$|" so the text stays on one config line. A literal "$|"
                // typed in a memo comes back as a line break.
                tag_text = tag_text.Replace("\r\n", "$|").Replace("\n", "$|");

                // The same tags and widths as the default record below, so Memo_set's fixed
                // offsets hold for either state.
                main_line[28] = "Memo1_Conf:opened" + "*PosX:" + posX.PadRight(5, ' ') + "*PosY:" + posY.PadRight(5, ' ') + "*Widt:" + width.PadRight(5, ' ') + "*Heig:" + height.PadRight(5, ' ') + "*tBcR:" + tBcR.PadRight(3, ' ') + "*tBcG:" + tBcG.PadRight(3, ' ') + "*tBcB:" + tBcB.PadRight(3, ' ') + "*tFcR:" + tFcR.PadRight(3, ' ') + "*tFcG:" + tFcG.PadRight(3, ' ') + "*tFcB:" + tFcB.PadRight(3, ' ') + "*Size:" + tSize.PadRight(6, ' ') + "*Name:" + tName;
                main_line[29] = "Memo1_Text:" + tag_text;

                // The window is closed only after its values have been read, because this runs on
                // the way out.
                fm1.Close();
                fm1.Dispose();
            }
            else
            {
                // The default record for a closed memo. Memo_set reads it, and button1015 then
                // opens the memo empty because of "closed".
                main_line[28] = "Memo1_Conf:closed" + "*PosX:460  *PosY:0    *Widt:300  *Heig:120  *tBcR:255*tBcG:255*tBcB:128*tFcR:0  *tFcG:0  *tFcB:0  *Size:16.00 *Name:Yu Gothic UI";
                main_line[29] = "Memo1_Text:";
            }

            if (this.fm2 != null && !fm2.IsDisposed)//fm2が開いている場合
            {//fm2を閉じる
                string posX = fm2.Location.X.ToString();
                if (int.Parse(posX) < myScreen2.Bounds.X)
                {
                    posX = myScreen2.Bounds.X.ToString().PadRight(5, ' ');
                }
                if (int.Parse(posX) > maxX)
                {
                    posX = maxX.ToString().PadRight(5, ' ');
                }

                string posY = fm2.Location.Y.ToString();
                if (int.Parse(posY) < myScreen2.Bounds.Y)
                {
                    posY = myScreen2.Bounds.Y.ToString().PadRight(5, ' ');
                }
                if (int.Parse(posY) > maxY)
                {
                    posY = maxY.ToString().PadRight(5, ' ');
                }

                string width = fm2.Width.ToString();
                string height = fm2.Height.ToString();

                int widthLeft = right - int.Parse(posX);
                int heightLeft = bottom - int.Parse(posY);

                if (widthLeft < int.Parse(width))
                {
                    width = widthLeft.ToString().PadRight(5, ' ');
                }
                if (heightLeft < int.Parse(height))
                {
                    height = heightLeft.ToString().PadRight(5, ' ');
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
                tag_text = tag_text.Replace("\r\n", "$|").Replace("\n", "$|");  //テキストの改行はCRLFかLFコードになるためこのプログラムでは1行扱い これを$|で置き換えて

                main_line[30] = "Memo2_Conf:opened" + "*PosX:" + posX.PadRight(5, ' ') + "*PosY:" + posY.PadRight(5, ' ') + "*Widt:" + width.PadRight(5, ' ') + "*Heig:" + height.PadRight(5, ' ') + "*tBcR:" + tBcR.PadRight(3, ' ') + "*tBcG:" + tBcG.PadRight(3, ' ') + "*tBcB:" + tBcB.PadRight(3, ' ') + "*tFcR:" + tFcR.PadRight(3, ' ') + "*tFcG:" + tFcG.PadRight(3, ' ') + "*tFcB:" + tFcB.PadRight(3, ' ') + "*Size:" + tSize.PadRight(6, ' ') + "*Name:" + tName;
                main_line[31] = "Memo2_Text:" + tag_text;

                fm2.Close();
                fm2.Dispose();
            }
            else
            {
                main_line[30] = "Memo2_Conf:closed" + "*PosX:800  *PosY:0    *Widt:300  *Heig:120  *tBcR:255*tBcG:192*tBcB:255*tFcR:0  *tFcG:0  *tFcB:0  *Size:16.00 *Name:Yu Gothic UI";
                main_line[31] = "Memo2_Text:";
            }

            string appDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string configPath = System.IO.Path.Combine(appDir, "configPLUS260S.ini");
            // Exactly main_line[1] to main_line[38] are written, so the file gets these 38 lines
            // in order.
            string[] lines11 = {main_line[1],  main_line[2],  main_line[3],  main_line[4],  main_line[5],  main_line[6], 
                 main_line[7],  main_line[8],  main_line[9], main_line[10], main_line[11], main_line[12], main_line[13], 
                 main_line[14], main_line[15], main_line[16], main_line[17], main_line[18], main_line[19], main_line[20],
                 main_line[21], main_line[22], main_line[23], main_line[24], main_line[25], main_line[26], main_line[27],
                 main_line[28], main_line[29], main_line[30], main_line[31], main_line[32], main_line[33], main_line[34],
                 main_line[35], main_line[36], main_line[37], main_line[38] };
            // Encoding.UTF8 writes a byte-order mark, which main_textRead's reader recognises.
            System.IO.File.WriteAllLines(configPath, lines11, Encoding.UTF8);
        }

        /// <summary>
        /// Always captures the primary screen, even when this panel is on another monitor. A
        /// bitmap the size of that screen is copied from its top-left corner.
        /// </summary>
        private void Primary_Num_Capture()
        {
            //必ずプライマリ画面の座標から、キャプチャーを行う

            //プライマリ画面の情報を取得する
            Screen myScreen2 = Screen.PrimaryScreen;

            // The copy starts at the primary screen's own origin, taken from its Bounds.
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

                    string appDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    string localImagePath = System.IO.Path.Combine(appDir, "imgPS.jpg");
                    string phoneImagePath = System.IO.Path.Combine(up_path, "番号案内.jpg");
                    // The local copy imgPS.jpg is written first and shown in pictureBox1. A failed
                    // phone save below leaves it in place.
                    bmp.Save(localImagePath, ImageFormat.Jpeg);

                    //ImageFormatは保存形式を指定

                    pictureBox1.ImageLocation = localImagePath;

                    // Only with phone check on is the same bitmap saved again as 番号案内.jpg in
                    // up_path. An error there only opens the message dialog.
                    if (mot_Comb10 == 1)
                    {
                        try
                        {
                            bmp.Save(phoneImagePath, ImageFormat.Jpeg);
                        }
                        catch (Exception)//IO例外が起きた場合、ファイルへの保存ができないのでエラー表示をする
                        {
                            Button1001.Focus();
                            KenKenTyuPLUS260G11.CheckMessage c_form11 = new KenKenTyuPLUS260G11.CheckMessage();
                            c_form11.textBox1.Text = "スマホで確認用にキャプチャーした画像を保存できません。" + Environment.NewLine + "設定でOneDrive内のフォルダーを指定してください。" + Environment.NewLine + "または、スマホで確認の設定を「使用しない」にしてください。" + Environment.NewLine + "保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                            c_form11.ShowDialog(this);
                            c_form11.Dispose();
                        }
                    }
                }
            }
        }

        // One capture per Start(): the delay (ss_timing) lets the screens repaint first.
        private void timer3_Tick(object sender, EventArgs e)
        {
            timer3.Stop();
            // With a single screen the tick only stops the timer and nothing is captured.
            if (iCount != 1)
            {
                Primary_Num_Capture();
            }
        }

        private void textBox66_TextChanged(object sender, EventArgs e)
        {
            // "更新時間" is the placeholder that koushinTIME stores when no time is shown.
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
            // Needs both phone check and the show-time setting. At 14:05 this gives " 14時05分に更新",
            // which subDSP_suji and operat_moji later show.
            if (mot_Comb10 == 1 && mot_Comb28 == 1)
            {
                DateTime dt = DateTime.Now;
                update_time = " " + dt.ToString("HH時mm分") + "に更新";
            }
            else
            {
                // The placeholder makes textBox66 hide itself through its TextChanged handler.
                update_time = "更新時間";
            }
        }

        /// <summary>
        /// Builds the announcement text from the current slots. Example: slot 0 "5" and slots "7",
        /// "9" give bouYoTXT1 with "&amp;A" as "5番", followed by bouYoTXT2 with "&amp;A" as
        /// "7番、9番、".
        /// </summary>
        private void yomiageTEXT()
        {
            string info_text1;
            string sas_text;

            string alart;

            int i;

            alart = d_Display_c[0] + "番";
            info_text1 = bouYoTXT1.Replace("&A", alart);

            // With nothing finished, the first part becomes a single space instead of a template
            // with a bare "番".
            if (d_Display_c[0] == "")
            {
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
            // Clipboard.SetText throws for an empty string, so an empty result becomes one space.
            if (yomi01 == "")
            {
                yomi01 = " ";
            }

            // yomi02 differs from yomi01 only by a trailing space.
            yomi02 = yomi01 + " ";
        }

        private void button1017_Click(object sender, EventArgs e)
        {
            yomiageTEXT();
            // The two buttons swap places, so successive presses copy yomi01 and yomi02 in turn.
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
            // Setting the Text here raises TextChanged once more, but the value is then the same,
            // so the handler stops.
            if (mot_Comb10 == 0)
            {
                this.label12.Text = "スマホで確認： 無効";
            }
            else
            {
                this.label12.Text = "スマホで確認： 有効";
            }
        }

        // Mask (line 27) 1 covers the capture preview; checkBox1 switches it by hand.
        private void Mask_the_picture()
        {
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

        /// <summary>
        /// pictureBox5 covers the preview only while it is in front. Mask_the_picture sets Checked
        /// to match its own ordering.
        /// </summary>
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

            // If the last call left G_Plus_S at 6 and nothing new is picked or removed, diff drops
            // to 0 and this press brings no chime, blink or capture.
            if (G_Comb == G_Plus_S && S_Comb == 0)
            {
                this.diff = 0; //進行方向が変わっていない場合は加算しない
            }

            G_Plus_S = G_Comb + S_Comb;

            // Picks become called before d_set_max and d_set_wait read bTN. koushinTIME runs
            // before d_set_wait because d_set_wait ends with subDSP_suji, which shows update_time.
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
                // timer2 blinks for NumBlink times: NumBlink 3 gives 6 here, and timer2_Tick then
                // runs 7 ticks with 3 dark phases.
                BLKcounter = NumBlink * 2; //点滅を繰り返す
            }
            
            operat_moji();
            // Reset so that a further press with no number changes announces nothing.
            diff = 0;
        }

        //番号ボタン：押すたびに 待ち(0) → 選択(2, Gold) → 待ち(0)、呼出し済(1) は 待ち(0) に戻る
        private void Buttons_Click(object sender, EventArgs e)
        {
            // The name after "button" is the number, e.g. "button37" gives 37.
            string ctrlName = ((Button)sender).Name;
            // The control's name must be "button" followed only by digits; "button37" gives 37 and
            // changes bTN[37].
            int num = Int32.Parse(ctrlName.Substring(6));

            switch (bTN[num])
            {
                case 0:
                    ((Control)sender).BackColor = Color.Gold;
                    bTN[num] = 2;
                    break;
                // A called number, whether shown SpringGreen or Gold from Batch_finished, goes
                // straight back to waiting.
                case 1:
                    ((Control)sender).BackColor = Color.AliceBlue;
                    bTN[num] = 0;
                    break;
                case 2:
                    ((Control)sender).BackColor = Color.AliceBlue;
                    bTN[num] = 0;
                    break;
            }
            // Any number press starts the call button blinking and marks a change with diff = 1.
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
                    // The match is on the colour name, so buttons that Batch_finished coloured
                    // Gold for called numbers also turn SpringGreen here.
                    if (c is Button && c.BackColor.Name == "Gold")
                    {
                        c.BackColor = Color.SpringGreen;
                    }
                }
            }
            // Picked numbers become called; Button1001 then recomputes the display from these
            // states.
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
            // Stops the blink and resets the call button to its plain colour, whatever phase it
            // was in.
            blin = 0;
            timer1.Enabled = false;
            Button1001.BackColor = Color.AliceBlue;
        }

        private void enter_blink_on()
        {
            // With blin = 1 the first tick paints AliceBlue and the second paints HotPink, so the
            // blink starts plain.
            blin = 1;
            timer1.Enabled = true;
        }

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

        //表示する番号：ここまで全部済の番号（最初の待ち番号の一つ前）
        private void d_set_max()
        {
            // The old slot 0 is kept so FlashPlace can tell whether it changed.
            d_BF_Display_c[0] = d_Display_c[0];
            Break_num = 0;
            // The scan runs down, so the last hit is the lowest waiting number: with 1 to 5 done
            // and 6 waiting, Break_num is 5.
            for (int i = 1000; i >= 1; i--)
            {
                if (bTN[i] == 0)
                {
                    // With nothing waiting, no assignment happens and Break_num stays 0;
                    // d_set_wait handles that case.
                    Break_num = i - 1;
                }
            }
            // The first digit of line 15 gives the thousands: digit 2 and number 5 show "2005".
            comb1 = int.Parse(ST_number[3]);
            // Example: thousands digit 0 and Break_num 12 show "12"; digit 1 shows "1012".
            int cnt = Break_num + comb1 * 1000;
            d_Display_c[0] = Convert.ToString(cnt).Trim();
            // Break_num is at most 999, so this is true only for 0: number 1 is still waiting and
            // slot 0 is left blank.
            if ((Break_num % 1000 == 0) && (Break_num / 1000 < 1))
            {
                d_Display_c[0] = "";
            }
        }

        //表示する番号：済の番号より後の呼出し済の番号（8件まで、小さい順）
        private void d_set_wait()
        {
            int i1, i2;
            // 10001 marks an empty slot; slot 9 takes a ninth number, which does not fit.
            int[] w1 = new int[10];
            for (int j = 1; j <= 8; j++)
            {
                w1[j] = 10001;
                d_BF_Display_c[j] = d_Display_c[j];
            }
            w1[0] = 0;

            // The scan starts just after the finished run and stops after the ninth called number.
            // With Break_num 5 and 7 and 9 called, w1 becomes 0, 7, 9, followed by empty markers.
            i1 = Break_num + 1;
            i2 = 1;
            while ((i1 <= 1000) && (i2 < 10))
            {
                if (bTN[i1] == 1)
                {
                    w1[i2] = i1;
                    i2++;
                }
                i1++;
            }
            // If fewer than nine were found, w1[9] is still 0 here, and this text is built but not
            // shown.
            overNum = w1[9] + (comb1 * 1000);
            str_overNum = Convert.ToString(overNum);
            // All 1000 done: the next thousand is shown and nothing waits.
            if (Break_num == 0 && bTN[1] != 0 && bTN[1000] == 1)
            {
                for (int j = 1; j <= 9; j++)
                {
                    w1[j] = 10001;
                }
                i1 = (comb1 + 1) * 1000;
                d_Display_c[0] = Convert.ToString(i1).Trim();
            }
            // The first loop fills only slots 1 to 8, so a slot 9 that no scan filled is still 0
            // and is marked empty here.
            if (w1[9] == 0)
            {
                w1[9] = 10001;
            }
            // Sorting keeps w1[0] = 0 first, the numbers in ascending order, and the 10001 markers
            // last.
            Array.Sort(w1);

            // A real value in slot 9 means a ninth called number exists. It cannot be shown, and
            // with digit 0 and that number 40 the panel reads "40 番から表示されません".
            if (w1[9] != 10001)
            {
                textBox15.Text = str_overNum + " 番から表示されません";
                textBox15.Visible = true;
            }
            else
            {
                textBox15.Visible = false;
            }

            // Slots 1 to 8 get the number plus the thousands offset; empty markers become blank
            // strings.
            for (int j = 1; j < 9; j++)
            {
                i1 = w1[j] + comb1 * 1000;
                d_Display_c[j] = Convert.ToString(i1).Trim();
                if (w1[j] == 10001)
                {
                    d_Display_c[j] = "";
                }
            }
            subDSP_suji();
        }

        private void ControlNameSet()
        {
            // Controls[name] searches only the display form's direct children. A box nested inside
            // a container would come back null and make subDSP_suji throw.
            string[] names = { "textBox0", "textBox11", "textBox12", "textBox13", "textBox14", "textBox15", "textBox16", "textBox17", "textBox18" };
            for (int i = 0; i <= 8; i++)
            {
                if (resolution == 0)
                {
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
                // Show() on a form already visible only keeps it visible.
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
            // d_ControlName must already be filled by ControlNameSet.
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
            button1002.Text = d_Display_c[0];
            button1007.Text = d_Display_c[1];
            button1008.Text = d_Display_c[2];
            button1009.Text = d_Display_c[3];
            button1010.Text = d_Display_c[4];
            button1011.Text = d_Display_c[5];
            button1012.Text = d_Display_c[6];
            button1013.Text = d_Display_c[7];
            button1014.Text = d_Display_c[8];
            // Setting this fires textBox66_TextChanged, which hides the box for the placeholder
            // text.
            textBox66.Text = update_time;
        }

        //完了番号（line 17）までを呼出し済にし、それ以外を待ちに戻す
        private void Batch_finished()
        {
            // Every control on the tab pages has its name parsed from index 6, so each name must
            // be six characters of prefix followed by digits, or Int32.Parse throws.
            foreach (TabPage tabPage in TabControl1.TabPages)
            {
                foreach (Control c in tabPage.Controls)
                {
                    int ciNum = Int32.Parse(c.Name.Substring(6));
                    if (c is Button)
                    {
                        // Example: mot_Comb3 5 colours buttons 1 to 5 Gold and marks them called.
                        // The next call turns them SpringGreen and shows 5 in slot 0.
                        if (ciNum <= mot_Comb3)
                        {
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
            // Clearing the slots means the next d_set_max and d_set_wait record blanks as the
            // previous values, so FlashPlace blinks every number then shown.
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
                enter_blink_on();
                // diff 1 marks a change, and the call button blinks to prompt a press that shows
                // the reset state.
                diff = 1;
            }
        }

        //変わった番号を点滅させる：奇数回で黒（消える）、偶数回で元の色
        private void timer2_Tick(object sender, EventArgs e)
        {
            // An odd count darkens the changed boxes; an even count restores slot 0 to yellow and
            // the others to white.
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
            // The counter stops at 0, which is even, so the colours are restored before the timer
            // is turned off.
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
            // An unchanged slot 0 keeps its colour during the dark phase.
            if (d_Display_c[0] != d_BF_Display_c[0])
            {
                d_ControlName[0].ForeColor = Color.Black;
            }
            for (int i = 1; i <= 8; i++)
            {
                d_ControlName[i].ForeColor = Color.Black;
            }
            for (int i = 1; i <= 8; i++)
            {
                for (int j = 1; j <= 8; j++)
                {
                    // A slot is brought back to white if its text appears anywhere in the previous
                    // slots 1 to 8. With old "7", "9" and new "7", "9", "12", only 12 goes dark.
                    // Blank slots match earlier blanks and stay white.
                    if (d_Display_c[i] == d_BF_Display_c[j])
                    {
                        d_ControlName[i].ForeColor = Color.White;
                    }
                }
            }
        }

        private void button1003_Click(object sender, EventArgs e)
        {
            //待ち時間の設定が組み込まれた
            WaitingTimeBoard c_form = new WaitingTimeBoard();
            // The dialog edits strParam. Its value is shown on this panel and on the display's
            // textBox19.
            c_form.strParam = button1003.Text;
            c_form.ShowDialog(this);
            button1003.Text = c_form.strParam;
            if (resolution == 0)
            {
                formDSP.textBox19.Text = c_form.strParam;
            }
            else
            {
                formDSP1280.textBox19.Text = c_form.strParam;
            }

            c_form.Dispose();
            // When the text is "待ち時間", button1003 is sent behind; otherwise button1023 is. This
            // decides which of the two buttons is on top.
            if (button1003.Text == "待ち時間")
            {
                this.button1003.SendToBack();
            }
            else
            {
                this.button1023.SendToBack();
            }
            // A new capture follows, so the saved image shows the changed text.
            timer3.Start();
        }
        //待ち時間を入力するボタンの下に隠れるようにするボタン
        private void button1023_Click(object sender, EventArgs e)
        {
            WaitingTimeBoard c_form = new WaitingTimeBoard();
            c_form.strParam = button1003.Text;
            c_form.ShowDialog(this);
            button1003.Text = c_form.strParam;
            // button1023 is sent behind before the check, so it ends behind button1003 unless the
            // text is "待ち時間".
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

        private void PlaySound()
        {
            try
            {
                // A value that matches none of the cases plays nothing and shows no message.
                switch (sound_source)
                {
                    case "chime10.wav":
                        // The previous playback is stopped and disposed before a new one starts,
                        // so two chimes never overlap.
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
                // AudioFileReader throws when the file is missing or cannot be read, and this
                // branch shows the message for that case.
                Button1001.Focus();
                KenKenTyuPLUS260G11.CheckMessage mb = new KenKenTyuPLUS260G11.CheckMessage();
                mb.textBox1.Text = "チャイムを再生できません。" + Environment.NewLine + Environment.NewLine +
                                   "このチャイムの音源ファイルが壊れているか、ファイルが無い可能性があります。" + Environment.NewLine +
                                   "設定で別なチャイム音を指定するか、正常な音源ファイルをセットしてください。";
                mb.ShowDialog(this);
            }
        }

        public void sound_Play(string fileName)
        {
            // The file name is relative, so it is resolved against the current working directory.
            // Playback runs asynchronously and the objects are kept in fields for sound_Stop.
            outputDevice = new WaveOutEvent();
            audioFile = new AudioFileReader(fileName);
            outputDevice.Init(audioFile);
            outputDevice.Play();
        }

        public void sound_Stop()
        {
            // An error while stopping is ignored. If Stop or Dispose throws, the later lines in
            // the try are skipped and the fields are not cleared.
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

        private void button1005_Click(object sender, EventArgs e)//Setup 1　との統合バージョン
        {
            ConfigBoard c_form = new ConfigBoard();
            // The dialog may rewrite configPLUS260S.ini, so the file is read and parsed again
            // afterwards.
            c_form.ShowDialog(this);
            c_form.Dispose();
            main_textRead();//起動時に読む条件設定のテキストファイルを再度読み込む
            main_readdataSet();//条件設定のテキストファイルのデータを1行づつ小分けにする

            // befor_mot3 keeps the load-time value, so this compares with the start-up count, not
            // with the value from any earlier dialog.
            if (mot_Comb3 != befor_mot3)
            {
                //画面ごとの件数リセットが呼び出し前と異なっている場合
                Batch_finished(); //リセットを実行する
            }

            this.formDSP.textBox81.Text = Form_Color;//新モニター　色の変更
            this.formDSP1280.textBox81.Text = Form_Color;//新モニター　色の変更

            // Built like reStart_value, so any change in those leading fields leads to the exit
            // prompt below.
            resultExit = main_subline[1].Substring(0, 2) + "+" + main_subline[15].Substring(0, 1) + "+" + main_subline[16].Substring(0, 1) + "+" + main_subline[17].Substring(0, 3) + "+" + main_subline[18].Substring(0, 3) + "+" + main_subline[19].Substring(0, 1) + "+" + main_subline[21].Substring(0, 1) + "+" + main_subline[34].Substring(0, 1);
            //  該当項目を連結
            resolution = origi_reso; //解像度は強制的に最初に戻す（すぐに効果を確認できるように）

            if (iCount == 1)
            {
                mot_Comb10 = 0;
            }//キャプチャーモード 関係なく表示しないに強制する。

            // Takes effect from the next timer3 start, which comes a few lines down.
            timer3.Interval = ss_timing;

            // Navigates the banner again, in case the HTML file changed.
            webView2_set(); //webview関係の設定

            koushinTIME();       //後半の項目更新
            subDSP_moji();       //新モニター患者モニター画面換算　文字列
            operat_moji();       //旧モニター患者モニター画面換算

            timer3.Start();      //直ちに動作させる

            yomiageTEXT();
            Mask_the_picture();
            this.label12.Text = mot_Comb10.ToString();
            this.label13.Text = "点滅回数： " + NumBlink.ToString();
            
            // Some settings apply only after a restart; OK here saves the memos and exits.
            if (resultExit != this.reStart_value)
            {
                KenKenTyuPLUS260G.ConfirmExit c_form13 = new KenKenTyuPLUS260G.ConfirmExit();
                c_form13.button3.BackColor = Color.LightCoral;
                c_form13.textBox1.BackColor = Color.MistyRose;
                c_form13.textBox1.TextAlign = HorizontalAlignment.Left;
                c_form13.textBox1.Text = "今すぐソフトを終了しますか？" + "　" + "（反映にソフトの終了が必要な項目が含まれています）" + "　　";
                c_form13.ShowDialog(this);

                switch (c_form13.DialogResult)
                {
                    case DialogResult.OK:
                        c_form13.Dispose();
                        main_textRead();
                        dataSet_and_write();//表示しているウィンドウの位置座標を保存する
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
            KenKenTyuPLUS260G.ConfirmExit c_form = new KenKenTyuPLUS260G.ConfirmExit();
            c_form.button3.BackColor = Color.DarkSeaGreen;
            c_form.textBox1.BackColor = Color.PaleGoldenrod;
            c_form.textBox1.TextAlign = HorizontalAlignment.Left;
            c_form.textBox1.Text = "一括クリアし結果は患者用モニターに反映します。よろしいですか？";
            c_form.ShowDialog(this);
            switch (c_form.DialogResult)
            {
                case DialogResult.OK:
                    c_form.Dispose();
                    // With a count of 0, Batch_finished sets every number to waiting and every
                    // button to AliceBlue.
                    mot_Comb3 = 0;//画面ごとの件数リセット　条件を0に
                    Batch_finished();//リセットを実行する。従来の「クリア」

                    // diff 0 stops the call below from chiming, blinking or capturing, unless the
                    // sums differ from the last call.
                    diff = 0;
                    // Pressing call recomputes all slots from the cleared states and redraws them
                    // blank.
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

                    // One capture of the cleared display, after ss_timing milliseconds.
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
            KenKenTyuPLUS260G.ConfirmExit c_form = new KenKenTyuPLUS260G.ConfirmExit();
            c_form.button3.BackColor = Color.CadetBlue;
            c_form.textBox1.BackColor = Color.LightBlue;
            c_form.textBox1.TextAlign = HorizontalAlignment.Center;
            c_form.textBox1.Text = "終了しますか？";
            c_form.ShowDialog(this);
            switch (c_form.DialogResult)
            {
                case DialogResult.OK:
                    c_form.Dispose();
                    // Re-reading first means only the memo lines differ from the file when
                    // dataSet_and_write writes it.
                    main_textRead();
                    dataSet_and_write();
                    Exit_process();
                    break;
                case DialogResult.Cancel:
                    c_form.Dispose();
                    break;
            }
        }

        private void Exit_process()
        {
            // With phone check on and more than one screen, the phone image is replaced by
            // direction_board.jpg from the program folder. The copy overwrites any file already
            // there.
            if (mot_Comb10 == 1 && iCount != 1)
            {
                string appDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                string sourcePath = System.IO.Path.Combine(appDir, "direction_board.jpg");
                string phoneImagePath = System.IO.Path.Combine(up_path, "番号案内.jpg");
                try
                {
                    // ファイルをコピー
                    System.IO.File.Copy(sourcePath, phoneImagePath, true);
                }
                catch (Exception)
                {
                    Button1001.Focus();
                    KenKenTyuPLUS260G11.CheckMessage c_form11 = new KenKenTyuPLUS260G11.CheckMessage();
                    c_form11.textBox1.Text = "スマホで確認用の画像（番号案内.jpg）を保存できません。" + Environment.NewLine + "設定でOneDrive内のフォルダーを指定しているか確認し、direction_board.jpgがBeldeTorPLUS260M.exeと同じ場所にあるかも確認してください。" + Environment.NewLine + "また保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                    c_form11.ShowDialog(this);
                }
                
            }
            // Close runs whether or not the copy succeeded.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components is the designer's container; it is disposed only on an explicit Dispose
            // call, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
