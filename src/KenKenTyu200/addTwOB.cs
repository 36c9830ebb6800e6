/*
 * Runs an operator form that marks numbers as ready and mirrors them onto a separate display form,
 * placed on a chosen monitor and picked by the resolution setting. On load, the fixed-column
 * configPLUS260S.ini is read into main_subline and parsed into settings. Restored counts then
 * colour the number buttons, and the display form, its WebView2 scrolling page and the memo
 * windows are set up. Each number keeps a flag in bTN: 0 untouched, 2 picked this round (gold), 1
 * confirmed; 1 to 1000 belong to the operation side and 1001 to 2000 to the monitor side. The
 * *_set_max and *_set_wait methods turn these flags into the highest contiguous number plus up to
 * eight waiting numbers, which subDSP_suji pushes to the display form. A blinking button, a chime
 * played through NAudio and warning boxes signal pending work or overflow.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using KenKenTyuPLUS260E4;
using KenKenTyuPLUS260G11;
using KenKenTyu200M102B;
using Microsoft.Web.WebView2.Core;
using NAudio.Wave;

namespace KenKenTyu200
{
    public partial class addTwOB : Form
    {
        /*プログラム内のグローバル変数定義*/
        private int[] bTN = new int[2002]; /*ボタンのフラグ値保存用*/
        /// <summary>
        /// Memo settings parsed by Memo_set: slots 1 to 10 describe the first memo and 11 to 20 the
        /// second; slot 0 is not used.
        /// </summary>
        private int[] mdata = new int[21]; /*メモ表示文字の各種数値保存用*/
        /// <summary>
        /// Memo texts from Memo_set: slots 1 to 3 hold the first memo's show flag, extension tail
        /// and body, slots 4 to 6 the same for the second memo.
        /// </summary>
        private string[] mText = new string[7]; /*メモ用を保存用*/
        /// <summary>
        /// Strings written to the operation-side boxes of the display form: slot 0 is the highest
        /// contiguous number, slots 1 to 8 the waiting numbers, and an empty string leaves a box
        /// blank.
        /// </summary>
        private string[] u_Display_c = new string[10]; /*操作側数字表示用*/
        /// <summary>
        /// Same layout as u_Display_c, for the monitor-side boxes.
        /// </summary>
        private string[] d_Display_c = new string[10]; /*モニター側数字表示用*/
        private string[] ST_number = new string[5]; /*操作側・モニター側でのボタン開始位置*/
        /// <summary>
        /// Raw lines of configPLUS260S.ini stored from index 1, so main_line[n] is the file's nth
        /// line; the null read at end of file also takes a slot, so the file can have at most 38
        /// lines.
        /// </summary>
        private string[] main_line = new string[40]; /*configPLUS260S.iniファイルのライン読込み用*/
        /// <summary>
        /// Each line with its first 11 characters cut off; every setting is parsed from fixed
        /// columns of these values.
        /// </summary>
        private string[] main_subline = new string[40]; /*configPLUS260S.iniファイルの文字読込み用*/
        /// <summary>
        /// Copies of the display strings taken just before u_set_max and u_set_wait overwrite them.
        /// </summary>
        private string[] u_BF_Display_c = new string[10]; /*操作側数字表示用(仮置き用)*/
        private string[] d_BF_Display_c = new string[10]; /*モニター側数字表示用(仮置き用)*/
        /// <summary>
        /// Controls looked up by key on whichever display form resolution picks; the key indexer
        /// yields null for a name that is not a direct child of that form.
        /// </summary>
        private Control[] u_ControlName = new Control[10]; /*操作側適用対象数字表示用*/
        private Control[] d_ControlName = new Control[10]; /*モニター側適用対象数字表示用*/
        /// <summary>
        /// u_diff and d_diff are 2 after set_initial, 1 once a side has changed and 0 after
        /// Batch_finished_B found nothing to restore; comb1 and comb2 are the block digits parsed
        /// from ST_number.
        /// </summary>
        private int u_diff, d_diff, u_blin, u_BLKcounter, G_Plus_Blue, G_Plus_Salmon, NumBlink, Mask, comb1, comb2;
        /// <summary>
        /// mot_Comb3 and mot_Comb4 are the restored counts of done numbers per side; resolution 0
        /// selects formDSP and any other value formDSP1280.
        /// </summary>
        private int mot_Comb3, mot_Comb4, mot_Comb9, mot_Comb10, mot_Comb28, resolution, origi_reso, befor_mot3, befor_mot4, ss_timing;
        /// <summary>
        /// u_Break_num and d_Break_num are the last indices of the run of set flags starting at
        /// each side's first number; overNum is the ninth waiting number, which has no box left.
        /// </summary>
        private int u_Break_num, d_Break_num, overNum;
        private float fSize1, fSize2;
        private string reStart_value, resultExit, Form_Color, bouYoTXT1, bouYoTXT2, yomi01, yomi02, yomi03, yomi04;
        private string sound_source, up_path, update_time, add_credit, str_overNum;
        private WaveOutEvent outputDevice;
        private AudioFileReader audioFile;
        /// <summary>
        /// Counted once when the form object is built, so screens attached later are not seen.
        /// </summary>
        int iCount = Screen.AllScreens.Length;
        /// <summary>
        /// Both display forms are created, but only the one chosen by resolution is filled and
        /// shown.
        /// </summary>
        private DSPboardC formDSP = new DSPboardC(); /*右・品番表示画面用A*/
        private DSPboardC3 formDSP1280 = new DSPboardC3(); /*右・品番表示画面用B*/

        /*プログラム内で動的に宣言*/
        public FormMemo1 fm1 = null;
        public FormMemo2 fm2 = null;

        public addTwOB()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: the settings must be parsed before set_initial, which reads resolution,
        /// ss_timing and main_subline, and the display forms must be positioned before their first
        /// Show for the manual start position to take effect.
        /// </summary>
        private void addTwOB_Load(object sender, EventArgs e)
        {
            // テキストファイルを読み込む
            main_textRead();
            main_readdataSet();

            // 初期設定
            set_initial();

            // With a single screen, the display forms keep their default position.
            if (iCount == 1)
            {
            }
            else
            {
                // mot_Comb9 0 puts both display forms at the top-left corner of the second screen;
                // any other value puts them on the first screen.
                if (mot_Comb9 == 0)
                {
                    Screen screenB = Screen.AllScreens[1]; /* 2つ目のモニター */
                    formDSP.StartPosition = FormStartPosition.Manual;
                    formDSP.Location = screenB.Bounds.Location; /* 表示場所 */
                    formDSP1280.StartPosition = FormStartPosition.Manual;
                    formDSP1280.Location = screenB.Bounds.Location; /* 表示場所 */
                }
                else
                {
                    Screen screenC = Screen.AllScreens[0]; /* 1つ目のモニター */
                    formDSP.StartPosition = FormStartPosition.Manual;
                    formDSP.Location = screenC.Bounds.Location; /* 表示場所 */
                    formDSP1280.StartPosition = FormStartPosition.Manual;
                    formDSP1280.Location = screenC.Bounds.Location; /* 表示場所 */
                }
            }

            // 操作画面の数字ボタンの名前(テキスト)変数への登録
            u_ControlNameSet();
            // モニター画面の数字ボタンの名前(テキスト)変数への登録
            d_ControlNameSet();

            // 操作側＆モニター側　数字表示
            subDSP_suji();

            // 動画初期化
            WebView2_Initialize();

            // モニター側のメッセージ＆地模様表示等処理
            subDSP_moji();

            // 特殊設定
            formDSP.textBox81.Text = Form_Color;
            // Both forms get the colour code, whichever of them is shown.
            formDSP1280.textBox81.Text = Form_Color;
            // textBox15 and textBox16 carry the overflow warnings of u_set_wait and d_set_wait, so
            // they start hidden.
            textBox15.Visible = false;
            textBox16.Visible = false;

            // Blinking starts off; Batch_finished_A and Batch_finished_B turn it back on when a
            // count was restored.
            u_blink_off();

            /*数字ボタンの色状態復元*/
            Batch_finished_A();
            // Runs after Batch_finished_A; when both restored counts are zero, this call sets
            // u_diff and d_diff to 0.
            Batch_finished_B();
            // Both Batch methods have just emptied the display strings, so this blanks the
            // operation buttons 2100 to 2208.
            operat_moji();
            operatNum_Back();

            /*Sブロック以外がNotなら押せなく*/
            if (ST_number[3] == "9")
            {
                button1000.Visible = false;
            }
            if (ST_number[4] == "9")
            {
                button2000.Visible = false;
            }
            /*広告表示有無とモニターの数か&解像度で場所決め*/
            if (iCount != 1)
            {
                pictureBox2.SendToBack();
            }
            else
            {
                // With a single screen mot_Comb10 is forced to 0, which also skips the folder
                // check further down.
                mot_Comb10 = 0;
            }

            // 最背面のフォームを表示
            if (resolution == 0)
            {
                // resolution 0 shows formDSP; any other value shows formDSP1280.
                formDSP.Show();
            }
            else
            {
                formDSP1280.Show();
            }

            /*スマホ向け画像保存フォルダーの存在確認*/
            if (Directory.Exists(up_path))
            {
            }
            else
            {
                // The warning is shown only when mot_Comb10 is 1; after it, up_path points at the
                // program folder for the rest of the session.
                if (mot_Comb10 == 1)
                {
                    this.ActiveControl = Button3001;
                    CheckMessage f = new CheckMessage();
                    f.textBox1.Text = "スマホで確認用の画像保存フォルダが存在しません。" + Environment.NewLine + "設定でOneDrive内のフォルダーを指定してください。" + Environment.NewLine + "または、スマホで確認の設定を「使用しない」にしてください。" + Environment.NewLine + "保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                    f.ShowDialog(this);
                    up_path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                }
            }

            /* ●【マスク】*/
            Mask_the_picture();

            // timer4 runs at the ss_timing interval set in set_initial.
            this.timer4.Start();

            // メモ欄表示処理
            Memo_set();
        }

        private void set_initial()
        {
            // d_set_max reads index 2001 first, so this slot must be 0 for d_Break_num to stay at
            // or below 2000.
            bTN[2001] = 0;

            update_time = "更新時間";
            textBox66.Text = update_time;
            origi_reso = resolution;

            /*数字ボタン色を元に戻す動作をオフにする*/
            u_diff = 2;
            d_diff = 2;
            G_Plus_Blue = 0;
            G_Plus_Salmon = 0;
            timer4.Interval = ss_timing;

            /*戻る先の番号登録*/
            befor_mot3 = mot_Comb3;
            befor_mot4 = mot_Comb4;

            label22.Text = mot_Comb10.ToString();

            /*点滅回数表示*/
            label23.Text = "点滅回数： " + NumBlink.ToString();

            /*再開ボタン用変数登録*/
            reStart_value = (main_subline[1].Substring(0, 2) + "+" + main_subline[15].Substring(0, 1) + "+" + main_subline[16].Substring(0, 1) + "+" + main_subline[17].Substring(0, 3) + "+" + main_subline[18].Substring(0, 3) + "+" + main_subline[19].Substring(0, 1) + "+" + main_subline[21].Substring(0, 1) + "+" + main_subline[34].Substring(0, 1));

            // Only slots 0 to 8 are displayed, so slot 9 is left alone.
            for (int i = 0; i <= 8; i++)
            {
                u_Display_c[i] = "";
                d_Display_c[i] = "";
            }
        }

        /// <summary>
        /// EnsureCoreWebView2Async returns before the engine exists, so the handler is attached
        /// first and all further WebView2 work waits for InitializationCompleted.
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
        /// CoreWebView2 is usable only from here on, so the DOMContentLoaded handler, the key
        /// setting and the first navigation all happen in this handler. Turning off browser
        /// accelerator keys keeps shortcuts such as reload from acting on the display page.
        /// </summary>
        private void InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            // DOMContentLoaded イベントにイベントハンドラを追加
            if (resolution == 0)
            {
                formDSP.webView21.CoreWebView2.DOMContentLoaded += CoreWebView2_DOMContentLoaded;
                // WebView2 のキーイベントを無効化
                formDSP.webView21.CoreWebView2.Settings.AreBrowserAcceleratorKeysEnabled = false;
            }
            else
            {
                formDSP1280.webView21.CoreWebView2.DOMContentLoaded += CoreWebView2_DOMContentLoaded;
                // WebView2 のキーイベントを無効化
                formDSP1280.webView21.CoreWebView2.Settings.AreBrowserAcceleratorKeysEnabled = false;
            }


            // 動画表示
            webView2_set();
        }

        /// <summary>
        /// The page Scroll_Text260.html is loaded from the program folder as a file URI;
        /// Uri.AbsoluteUri escapes spaces and similar characters in the path.
        /// </summary>
        private void webView2_set()
        {
            // HTML ファイルのパスを取得
            string exeFolderPath_G = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string htmlFilePath = Path.Combine(exeFolderPath_G, "Scroll_Text260.html");
            string htmlUri = new Uri(htmlFilePath).AbsoluteUri;

            // WebView2にHTMLファイルを表示
            if (resolution == 0)
            {
                formDSP.webView21.CoreWebView2.Navigate(htmlUri);
            }
            else
            {
                formDSP1280.webView21.CoreWebView2.Navigate(htmlUri);
            }
        }

        // WebView2_のコンテンツがロードされた後に追加の設定を適用
        private void CoreWebView2_DOMContentLoaded(object sender, CoreWebView2DOMContentLoadedEventArgs e)
        {
            // スクロールバーを完全に非表示にするためのスタイルを上書きする JavaScript を実行
            if (resolution == 0)
            {
                // These scripts run on every page load and hide the scroll bars through both the
                // legacy and the standard style property.
                formDSP.webView21.ExecuteScriptAsync("document.body.style.msOverflowStyle = 'none';");
                formDSP.webView21.ExecuteScriptAsync("document.body.style.overflow = 'hidden';");
            }
            else
            {
                formDSP1280.webView21.ExecuteScriptAsync("document.body.style.msOverflowStyle = 'none';");
                formDSP1280.webView21.ExecuteScriptAsync("document.body.style.overflow = 'hidden';");
            }
        }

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
        /// Mask 0 sends pictureBox5 behind other controls and clears checkBox1; any non-zero value
        /// brings it to the front and ticks the box.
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

        // 操作画面の数字ボタンの名前(テキスト)変数への登録
        private void u_ControlNameSet()
        {
            //クライアント用
            if (resolution == 0)
            {
                //クライアント上の処理を記述する
                u_ControlName[0] = formDSP.Controls["textBox0"];
                // Slots 1 to 8 map to textBox11 to textBox18, the waiting boxes that subDSP_suji
                // fills from u_Display_c; slot 9 is never set.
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
                //クライアント上の処理を記述する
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

        // モニター画面の数字ボタンの名前(テキスト)変数への登録
        private void d_ControlNameSet()
        {
            //クライアント用
            if (resolution == 0)
            {
                //クライアント上の処理を記述する
                d_ControlName[0] = formDSP.Controls["textBox1"];
                // Slots 1 to 8 map to textBox31 to textBox38, the boxes subDSP_suji fills from
                // d_Display_c.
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
                //クライアント上の処理を記述する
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

        /* テキストファイルを読み込む*/
        private void main_textRead()
        {
            // テキストファイルのパス
            string textFile_A;
            string exeFolderPath_B = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            textFile_A = Path.Combine(exeFolderPath_B, "configPLUS260S.ini");
            // Reading starts at index 1 so that main_subline[n] matches the nth line used in
            // main_readdataSet and Memo_set.
            int d = 1;

            // テキストファイルの内容を読み込む
            using (StreamReader sr = new StreamReader(textFile_A))
            {
                // The null returned at end of file is also stored in main_line[d] before the loop
                // stops.
                while ((main_line[d] = sr.ReadLine()) != null)
                {
                    // A line shorter than 11 characters makes Substring throw; the columns used
                    // elsewhere count from the twelfth character of the raw line.
                    main_subline[d] = main_line[d].Substring(11);
                    d++;
                }
            }
        }

        /// <summary>
        /// Every value is cut from a fixed column of main_subline. A line too short for its
        /// Substring throws ArgumentOutOfRangeException, and a non-digit where int.Parse expects
        /// one throws FormatException; nothing here catches either.
        /// </summary>
        private void main_readdataSet()
        {
            String exeFolderPath_E = AppDomain.CurrentDomain.SetupInformation.ApplicationBase; /* Form1.csと同じ場所 */

            // 変数への格納
            ST_number[1] = main_subline[15].Substring(2);
            ST_number[2] = main_subline[16].Substring(2);

            //変数を画面表示
            textBox9.Text = ST_number[1];
            textBox39.Text = ST_number[2];

            // Example: main_subline[15] read as 1 0001 gives block digit 1 in ST_number[3] and
            // 0001 in ST_number[1].
            ST_number[3] = main_subline[15].Substring(0, 1);
            ST_number[4] = main_subline[16].Substring(0, 1);

            // Three-digit counts: 012 parses to 12, which Batch_finished_A turns into twelve
            // restored numbers.
            mot_Comb3 = int.Parse(main_subline[17].Substring(0, 3));
            mot_Comb4 = int.Parse(main_subline[18].Substring(0, 3));
            mot_Comb9 = int.Parse(main_subline[21].Substring(0, 1));
            mot_Comb10 = int.Parse(main_subline[24].Substring(0, 1));

            // ●【名札有無】数値変換
            mot_Comb28 = int.Parse(main_subline[35].Substring(0, 1));

            // 点滅回数
            NumBlink = int.Parse(main_subline[14].Substring(0, 1));

            // ●【マスク】各項目文字の変数への格納場所
            Mask = int.Parse(main_subline[27].Substring(0, 1));

            // 解像度
            resolution = int.Parse(main_subline[19].Substring(0, 1));

            /* ●広告名称表示用変数への文字を格納*/
            add_credit = main_subline[37].Substring(0);

            // スクリーンセーバータイミング
            ss_timing = int.Parse(main_subline[36].Substring(0, 4));

            // モニター側の地色
            Form_Color = main_subline[7].Substring(0, 1);

            // 公バー用
            bouYoTXT1 = main_subline[32].Substring(0);
            bouYoTXT2 = main_subline[33].Substring(0);

            // サウンド用ファイル名
            sound_source = main_subline[4].Substring(0, 11);

            // スマホに送る転送フォルダのパス
            up_path = main_subline[25].Substring(0);
            // Only the bare root of drive C, in either letter case, is replaced; other paths are
            // kept even if missing, and addTwOB_Load checks them.
            if (up_path == "c:\\" || up_path == "C:\\")
            {
                up_path = exeFolderPath_E;
            }
        }
        private void Memo_set()
        {
            mdata[1] = int.Parse(main_subline[28].Substring(12, 5));  /* [メモ１]フォント		*/
            mdata[2] = int.Parse(main_subline[28].Substring(23, 5));  /* [メモ１]文字サイズ		*/
            mdata[3] = int.Parse(main_subline[28].Substring(34, 5));  /* [メモ１]文字色		*/
            mdata[4] = int.Parse(main_subline[28].Substring(45, 5));  /* [メモ１]アウトライン     	*/
            mdata[5] = int.Parse(main_subline[28].Substring(56, 3));  /* [メモ１]配置  左		*/
            mdata[6] = int.Parse(main_subline[28].Substring(65, 3));  /* [メモ１]配置  上		*/
            mdata[7] = int.Parse(main_subline[28].Substring(74, 3));  /* [メモ１]配置  右		*/
            mdata[8] = int.Parse(main_subline[28].Substring(83, 3));  /* [メモ１]配置  下		*/
            mdata[9] = int.Parse(main_subline[28].Substring(92, 3));  /* [メモ１]配置  幅		*/
            mdata[10] = int.Parse(main_subline[28].Substring(101, 3));  /* [メモ１]配置  高さ		*/
            // float.Parse follows the current culture, so the decimal separator in this field must
            // match the machine's settings.
            fSize1 = float.Parse(main_subline[28].Substring(110, 6));  /* [メモ１]デザイナー内保存サイズ*/
            mText[1] = main_subline[28].Substring(0, 6);  /* [メモ１]表示／非表示		*/
            mText[2] = main_subline[28].Substring(122);  /* [メモ１]$位置「拡張」	*/
            mText[3] = main_subline[29].Substring(0);  /* [メモ１]本文		*/
            // 改行コードの変換
            mText[3] = mText[3].Replace("$|", "\r\n");


            mdata[11] = int.Parse(main_subline[30].Substring(12, 5));  /* [メモ２]フォント		*/
            mdata[12] = int.Parse(main_subline[30].Substring(23, 5));  /* [メモ２]文字サイズ		*/
            mdata[13] = int.Parse(main_subline[30].Substring(34, 5));  /* [メモ２]文字色		*/
            mdata[14] = int.Parse(main_subline[30].Substring(45, 5));  /* [メモ２]アウトライン     	*/
            mdata[15] = int.Parse(main_subline[30].Substring(56, 3));  /* [メモ２]配置  左		*/
            mdata[16] = int.Parse(main_subline[30].Substring(65, 3));  /* [メモ２]配置  上		*/
            mdata[17] = int.Parse(main_subline[30].Substring(74, 3));  /* [メモ２]配置  右		*/
            mdata[18] = int.Parse(main_subline[30].Substring(83, 3));  /* [メモ２]配置  下		*/
            mdata[19] = int.Parse(main_subline[30].Substring(92, 3));  /* [メモ２]配置  幅		*/
            mdata[20] = int.Parse(main_subline[30].Substring(101, 3));  /* [メモ２]配置  高さ		*/
            fSize2 = float.Parse(main_subline[30].Substring(110, 6));  /* [メモ２]デザイナー内保存サイズ*/
            mText[4] = main_subline[30].Substring(0, 6);  /* [メモ２]表示／非表示		*/
            mText[5] = main_subline[30].Substring(122);  /* [メモ２]$位置「拡張」	*/
            mText[6] = main_subline[31].Substring(0);  /* [メモ２]本文		*/

            // 改行コードの変換
            mText[6] = mText[6].Replace("$|", "\r\n");

            // Only the exact text opened counts. The first memo opens through button2005 and the
            // second through button2004, and their Click handlers run right here.
            if (mText[1] == "opened")
            {
                button2005.PerformClick();
            }
            if (mText[4] == "opened")
            {
                button2004.PerformClick();
            }
        }

        // ★★★　操作ボタンクリック時の変化
        private void u_Buttons_Click(object sender, EventArgs e)
        {
            // The number follows the six-character prefix, so button123 gives 123, which indexes
            // bTN directly; a name without digits there makes int.Parse throw.
            string btnName = ((Button)sender).Name; // テキストブロック名保持用ワーク
            string wName = btnName.Substring(6); // ボタンの名前と数値の整理
            int w_number = int.Parse(wName);

            // ボタンがクリックされたときの色とフラグの変化
            switch (bTN[w_number])
            {
                // An untouched number becomes a gold pick with flag 2.
                case 0:
                    ((Control)sender).BackColor = Color.Gold;
                    bTN[w_number] = 2;
                    break;
                // Clicking a confirmed (1) or picked (2) number clears it back to 0 and AliceBlue.
                case 1:
                    ((Control)sender).BackColor = Color.AliceBlue;
                    bTN[w_number] = 0;
                    break;
                case 2:
                    ((Control)sender).BackColor = Color.AliceBlue;
                    bTN[w_number] = 0;
                    break;
            }
            // Any click, even one that clears a number, starts the blinking of Button3001 and
            // marks this side as changed.
            u_blink_on();
            u_diff = 1;
            this.label8.Focus();
        }

        // ☆☆☆　モニター側ボタンクリック時の変化
        private void d_Buttons_Click(object sender, EventArgs e)
        {
            // Same flag cycle as u_Buttons_Click; monitor numbers are handled in the 1001 to 2000
            // half of bTN by the other methods.
            string btnName = ((Button)sender).Name; // テキストブロック名保持用ワーク
            string wName = btnName.Substring(6); // ボタンの名前と数値の整理
            int w_number = int.Parse(wName);

            // ボタンがクリックされたときの色とフラグの変化
            switch (bTN[w_number])
            {
                case 0:
                    ((Control)sender).BackColor = Color.Gold;
                    bTN[w_number] = 2;
                    break;
                case 1:
                    ((Control)sender).BackColor = Color.AliceBlue;
                    bTN[w_number] = 0;
                    break;
                case 2:
                    ((Control)sender).BackColor = Color.AliceBlue;
                    bTN[w_number] = 0;
                    break;
            }
            // Starts the same blinking as the operation side but marks d_diff instead of u_diff.
            u_blink_on();
            d_diff = 1;
            this.label8.Focus();
        }

        /*ゴールドのボタンを確定色にしておく*/
        private void u_decision_btn_Flag()
        {
            // Confirms this round's picks: each Gold button in the TabControl1 pages turns
            // SpringGreen, and each flag 2 from 1 to 1000 becomes 1, which is what u_set_wait
            // looks for. Buttons restored by Batch_finished_A are also Gold, so they turn green
            // here too.
            foreach (TabPage tabPage in this.TabControl1.TabPages)
            {
                foreach (Control c in tabPage.Controls)
                {
                    Color myColor = c.BackColor;
                    string cName = myColor.Name;
                    // Color.Name yields the known name Gold for a colour set from Color.Gold; a
                    // colour built with Color.FromArgb carries a hex name and would not match.
                    if (c is Button && cName == "Gold")
                    {
                        c.BackColor = Color.SpringGreen;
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
        private void d_decision_btn_Flag()
        {
            // Same as u_decision_btn_Flag for TabControl2, painting Salmon and confirming flags
            // 1001 to 2000.
            foreach (TabPage tabPage in this.TabControl2.TabPages)
            {
                foreach (Control c in tabPage.Controls)
                {
                    Color myColor = c.BackColor;
                    string cName = myColor.Name;
                    if (c is Button && cName == "Gold")
                    {
                        c.BackColor = Color.Salmon;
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

        /*最大番号を数値で表示*/
        private void u_set_max()
        {
            // Keeps the previous max string before it is recomputed.
            u_BF_Display_c[0] = u_Display_c[0]; /*仮置きで値の持ち移し*/

            u_Break_num = 0;
            // The loop runs downward and overwrites u_Break_num at every zero flag, so it ends
            // holding the lowest zero minus one. For example, flags 1-5 set, 6 at 0 and 7 set give
            // 5. If all of 1 to 1000 are set, no zero is found and it stays 0.
            for (int u_max_i8 = 1000; u_max_i8 >= 1; u_max_i8--)
            {
                if (bTN[u_max_i8] == 0)
                {
                    this.u_Break_num = u_max_i8 - 1; /*ブレークフラグを立てる位置*/
                }
            }
            // int.Parse throws FormatException if the block digit is not a number.
            comb1 = int.Parse(this.ST_number[3]);  /*Sブロック番号：8分割表示用初期値*/

            int u_max_a;
            u_max_a = this.u_Break_num;
            // Example: u_Break_num 5 with block digit 1 shows 1005.
            u_max_a += comb1 * 1000;
            u_Display_c[0] = Convert.ToString(u_max_a).Trim();

            int amari = this.u_Break_num % 1000;
            int wari = this.u_Break_num / 1000;

            // u_Break_num is 0 to 999 here, so the box blanks only at 0: either no run from 1, or
            // all 1000 set, a case u_set_wait handles.
            if ((amari == 0) && (wari < 1))
            {
                u_Display_c[0] = "";
            }
        }

        private void d_set_max()
        {
            d_BF_Display_c[0] = d_Display_c[0]; /*仮置きで値の持ち移し*/

            d_Break_num = 2001;
            // Index 2001 is read first and holds 0, so d_Break_num is at most 2000; flags
            // 1001-1003 set with 1004 at 0 give 1003.
            for (int d_max_i8 = 2001; d_max_i8 >= 1001; d_max_i8--)
            {
                if (bTN[d_max_i8] == 0)
                {
                    d_Break_num = d_max_i8 - 1; /*ブレークフラグを立てる位置*/
                }
            }
            comb2 = int.Parse(ST_number[4]);/*ブロック番号：8分割表示用初期値*/

            int d_max_a;
            d_max_a = this.d_Break_num;
            // Indices already carry 1000, so one block is taken off: 1003 with block digit 2 shows
            // 2003, the same block times 1000 plus position rule as the operation side.
            d_max_a += (comb2 - 1) * 1000;
            d_Display_c[0] = Convert.ToString(d_max_a).Trim();

            // When all of 1001 to 2000 are set, d_Break_num is 2000, with amari 0 and wari 2, so
            // the box shows (comb2 + 1) * 1000 instead of going blank.
            int amari = this.d_Break_num % 1000;
            int wari = this.d_Break_num / 1000;

            // wari < 2 with amari 0 means d_Break_num is 1000 or less, so no monitor number is
            // ticked yet.
            if ((amari == 0) && (wari < 2))
            {
                d_Display_c[0] = "";
            }
        }

        /* セットした最大値の次から最大10個並びを左上空きセット */
        private void u_set_wait()
        {
            /*初期値のセット*/
            int u_wait_i1;
            int u_wait_i2;
            // Slots 1 to 8 start at 10001, above any number, so Array.Sort pushes empty slots to
            // the end; slot 0 is 0 and stays first, and slot 9 starts at 0.
            int[] u_wait_w1 = new int[10];
            for (int i8 = 1; i8 <= 8; i8++)
            {
                u_wait_w1[i8] = 10001;
                u_BF_Display_c[i8] = u_Display_c[i8];  /*８つの数字を仮置きする*/
            }
            u_wait_w1[0] = 0;

            // The scan starts after the contiguous run and stops at 1000 or once nine confirmed
            // numbers are taken; flag 2 picks are skipped until u_decision_btn_Flag confirms them.
            u_wait_i1 = this.u_Break_num + 1;
            u_wait_i2 = 1;
            while ((u_wait_i1 <= 1000) && (u_wait_i2 < 10))
            {
                // Only flag 1 counts, and each hit fills the next slot.
                if (bTN[u_wait_i1] == 1)
                {
                    u_wait_w1[u_wait_i2] = u_wait_i1;
                }
                if (bTN[u_wait_i1] == 1)
                {
                    u_wait_i2++;
                }
                u_wait_i1++;
            }
            // overNum is the ninth hit in display form; with fewer hits slot 9 is still 0, and
            // overNum is just the block base, which is not shown.
            overNum = u_wait_w1[9] + (comb1 * 1000);
            str_overNum = Convert.ToString(overNum);
            // When u_Break_num is 0 with number 1 and number 1000 ticked, the whole block is done.
            // The next block's base is shown and the waiting list, slot 9 included, is cleared.
            if (u_Break_num == 0 && bTN[1] != 0 && bTN[1000] == 1)
            {
                for (int i8 = 1; i8 <= 9; i8++)
                {
                    u_wait_w1[i8] = 10001;
                }
                u_wait_i1 = (comb1 + 1) * 1000;
                u_Display_c[0] = Convert.ToString(u_wait_i1).Trim();
            }
            // An unused slot 9 becomes 10001 so the test below can tell a ninth hit from none.
            if (u_wait_w1[9] == 0)
            {
                u_wait_w1[9] = 10001;
            }
            // Hits arrive in ascending order, so sorting only keeps 0 first and the 10001 fillers
            // last.
            Array.Sort(u_wait_w1);

            // A ninth hit means more numbers are waiting than the eight boxes hold; the warning
            // names the first one left out.
            if (u_wait_w1[9] != 10001)
            {
                textBox15.Text = str_overNum + " 番から表示されません";
                textBox15.Visible = true;
            }
            else
            {
                textBox15.Visible = false;
            }

            // Example: u_Break_num 5, block digit 1, flags 8 and 12 confirmed. The slots read 0,
            // 8, 12, then 10001s, so boxes 1 and 2 show 1008 and 1012 and the rest are blank.
            for (int i8 = 1; i8 < 9; i8++)
            {
                u_wait_i1 = u_wait_w1[i8];
                u_wait_i1 += comb1 * 1000;
                u_Display_c[i8] = Convert.ToString(u_wait_i1).Trim();
                if (u_wait_w1[i8] == 10001)
                {
                    u_Display_c[i8] = "";
                }
            }
            // The display form is refreshed at once; the operator's own buttons change only when
            // operat_moji runs.
            subDSP_suji();
        }
        private void d_set_wait()
        {
            int d_wait_i1;
            int d_wait_i2;
            /*初期値のセット*/
            int[] d_wait_w1 = new int[10];
            // Same as u_set_wait over 1001 to 2000 with the offset (comb2 - 1) * 1000, but without
            // the whole-block-done case.
            for (int i8 = 1; i8 <= 8; i8++)
            {
                d_wait_w1[i8] = 10001;
                d_BF_Display_c[i8] = d_Display_c[i8];  /*８つの数字を仮置きする*/
            }
            d_wait_w1[0] = 0;

            d_wait_i1 = this.d_Break_num + 1;
            d_wait_i2 = 1;
            while ((d_wait_i1 <= 2000) && (d_wait_i2 < 10))
            {
                if (bTN[d_wait_i1] == 1)
                {
                    d_wait_w1[d_wait_i2] = d_wait_i1;
                }
                if (bTN[d_wait_i1] == 1)
                {
                    d_wait_i2++;
                }
                d_wait_i1++;
            }
            // Example: a ninth hit at 1010 with block digit 2 gives 2010.
            overNum = d_wait_w1[9] + ((comb2 - 1) * 1000);
            str_overNum = Convert.ToString(overNum);

            if (d_wait_w1[9] == 0)
            {
                d_wait_w1[9] = 10001;
            }
            Array.Sort(d_wait_w1);

            // More than eight confirmed monitor numbers raises the warning in textBox16.
            if (d_wait_w1[9] != 10001)
            {
                textBox16.Text = str_overNum + " 番から表示されません";
                textBox16.Visible = true;
            }
            else
            {
                textBox16.Visible = false;
            }

            for (int i8 = 1; i8 < 9; i8++)
            {
                d_wait_i1 = d_wait_w1[i8];
                d_wait_i1 += (comb2 - 1) * 1000;
                d_Display_c[i8] = Convert.ToString(d_wait_i1).Trim();
                if (d_wait_w1[i8] == 10001)
                {
                    d_Display_c[i8] = "";
                }
            }
            subDSP_suji();
        }

        /*値が挿入された2つのフォームを表示させる*/
        private void subDSP_moji()
        {
            if (resolution == 0)
            {
                formDSP.textBox2.Text = this.main_subline[8];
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

        /// <summary>
        /// Copies all eighteen display strings and the update time to the chosen display form, then
        /// moves focus to textBox6 before showing it.
        /// </summary>
        private void subDSP_suji()
        {
            // 操作側の指定箇所に図を表示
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

                // モニター側の指定箇所に図を表示
                formDSP.textBox1.Text = d_Display_c[0];
                formDSP.textBox31.Text = d_Display_c[1];
                formDSP.textBox32.Text = d_Display_c[2];
                formDSP.textBox33.Text = d_Display_c[3];
                formDSP.textBox34.Text = d_Display_c[4];
                formDSP.textBox35.Text = d_Display_c[5];
                formDSP.textBox36.Text = d_Display_c[6];
                formDSP.textBox37.Text = d_Display_c[7];
                formDSP.textBox38.Text = d_Display_c[8];

                // モニター側の更新時間表示
                formDSP.textBox77.Text = update_time;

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

                // モニター側の指定箇所に図を表示
                formDSP1280.textBox1.Text = d_Display_c[0];
                formDSP1280.textBox31.Text = d_Display_c[1];
                formDSP1280.textBox32.Text = d_Display_c[2];
                formDSP1280.textBox33.Text = d_Display_c[3];
                formDSP1280.textBox34.Text = d_Display_c[4];
                formDSP1280.textBox35.Text = d_Display_c[5];
                formDSP1280.textBox36.Text = d_Display_c[6];
                formDSP1280.textBox37.Text = d_Display_c[7];
                formDSP1280.textBox38.Text = d_Display_c[8];

                // モニター側の更新時間表示
                formDSP1280.textBox77.Text = update_time;

                formDSP1280.textBox6.Focus();
                formDSP1280.Show();
            }
        }

        /// <summary>
        /// Mirrors the same strings onto buttons 2100-2108 and 2200-2208 of this form, plus the
        /// update time and advert name; it is separate from subDSP_suji, so both must run to keep
        /// the two screens in step.
        /// </summary>
        private void operat_moji()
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

            // モニター側の指定箇所に図を表示
            button2200.Text = d_Display_c[0];
            button2201.Text = d_Display_c[1];
            button2202.Text = d_Display_c[2];
            button2203.Text = d_Display_c[3];
            button2204.Text = d_Display_c[4];
            button2205.Text = d_Display_c[5];
            button2206.Text = d_Display_c[6];
            button2207.Text = d_Display_c[7];
            button2208.Text = d_Display_c[8];

            // モニター側の更新時間表示
            textBox66.Text = update_time;

            // 広告表示の名称
            textBox69.Text = add_credit;
        }

        /*追加済み番号を色付けしておく(操作側)*/
        private void Batch_finished_A()
        {
            // Restores the count saved as mot_Comb3: numbers 1 to mot_Comb3 become Gold with flag
            // 1, the rest AliceBlue with flag 0. Every control on the TabControl1 pages, buttons
            // or not, needs a number after its first six name characters, since the name is parsed
            // before the Button check.
            foreach (TabPage tabPage in this.TabControl1.TabPages)
            {
                foreach (Control c in tabPage.Controls)
                {
                    String wText = c.Name.Substring(6);
                    int wNumber = int.Parse(wText);

                    if (c is Button)
                    {
                        // Example: mot_Comb3 12 paints button1 to button12 Gold and button13
                        // onward AliceBlue.
                        if (wNumber <= mot_Comb3)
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
            // The display strings are cleared and are rebuilt only when the max and wait methods
            // run.
            for (int i = 0; i <= 8; i++)
            {
                u_Display_c[i] = "";
            }

            // u_diff is still 2 only straight after set_initial, so at load with both counts 0 the
            // blinking stays off; any restored count starts it.
            if ((mot_Comb3 == 0) && (mot_Comb4 == 0) && (u_diff == 2))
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

        private void Batch_finished_B()
        {
            // Same restore for the monitor side against mot_Comb4 + 1000, so mot_Comb4 12 marks
            // 1001 to 1012.
            foreach (TabPage tabPage in this.TabControl2.TabPages)
            {
                foreach (Control c in tabPage.Controls)
                {
                    String wText = c.Name.Substring(6);
                    int wNumber = int.Parse(wText);

                    if (c is Button)
                    {
                        if (wNumber <= (mot_Comb4 + 1000))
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
            for (int d = 1001; d <= 2000; d++)
            {
                if (d <= (mot_Comb4 + 1000))
                {
                    bTN[d] = 1;
                }
                else
                {
                    bTN[d] = 0;
                }
            }
            for (int d = 0; d <= 8; d++)
            {
                d_Display_c[d] = "";
            }
            // The zero case sets u_diff and d_diff to 0, so a later call of either Batch method
            // with zero counts takes the else branch and starts the blinking.
            if ((mot_Comb3 == 0) && (mot_Comb4 == 0) && (d_diff == 2))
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

        /* チャイムを鳴らす */
        private void PlaySound()
        {
            try
            {
                if (sound_source == "chime10.wav")
                {
                    sound_Stop();
                    sound_Play("chime10.wav");
                }
                else if (sound_source == "chime20.wav")
                {
                    sound_Stop();
                    sound_Play("chime20.wav");
                }
                else if (sound_source == "sample .wav")
                {
                    sound_Stop();
                    sound_Play("sample.wav");
                }
                else if (sound_source == "chime30.mp3")
                {
                    sound_Stop();
                    sound_Play("chime30.mp3");
                }
                else if (sound_source == "chime40.mp3")
                {
                    sound_Stop();
                    sound_Play("chime40.mp3");
                }
            }
            catch (Exception)
            {
                // A missing or unreadable file lands here and shows the dialog; any earlier sound
                // was already stopped.
                Button3001.Focus();
                CheckMessage f = new CheckMessage();
                f.textBox1.Text = "チャイムを再生できません。" + Environment.NewLine + Environment.NewLine + "このチャイムの音源ファイルが壊れているか、ファイルが無い可能性があります。" + Environment.NewLine + "設定で別なチャイム音を指定するか、正常な音源ファイルをセットしてください。";
                f.ShowDialog(this);
            }
        }

        public void sound_Play(String fileName)
        {
            // A new device and reader are made on every call. sound_Stop frees the old ones first,
            // whether or not their playback has finished.
            outputDevice = new WaveOutEvent();
            audioFile = new AudioFileReader(fileName);
            outputDevice.Init(audioFile);
            // Play returns at once and the sound continues in the background, so the fields keep
            // both objects until sound_Stop releases them.
            outputDevice.Play();
        }

        // 音楽停止
        public void sound_Stop()
        {
            // 再生の終了処理
            if (outputDevice != null)
            {
                // Exceptions while stopping or releasing are swallowed, so PlaySound still goes on
                // to start the new file.
                try
                {
                    outputDevice.Stop();
                    outputDevice.Dispose();
                    // The fields are set to null so that a repeated call does nothing.
                    outputDevice = null;
                    audioFile.Dispose();
                    audioFile = null;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Stops the timer and leaves Button3001 in its normal colour with textBox10 hidden,
        /// whatever phase the blink was in.
        /// </summary>
        private void u_blink_off()
        {
            u_blin = 0;
            timer1.Enabled = false;
            Button3001.BackColor = Color.AliceBlue;
            textBox10.Visible = false;
        }
        private void u_blink_on()
        {
            // u_blin 1 makes the first tick show the normal phase; the pink phase follows one
            // interval later.
            u_blin = 1;
            timer1.Enabled = true;
        }

        /// <summary>
        /// Alternates each tick between HotPink with textBox10 shown and AliceBlue with it hidden;
        /// label8 takes focus every time.
        /// </summary>
        private void timer1_Tick_1(object sender, EventArgs e)
        {
            this.label8.Focus();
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
