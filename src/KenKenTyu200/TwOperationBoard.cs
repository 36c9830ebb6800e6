/*
 * Reads a fixed-column settings file and drives a numbered-ticket board with two independent
 * queues: an upper one (TabControl1 buttons, state slots 1–1000) and a lower one (TabControl2
 * buttons, slots 1001–2000). Clicking a number button changes its state in bTN and starts timer1
 * blinking Button3001. The set_max/set_wait methods then turn confirmed states into a
 * highest-confirmed number plus up to eight waiting numbers in u_Display_c/d_Display_c.
 * subDSP_suji copies these strings to whichever display form resolution selects, and operat_moji
 * copies them to this board. Load must parse the settings before anything reads the parsed fields,
 * and NAudio plays the configured chime.
 */
using KenKenTyu200M102B;
using KenKenTyuPLUS260E4;
using KenKenTyuPLUS260G11;
using Microsoft.Web.WebView2.Core;
using NAudio.Wave;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace KenKenTyu200
{
    public partial class TwOperationBoard : Form
    {
        /// <summary>
        /// State per number, indexed by the number parsed from a button name: 0 means not selected,
        /// 2 means clicked (Gold) but not yet confirmed, 1 means confirmed. The loops treat 1..1000
        /// as the upper queue and 1001..2000 as the lower one, so index 2000 must exist.
        /// </summary>
        private int[] bTN = new int[2002];
        /// <summary>
        /// Layout numbers parsed by Memo_set into indexes 1..20; index 0 is never written here.
        /// </summary>
        private int[] mdata = new int[21];
        /// <summary>
        /// Memo_set fills indexes 1..6: the open flag, the button name and the text for each of two
        /// memo lines.
        /// </summary>
        private string[] mText = new string[7];

        /// <summary>
        /// Slot 0 holds the highest confirmed number and slots 1..8 hold up to eight waiting
        /// numbers, all as display text with the thousands prefix added; slot 9 is never written by
        /// the loops here, which run 0..8.
        /// </summary>
        private string[] u_Display_c = new string[10];
        private string[] d_Display_c = new string[10];
        private string[] ST_number = new string[5];
        /// <summary>
        /// Raw settings lines stored from index 1. ReadLine's final null is also stored, so a file
        /// of more than 38 lines overruns this array.
        /// </summary>
        private string[] main_line = new string[40];
        private string[] main_subline = new string[40];

        /// <summary>
        /// Copies of the display strings, taken at the start of each set_max/set_wait
        /// recomputation.
        /// </summary>
        private string[] u_BF_Display_c = new string[10];
        private string[] d_BF_Display_c = new string[10];

        /// <summary>
        /// Display-form text boxes looked up by name, in the same slot order as u_Display_c and
        /// d_Display_c.
        /// </summary>
        private Control[] u_ControlName = new Control[10];
        private Control[] d_ControlName = new Control[10];

        /// <summary>
        /// u_diff and d_diff are 2 after set_initial, 1 after a click or an active batch start, and
        /// both become 0 when Batch_finished_B turns blinking off; u_blin is the phase that timer1
        /// flips.
        /// </summary>
        private int u_diff, d_diff, u_blin, u_BLKcounter, G_Plus_Blue, G_Plus_Salmon, NumBlink, Mask, comb1, comb2;
        /// <summary>
        /// mot_Comb3 and mot_Comb4 are the saved counts of already-finished numbers for each queue;
        /// resolution 0 selects formDSP and any other value selects formDSP1280; ss_timing becomes
        /// timer4's interval.
        /// </summary>
        private int mot_Comb3, mot_Comb4, mot_Comb9, mot_Comb10, mot_Comb28, resolution, origi_reso, befor_mot3, befor_mot4, ss_timing;
        /// <summary>
        /// u_overNUM and d_overNUM hold the prefixed ninth waiting number, or 0 when fewer than
        /// nine numbers are waiting.
        /// </summary>
        private int u_MAX_num, d_MAX_num, u_overNUM, d_overNUM;
        private float fSize1, fSize2;
        private string reStart_value, resultExit, Form_Color, bouYoTXT1, bouYoTXT2, yomi01, yomi02, yomi03, yomi04;
        private string sound_source, up_path, update_time, add_credit;
        private WaveOutEvent outputDevice;
        private AudioFileReader audioFile;

        /// <summary>
        /// The screen count is captured once, when the form is constructed.
        /// </summary>
        int iCount = Screen.AllScreens.Length;

        /// <summary>
        /// Both display forms are always constructed, but only the one chosen by resolution is
        /// positioned, filled and shown.
        /// </summary>
        DSPboardC formDSP = new DSPboardC();
        DSPboardC3 formDSP1280 = new DSPboardC3();
        public FormMemo1 fm1 = null;
        public FormMemo2 fm2 = null;

        public TwOperationBoard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The steps run in a fixed order. main_textRead fills main_subline, main_readdataSet
        /// parses it into fields (including resolution), and set_initial then uses those fields.
        /// Only after that can the control lookups and WebView2 setup pick the right display form.
        /// </summary>
        private void TwOperationBoard_Load(object sender, EventArgs e)
        {
            //最初に設定ファイルを取り込む
            main_textRead();
            main_readdataSet();

            // 最初に初期値をセットが大前提
            set_initial();
            //画面が一面である
            if (iCount == 1)
            {
            }
            else
            {
                // With more than one screen, mot_Comb9 == 0 places both display forms at the
                // top-left corner of the second screen; any other value places them on the first.
                if (mot_Comb9 == 0)
                {
                    Screen Scr1 = Screen.AllScreens[1];

                    formDSP.StartPosition = FormStartPosition.Manual;  //位置をFormが決定する
                    formDSP.Location = Scr1.Bounds.Location;  //右に表示
                    formDSP1280.StartPosition = FormStartPosition.Manual;  //位置をFormが決定する
                    formDSP1280.Location = Scr1.Bounds.Location;  //右に表示
                }
                else
                {
                    Screen Scr0 = Screen.AllScreens[0];

                    formDSP.StartPosition = FormStartPosition.Manual;
                    formDSP.Location = Scr0.Bounds.Location;
                    formDSP1280.StartPosition = FormStartPosition.Manual;
                    formDSP1280.Location = Scr0.Bounds.Location;
                }
            }
            //表示データのセット
            u_ControlNameSet();
            d_ControlNameSet();
            // The display strings are still all empty from set_initial at this point, so this call
            // blanks every number box on the display form.
            subDSP_suji();

            // スクロールするテキストを設定

            WebView2_Initialize();
            // 文字や色をセット
            subDSP_moji();
            formDSP.textBox81.Text = Form_Color;
            formDSP1280.textBox81.Text = Form_Color;
            textBox15.Visible = false;
            textBox16.Visible = false;
            //点滅をオフ
            u_blink_off();
            //完了番号から表示且つ色付け
            Batch_finished_A();
            Batch_finished_B();
            //実操作ボードの番号GreyButtonを表示
            operat_moji();
            //実操作ボードの番号背景を消す
            operatNum_Back();
            // A queue whose prefix digit is "9" has its button1000 or button2000 hidden.
            if (ST_number[3] == "9")
            {
                button1000.Visible = false;
            }
            if (ST_number[4] == "9")
            {
                button2000.Visible = false;
            }
            // On a single screen mot_Comb10 is forced to 0, which skips the missing-folder message
            // further down.
            if (iCount != 1)
            {
                pictureBox2.SendToBack();  //ロゴを最後面に
            }
            else
            {
                mot_Comb10 = 0;
            }
            if (resolution == 0)
            {
                formDSP.Show();
            }
            else
            {
                formDSP1280.Show();
            }
            //設定ファイルの保存場所があるかチェック
            //なかったらメッセージ
            if (Directory.Exists(up_path))
            {
            }
            else
            {
                // Only when mot_Comb10 is 1 does a missing up_path show the message and fall back
                // to the application folder; when it is 0, up_path keeps the missing path.
                if (mot_Comb10 == 1)
                {
                    this.ActiveControl = Button3001;
                    //メッセージフォームを開く
                    CheckMessage checkMessage = new CheckMessage();
                    checkMessage.textBox1.Text = "スマホで確認用の画像保存フォルダが存在しません。" + Environment.NewLine + "設定でOneDrive内のフォルダーを指定してください。" + Environment.NewLine + "または、スマホで確認の設定を「使用しない」にしてください。" + Environment.NewLine + "保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                    checkMessage.ShowDialog(this);
                    //8/16  保存場所を指定してなくても、アプリの場所に保存はする
                    up_path = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;  //アプリを起動したフォルダーを取得する
                }
            }
            // Memo_set runs last because it may press button2004 or button2002 once everything
            // else is set up.
            Mask_the_picture();
            timer4.Start();
            Memo_set();
        }

        /// <summary>
        /// Expects main_readdataSet to have run already, since it copies resolution, ss_timing,
        /// mot_Comb3/4, mot_Comb10 and NumBlink.
        /// </summary>
        private void set_initial()
        {
            update_time = "更新時間";
            textBox66.Text = update_time;
            origi_reso = resolution;
            u_diff = 2;
            d_diff = 2;
            G_Plus_Blue = 0;
            G_Plus_Salmon = 0;
            timer4.Interval = ss_timing;
            befor_mot3 = mot_Comb3;
            befor_mot4 = mot_Comb4;
            label22.Text = mot_Comb10.ToString();
            label23.Text = "点滅回数： " + NumBlink;
            // Joins leading characters of several settings lines with "+". For example, lines
            // starting "01", "1", "2", "005", "010", "0", "0", "1" give "01+1+2+005+010+0+0+1". A
            // line shorter than its slice throws.
            reStart_value = main_subline[1].Substring(0, 2) + "+" +
                main_subline[15].Substring(0, 1) + "+" + main_subline[16].Substring(0, 1) + "+" +
                main_subline[17].Substring(0, 3) + "+" + main_subline[18].Substring(0, 3) + "+" +
                main_subline[19].Substring(0, 1) + "+" + main_subline[21].Substring(0, 1) + "+" +
                main_subline[34].Substring(0, 1);
            for (int i = 0; i <= 8; i++)
            {
                u_Display_c[i] = "";
                d_Display_c[i] = "";
            }
        }

        /// <summary>
        /// The handler is attached before initialization starts, so it cannot miss the completion
        /// event. Navigation happens only inside that handler, after CoreWebView2 exists.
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
        /// Registers the DOMContentLoaded handler before webView2_set navigates, so the first page
        /// load is caught. It also turns off browser shortcut keys in the embedded view.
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
        /// Runs after every page load and hides the page's scrollbars by setting the body's
        /// overflow styles.
        /// </summary>
        private void CoreWebView2_DOMContentLoaded(object sender, CoreWebView2DOMContentLoadedEventArgs e)
        {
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

        private void webView2_set()
        {
            string htmlPath;
            string appStartupPath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            htmlPath = Path.Combine(appStartupPath, "Scroll_Text260.html");
            var fileUri = new Uri(htmlPath).AbsoluteUri;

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
        /// Changing checkBox1.Checked here raises checkBox1_CheckedChanged whenever the value
        /// actually changes, and that handler applies the same z-order again.
        /// </summary>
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

        //実操作ボードの下地を消す
        private void operatNum_Back()
        {
            if (main_subline[34].Substring(0, 1) == "0")
            {
                button2100.BackgroundImage = null;
                button2101.BackgroundImage = null;
                button2102.BackgroundImage = null;
                button2103.BackgroundImage = null;
                button2104.BackgroundImage = null;
                button2105.BackgroundImage = null;
                button2106.BackgroundImage = null;
                button2107.BackgroundImage = null;
                button2108.BackgroundImage = null;
                button2200.BackgroundImage = null;
                button2201.BackgroundImage = null;
                button2202.BackgroundImage = null;
                button2203.BackgroundImage = null;
                button2204.BackgroundImage = null;
                button2205.BackgroundImage = null;
                button2206.BackgroundImage = null;
                button2207.BackgroundImage = null;
                button2208.BackgroundImage = null;
            }
        }

        /// <summary>
        /// ControlCollection's string indexer searches only direct children and returns null when
        /// no control has that name.
        /// </summary>
        private void u_ControlNameSet()
        {
            if (resolution == 0)
            {
                u_ControlName[0] = formDSP.Controls["textBox0"];
                u_ControlName[1] = formDSP.Controls["textBox11"];
                u_ControlName[2] = formDSP.Controls["textBox12"];
                u_ControlName[3] = formDSP.Controls["textBox13"];
                u_ControlName[4] = formDSP.Controls["textBox14"];
                u_ControlName[5] = formDSP.Controls["textBox15"];
                u_ControlName[6] = formDSP.Controls["textBox16"];
                u_ControlName[7] = formDSP.Controls["textBox17"];
                u_ControlName[8] = formDSP.Controls["textBox18"];
            }
            else
            {
                u_ControlName[0] = formDSP1280.Controls["textBox0"];
                u_ControlName[1] = formDSP1280.Controls["textBox11"];
                u_ControlName[2] = formDSP1280.Controls["textBox12"];
                u_ControlName[3] = formDSP1280.Controls["textBox13"];
                u_ControlName[4] = formDSP1280.Controls["textBox14"];
                u_ControlName[5] = formDSP1280.Controls["textBox15"];
                u_ControlName[6] = formDSP1280.Controls["textBox16"];
                u_ControlName[7] = formDSP1280.Controls["textBox17"];
                u_ControlName[8] = formDSP1280.Controls["textBox18"];
            }
        }

        private void d_ControlNameSet()
        {
            if (resolution == 0)
            {
                d_ControlName[0] = formDSP.Controls["textBox1"];
                d_ControlName[1] = formDSP.Controls["textBox31"];
                d_ControlName[2] = formDSP.Controls["textBox32"];
                d_ControlName[3] = formDSP.Controls["textBox33"];
                d_ControlName[4] = formDSP.Controls["textBox34"];
                d_ControlName[5] = formDSP.Controls["textBox35"];
                d_ControlName[6] = formDSP.Controls["textBox36"];
                d_ControlName[7] = formDSP.Controls["textBox37"];
                d_ControlName[8] = formDSP.Controls["textBox38"];
            }
            else
            {
                d_ControlName[0] = formDSP1280.Controls["textBox1"];
                d_ControlName[1] = formDSP1280.Controls["textBox31"];
                d_ControlName[2] = formDSP1280.Controls["textBox32"];
                d_ControlName[3] = formDSP1280.Controls["textBox33"];
                d_ControlName[4] = formDSP1280.Controls["textBox34"];
                d_ControlName[5] = formDSP1280.Controls["textBox35"];
                d_ControlName[6] = formDSP1280.Controls["textBox36"];
                d_ControlName[7] = formDSP1280.Controls["textBox37"];
                d_ControlName[8] = formDSP1280.Controls["textBox38"];
            }
        }

        /// <summary>
        /// Reads configPLUS260S.ini from the application folder, stores line n at index n and keeps
        /// each line from character 11 onward. A missing file or a line shorter than 11 characters
        /// throws, and nothing here catches it.
        /// </summary>
        private void main_textRead()    //  main_textRead   設定値を字列から部品にセット
        {
            string readfile;
            string appStartupPath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

            readfile = Path.Combine(appStartupPath, "configPLUS260S.ini");
            int idx = 1;
            using (StreamReader sr = new StreamReader(readfile))
            {
                // The assignment happens before the null test, so the end-of-file null is also
                // written into the next slot.
                while ((main_line[idx] = sr.ReadLine()) != null)
                {
                    //削除数は、MainTextset_M101の書き込みに合わせる。
                    main_subline[idx] = main_line[idx].Substring(11);

                    idx += 1;
                }
            }
        }

        private void main_readdataSet()
        {
            string appStartupPath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

            ST_number[1] = main_subline[15].Substring(2);
            ST_number[2] = main_subline[16].Substring(2);
            textBox9.Text = ST_number[1];
            textBox39.Text = ST_number[2];
            ST_number[3] = main_subline[15].Substring(0, 1);
            ST_number[4] = main_subline[16].Substring(0, 1);
            mot_Comb3 = Int32.Parse(main_subline[17].Substring(0, 3));
            mot_Comb4 = Int32.Parse(main_subline[18].Substring(0, 3));

            mot_Comb9 = Int32.Parse(main_subline[21].Substring(0, 1));
            mot_Comb10 = Int32.Parse(main_subline[24].Substring(0, 1));
            mot_Comb28 = Int32.Parse(main_subline[35].Substring(0, 1));  //お客様画面に案内を表示するか
            resolution = Int32.Parse(main_subline[19].Substring(0, 1));
            add_credit = main_subline[37].Substring(0);
            NumBlink = Int32.Parse(main_subline[14].Substring(0, 1));
            Mask = int.Parse(main_subline[27].Substring(0, 1));
            ss_timing = int.Parse(main_subline[36].Substring(0, 4));
            Form_Color = main_subline[7].Substring(0, 1);
            bouYoTXT1 = main_subline[32].Substring(0);
            bouYoTXT2 = main_subline[33].Substring(0);
            // Exactly 11 characters are taken, and PlaySound compares them with 11-character case
            // labels. That is why the label "sample .wav" carries a space while the file it plays
            // is sample.wav.
            sound_source = main_subline[4].Substring(0, 11);
            up_path = main_subline[25].Substring(0);
            // A bare drive root is replaced with the application folder.
            if (up_path == @"c:\" || up_path == @"C:\")
            {
                up_path = appStartupPath;
            }
        }

        private void Memo_set()
        {
            //ｘ座標
            mdata[1] = Int32.Parse(main_subline[28].Substring(12, 5));
            mdata[2] = Int32.Parse(main_subline[28].Substring(23, 5));
            mdata[3] = Int32.Parse(main_subline[28].Substring(34, 5));
            mdata[4] = Int32.Parse(main_subline[28].Substring(45, 5));
            // y座標
            mdata[5] = Int32.Parse(main_subline[28].Substring(56, 3));
            mdata[6] = Int32.Parse(main_subline[28].Substring(65, 3));
            mdata[7] = Int32.Parse(main_subline[28].Substring(74, 3));
            mdata[8] = Int32.Parse(main_subline[28].Substring(83, 3));
            //ｈ幅
            mdata[9] = Int32.Parse(main_subline[28].Substring(92, 3));
            //ｗ高さ
            mdata[10] = Int32.Parse(main_subline[28].Substring(101, 3));
            //文字サイズ
            fSize1 = Single.Parse(main_subline[28].Substring(110, 6));
            //open flag
            mText[1] = main_subline[28].Substring(0, 6);
            //呼出ボタン名
            mText[2] = main_subline[28].Substring(122);
            //テキスト
            mText[3] = main_subline[29].Substring(0);
            //改行処理
            mText[3] = mText[3].Replace("$|", "\r\n");
            //ｘ座標
            mdata[11] = Int32.Parse(main_subline[30].Substring(12, 5));
            mdata[12] = Int32.Parse(main_subline[30].Substring(23, 5));
            mdata[13] = Int32.Parse(main_subline[30].Substring(34, 5));
            mdata[14] = Int32.Parse(main_subline[30].Substring(45, 5));
            // y座標
            mdata[15] = Int32.Parse(main_subline[30].Substring(56, 3));
            mdata[16] = Int32.Parse(main_subline[30].Substring(65, 3));
            mdata[17] = Int32.Parse(main_subline[30].Substring(74, 3));
            mdata[18] = Int32.Parse(main_subline[30].Substring(83, 3));
            //ｈ幅
            mdata[19] = Int32.Parse(main_subline[30].Substring(92, 3));
            //ｗ高さ
            mdata[20] = Int32.Parse(main_subline[30].Substring(101, 3));
            //文字サイズ
            fSize2 = Single.Parse(main_subline[30].Substring(110, 6));
            //open flag
            mText[4] = main_subline[30].Substring(0, 6);
            //呼出ボタン名
            mText[5] = main_subline[30].Substring(122);
            //テキスト
            mText[6] = main_subline[31].Substring(0);
            //改行処理
            mText[6] = mText[6].Replace("$|", "\r\n");
            // A memo whose flag reads "opened" is reopened by pressing its button in code.
            if (mText[1] == "opened") 
                button2004.PerformClick();
            if (mText[4] == "opened")
                button2002.PerformClick();
        }

        /// <summary>
        /// Takes the number from the button name starting at character 6, so "button57" gives 57. A
        /// not-selected number (0) turns Gold and becomes pending (2). A pending or confirmed
        /// number turns AliceBlue and returns to 0, which means a click can also undo a
        /// confirmation. Any click starts the shared blinker.
        /// </summary>
        private void u_Buttons_Click(object sender, EventArgs e)
        {
            // u_button1～のブロック+Clickの開始とする
            // つまりクリックされたボタンはsenderに代入される
            string ctrlName = ((Button)sender).Name;
            string ctrlNum = ctrlName.Substring(6);
            int num = Int32.Parse(ctrlNum);

            switch (bTN[num])
            {
                case 0:
                    ((Control)sender).BackColor = Color.Gold; 
                    bTN[num] = 2;
                    break;
                case 1:
                    ((Control)sender).BackColor = Color.AliceBlue; 
                    bTN[num] = 0;  
                    break;
                case 2:
                    ((Control)sender).BackColor = Color.AliceBlue; 
                    bTN[num] = 0;  
                    break;
            }
            u_blink_on();
            u_diff = 1;
            label8.Focus();
        }

        /// <summary>
        /// Same toggle as u_Buttons_Click for the lower queue, where names carry numbers above
        /// 1000. It sets d_diff but uses the same blinker as the upper queue.
        /// </summary>
        private void d_Buttons_Click(object sender, EventArgs e)
        {
            string ctrlName = ((Button)sender).Name;
            string ctrlNum = ctrlName.Substring(6);
            int num = Int32.Parse(ctrlNum);

            switch (bTN[num])
            {
                case 0:
                    ((Control)sender).BackColor = Color.Gold;
                    bTN[num] = 2;
                    break;
                case 1:
                    ((Control)sender).BackColor = Color.AliceBlue;
                    bTN[num] = 0; 
                    break;
                case 2:
                    ((Control)sender).BackColor = Color.AliceBlue;
                    bTN[num] = 0; 
                    break;
            }
            u_blink_on();
            d_diff = 1;
            label8.Focus();
        }

        /// <summary>
        /// Confirms the upper queue by turning every Gold button Cyan and every pending state into
        /// 1. Color.Name is "Gold" only for the known color, so a Gold built from ARGB values would
        /// not match. Buttons that Batch_finished_A painted Gold also turn Cyan here.
        /// </summary>
        private void u_decision_btn_Flag()
        {
            foreach (TabPage tabPage in TabControl1.TabPages)
            {
                foreach (Control c in tabPage.Controls)
                {
                    Color myColor;
                    string colorName;

                    myColor = c.BackColor;
                    colorName = myColor.Name;

                    if (c is Button && colorName == "Gold")
                    {
                        c.BackColor = Color.Cyan;
                    }
                }
            }

            for (int i = 1; i <= 1000; i++)
            {
                if (bTN[i] == 2)
                {
                    bTN[i] = 1;
                }
            }

        }

        /// <summary>
        /// Lower-queue version of u_decision_btn_Flag, which marks confirmed buttons Coral.
        /// </summary>
        private void d_decision_btn_Flag()
        {
            foreach (TabPage tabPage in TabControl2.TabPages)
            {
                foreach (Control c in tabPage.Controls)
                {
                    Color myColor;
                    string colorName;

                    myColor = c.BackColor;
                    colorName = myColor.Name;

                    if (c is Button && colorName == "Gold")
                    {
                        c.BackColor = Color.Coral;
                    }
                }
            }

            for (int i = 1001; i <= 2000; i++)
            {
                if (bTN[i] == 2)
                {
                    bTN[i] = 1;
                }
            }
        }

        /// <summary>
        /// Finds the highest confirmed upper number and adds the prefix digit times 1000. For
        /// example, a prefix of "2" and a maximum of 57 give "2057". A maximum of 0, meaning
        /// nothing is confirmed, gives an empty slot.
        /// </summary>
        private void u_set_max()
        {
            u_BF_Display_c[0] = u_Display_c[0];
            u_MAX_num = 0;
            int cnt, d;

            for (int i = 1; i <= 1000; i++)
            {
                if (bTN[i] == 1)
                {
                    u_MAX_num = i;
                }
            }

            //表示用の文字列作成
            comb1 = Int32.Parse(ST_number[3]);
            cnt = u_MAX_num;
            cnt += comb1 * 1000;
            u_Display_c[0] = cnt.ToString().Trim();
            int tmpi = u_MAX_num % 1000;
            d = u_MAX_num / 1000;
            // Within 0..1000 this test holds only for 0, so 1000 still shows as the prefix times
            // 1000 plus 1000.
            if (tmpi == 0 && d < 1)
                u_Display_c[0] = "";
        }

        /// <summary>
        /// The lower maximum starts at 1000, meaning none, and the display subtracts one thousand
        /// from the prefix. For example, a prefix of 3 and a maximum of 1045 give 1045 + 2000 =
        /// "3045". A result of 1000 gives an empty slot.
        /// </summary>
        private void d_set_max()
        {
            d_BF_Display_c[0] = d_Display_c[0];
            d_MAX_num = 1000;
            int cnt, d;

            for (int i = 1001; i <= 2000; i++)
            {
                if (bTN[i] == 1)
                {
                    d_MAX_num = i;
                }
            }

            //表示用の文字列作成
            comb2 = Int32.Parse(ST_number[4]);
            cnt = d_MAX_num;
            cnt += (comb2 - 1) * 1000;
            d_Display_c[0] = cnt.ToString().Trim();
            int tmpi = d_MAX_num % 1000;
            d = d_MAX_num / 1000;
            if (tmpi==0 && d<2)
                d_Display_c[0] = "";
        }

        /// <summary>
        /// Walks down from u_MAX_num and collects up to eight not-selected numbers; pending (2) and
        /// confirmed (1) numbers are skipped. Unused slots keep 10000, and because nArr[0] is 0 the
        /// sort puts the found numbers in ascending order in slots 1..8. For example, a maximum of
        /// 10 with 9, 7 and 3 free gives 3, 7, 9 followed by empty slots. It needs u_set_max to
        /// have set u_MAX_num and comb1 first.
        /// </summary>
        private void u_set_wait()
        {
            int cnt, i;
            int[] nArr = new int[9];

            for (int j = 1; j <= 8; j++)
            {
                nArr[j] = 10000;
                u_BF_Display_c[j] = u_Display_c[j];
            }

            nArr[0] = 0;
            cnt = u_MAX_num;
            i = 1;
            while (cnt > 0 && i < 9)
            {
                if (bTN[cnt] == 0)
                {
                    nArr[i] = cnt;
                }
                if (bTN[cnt] == 0)
                {
                    i += 1;
                }
                cnt -= 1;
            }
            System.Array.Sort(nArr);

            for (int j = 8; j >= 1; j--)
            {
                cnt = nArr[j];
                cnt += comb1 * 1000;
                u_Display_c[j] = cnt.ToString().Trim();
                if (nArr[j] == 10000)
                {
                    u_Display_c[j] = "";
                }
            }
            subDSP_suji();
        }

        /// <summary>
        /// Continues the same downward walk to the ninth not-selected number, the first one that
        /// does not fit on screen, and stores it with the prefix. For example, a ninth free number
        /// of 40 with prefix 1 gives 1040. It stays 0 when fewer than nine are found.
        /// </summary>
        private void u_wait_No9()
        {
            int cnt, i;
            cnt = u_MAX_num;
            i = 1;
            u_overNUM = 0;
            while (cnt > 0 && i < 10)
            {
                if (bTN[cnt] == 0 && i == 9)
                {
                    u_overNUM = cnt;
                }
                if (bTN[cnt] == 0)
                {
                    i += 1;
                }
                cnt -= 1;
            }
            if (u_overNUM != 0)
            {
                u_overNUM += comb1 * 1000;
            }
        }

        /// <summary>
        /// Lower-queue version of u_set_wait. The walk stops above 1000 and uses the same prefix
        /// offset as d_set_max.
        /// </summary>
        private void d_set_wait()
        {
            int cnt, i;
            int[] nArr = new int[9];

            for (int j = 1; j <= 8; j++)
            {
                nArr[j] = 10000;
                d_BF_Display_c[j] = d_Display_c[j];
            }

            nArr[0] = 0;
            cnt = d_MAX_num;
            i = 1;
            while (cnt > 1000 && i < 9)
            {
                if (bTN[cnt] == 0)
                {
                    nArr[i] = cnt;
                }
                if (bTN[cnt] == 0)
                {
                    i += 1;
                }
                cnt -= 1;
            }
            System.Array.Sort(nArr);

            for (int j = 8; j >= 1; j--)
            {
                cnt = nArr[j];
                cnt += (comb2 - 1) * 1000;
                d_Display_c[j] = cnt.ToString().Trim();
                if (nArr[j] == 10000)
                {
                    d_Display_c[j] = "";
                }
            }
            subDSP_suji();
        }

        /// <summary>
        /// Subtracting 1000 and then adding comb2 * 1000 gives the same number as d_set_wait shows.
        /// For example, 1040 with comb2 2 gives 40 + 2000 = 2040.
        /// </summary>
        private void d_wait_No9()
        {
            int cnt, i;
            cnt = d_MAX_num;
            i = 1;
            d_overNUM = 0;
            while (cnt > 1000 && i < 10)
            {
                if (bTN[cnt] == 0 && i == 9)
                {
                    d_overNUM = cnt - 1000;
                }
                if (bTN[cnt] == 0)
                {
                    i += 1;
                }
                cnt -= 1;
            }
            if (d_overNUM != 0)
            {
                d_overNUM += comb2 * 1000;
            }
        }

        private void subDSP_moji()   //  DSP3   固定の文字をセットする
        {
            //機種により処理を分ける
            if (resolution == 0)
            {
                formDSP.textBox2.Text = main_subline[8];   //固定文表示(左上)
                formDSP.textBox3.Text = main_subline[9];   //固定文表示(左下)
                formDSP.textBox4.Text = main_subline[11];   //補足文表示(左上)
                formDSP.textBox5.Text = main_subline[12];   //補足文表示(左下)
                formDSP.textBox69.Text = add_credit; //追加文字1
                formDSP.textBox77.Text = update_time; //更新時間
                formDSP.Show();
            }
            else
            {
                formDSP1280.textBox2.Text = main_subline[8];   //固定文表示(左上)
                formDSP1280.textBox3.Text = main_subline[9];   //固定文表示(左下)
                formDSP1280.textBox4.Text = main_subline[11];   //補足文表示(左上)
                formDSP1280.textBox5.Text = main_subline[12];   //補足文表示(左下)
                formDSP1280.textBox69.Text = add_credit; //追加文字1
                formDSP1280.textBox77.Text = update_time; //更新時間
                formDSP1280.Show();
            }
        }

        /// <summary>
        /// Copies all 18 display strings and the update time to the chosen display form. It then
        /// moves focus to textBox6 there.
        /// </summary>
        private void subDSP_suji()   //  DSP3   表示する番号をセットする
        {
            //機種により処理を分ける
            if (resolution == 0)
            {
                formDSP.textBox0.Text = u_Display_c[0];
                formDSP.textBox11.Text = u_Display_c[1];
                formDSP.textBox12.Text = u_Display_c[2];
                formDSP.textBox13.Text = u_Display_c[3];
                formDSP.textBox14.Text = u_Display_c[4];
                formDSP.textBox15.Text = u_Display_c[5];
                formDSP.textBox16.Text = u_Display_c[6];
                formDSP.textBox17.Text = u_Display_c[7];
                formDSP.textBox18.Text = u_Display_c[8];

                formDSP.textBox1.Text = d_Display_c[0];
                formDSP.textBox31.Text = d_Display_c[1];
                formDSP.textBox32.Text = d_Display_c[2];
                formDSP.textBox33.Text = d_Display_c[3];
                formDSP.textBox34.Text = d_Display_c[4];
                formDSP.textBox35.Text = d_Display_c[5];
                formDSP.textBox36.Text = d_Display_c[6];
                formDSP.textBox37.Text = d_Display_c[7];
                formDSP.textBox38.Text = d_Display_c[8];
                formDSP.textBox77.Text = update_time; //更新時間

                formDSP.textBox6.Focus();
                formDSP.Show();
            }
            else
            {
                formDSP1280.textBox0.Text = u_Display_c[0];
                formDSP1280.textBox11.Text = u_Display_c[1];
                formDSP1280.textBox12.Text = u_Display_c[2];
                formDSP1280.textBox13.Text = u_Display_c[3];
                formDSP1280.textBox14.Text = u_Display_c[4];
                formDSP1280.textBox15.Text = u_Display_c[5];
                formDSP1280.textBox16.Text = u_Display_c[6];
                formDSP1280.textBox17.Text = u_Display_c[7];
                formDSP1280.textBox18.Text = u_Display_c[8];

                formDSP1280.textBox1.Text = d_Display_c[0];
                formDSP1280.textBox31.Text = d_Display_c[1];
                formDSP1280.textBox32.Text = d_Display_c[2];
                formDSP1280.textBox33.Text = d_Display_c[3];
                formDSP1280.textBox34.Text = d_Display_c[4];
                formDSP1280.textBox35.Text = d_Display_c[5];
                formDSP1280.textBox36.Text = d_Display_c[6];
                formDSP1280.textBox37.Text = d_Display_c[7];
                formDSP1280.textBox38.Text = d_Display_c[8];
                formDSP1280.textBox77.Text = update_time; //更新時間

                formDSP1280.textBox6.Focus();
                formDSP1280.Show();
            }
        }

        /// <summary>
        /// Mirrors the display strings onto this board's buttons 2100–2108 and 2200–2208. When a
        /// queue's overflow number is set, it also shows a notice naming that number.
        /// </summary>
        private void operat_moji()   //  実操作ボード番号を表示
        {
            button2100.Text = u_Display_c[0];
            button2101.Text = u_Display_c[1];
            button2102.Text = u_Display_c[2];
            button2103.Text = u_Display_c[3];
            button2104.Text = u_Display_c[4];
            button2105.Text = u_Display_c[5];
            button2106.Text = u_Display_c[6];
            button2107.Text = u_Display_c[7];
            button2108.Text = u_Display_c[8];
                              
            button2200.Text = d_Display_c[0];
            button2201.Text = d_Display_c[1];
            button2202.Text = d_Display_c[2];
            button2203.Text = d_Display_c[3];
            button2204.Text = d_Display_c[4];
            button2205.Text = d_Display_c[5];
            button2206.Text = d_Display_c[6];
            button2207.Text = d_Display_c[7];
            button2208.Text = d_Display_c[8];
            textBox66.Text = update_time;
            textBox69.Text = add_credit;
            if (u_overNUM == 0)
            {
                textBox15.Visible = false;
            }
            else
            {
                textBox15.Text = u_overNUM + "以下の待ち番号は表示されません";
                textBox15.Visible = true;
            }
            if (d_overNUM == 0)
            {
                textBox16.Visible = false;
            }
            else
            {
                textBox16.Text = d_overNUM + "以下の待ち番号は表示されません";
                textBox16.Visible = true;
            }
        }

        /// <summary>
        /// Parses the number from every control on the TabControl1 pages before the Button test, so
        /// each control there needs a name whose characters from index 6 form an integer. Numbers
        /// up to mot_Comb3 become Gold and confirmed, and the rest become AliceBlue and not
        /// selected.
        /// </summary>
        private void Batch_finished_A()
        {
            // 完了番号からの処理（Flag & 表示）
            foreach (TabPage tabPage in TabControl1.TabPages)
            {
                foreach (Control c in tabPage.Controls)
                {
                    string ctrlNum = c.Name.Substring(6);
                    int ciNum = Int32.Parse(ctrlNum);

                    if (c is Button)
                    {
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

            for (int i = 0; i <= 8; i++)
            {
                u_Display_c[i] = "";
            }

            // Blinking stays off only if both saved counts are 0 and no click has changed u_diff
            // from 2. Otherwise blinking starts and u_diff becomes 1.
            if(mot_Comb3==0 && mot_Comb4==0 && u_diff==2)
            {
                u_blink_off();
                u_diff = 2;
            }
            else
            {
                u_blink_on();
                u_diff = 1;
            }
        }

        /// <summary>
        /// Lower-queue version of Batch_finished_A, which uses mot_Comb4 + 1000 as the boundary.
        /// </summary>
        private void Batch_finished_B()
        {
            // 完了番号からの処理（Flag & 表示）
            foreach (TabPage tabPage in TabControl2.TabPages)
            {
                foreach (Control c in tabPage.Controls)
                {
                    string ctrlNum = c.Name.Substring(6);
                    int ciNum = Int32.Parse(ctrlNum);

                    if (c is Button)
                    {
                        if (ciNum <= (mot_Comb4 + 1000))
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

            for (int i = 1001; i <= 2000; i++)
            {
                if (i <= (mot_Comb4 + 1000))
                {
                    bTN[i] = 1;
                }
                else
                {
                    bTN[i] = 0;
                }
            }

            for (int i = 0; i <= 8; i++)
            {
                d_Display_c[i] = "";
            }

            //点滅制御をここで見る必要がある。
            //注）点灯の開始は、ボタンを押したとき、準備完了ボタンが点滅になる。
            //　　開始時間になったとき、終了か、点滅か？になる。
            if (mot_Comb3 == 0 && mot_Comb4 == 0 && d_diff == 2)
            {
                u_blink_off();
                u_diff = 0;
                d_diff = 0;
            }
            else
            {
                u_blink_on();
                d_diff = 1;
            }
        }

        /// <summary>
        /// Stops and releases any previous chime before starting the next. A name that matches no
        /// label plays nothing. A bad or missing file raises an exception, which ends in the
        /// message dialog.
        /// </summary>
        private void PlaySound()
        {
            try
            {
                switch (sound_source)
                {
                    case "chime10.wav":
                        sound_Stop();
                        sound_Play(@"chime10.wav");
                        break;
                    case "chime20.wav":
                        sound_Stop();
                        sound_Play(@"chime20.wav");
                        break;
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
                //結果
                this.Button3001.Focus();

                //メッセージフォームを開く
                CheckMessage checkMessage = new CheckMessage();
                checkMessage.textBox1.Text = "チャイムを再生できません。" + Environment.NewLine + Environment.NewLine + "このチャイムの音源ファイルが壊れているか、ファイルが無い可能性があります。" + Environment.NewLine + "設定で別なチャイム音を指定するか、正常な音源ファイルをセットしてください。";
                checkMessage.ShowDialog(this);
            }
        }

        //チャイム再生
        public void sound_Play(string fileName)
        {
            // サウンド焼くデバイス 作成 => (! 使用後は .Dispose() を呼ぶこと)
            outputDevice = new WaveOutEvent();

            // オーディオファイルリーダー 作成 => (! 使用後は .Dispose() を呼ぶこと)
            audioFile = new AudioFileReader(fileName);

            // サウンドデバイスへオーディオファイルを送る
            outputDevice.Init(audioFile);
            // 再生
            outputDevice.Play();
        }

        public void sound_Stop()
        {
            // A device that has already stopped is disposed here as well.
            if (outputDevice != null)
            {
                // Any exception is swallowed. If a step throws, the later steps are skipped and
                // the fields may keep their old objects.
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

        /// <summary>
        /// Stops timer1 and leaves Button3001 and textBox10 in the off state.
        /// </summary>
        private void u_blink_off()
        {
            u_blin = 0;
            timer1.Enabled = false;
            Button3001.BackColor = Color.AliceBlue;
            textBox10.Visible = false;
        }

        /// <summary>
        /// The timer is only enabled here. Phase 1 means the first tick shows the off state, and
        /// later ticks alternate with the HotPink state.
        /// </summary>
        private void u_blink_on()
        {
            u_blin = 1;
            this.timer1.Enabled = true;
        }


        /// <summary>
        /// Each tick flips u_blin between HotPink with textBox10 shown and AliceBlue with textBox10
        /// hidden. Moving focus to label8 keeps it away from the number buttons.
        /// </summary>
        private void timer1_Tick_1(object sender, EventArgs e)
        {
            label8.Focus();
            switch (u_blin)
            {
                case 0:
                    Button3001.BackColor = Color.HotPink;
                    textBox10.Visible = true;
                    u_blin = 1;
                    break;
                case 1:
                    Button3001.BackColor = Color.AliceBlue;
                    textBox10.Visible = false;
                    u_blin = 0;
                    break;
            }
        }
    }
}
