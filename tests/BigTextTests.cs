using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using KenKenTyuPLUS260E;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The big-text console 待ち番型大きい文字 (OBoard1366B1S3) and its display DSPboardM2: the called
    /// number in textBox0 and three waiting numbers in textBox1-3.
    /// </summary>
    public class BigTextTests : IDisposable
    {
        public void Dispose()
        {
            Harness.Reset();
        }

        private static Form Open(params (int line, string value)[] more)
        {
            return Harness.Open<OBoard1366B1S3>(new[] { (1, "01待ち番型大きい文字") }.Concat(more).ToArray());
        }

        private static string[] Shown(DSPboardM2 dsp)
        {
            return new[] { dsp.textBox0.Text, dsp.textBox1.Text, dsp.textBox2.Text, dsp.textBox3.Text };
        }

        private static void BlinkToDark(Form board)
        {
            Timer blink = Harness.Get<Timer>(board, "timer2");
            Assert.True(blink.Enabled);
            blink.Stop();
            Harness.Call(board, "timer2_Tick", null, EventArgs.Empty);
            Harness.Call(board, "timer2_Tick", null, EventArgs.Empty);
        }

        /// <summary>
        /// 2 and 5 called: the display shows 5 and the three waiting below it, 1, 3, 4. Then 7:
        /// 3 and 4 only moved, so just 7 and the new 6 go dark.
        /// </summary>
        [Fact]
        public void PickAndCall_ShowsNumbers_BlinksTheNewOnes_AndChimes()
        {
            Form board = Open();
            DSPboardM2 dsp = Harness.Get<DSPboardM2>(board, "formDSP");
            Harness.Find<Button>(board, "button2").PerformClick();
            Assert.True(Harness.Get<Timer>(board, "timer1").Enabled);

            string played = Harness.Call(board, 5);

            Assert.Contains("sample.wav", played);
            Assert.False(Harness.Get<Timer>(board, "timer1").Enabled);
            Assert.True(dsp.Visible);
            Assert.Equal(new[] { "5", "1", "3", "4" }, Shown(dsp));
            Assert.Equal(new[] { "5", "1", "3", "4" }, new[] { "button1002", "button1007", "button1008", "button1009" }
                .Select(n => Harness.Find<Button>(board, n).Text).ToArray());
            BlinkToDark(board);
            Assert.Equal(Color.Black, dsp.textBox0.ForeColor);
            Assert.Equal(Color.Black, dsp.textBox3.ForeColor);

            Harness.Call(board, 7);
            Assert.Equal(new[] { "7", "3", "4", "6" }, Shown(dsp));
            BlinkToDark(board);
            Assert.Equal(new[] { Color.Black, Color.White, Color.White, Color.Black },
                new[] { dsp.textBox0, dsp.textBox1, dsp.textBox2, dsp.textBox3 }.Select(t => t.ForeColor).ToArray());

            // A call with nothing changed neither chimes nor blinks.
            Assert.Equal("", Harness.Call(board));
            Assert.False(Harness.Get<Timer>(board, "timer2").Enabled);
        }

        /// <summary>
        /// Three waiting numbers fit; the fourth brings the notice naming it, with the thousands
        /// digit of line 15 added like the shown numbers.
        /// </summary>
        [Fact]
        public void FourthWaitingNumber_BringsTheOverflowNotice()
        {
            Form board = Open((15, "2 上段"));
            DSPboardM2 dsp = Harness.Get<DSPboardM2>(board, "formDSP");
            TextBox notice = Harness.Find<TextBox>(board, "textBox15");

            Harness.Call(board, 4);
            Assert.Equal(new[] { "2004", "2001", "2002", "2003" }, Shown(dsp));
            Assert.False(notice.Visible);

            Harness.Call(board, 6);
            Assert.Equal(new[] { "2006", "2002", "2003", "2005" }, Shown(dsp));
            Assert.True(notice.Visible);
            Assert.Equal("2001以下の待ち番号は表示されません", notice.Text);
        }
    }
}
