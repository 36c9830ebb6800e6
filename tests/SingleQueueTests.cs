using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using TalnoNia;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The single-queue consoles (待ち番型, 追加型) and their patient display DSPboard1366.
    /// </summary>
    public class SingleQueueTests : IDisposable
    {
        public void Dispose()
        {
            Harness.Reset();
        }

        private static Form Open(string type)
        {
            return type == "01追加型" ? (Form)Harness.Open<addOperationBoard>((1, type)) : Harness.Open<OperationBoard1366>((1, type));
        }

        private static string[] Shown(DSPboard1366 dsp)
        {
            return new[] { dsp.textBox0.Text, dsp.textBox11.Text, dsp.textBox12.Text, dsp.textBox13.Text, dsp.textBox14.Text };
        }

        /// <summary>
        /// 3 and 5 called: 待ち番型 shows the highest called number 5 and 1, 2, 4 still waiting;
        /// 1, 2 and 4 called: 追加型 shows 2 (all done up to it) and 4.
        /// </summary>
        [Theory]
        [InlineData("01待ち番型", new[] { 3, 5 }, "5", "1", "2", "4")]
        [InlineData("01追加型", new[] { 1, 2, 4 }, "2", "4", "", "")]
        public void PickAndCall_ShowsNumbers_Blinks_AndChimes(string type, int[] picks, string now, string w1, string w2, string w3)
        {
            Form board = Open(type);
            DSPboard1366 dsp = Harness.Get<DSPboard1366>(board, "formDSP");
            Harness.Find<Button>(board, "button" + picks[0]).PerformClick();
            Assert.True(Harness.Get<Timer>(board, "timer1").Enabled);

            string played = Harness.Call(board, picks.Skip(1).ToArray());

            Assert.Contains("sample.wav", played);
            Assert.False(Harness.Get<Timer>(board, "timer1").Enabled);
            Assert.True(dsp.Visible);
            Assert.Equal("お呼び出しした番号の方は受付までお越しください。", dsp.webView21.Text);
            Assert.Equal(new[] { now, w1, w2, w3, "" }, Shown(dsp));
            Assert.Equal(new[] { now, w1, w2, w3 }, new[] { "button1002", "button1007", "button1008", "button1009" }
                .Select(n => Harness.Find<Button>(board, n).Text).ToArray());

            // Second tick of the blink: the changed numbers go dark, an empty slot does not.
            Timer blink = Harness.Get<Timer>(board, "timer2");
            Assert.True(blink.Enabled);
            blink.Stop();
            Harness.Call(board, "timer2_Tick", null, EventArgs.Empty);
            Harness.Call(board, "timer2_Tick", null, EventArgs.Empty);
            Assert.Equal(Color.Black, dsp.textBox0.ForeColor);
            Assert.Equal(Color.Black, dsp.textBox11.ForeColor);
            Assert.Equal(Color.White, dsp.textBox14.ForeColor);

            // A call with nothing changed neither chimes nor blinks.
            Assert.Equal("", Harness.Call(board));
            Assert.False(blink.Enabled);
            Assert.Equal(now, dsp.textBox0.Text);
        }

        [Fact]
        public void WaitingType_MoreThanEightWaiting_ShowsTheHighestEight_AndTheNotice()
        {
            Form board = Open("01待ち番型");
            DSPboard1366 dsp = Harness.Get<DSPboard1366>(board, "formDSP");

            Harness.Call(board, 10);

            Assert.Equal(new[] { "10", "2", "3", "4", "5" }, Shown(dsp));
            Assert.Equal("9", dsp.textBox18.Text);
            TextBox notice = Harness.Find<TextBox>(board, "textBox15");
            Assert.True(notice.Visible);
            Assert.Equal("1以下の待ち番号は表示されません", notice.Text);

            Harness.Call(board, 1);
            Assert.False(notice.Visible);
        }

        /// <summary>
        /// 読み上げ文をコピー puts the called number and the waiting ones into lines 32 and 33's texts.
        /// </summary>
        [Fact]
        public void ReadAloudCopy_PutsTheNumbersIntoTheTemplates()
        {
            Form board = Open("01待ち番型");
            Harness.Call(board, 3, 5, 7);

            Harness.Find<Button>(board, "button1017").PerformClick();

            Assert.Equal("7番の方、お薬ができました。1番、2番、4番、6番、の方は、しばらくお待ちください。", Clipboard.GetText());
        }

        /// <summary>
        /// 追加型 and 追加型Picture: filling the gap moves the done-up-to number; with every number
        /// done the next thousand shows and nothing waits.
        /// </summary>
        [Theory]
        [InlineData("01追加型")]
        [InlineData("01追加型Picture")]
        public void AdditionType_FillingTheGap_MovesTheDoneUpToNumber(string type)
        {
            Form board = type == "01追加型" ? Open(type) : Harness.Open<VelmeDex.addOB1366Pic>((1, type));
            Form dsp = Harness.Get<Form>(board, "formDSP");
            Func<string[]> shown = () => new[] { "textBox0", "textBox11", "textBox12", "textBox13", "textBox14" }.Select(n => dsp.Controls[n].Text).ToArray();

            Harness.Call(board, 1, 2, 4, 6);
            Assert.Equal(new[] { "2", "4", "6", "", "" }, shown());

            Harness.Call(board, 3);
            Assert.Equal(new[] { "4", "6", "", "", "" }, shown());

            Harness.Call(board, new[] { 5 }.Concat(Enumerable.Range(7, 994)).ToArray());
            Assert.Equal(new[] { "1000", "", "", "", "" }, shown());
        }
    }
}
