/*
 * Runs both picture consoles through a call and through slide-show setting changes, checking the
 * display form's text, text colours and picture pixels. Timing checks pump the message loop up to
 * a deadline instead of waiting fixed times. Colour checks use ranges because the pictures are
 * saved as JPEG.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using KenKenTyu200M102B;
using TalnoNia;
using VelmeDex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The picture consoles (待ち番型Picture, 追加型Picture): a call reaches the patient display, and
    /// the slide show follows the picture set and pace of the settings.
    /// </summary>
    public class PictureTests : IDisposable
    {
        /// <summary>
        /// The folder the slide show reads for picture set 4; the slide-show test writes t1.jpg and
        /// t2.jpg into it.
        /// </summary>
        private static readonly string ImgFolder = Path.Combine(Harness.AppBase, "imgFolder");

        public void Dispose()
        {
            // Forms are closed first, so none is still showing a picture when it is deleted.
            Harness.Reset();
            foreach (string name in new[] { "t1.jpg", "t2.jpg" })
            {
                File.Delete(Path.Combine(ImgFolder, name));
            }
        }

        private static Form Open(string type, params (int line, string value)[] settings)
        {
            // The first settings line names the console type, and its ending chooses which form
            // class opens.
            settings = new[] { (1, type) }.Concat(settings).ToArray();
            return type.EndsWith("追加型Picture") ? (Form)Harness.Open<addOB1366Pic>(settings) : Harness.Open<OB1366Pic>(settings);
        }

        private static bool PumpUntil(Func<bool> done, int ms)
        {
            // Checks every 50 ms until done or ms runs out, then checks once more, so a success on
            // the last pump still counts.
            for (int waited = 0; waited < ms && !done(); waited += 50)
            {
                Harness.Pump(50);
            }
            return done();
        }

        private static Color Pixel(PictureBox area)
        {
            // The area must hold a Bitmap; an empty area throws here, which is why the set-0 check
            // reads Image directly.
            Bitmap bmp = (Bitmap)area.Image;
            return bmp.GetPixel(bmp.Width / 2, bmp.Height / 2);
        }

        /// <summary>
        /// Numbers 1 to 5 with 3 and 5 picked (待ち番型: highest called 5, still waiting 1, 2 and 4)
        /// or 1, 2 and 4 picked (追加型: done up to 2, then 4).
        /// </summary>
        [Theory]
        [InlineData("01待ち番型Picture", new[] { 3, 5 }, "5", "1", "2", "4")]
        [InlineData("01追加型Picture", new[] { 1, 2, 4 }, "2", "4", "", "")]
        public void PickAndCall_ShowsNumbers_Blinks_AndChimes(string type, int[] picks, string now, string w1, string w2, string w3)
        {
            Form board = Open(type);
            DSPboardPic dsp = Harness.Get<DSPboardPic>(board, "formDSP");
            // Clicked directly, so its tab page must be the selected one when the console opens;
            // this click should start timer1.
            Harness.Find<Button>(board, "button" + picks[0]).PerformClick();
            Assert.True(Harness.Get<Timer>(board, "timer1").Enabled);

            // The remaining picks go through Call, which also presses the call button.
            string played = Harness.Call(board, picks.Skip(1).ToArray());

            Assert.Contains("sample.wav", played);
            Assert.False(Harness.Get<Timer>(board, "timer1").Enabled);
            // Slots past the waiting numbers, and textBox14, stay empty.
            Assert.Equal(new[] { now, w1, w2, w3, "" },
                         new[] { dsp.textBox0.Text, dsp.textBox11.Text, dsp.textBox12.Text, dsp.textBox13.Text, dsp.textBox14.Text });
            Assert.Equal(new[] { now, w1, w2 },
                         new[] { Harness.Find<Button>(board, "button1002").Text, Harness.Find<Button>(board, "button1007").Text, Harness.Find<Button>(board, "button1008").Text });
            Assert.True(dsp.Visible);
            // The changed numbers go dark and come back when the blinking ends.
            Assert.True(PumpUntil(() => dsp.textBox0.ForeColor == Color.Black && dsp.textBox11.ForeColor == Color.Black, 4000));
            // Blinking ends when timer2 stops; after that the called number is yellow and the
            // waiting ones are white again.
            Assert.True(PumpUntil(() => !Harness.Get<Timer>(board, "timer2").Enabled, 8000));
            Assert.Equal(Color.Yellow, dsp.textBox0.ForeColor);
            Assert.Equal(Color.White, dsp.textBox11.ForeColor);
        }

        /// <summary>
        /// Set 4 with pace 0 (4 s a picture) shows imgFolder's pictures in turn from the start;
        /// settings OK with set 1 and pace 2 switches to the shipped blank placeholder at 12 s, and
        /// set 0 empties the picture area.
        /// </summary>
        [Theory]
        [InlineData("01待ち番型Picture")]
        [InlineData("01追加型Picture")]
        public void SlideShow_FollowsPictureSetAndPace(string type)
        {
            Directory.CreateDirectory(ImgFolder);
            foreach (var pic in new[] { ("t1.jpg", Color.Red), ("t2.jpg", Color.Blue) })
            {
                using (Bitmap bmp = new Bitmap(40, 30))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.Clear(pic.Item2);
                    }
                    // JPEG shifts colours slightly, so the pixel checks use ranges such as R > 200
                    // and B < 60 rather than exact values.
                    bmp.Save(Path.Combine(ImgFolder, pic.Item1), ImageFormat.Jpeg);
                }
            }
            Form board = Open(type, (5, "0"), (6, "4"));
            DSPboardPic dsp = Harness.Get<DSPboardPic>(board, "formDSP");

            Assert.True(Pixel(dsp.pictureBox1).R > 200 && Pixel(dsp.pictureBox1).B < 60);
            Assert.Equal("画像： imgFolder内画像", Harness.Find<Label>(board, "label14").Text);
            Assert.Equal("4 秒/枚", Harness.Find<Label>(board, "label15").Text);
            // At 3 s the first picture, red, is still showing; the switch to blue must come by
            // about 5.5 s.
            Harness.Pump(3000);
            Assert.True(Pixel(dsp.pictureBox1).R > 200);
            Assert.True(PumpUntil(() => Pixel(dsp.pictureBox1).B > 200 && Pixel(dsp.pictureBox1).R < 60, 2500));

            // Settings OK with pace 2 and set 1, then with pace 1 and set 0.
            string[][] changes = { new[] { "2", "1" }, new[] { "1", "0" } };
            int round = 0;
            // Registered before the click because the settings dialog is modal and PerformClick
            // returns only after it closes. round advances once per dialog, so the second click
            // gets the second pair.
            Harness.Answer<ConfigBoard>(f =>
            {
                Harness.Find<TextBox>(f, "textBox5").Text = changes[round][0];
                Harness.Find<TextBox>(f, "textBox6").Text = changes[round++][1];
                Harness.Find<Button>(f, "button1").PerformClick();
            });
            Harness.Find<Button>(board, "button1005").PerformClick();
            Color blank = Pixel(dsp.pictureBox1);
            // The placeholder is grey, with equal red, green and blue.
            Assert.True(blank.R == blank.G && blank.G == blank.B);
            Assert.Equal("画像： infopic10", Harness.Find<Label>(board, "label14").Text);
            Assert.Equal("12 秒/枚", Harness.Find<Label>(board, "label15").Text);

            Harness.Find<Button>(board, "button1005").PerformClick();
            // Set 0 leaves no image at all.
            Assert.Null(dsp.pictureBox1.Image);
            Assert.Equal("画像： infopic00", Harness.Find<Label>(board, "label14").Text);
            Assert.Equal("8 秒/枚", Harness.Find<Label>(board, "label15").Text);
        }
    }
}
