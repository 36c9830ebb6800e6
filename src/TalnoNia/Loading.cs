/*
 * Shows a splash for 1.2 seconds, warns when only one screen is attached, and checks that a fixed
 * set of files and folders exists beside the program. Only if none is missing does it read the
 * settings file and open, as a modal dialog, the operation board that the file names. The steps
 * share state through fields: Files_Check marks a failure in TestResults, Ini_File_Read fills
 * OBtype, and Select_Form consumes OBtype. Files_Check runs before Ini_File_Read, so the settings
 * file is known to exist before the reader opens it. The splash closes once the board's dialog
 * returns, or right after a failed check.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace TalnoNia
{
    public partial class Loading : Form
    {
        /// <summary>
        /// main_line keeps each raw settings line by its 1-based line number. main_subline keeps
        /// the same line with its first 11 characters removed. Only main_subline[1] is read
        /// afterward, to derive OBtype.
        /// </summary>
        private string[] main_line = new string[40];
        private string[] main_subline = new string[40];

        private string OBtype;

        /// <summary>
        /// Scratch path that each check in Files_Check overwrites and Ini_File_Read sets again, so
        /// its value carries no meaning between calls.
        /// </summary>
        string TargetFile;

        /// <summary>
        /// Application base directory, so every checked file and the settings file resolve beside
        /// the program rather than against the current working directory.
        /// </summary>
        private string basePath =
        System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

        /// <summary>
        /// Set to "foul" by any failed check. Loading_Load resets it to "" before Files_Check and
        /// then tests it to decide whether startup continues.
        /// </summary>
        string TestResults;

        public Loading()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the startup steps in order: splash, monitor warning, file checks, then settings and
        /// board only when all checks pass.
        /// </summary>
        private void Loading_Load(object sender, EventArgs e)
        {
            display_title();   //タイトルを表示する
            // The monitor check only informs the user; startup continues whatever the screen
            // count.
            Monitor_Check();
            TestResults = "";
            Files_Check();
            // One missing item is enough to skip both reading the settings and opening a board;
            // the form then goes straight to Close.
            if (TestResults != "foul")
            {
                Ini_File_Read();   //初期設定ファイルを読み込む
                // Select_Form blocks inside ShowDialog until the chosen board closes, so the next
                // line runs only after the board has finished.
                Select_Form();
            }
            // Closes the splash after the board's dialog returns, or immediately when a check
            // failed or no board matched.
            this.Close();

        }

        /// <summary>
        /// Shows the splash image for a fixed time before any check runs.
        /// </summary>
        private void display_title()
        {
            //1.2秒間タイトル表示
            this.Visible= true;
            // Sleeping on the UI thread blocks message processing while the splash is visible, so
            // the form is painted once before the 1.2 seconds.
            this.Refresh();
            // Waits 1200 milliseconds, which is the 1.2 seconds in the comment above.
            System.Threading.Thread.Sleep(1200);
            // The splash is hidden before the checks. The message boxes and board dialogs that
            // follow still use this form as their owner, but its image no longer shows.
            this.Visible = false;
        }

        #region モニター数を確認する
        /// <summary>
        /// Counts the attached screens. Only a count of exactly one shows the warning; two or more
        /// show nothing.
        /// </summary>
        private void Monitor_Check()
        {
            int Monitors_Available;
            Monitors_Available = System.Windows.Forms.Screen.AllScreens.Length;

            if (Monitors_Available == 1)
            {
                // The warning text is written straight into the dialog's textBox1 before the
                // dialog is shown. The text says one monitor was detected and that the program
                // starts in a limited trial mode.
                KenKenTyuPLUS260G11.CheckMessage frmCheckMessage = new KenKenTyuPLUS260G11.CheckMessage();

                frmCheckMessage.textBox1.Text = "モニターが1台しか認識できません。"
                    + "\r\n"
                    + "実際の運用ではデュアルディスプレイ環境が必要です。\r\n"
                    + "お試しモードで起動しますが、機能制限のあるモードです。\r\n"
                    + "このモードでスマホ通知機能は使用できません。\r\n"
                    + "患者用画面にある「戻る」ボタンで操作画面に切り替えが可能です。";
                // Modal and owned by the splash, so startup pauses until the user dismisses the
                // warning.
                frmCheckMessage.ShowDialog(this);

            }
        }
        #endregion

        #region 設定ファイルを読み込む
        /// <summary>
        /// Reads the settings file line by line into the two arrays, then derives OBtype from the
        /// first line.
        /// </summary>
        private void Ini_File_Read()
        {

            // Starting at 1 makes idx equal the file line number being stored.
            int idx = 1;

            // Same path that Files_Check verified as item 9. Loading_Load reaches this method only
            // after that check passed.
            TargetFile = Path.Combine(basePath, "configPLUS260S.ini");
            

            // A file that cannot be read as settings (an empty file, a line shorter than its key,
            // a 40th line, a first line too short for a type) leaves OBtype null, so Select_Form
            // shows its message; the reader is closed either way.
            StreamReader sr1 = new StreamReader(TargetFile);
            try
            {
                // Index starts at 1, so slot 0 of both arrays stays null and line N of the file lands
                // in slot N. The arrays hold 40 entries, so only 39 lines fit.
                while ((main_line[idx] = sr1.ReadLine()) != null)
                {

                    // Each settings line is expected to carry an 11-character prefix before its value;
                    // an empty line is not skipped.
                    main_subline[idx] = main_line[idx].Substring(11);

                    // After the last line, the ReadLine null is stored one slot past it. For
                    // example, a 3-line file fills slots 1 to 3, leaves idx at 4, and ends with
                    // main_line[4] null.
                    idx++;
                }

                OBtype = main_subline[1].Substring(2);
            }
            catch (Exception)
            {
                // Any failure while reading falls back to null, which sends Select_Form to its
                // settings-error message instead of opening a board.
                OBtype = null;
            }
            // Reached after either the try or the catch, so the reader closes on both paths.
            sr1.Close();

        }
        #endregion

        #region　動作に必要なファイルのチェック

        /// <summary>
        /// Checks each required file or folder on its own. A missing item shows its own message and
        /// sets TestResults, but checking continues, so every missing item is reported in one run.
        /// </summary>
        private void Files_Check()
        {
            //1.sample.wav
            TargetFile = Path.Combine(basePath, "sample.wav");
            // The empty then-branch means nothing happens for a file that exists; only the
            // else-branch acts.
            if (System.IO.File.Exists(TargetFile) == true)
            {
               
            }
            else
            {
                MessageBox.Show(this, "sample.wavがみつかりません。"
                    + Environment.NewLine
                    + "sample.wavはプログラム本体と同じフォルダに必要です。"
                    + Environment.NewLine + "終了します。");
                TestResults = "foul";

            }
            //2.Scroll_Text260.html
            TargetFile = Path.Combine(basePath, "Scroll_Text260.html");
            if (System.IO.File.Exists(TargetFile) == true)
            {

            }
            else
            {
                MessageBox.Show(this, "Scroll_Text260.htmlがみつかりません。"
                    + Environment.NewLine
                    + "Scroll_Text260.htmlはプログラム本体と同じフォルダに必要です。"
                    + Environment.NewLine + "終了します。");
                TestResults = "foul";
            }

            //3.imgFolder
            TargetFile = Path.Combine(basePath, "imgFolder");
            // Folders are tested with Directory.Exists, so a plain file with the same name does
            // not satisfy the check.
            if (System.IO.Directory.Exists(TargetFile) == true)
            {

            }
            else
            {
                MessageBox.Show(this, "フォルダ imgFolder がみつかりません。"
                    + Environment.NewLine
                    + "imgFolderはプログラム本体と同じ場所に必要です。"
                    + Environment.NewLine + "終了します。");
                TestResults = "foul";
            }
            //4.mp4Video
            TargetFile = Path.Combine(basePath, "mp4Video");
            if (System.IO.Directory.Exists(TargetFile) == true)
            {

            }
            else
            {
                MessageBox.Show(this, "フォルダ mp4Video がみつかりません。"
                    + Environment.NewLine
                    + "mp4Videoはプログラム本体と同じ場所に必要です。"
                    + Environment.NewLine + "終了します。");
                TestResults = "foul";
            }

            //6.AxInterop.WMPLib.dll
            TargetFile = Path.Combine(basePath, "AxInterop.WMPLib.dll");
            if (System.IO.File.Exists(TargetFile) == true)
            {

            }
            else
            {
                MessageBox.Show(this, "AxInterop.WMPLib.dllがみつかりません。"
                    + Environment.NewLine
                    + "AxInterop.WMPLib.dllはプログラム本体と同じフォルダに必要です。"
                    + Environment.NewLine + "終了します。");
                TestResults = "foul";
            }

            //７．Interop.WMPLib.dll
            TargetFile = Path.Combine(basePath, "Interop.WMPLib.dll");
            if (System.IO.File.Exists(TargetFile) == true)
            {

            }
            else
            {
                MessageBox.Show(this, "Interop.WMPLib.dllがみつかりません。"
                    + Environment.NewLine
                    + "Interop.WMPLib.dllはプログラム本体と同じフォルダに必要です。"
                    + Environment.NewLine + "終了します。");
                TestResults = "foul";
            }

            //８．direction_board.jpg
            TargetFile = Path.Combine(basePath, "direction_board.jpg");
            if (System.IO.File.Exists(TargetFile) == true)
            {

            }
            else
            {
                MessageBox.Show(this, "direction_board.jpgがみつかりません。"
                    + Environment.NewLine
                    + "direction_board.jpgはプログラム本体と同じフォルダに必要です。"
                    + Environment.NewLine + "終了します。");
                TestResults = "foul";
            }

            //９．configPLUS260S.ini
            TargetFile = Path.Combine(basePath, "configPLUS260S.ini");
            // This check is what lets Ini_File_Read open the settings file without testing for it
            // again.
            if (System.IO.File.Exists(TargetFile) == true)
            {

            }
            else
            {
                MessageBox.Show(this, "設定ファイル configPLUS260S.iniがみつかりません。"
                    + Environment.NewLine
                    + "configPLUS260S.iniはプログラム本体と同じフォルダに必要です。"
                    + Environment.NewLine
                    + "また古いバージョンの設定ファイルは使用できません。"
                    + Environment.NewLine + "終了します。");
                TestResults = "foul";
            }

            //１０．Microsoft.Web.WebView2.Core.dll
            TargetFile = Path.Combine(basePath, "Microsoft.Web.WebView2.Core.dll");
            if (System.IO.File.Exists(TargetFile) == true)
            {

            }
            else
            {
                MessageBox.Show(this, "Microsoft.Web.WebView2.Core.dllがみつかりません。"
                    + Environment.NewLine
                    + "Microsoft.Web.WebView2.Core.dllはプログラム本体と同じフォルダに必要です。"
                    + Environment.NewLine + "終了します。");
                TestResults = "foul";
            }
            //１１．Microsoft.Web.WebView2.WinForms.dll
            TargetFile = Path.Combine(basePath, "Microsoft.Web.WebView2.WinForms.dll");
            if (System.IO.File.Exists(TargetFile) == true)
            {

            }
            else
            {
                MessageBox.Show(this, "Microsoft.Web.WebView2.WinForms.dllがみつかりません。"
                    + Environment.NewLine
                    + "Microsoft.Web.WebView2.WinForms.dllはプログラム本体と同じフォルダに必要です。"
                    + Environment.NewLine + "終了します。");
                TestResults = "foul";
            }
            //１２．Microsoft.Web.WebView2.Wpf.dll
            TargetFile = Path.Combine(basePath, "Microsoft.Web.WebView2.Wpf.dll");
            if (System.IO.File.Exists(TargetFile) == true)
            {

            }
            else
            {
                MessageBox.Show(this, "Microsoft.Web.WebView2.Wpf.dllがみつかりません。"
                    + Environment.NewLine
                    + "Microsoft.Web.WebView2.Wpf.dllはプログラム本体と同じフォルダに必要です。"
                    + Environment.NewLine + "終了します。");
                TestResults = "foul";
            }
            //１３．runtimes
            TargetFile = Path.Combine(basePath, "runtimes");
            // The folder and each loader inside it are checked separately. A missing runtimes
            // folder therefore yields four messages: one for the folder and one for each of the
            // three loaders.
            if (System.IO.Directory.Exists(TargetFile) == true)
            {

            }
            else
            {
                MessageBox.Show(this, "フォルダ runtimes がみつかりません。"
                    + Environment.NewLine
                    + "runtimesはプログラム本体と同じ場所に必要です。"
                    + Environment.NewLine + "終了します。");
                TestResults = "foul";
            }
            //１３－１．runtimes/win-arm64 WebView2Loader.dll
            TargetFile = Path.Combine(basePath, "runtimes\\win-arm64\\native\\WebView2Loader.dll");
            if (System.IO.File.Exists(TargetFile) == true)
            {

            }
            else
            {
                MessageBox.Show(this, "アーム用のWebView2Loader.dllがみつかりません。"
                    + Environment.NewLine
                    + "runtimesの下層にwin-arm64\\native\\WebView2Loader.dllが必要です。"
                    + Environment.NewLine + "終了します。");
                TestResults = "foul";
            }
            //１３－２．runtimes/win-x64 WebView2Loader.dll
            TargetFile = Path.Combine(basePath, "runtimes\\win-x64\\native\\WebView2Loader.dll");
            if (System.IO.File.Exists(TargetFile) == true)
            {

            }
            else
            {
                MessageBox.Show(this, "64ビット用のWebView2Loader.dllがみつかりません。"
                    + Environment.NewLine
                    + "runtimesの下層にwin-x64\\native\\WebView2Loader.dllが必要です。"
                    + Environment.NewLine + "終了します。");
                TestResults = "foul";
            }
            //１３－３．runtimes/win-x86 WebView2Loader.dll
            TargetFile = Path.Combine(basePath, "runtimes\\win-x86\\native\\WebView2Loader.dll");
            if (System.IO.File.Exists(TargetFile) == true)
            {

            }
            else
            {
                MessageBox.Show(this, "32ビット用のWebView2Loader.dllがみつかりません。"
                    + Environment.NewLine
                    + "runtimesの下層にwin-x86\\native\\WebView2Loader.dllが必要です。"
                    + Environment.NewLine + "終了します。");
                TestResults = "foul";
            }
            //１４．NAudio.dll
            TargetFile = Path.Combine(basePath, "NAudio.dll");
            if (System.IO.File.Exists(TargetFile) == true)
            {

            }
            else
            {
                MessageBox.Show(this, "NAudio.dllがみつかりません。"
                    + Environment.NewLine
                    + "NAudio.dllはプログラム本体と同じフォルダに必要です。"
                    + Environment.NewLine + "終了します。");
                TestResults = "foul";
            }
            //１５．NAudio.Core.dll
            TargetFile = Path.Combine(basePath, "NAudio.Core.dll");
            if (System.IO.File.Exists(TargetFile) == true)
            {

            }
            else
            {
                MessageBox.Show(this, "NAudio.Core.dllがみつかりません。"
                    + Environment.NewLine
                    + "NAudio.Core.dllはプログラム本体と同じフォルダに必要です。"
                    + Environment.NewLine + "終了します。");
                TestResults = "foul";
            }
            //１６．NAudio.Wasapi.dll
            TargetFile = Path.Combine(basePath, "NAudio.Wasapi.dll");
            if (System.IO.File.Exists(TargetFile) == true)
            {

            }
            else
            {
                MessageBox.Show(this, "NAudio.Wasapi.dllがみつかりません。"
                    + Environment.NewLine
                    + "NAudio.Wasapi.dllはプログラム本体と同じフォルダに必要です。"
                    + Environment.NewLine + "終了します。");
                TestResults = "foul";
            }
            //１７．NAudio.WinMM.dll
            TargetFile = Path.Combine(basePath, "NAudio.WinMM.dll");
            if (System.IO.File.Exists(TargetFile) == true)
            {

            }
            else
            {
                MessageBox.Show(this, "NAudio.WinMM.dllがみつかりません。"
                    + Environment.NewLine
                    + "NAudio.WinMM.dllはプログラム本体と同じフォルダに必要です。"
                    + Environment.NewLine + "終了します。");
                // The last check. After it, TestResults is "foul" if any item above was missing,
                // and "" otherwise.
                TestResults = "foul";
            }


        }

        #endregion

        #region　configファイルで指定した操作画面を起動

        /// <summary>
        /// Opens the board matching OBtype through ordinal, case-sensitive string equality against
        /// 17 fixed values. Text is not trimmed, so a trailing space in the file matches nothing
        /// and leads to the error message.
        /// </summary>
        private void Select_Form()
        {
            //待ち番型
            if (OBtype == "待ち番型")
            {
                OperationBoard1366 frmOperationBoard = new OperationBoard1366();
                // Each board is shown modally with the splash as owner, and this call returns only
                // when that board closes.
                frmOperationBoard.ShowDialog(this);

            }
            else if (OBtype == "待ち番型Picture")
            {
                VelmeDex.OB1366Pic frmPicBoard = new VelmeDex.OB1366Pic();
                frmPicBoard.ShowDialog(this);

            }
            else if (OBtype == "待ち番型Video")
            {
                KenKenTyuLight150A.OB1366Video frmVideoBoard = new KenKenTyuLight150A.OB1366Video();
                frmVideoBoard.ShowDialog(this);
            }
            else if (OBtype == "待ち番型大きい文字")
            {
                KenKenTyuPLUS260E.OBoard1366B1S3 frmBigBoard = new KenKenTyuPLUS260E.OBoard1366B1S3();
                frmBigBoard.ShowDialog(this);
            }
            else if (OBtype == "待ち番型2系統")
            {
                KenKenTyu200.TwOperationBoard frmTwBoard = new KenKenTyu200.TwOperationBoard();
                frmTwBoard.ShowDialog(this);
            }
            else if (OBtype == "追加型")
            {
                addOperationBoard frmaddBoard = new addOperationBoard();
                frmaddBoard.ShowDialog(this);
            }
            else if (OBtype == "追加型Picture")
            {
                VelmeDex.addOB1366Pic frmaddPicB = new VelmeDex.addOB1366Pic();
                frmaddPicB.ShowDialog(this);
            }
            else if (OBtype == "追加型Video")
            {
                KenKenTyuLight150A.addOB1366Video frmaddVideoBoard = new KenKenTyuLight150A.addOB1366Video();
                frmaddVideoBoard.ShowDialog(this);
            }
            else if (OBtype == "追加型大きい文字")
            {
                KenKenTyuPLUS260E.addOB1366B1S3 frmaddBigBoard = new KenKenTyuPLUS260E.addOB1366B1S3();
                frmaddBigBoard.ShowDialog(this);
            }
            else if (OBtype == "追加型2系統")
            {
                KenKenTyu200.addTwOB frmaddTwB = new KenKenTyu200.addTwOB();
                frmaddTwB.ShowDialog(this);
            }
            else if (OBtype == "手動型")
            {
                KenKenTyuPLUS260E2.OprationBoardForManual frmOBManual = new KenKenTyuPLUS260E2.OprationBoardForManual();
                frmOBManual.ShowDialog(this);
            }
            else if (OBtype == "手動型Picture")
            {
                VelmeDex.OBManualPic frmManualPic = new VelmeDex.OBManualPic();
                frmManualPic.ShowDialog(this);
            }
            else if (OBtype == "手動型Video")
            {
                KenKenTyuLight150A.OBManualVideo frmManualVideo = new KenKenTyuLight150A.OBManualVideo();
                frmManualVideo.ShowDialog(this);
            }
            else if (OBtype == "手動型大きい文字")
            {
                KenKenTyuPLUS260E.OBManualB1S2 frmManualBig = new KenKenTyuPLUS260E.OBManualB1S2();
                frmManualBig.ShowDialog(this);
            }
            else if (OBtype == "手動型16窓")
            {
                KenKenTyu200.OBForM16 frmManual16 = new KenKenTyu200.OBForM16();
                frmManual16.ShowDialog(this);
            }
            else if (OBtype == "手動型2系統")
            {
                KenKenTyuPLUS260B.TwinManual frmTwinManual = new KenKenTyuPLUS260B.TwinManual();
                frmTwinManual.ShowDialog(this);
            }
            else if (OBtype == "手動型4分割")
            {
                KenKenTyuPLUS260E.OBQuarterPVM frmManualQuarter = new KenKenTyuPLUS260E.OBQuarterPVM();
                frmManualQuarter.ShowDialog(this);
            }



            else
            {
                // An exception thrown while showing the error message is discarded, so control
                // still returns to Loading_Load and reaches Close.
                try
                {
                    // Shown for any OBtype outside the 17 values, including null from a failed
                    // read. The message tells the user the settings file is invalid and should be
                    // replaced.
                    MessageBox.Show(this, "設定ファイルが正しくありません。"
                        + Environment.NewLine
                        + "configPLUS260S.iniをオリジナルと差し替えてください。"
                        + Environment.NewLine + "終了します。");
                }
                catch
                {

                }
            }

        }
        #endregion

    }
}
