/*
 * xUnit tests that drive the application's forms through Harness and check what they show or save.
 * Harness.Config writes the settings as pairs of line number and value. Harness.Answer registers a
 * handler for a dialog type before the click that opens it and returns the list of those dialogs.
 * Harness.Find and Harness.Get reach controls and private fields by name. Each class's Dispose
 * calls Harness.Reset, so every test starts from the same state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using KenKenTyuPLUS260E;
using KenKenTyuPLUS260E4;
using KenKenTyuPLUS260G;
using KenKenTyuPLUS260G11;
using TalnoNia;
using Xunit;

namespace Tests
{
    public class StartTests : IDisposable
    {
        /// <summary>
        /// xUnit creates and disposes the class once per test, so Reset runs after each one.
        /// </summary>
        public void Dispose() => Harness.Reset();

        [Fact]
        public void StartOpensTheConsoleNamedInTheSettings()
        {
            Harness.Config((1, "01追加型"));
            // The handler closes the console as soon as it opens, which lets the loading dialog's
            // ShowDialog return; opened collects each console shown.
            List<addOperationBoard> opened = Harness.Answer<addOperationBoard>(f => f.Close());
            new Loading().ShowDialog();
            Assert.Single(opened);
        }

        [Fact]
        public void UnknownConsoleTypeShowsTheMessageAndEnds()
        {
            // The loader does not accept 01順番型 as a console type, so it shows a message box
            // instead of a console.
            Harness.Config((1, "01順番型"));
            List<string> messages = new List<string>();
            Harness.Answer<Form>(f =>
            {
                // The message box is matched by its runtime type name, and its text is read from
                // the msgbox_text field.
                if (f.GetType().Name == "MessageBoxForm")
                {
                    messages.Add(Harness.Get<string>(f, "msgbox_text"));
                    f.Close();
                }
            });
            new Loading().ShowDialog();
            // Assert.Single checks that exactly one message appeared and returns that message for
            // the prefix check.
            Assert.StartsWith("設定ファイルが正しくありません。", Assert.Single(messages));
        }
    }

    public class SharedDialogTests : IDisposable
    {
        public void Dispose() => Harness.Reset();

        /// <summary>
        /// A two-line memo typed with Enter, then 終了 → はい: the file keeps its 38 lines, and the
        /// memo reopens at start with both lines and its place, twice over.
        /// </summary>
        [Fact]
        public void MemoStateIsSavedOnExitAndReopenedAtStart()
        {
            OperationBoard1366 board = Harness.Open<OperationBoard1366>();
            Harness.Find<Button>(board, "button1015").PerformClick();
            FormMemo1 memo = Harness.Get<FormMemo1>(board, "fm1");
            memo.Location = new Point(200, 100);
            memo.textBox1.Text = "在庫確認\n棚2";
            // The confirm dialog must be answered before the exit click; button3 is the はい choice.
            Harness.Answer<ConfirmExit>(f => f.button3.PerformClick());
            string ini = Path.Combine(Harness.AppBase, "configPLUS260S.ini");

            // The second pass exits the board that was rebuilt from the saved file, so the save
            // and reload must hold up when repeated.
            for (int start = 0; start < 2; start++)
            {
                Harness.Find<Button>(board, "button1006").PerformClick();
                Assert.True(board.IsDisposed);
                Assert.Equal(38, File.ReadAllLines(ini).Length);

                board = new OperationBoard1366();
                board.Show();
                FormMemo1 reopened = Harness.Get<FormMemo1>(board, "fm1");
                Assert.Equal("在庫確認\n棚2", reopened.textBox1.Text);
                Assert.Equal(new Point(200, 100), reopened.Location);
                // Memo 2 was never opened, so after the reload its field stays null.
                Assert.Null(Harness.Get<FormMemo2>(board, "fm2"));
            }
        }

        [Fact]
        public void WaitingTimeReachesTheDisplay()
        {
            Harness.Config((1, "01待ち番型大きい文字"));
            OBoard1366B1S3 board = new OBoard1366B1S3();
            board.Show();
            // In the waiting-time dialog, button9 picks 60分以上, which the display shows with the
            // plain 待ち時間 heading.
            Harness.Answer<WaitingTimeBoard>(f => Harness.Find<Button>(f, "button9").PerformClick());
            Harness.Find<Button>(board, "button1003").PerformClick();
            DSPboardM2 display = Harness.Get<DSPboardM2>(board, "formDSP");
            Assert.Equal("60分以上", display.textBox19.Text);
            Assert.Equal("　待ち時間", Harness.Find<TextBox>(display, "textBox20").Text);
            Assert.True(display.textBox19.Visible);
        }

        [Fact]
        public void SettingsSavedAreReadBackByTheConsole()
        {
            // Config with no pairs resets the settings file before the dialog saves 5 into the
            // blink count.
            Harness.Config();
            OperationBoard1366 board = new OperationBoard1366();
            board.Show();
            Harness.Answer<ConfigBoard>(f =>
            {
                Harness.Find<TextBox>(f, "textBox14").Text = "5";
                Harness.Find<Button>(f, "button1").PerformClick();
            });
            Harness.Find<Button>(board, "button1005").PerformClick();
            Assert.Equal("点滅回数： 5", Harness.Find<Label>(board, "label13").Text);
        }
    }

    public class StandInTests : IDisposable
    {
        public void Dispose() => Harness.Reset();

        [Fact]
        public void BrokenChimeShowsTheMessage()
        {
            string chime = Path.Combine(Harness.AppBase, "chime40.mp3");
            // The real bytes are kept so the finally block restores the chime even when an assert
            // fails.
            byte[] sound = File.ReadAllBytes(chime);
            File.WriteAllText(chime, "not a sound");
            try
            {
                Harness.Config((4, "chime40.mp3"));
                List<CheckMessage> messages = Harness.Answer<CheckMessage>(f => f.Close());
                OperationBoard1366 board = new OperationBoard1366();
                board.Show();
                Harness.Find<Button>(board, "button1004").PerformClick();
                Assert.StartsWith("チャイムを再生できません。", Assert.Single(messages).textBox1.Text);
            }
            finally
            {
                File.WriteAllBytes(chime, sound);
            }
        }
    }
}
