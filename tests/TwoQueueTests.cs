using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using KenKenTyu200;
using KenKenTyu200M102B;
using KenKenTyuPLUS260E4;
using KenKenTyuPLUS260G;
using KenKenTyuPLUS260G11;
using TalnoNia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The two-queue consoles (待ち番型2系統, 追加型2系統) and their patient display DSPboardC.
    /// </summary>
    public class TwoQueueTests : IDisposable
    {
        public void Dispose()
        {
            Harness.Reset();
        }

        private static Form Open(string type, params (int line, string value)[] settings)
        {
            settings = new[] { (1, type) }.Concat(settings).ToArray();
            return type == "01追加型2系統" ? (Form)Harness.Open<addTwOB>(settings) : Harness.Open<TwOperationBoard>(settings);
        }

        private static string[] Row(DSPboardC dsp, int row)
        {
            return new[] { row == 0 ? "textBox0" : "textBox1" }.Concat(Enumerable.Range(row == 0 ? 11 : 31, 8).Select(i => "textBox" + i))
                .Select(n => dsp.Controls[n].Text).ToArray();
        }

        private static string[] Mirror(Form board, int row)
        {
            return Enumerable.Range(2100 + row * 100, 9).Select(n => Harness.Find<Button>(board, "button" + n).Text).ToArray();
        }

        private static string[] Expect(params string[] shown)
        {
            return shown.Concat(Enumerable.Repeat("", 9 - shown.Length)).ToArray();
        }

        /// <summary>
        /// 待ち番型: 3 and 5 called above shows 5 with 1, 2, 4 waiting; 1002 below shows 2 with 1.
        /// 追加型: 1, 2, 4 shows 2 (all done up to it) and 4; 1001, 1003 shows 1 and 3.
        /// </summary>
        [Theory]
        [InlineData("01待ち番型2系統", new[] { 3, 5 }, new[] { 1002 }, new[] { "5", "1", "2", "4" }, new[] { "2", "1" })]
        [InlineData("01追加型2系統", new[] { 1, 2, 4 }, new[] { 1001, 1003 }, new[] { "2", "4" }, new[] { "1", "3" })]
        public void PickBothQueues_Confirm_ShowsRows_BlinksAndChimesOnce(string type, int[] upper, int[] lower, string[] top, string[] bottom)
        {
            Form board = Open(type);
            DSPboardC dsp = Harness.Get<DSPboardC>(board, "formDSP");
            Button confirm = Harness.Find<Button>(board, "Button3001");
            Harness.Find<Button>(board, "button" + upper[0]).PerformClick();
            Assert.True(Harness.Get<Timer>(board, "timer1").Enabled);

            string played = Harness.Call(board, upper.Skip(1).Concat(lower).ToArray());

            Assert.Single(Regex.Matches(played, "playing sample.wav"));
            Assert.False(Harness.Get<Timer>(board, "timer1").Enabled);
            Assert.Equal(Color.AliceBlue, confirm.BackColor);
            Assert.True(dsp.Visible);
            Assert.Equal(Expect(top), Row(dsp, 0));
            Assert.Equal(Expect(bottom), Row(dsp, 1));
            Assert.Equal(Expect(top), Mirror(board, 0));
            Assert.Equal(Expect(bottom), Mirror(board, 1));

            // NumBlink (3) dark phases of the changed numbers, then the timer stops on the normal
            // colours; an empty slot never goes dark.
            Timer blink = Harness.Get<Timer>(board, "timer3");
            Assert.True(blink.Enabled);
            int dark = 0;
            for (int tick = 0; tick < 7; tick++)
            {
                Harness.Call(board, "timer3_Tick_1", null, EventArgs.Empty);
                dark += dsp.textBox0.ForeColor == Color.Black && dsp.textBox1.ForeColor == Color.Black && dsp.textBox11.ForeColor == Color.Black ? 1 : 0;
                Assert.Equal(Color.White, dsp.textBox18.ForeColor);
            }
            Assert.Equal(3, dark);
            Assert.False(blink.Enabled);
            Assert.Equal(Color.Yellow, dsp.textBox0.ForeColor);

            // A number picked twice goes back to waiting; confirming then changes nothing.
            Button again = Harness.Find<Button>(board, "button7");
            again.PerformClick();
            again.PerformClick();
            Assert.Equal(Color.AliceBlue, again.BackColor);
            Assert.Equal("", Harness.Call(board));
            Assert.False(blink.Enabled);
            Assert.Equal(Expect(top), Row(dsp, 0));
        }

        /// <summary>
        /// 待ち番型 shows the eight highest waiting numbers below the called one, with the queue's
        /// thousands digit, whole; a ninth waiting number raises the notice, on either queue.
        /// </summary>
        [Fact]
        public void WaitingList_ShowsEightBelowHighest_AndOverflowNotice()
        {
            Form board = Open("01待ち番型2系統", (15, "2 上段"));
            DSPboardC dsp = Harness.Get<DSPboardC>(board, "formDSP");
            TextBox upperNotice = Harness.Find<TextBox>(board, "textBox15");
            TextBox lowerNotice = Harness.Find<TextBox>(board, "textBox16");

            Harness.Call(board, 12, 1012);

            Assert.Equal(new[] { "2012", "2004", "2005", "2006", "2007", "2008", "2009", "2010", "2011" }, Row(dsp, 0));
            Assert.Equal(new[] { "12", "4", "5", "6", "7", "8", "9", "10", "11" }, Row(dsp, 1));
            // The four digits show whole: each box is wide enough for them at its font.
            Assert.All(new[] { dsp.textBox0, dsp.textBox11 }, box => Assert.InRange(TextRenderer.MeasureText(box.Text, box.Font).Width, 1, box.Width));
            Assert.True(upperNotice.Visible);
            Assert.Equal("2003以下の待ち番号は表示されません", upperNotice.Text);
            Assert.True(lowerNotice.Visible);
            Assert.Equal("3以下の待ち番号は表示されません", lowerNotice.Text);

            // 1-3 called as well: exactly eight wait, so the upper notice goes.
            Harness.Call(board, 1, 2, 3);
            Assert.Equal("2004", dsp.textBox11.Text);
            Assert.False(upperNotice.Visible);
            Assert.True(lowerNotice.Visible);
        }

        /// <summary>
        /// 追加型 shows the number up to which all are done (the break number) and the confirmed
        /// numbers after it; more than eight after it raise the notice with the first one left out.
        /// </summary>
        [Fact]
        public void BreakNumber_ShowsDoneUpTo_AndCalledAfterIt()
        {
            Form board = Open("01追加型2系統");
            DSPboardC dsp = Harness.Get<DSPboardC>(board, "formDSP");
            TextBox notice = Harness.Find<TextBox>(board, "textBox15");

            Harness.Call(board, 1, 2, 3, 5, 6);
            Assert.Equal(Expect("3", "5", "6"), Row(dsp, 0));

            Harness.Call(board, 4);
            Assert.Equal(Expect("6"), Row(dsp, 0));
            Assert.False(notice.Visible);

            Harness.Call(board, 8, 9, 10, 11, 12, 13, 14, 15, 16);
            Assert.Equal(new[] { "6", "8", "9", "10", "11", "12", "13", "14", "15" }, Row(dsp, 0));
            Assert.True(notice.Visible);
            Assert.Equal("16 番から表示されません", notice.Text);
            Assert.Equal(Expect(), Row(dsp, 1));

            // Every number done: the next thousand shows and nothing waits.
            Harness.Call(board, new[] { 7 }.Concat(Enumerable.Range(17, 984)).ToArray());
            Assert.Equal(Expect("1000"), Row(dsp, 0));
            Assert.False(notice.Visible);
        }

        /// <summary>
        /// Clear upper, confirmed in the dialog, empties queue 1 everywhere and leaves queue 2.
        /// </summary>
        [Fact]
        public void ClearUpper_EmptiesQueue1_LeavesQueue2()
        {
            Form board = Open("01待ち番型2系統");
            DSPboardC dsp = Harness.Get<DSPboardC>(board, "formDSP");
            Harness.Call(board, 3, 1002);
            Harness.Answer<ConfirmExit>(f => f.button3.PerformClick());

            Harness.Find<Button>(board, "button3020").PerformClick();

            Assert.Equal(Expect(), Row(dsp, 0));
            Assert.Equal(Expect(), Mirror(board, 0));
            Assert.Equal(Color.AliceBlue, Harness.Find<Button>(board, "button3").BackColor);
            Assert.Equal(Expect("2", "1"), Row(dsp, 1));
            Assert.Equal(Expect("2", "1"), Mirror(board, 1));
            Assert.Equal(Color.Coral, Harness.Find<Button>(board, "button1002").BackColor);
        }

        /// <summary>
        /// Each queue's waiting time goes to its own display box with its heading; "60分以上" drops
        /// the "約", and "待ち時間" hides both again.
        /// </summary>
        [Fact]
        public void WaitingTime_EachQueue_ShownOnItsRow()
        {
            Form board = Open("01追加型2系統");
            DSPboardC dsp = Harness.Get<DSPboardC>(board, "formDSP");
            string answer = "15分";
            Harness.Answer<WaitingTimeBoard>(f => { f.strParam = answer; f.Close(); });
            Assert.False(dsp.textBox9.Visible);

            Harness.Find<Button>(board, "button4003").PerformClick();
            Assert.Equal("15分", dsp.textBox9.Text);
            Assert.True(dsp.textBox9.Visible);
            Assert.Equal(" 待ち時間 約", Harness.Get<TextBox>(dsp, "textBox10").Text);
            Assert.False(dsp.textBox29.Visible);

            answer = "60分以上";
            Harness.Find<Button>(board, "button4004").PerformClick();
            Assert.Equal("60分以上", dsp.textBox29.Text);
            Assert.True(Harness.Get<TextBox>(dsp, "textBox30").Visible);
            Assert.Equal("　待ち時間", Harness.Get<TextBox>(dsp, "textBox30").Text);

            answer = "待ち時間";
            Harness.Find<Button>(board, "Button3003").PerformClick();
            Assert.False(dsp.textBox9.Visible);
            Assert.False(Harness.Get<TextBox>(dsp, "textBox10").Visible);
            Assert.True(dsp.textBox29.Visible);
        }

        /// <summary>
        /// Phone check on with two screens: the capture after a call lands beside the program and
        /// in line 25's folder and feeds the preview; a folder that cannot be written shows the
        /// message and the board goes on.
        /// </summary>
        [Fact]
        public void PhoneCheck_CaptureSaved_UnwritableFolderShowsMessage()
        {
            string folder = Path.Combine(Path.GetTempPath(), "twoqueue_phone");
            Directory.CreateDirectory(folder);
            string shared = Path.Combine(folder, "番号案内.jpg"), local = Path.Combine(Harness.AppBase, "imgPS.jpg");
            Form board = Open("01待ち番型2系統", (24, "1"), (25, folder), (36, "0100"));
            File.Delete(shared);
            File.Delete(local);

            Harness.Call(board, 3);
            Harness.Pump(400);

            Assert.True(File.Exists(local));
            Assert.True(File.Exists(shared));
            Assert.Equal(local, Harness.Find<PictureBox>(board, "pictureBox1").ImageLocation);

            // The folder goes away while the console runs.
            var messages = Harness.Answer<CheckMessage>(f => f.Close());
            Directory.Delete(folder, true);
            Harness.Call(board, 5);
            Harness.Pump(400);
            Assert.Single(messages);
            Assert.Contains("保存できません", messages[0].textBox1.Text);
            Assert.Equal("5", Row(Harness.Get<DSPboardC>(board, "formDSP"), 0)[0]);
        }

        /// <summary>
        /// Settings: after the dialog closes the console re-reads the file and applies the blink
        /// count and the display theme.
        /// </summary>
        [Fact]
        public void Settings_ReReadAfterDialog()
        {
            Form board = Open("01追加型2系統");
            DSPboardC dsp = Harness.Get<DSPboardC>(board, "formDSP");
            Harness.Answer<ConfigBoard>(f => { Harness.Config((1, "01追加型2系統"), (14, "5"), (7, "0")); f.Close(); });

            Harness.Find<Button>(board, "Button3004").PerformClick();

            Assert.Equal("点滅回数： 5", Harness.Find<Label>(board, "label23").Text);
            Assert.Equal(Color.DarkGray, dsp.BackColor);
        }

        /// <summary>
        /// Exit, confirmed, saves the open two-line memo 1 into the settings file, which keeps its
        /// 38 lines, and closes the console; the next start reopens the memo with both lines.
        /// </summary>
        [Fact]
        public void Exit_SavesOpenMemo_AndCloses()
        {
            Form board = Open("01待ち番型2系統");
            Harness.Find<Button>(board, "button2004").PerformClick();
            Harness.Get<FormMemo1>(board, "fm1").textBox1.Text = "在庫確認\n棚2";
            Harness.Answer<ConfirmExit>(f => f.button3.PerformClick());

            Harness.Find<Button>(board, "Button3005").PerformClick();

            Assert.True(board.IsDisposed);
            string[] lines = File.ReadAllLines(Path.Combine(Harness.AppBase, "configPLUS260S.ini"));
            Assert.Equal(38, lines.Length);
            Assert.StartsWith("Memo1_Conf:opened", lines[27]);
            board = new TwOperationBoard();
            board.Show();
            Assert.Equal(new[] { "在庫確認", "棚2" }, Harness.Get<FormMemo1>(board, "fm1").textBox1.Lines);
        }
    }
}
