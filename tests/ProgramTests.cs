using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using KenKenTyuPLUS260E;
using KenKenTyuPLUS260E4;
using KenKenTyuPLUS260G11;
using TalnoNia;
using Xunit;

namespace Tests
{
    public class StartTests : IDisposable
    {
        public void Dispose() => Harness.Reset();

        [Fact]
        public void StartOpensTheConsoleNamedInTheSettings()
        {
            Harness.Config((1, "01追加型"));
            List<addOperationBoard> opened = Harness.Answer<addOperationBoard>(f => f.Close());
            new Loading().ShowDialog();
            Assert.Single(opened);
        }

        [Fact]
        public void UnknownConsoleTypeShowsTheMessageAndEnds()
        {
            Harness.Config((1, "01順番型"));
            List<string> messages = new List<string>();
            Harness.Answer<Form>(f =>
            {
                if (f.GetType().Name == "MessageBoxForm")
                {
                    messages.Add(Harness.Get<string>(f, "msgbox_text"));
                    f.Close();
                }
            });
            new Loading().ShowDialog();
            Assert.StartsWith("設定ファイルが正しくありません。", Assert.Single(messages));
        }
    }

    public class SharedDialogTests : IDisposable
    {
        public void Dispose() => Harness.Reset();

        [Fact]
        public void MemoStateIsSavedOnExitAndReopenedAtStart()
        {
            Harness.Config();
            OperationBoard1366 board = new OperationBoard1366();
            board.Show();
            Harness.Find<Button>(board, "button1015").PerformClick();
            FormMemo1 memo = Harness.Get<FormMemo1>(board, "fm1");
            memo.Location = new Point(200, 100);
            memo.textBox1.Text = "在庫確認";
            Harness.Call(board, "main_textRead");
            Harness.Call(board, "dataSet_and_wight");

            OperationBoard1366 next = new OperationBoard1366();
            next.Show();
            FormMemo1 reopened = Harness.Get<FormMemo1>(next, "fm1");
            Assert.Equal("在庫確認", reopened.textBox1.Text);
            Assert.Equal(new Point(200, 100), reopened.Location);
            Assert.Null(Harness.Get<FormMemo2>(next, "fm2"));
        }

        [Fact]
        public void WaitingTimeReachesTheDisplay()
        {
            Harness.Config((1, "01待ち番型大きい文字"));
            OBoard1366B1S3 board = new OBoard1366B1S3();
            board.Show();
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
        public void CallPlaysTheChimeOfTheSettingsAndTheDisplayShowsTheBanner()
        {
            Harness.Config((4, "chime20.wav"));
            OperationBoard1366 board = new OperationBoard1366();
            board.Show();
            Harness.Find<Button>(board, "button7").PerformClick();
            string played = Harness.Console(() => Harness.Find<Button>(board, "Button1001").PerformClick());
            Assert.Contains("playing chime20.wav", played);
            Control banner = Harness.Get<Control>(Harness.Get<Form>(board, "formDSP"), "webView21");
            Assert.Equal("お呼び出しした番号の方は受付までお越しください。", banner.Text);
        }

        [Fact]
        public void BrokenChimeShowsTheMessage()
        {
            string chime = Path.Combine(Harness.AppBase, "chime40.mp3");
            byte[] sound = File.ReadAllBytes(chime);
            File.WriteAllText(chime, "not a sound");
            try
            {
                Harness.Config((4, "chime40.mp3"));
                List<CheckMessage> messages = Harness.Answer<CheckMessage>(f => f.Close());
                OperationBoard1366 board = new OperationBoard1366();
                board.Show();
                Harness.Call(board, "PlaySound");
                Assert.StartsWith("チャイムを再生できません。", Assert.Single(messages).textBox1.Text);
            }
            finally
            {
                File.WriteAllBytes(chime, sound);
            }
        }
    }
}
