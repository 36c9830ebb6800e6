using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;
using NAudio.Wave;

namespace KenKenTyuPLUS260E
{
    public partial class OBoard1366B1S3 : Form
    {
        /// <summary>
        /// Index 1-1000 holds the numbers: 0 waiting, 1 called and confirmed, 2 picked but not yet
        /// confirmed. d_Display_c[0] is the called number and [1..3] the waiting ones shown.
        /// </summary>
        private int[] bTN = new int[1002];
        /// <summary>
        /// Memo geometry and colours: [1..10] for memo 1 and [11..20] for memo 2, each as left,
        /// top, width, height, background RGB, then text RGB; index 0 is unused.
        /// </summary>
        private int[] mdata = new int[21];
        /// <summary>
        /// Memo text parts: [1..3] hold the state word ("opened" or "closed"), the font name and
        /// the text of memo 1, and [4..6] the same for memo 2.
        /// </summary>
        private string[] mText = new string[7];
        private string[] d_Display_c = new string[10];
        /// <summary>
        /// Copy of slots 0-3 of d_Display_c from before the latest call; FlashPlace compares
        /// against it to choose which slots blink.
        /// </summary>
        private string[] d_BF_Display_c = new string[10];
        /// <summary>
        /// Text boxes for slots 0-3 on the display form in use, bound by ControlNameSet; the blink
        /// code colours them.
        /// </summary>
        private Control[] d_ControlName = new Control[4];
        private string[] ST_number = new string[5];
        /// <summary>
        /// Raw lines of configPLUS260S.ini from index 1; main_subline holds each line from its
        /// twelfth character on.
        /// </summary>
        private string[] main_line = new string[40];
        private string[] main_subline = new string[40];

        /// <summary>
        /// diff is 2 before any press, 1 when a press may need a new call, 0 otherwise; G_Plus_S is
        /// the confirmed sum after the last call press; BLKcounter counts remaining blink
        /// half-steps; blin is the call-button phase; MAX_num the highest confirmed number; comb1
        /// the thousands digit; overNUM the first waiting number that does not fit.
        /// </summary>
        private int diff, G_Plus_S, BLKcounter, NumBlink, blin, MAX_num, comb1, overNUM;
        private int mot_Comb3, befor_mot3, mot_Comb9, mot_Comb10, mot_Comb28, Mask;
        private int resolution, origi_reso, ss_timing;
        private float fSize1, fSize2;
        /// <summary>
        /// reStart_value and resultExit are the settings snapshots from load and after the settings
        /// dialog; yomi01 and yomi02 hold the read-aloud texts.
        /// </summary>
        private string reStart_value, resultExit, Form_Color, bouYoTXT1, bouYoTXT2, yomi01, yomi02;
        private string up_path, add_credit, update_time, sound_source;
        private WaveOutEvent outputDevice;
        private AudioFileReader audioFile;

        /// <summary>
        /// Screen count, taken once when the form is built; 1 means a single screen.
        /// </summary>
        int iCount = Screen.AllScreens.Length;

        /// <summary>
        /// Both display forms exist from the start, but only the one that resolution selects is
        /// filled and shown.
        /// </summary>
        DSPboardM2 formDSP = new DSPboardM2();
        DSPboardM2 formDSP1280 = new DSPboardM2();
        public KenKenTyuPLUS260E4.FormMemo1 fm1 = null;
        public KenKenTyuPLUS260E4.FormMemo2 fm2 = null;

        public OBoard1366B1S3()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: the file must be read before main_readdataSet parses it, set_initial
        /// needs resolution and ss_timing, and ControlNameSet needs resolution before the blink
        /// code touches d_ControlName. Memo_set runs last because it may open memo windows.
        /// </summary>
        private void OBoard1366B1S3_Load(object sender, EventArgs e)
        {
            main_textRead();
            main_readdataSet();
            set_initial();
            // With two screens the display goes to the second one, or to the first when line 21
            // is not 0. With one screen it opens maximized over the console.
            if (iCount != 1)
            {
                Screen scr = Screen.AllScreens[mot_Comb9 == 0 ? 1 : 0];
                formDSP.StartPosition = FormStartPosition.Manual;
                formDSP.Location = scr.Bounds.Location;
                formDSP1280.StartPosition = FormStartPosition.Manual;
                formDSP1280.Location = scr.Bounds.Location;
            }
            ControlNameSet();
            subDSP_suji();
            subDSP_moji();
            formDSP.textBox81.Text = Form_Color;
            formDSP1280.textBox81.Text = Form_Color;
            textBox15.Visible = false;
            // The call button starts still; Batch_finished below starts it blinking again when
            // numbers start as called.
            enter_blink_off();
            Batch_finished();
            operat_moji();
            // A thousands digit of 9 hides the button for number 1000 on the tenth tab.
            if (ST_number[3] == "9")
                TabControl1.TabPages[9].Controls["button1000"].Visible = false;
            // With one screen the phone check is off, so the folder check below stays silent.
            if (iCount == 1)
                mot_Comb10 = 0;
            if (resolution == 0)
                formDSP.Show();
            else
                formDSP1280.Show();
            if (!Directory.Exists(up_path) && mot_Comb10 == 1)
            {
                this.ActiveControl = Button1001;
                KenKenTyuPLUS260G11.CheckMessage cMess = new KenKenTyuPLUS260G11.CheckMessage();
                cMess.textBox1.Text = "スマホで確認用の画像保存フォルダが存在しません。" + Environment.NewLine + "設定でOneDrive内のフォルダーを指定してください。" + Environment.NewLine + "または、スマホで確認の設定を「使用しない」にしてください。" + Environment.NewLine + "保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                cMess.ShowDialog(this);
                // After the warning, the program folder takes the place of the missing folder, so
                // later captures still have a target.
                up_path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            }
            // Setting checkBox1 here also fires its handler, which repeats the same z-order
            // change.
            Mask_the_picture();
            // The first capture of the display follows after ss_timing milliseconds.
            timer3.Start();
            Memo_set();
        }

        private void set_initial()
        {
            update_time = "更新時間";
            origi_reso = resolution;
            // 2 means nothing has been pressed since start; Batch_finished then keeps the call
            // button still.
            diff = 2;
            G_Plus_S = 0;
            timer3.Interval = ss_timing;
            befor_mot3 = mot_Comb3;
            label10.Text = mot_Comb10.ToString();
            label11.Text = "点滅回数： " + NumBlink;
            reStart_value = main_subline[1].Substring(0, 2) + "+"
                + main_subline[15].Substring(0, 1) + "+"
                + main_subline[16].Substring(0, 1) + "+"
                + main_subline[17].Substring(0, 3) + "+"
                + main_subline[18].Substring(0, 3) + "+"
                + main_subline[19].Substring(0, 1) + "+"
                + main_subline[21].Substring(0, 1) + "+"
                + main_subline[34].Substring(0, 1);
            for (int i = 0; i <= 8; i++)
                d_Display_c[i] = "";
        }

        /// <summary>
        /// The called number is textBox0 and the three waiting numbers textBox1-3 of the display
        /// that matches the resolution.
        /// </summary>
        private void ControlNameSet()
        {
            DSPboardM2 dsp = (resolution == 0) ? formDSP : formDSP1280;
            for (int i = 0; i <= 3; i++)
                d_ControlName[i] = dsp.Controls["textBox" + i];
        }

        private void Mask_the_picture()
        {
            // Mask 0 puts pictureBox5 behind the preview, any other value in front, and checkBox1
            // mirrors the state.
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

        private void main_textRead()
        {
            // The file is read from the program folder, not the working directory.
            string readfile = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "configPLUS260S.ini");
            int n = 1;
            using (StreamReader sr = new StreamReader(readfile))
            {
                // Lines are stored from index 1; main_subline drops the 11-character key.
                while ((main_line[n] = sr.ReadLine()) != null)
                {
                    main_subline[n] = main_line[n].Substring(11);
                    n += 1;
                }
            }
        }

        private void main_readdataSet()
        {
            ST_number[3] = main_subline[15].Substring(0, 1);
            mot_Comb3 = Int32.Parse(main_subline[17].Substring(0, 3));
            mot_Comb9 = Int32.Parse(main_subline[21].Substring(0, 1));
            mot_Comb10 = Int32.Parse(main_subline[24].Substring(0, 1));
            mot_Comb28 = Int32.Parse(main_subline[35].Substring(0, 1));
            resolution = Int32.Parse(main_subline[19].Substring(0, 1));
            add_credit = main_subline[37];
            NumBlink = Int32.Parse(main_subline[14].Substring(0, 1));
            Mask = int.Parse(main_subline[27].Substring(0, 1));
            ss_timing = int.Parse(main_subline[36].Substring(0, 4));
            Form_Color = main_subline[7].Substring(0, 1);
            bouYoTXT1 = main_subline[32];
            bouYoTXT2 = main_subline[33];
            // The 11-character slice matches the cases in PlaySound, including the padded one.
            sound_source = main_subline[4].Substring(0, 11);
            up_path = main_subline[25];
            // The root of drive C means "not set"; the program folder is used.
            if (up_path == @"c:\" || up_path == @"C:\")
                up_path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
        }

        /// <summary>
        /// Reads memo 1 from lines 28-29 into mdata[1..10], fSize1, mText[1..3], and memo 2 from
        /// lines 30-31 into mdata[11..20], fSize2, mText[4..6]: position and size in 5-character
        /// fields, then six colour channels in 3-character fields. A memo saved open is reopened.
        /// </summary>
        private void Memo_set()
        {
            for (int m = 0; m <= 1; m++)
            {
                string conf = main_subline[28 + m * 2];
                for (int k = 0; k < 4; k++)
                    mdata[m * 10 + 1 + k] = Int32.Parse(conf.Substring(12 + k * 11, 5));
                for (int k = 0; k < 6; k++)
                    mdata[m * 10 + 5 + k] = Int32.Parse(conf.Substring(56 + k * 9, 3));
                // The first six characters are the state word; the font name runs from offset 122
                // to the end of the line.
                mText[m * 3 + 1] = conf.Substring(0, 6);
                mText[m * 3 + 2] = conf.Substring(122);
                mText[m * 3 + 3] = main_subline[29 + m * 2].Replace("$|", "\r\n");
            }
            // The size field carries trailing spaces, for example "16.00 ", which Single.Parse
            // accepts by default.
            fSize1 = Single.Parse(main_subline[28].Substring(110, 6));
            fSize2 = Single.Parse(main_subline[30].Substring(110, 6));
            // PerformClick runs button1015_Click, which uses the values just read and then resets
            // them to defaults.
            if (mText[1] == "opened")
                button1015.PerformClick();
            if (mText[4] == "opened")
                button1016.PerformClick();
        }

        /// <summary>
        /// A number button cycles waiting to picked (Gold); a picked or called number goes back to
        /// waiting (AliceBlue). Any press starts the call button blinking.
        /// </summary>
        private void Buttons_Click(object sender, EventArgs e)
        {
            // The number is the button name from its seventh character, so a button named button57
            // stands for 57.
            int num = Int32.Parse(((Button)sender).Name.Substring(6));
            if (bTN[num] == 0)
            {
                ((Control)sender).BackColor = Color.Gold;
                bTN[num] = 2;
            }
            else
            {
                ((Control)sender).BackColor = Color.AliceBlue;
                bTN[num] = 0;
            }
            enter_blink_on();
            // diff 1 only records that a press happened; Button1001_Click checks the sums to
            // decide whether anything changed.
            diff = 1;
        }

        private void decision_btn_Flag()
        {
            // Confirms every picked number: Gold buttons turn Cyan and bTN 2 becomes 1. The colour
            // pass covers every button on every tab, so numbers that Batch_finished marked Gold
            // also turn Cyan on the first call.
            foreach (TabPage tabPage in TabControl1.TabPages)
            {
                foreach (Control c in tabPage.Controls)
                {
                    if (c is Button && c.BackColor.Name == "Gold")
                    { c.BackColor = Color.Cyan; }
                }
            }
            for (int i = 1; i <= 1000; i++)
            {
                if (bTN[i] == 2)
                { bTN[i] = 1; }
            }
        }

        /// <summary>
        /// The called number shown is the highest confirmed one, plus the thousands digit of line
        /// 15; nothing is shown while none is confirmed.
        /// </summary>
        private void d_set_max()
        {
            // Saving the old slot 0 first lets FlashPlace tell whether the called number changed.
            d_BF_Display_c[0] = d_Display_c[0];
            MAX_num = 0;
            for (int i = 1; i <= 1000; i++)
            {
                if (bTN[i] == 1)
                { MAX_num = i; }
            }
            comb1 = Int32.Parse(ST_number[3]);
            // Example: MAX_num 57 with digit 1 gives "1057".
            d_Display_c[0] = (MAX_num + comb1 * 1000).ToString();
            if (MAX_num == 0)
                d_Display_c[0] = "";
        }

        /// <summary>
        /// Walks down from the called number and collects at most three waiting numbers below it,
        /// shown in ascending order in slots 1-3; 10000 marks an empty slot.
        /// </summary>
        private void d_set_wait()
        {
            int cnt, i;
            // nArr[0] stays 0, so after sorting it is still first, and slots 1-3 hold the
            // collected numbers in ascending order, followed by the 10000 markers.
            int[] nArr = new int[4];
            for (int j = 1; j <= 3; j++)
            {
                nArr[j] = 10000;
                d_BF_Display_c[j] = d_Display_c[j];
            }
            cnt = MAX_num;
            i = 1;
            // Example with digit 0: called 57, waiting 55, 52, 50 and 49. The walk starts at 57,
            // which is confirmed, and stops after 55, 52 and 50, giving [0,50,52,55] and slots
            // "50", "52", "55". With only 55 waiting the array is [0,55,10000,10000] and slots 2
            // and 3 are empty.
            while (cnt > 0 && i < 4)
            {
                if (bTN[cnt] == 0)
                { nArr[i] = cnt; i += 1; }
                cnt -= 1;
            }
            System.Array.Sort(nArr);
            for (int j = 3; j >= 1; j--)
            {
                d_Display_c[j] = (nArr[j] + comb1 * 1000).ToString();
                if (nArr[j] == 10000)
                    d_Display_c[j] = "";
            }
            // Pushes the new slots to the display form in use.
            subDSP_suji();
        }

        /// <summary>
        /// overNUM is the fourth waiting number below the called one, the first that does not fit
        /// on the display; 0 when three or fewer wait.
        /// </summary>
        private void wait_No9()
        {
            int cnt = MAX_num, i = 1;
            overNUM = 0;
            // This is the walk of d_set_wait, one waiting number further. In its example 49 is the
            // fourth waiting number, so overNUM becomes 49 plus the thousands.
            while (cnt > 0 && i < 5)
            {
                if (bTN[cnt] == 0 && i == 4)
                { overNUM = cnt; }
                if (bTN[cnt] == 0)
                { i += 1; }
                cnt -= 1;
            }
            if (overNUM != 0)
                overNUM += comb1 * 1000;
        }

        private void subDSP_moji()
        {
            DSPboardM2 dsp = (resolution == 0) ? formDSP : formDSP1280;
            dsp.textBox11.Text = main_subline[8];   //固定文表示(上)
            dsp.textBox12.Text = main_subline[9];   //固定文表示(下)
            dsp.textBox69.Text = add_credit;
            dsp.textBox77.Text = update_time;
            dsp.Show();
        }

        private void subDSP_suji()
        {
            DSPboardM2 dsp = (resolution == 0) ? formDSP : formDSP1280;
            // Copies slots 0-3 and the update time to the display form in use.
            dsp.textBox0.Text = d_Display_c[0];
            dsp.textBox1.Text = d_Display_c[1];
            dsp.textBox2.Text = d_Display_c[2];
            dsp.textBox3.Text = d_Display_c[3];
            dsp.textBox77.Text = update_time;
            dsp.Show();
        }

        private void operat_moji()
        {
            // Mirrors the four slots on the console buttons; textBox15 shows the overflow note
            // only while overNUM is set.
            button1002.Text = d_Display_c[0];
            button1007.Text = d_Display_c[1];
            button1008.Text = d_Display_c[2];
            button1009.Text = d_Display_c[3];
            if (overNUM == 0)
            {
                textBox15.Visible = false;
            }
            else
            {
                textBox15.Text = overNUM + "以下の待ち番号は表示されません";
                textBox15.Visible = true;
            }
        }

        /// <summary>
        /// Numbers up to mot_Comb3 (line 17) start as called (Gold), the rest as waiting, and the
        /// shown numbers are cleared.
        /// </summary>
        private void Batch_finished()
        {
            // The parse runs before the Button check, so every control on every tab must have a
            // name whose part from the seventh character is a number.
            foreach (TabPage tabPage in TabControl1.TabPages)
            {
                foreach (Control c in tabPage.Controls)
                {
                    int ciNum = Int32.Parse(c.Name.Substring(6));
                    if (c is Button)
                        c.BackColor = (ciNum <= mot_Comb3) ? Color.Gold : Color.AliceBlue;
                }
            }
            // Example: mot_Comb3 120 marks 1-120 as called and the rest as waiting, so the next
            // call press shows 120 with no waiting numbers below it.
            for (int i = 1; i <= 1000; i++)
                bTN[i] = (i <= mot_Comb3) ? 1 : 0;
            for (int i = 0; i <= 8; i++)
                d_Display_c[i] = "";
            // The call button stays still only at start (diff 2) with nothing preset. Otherwise,
            // including a later reset, it blinks so that the next press updates the display.
            if (mot_Comb3 == 0 && diff == 2)
            {
                enter_blink_off();
                diff = 0;
            }
            else
            {
                enter_blink_on();
                diff = 1;
            }
        }

        private void PlaySound()
        {
            try
            {
                // An unknown name matches no case and plays nothing. The file names are relative,
                // so they resolve against the current working directory.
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
                    // Line 4 pads the name to 11 characters; the file has no space.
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
                // A failure while opening or playing the chime is reported, and calling goes on
                // without sound.
                Button1001.Focus();
                KenKenTyuPLUS260G11.CheckMessage cMess = new KenKenTyuPLUS260G11.CheckMessage();
                cMess.textBox1.Text = "チャイムを再生できません。" + Environment.NewLine + Environment.NewLine + "このチャイムの音源ファイルが壊れているか、ファイルが無い可能性があります。" + Environment.NewLine + "設定で別なチャイム音を指定するか、正常な音源ファイルをセットしてください。";
                cMess.ShowDialog(this);
            }
        }

        public void sound_Play(string fileName)
        {
            // Each play opens a new device and reader; PlaySound calls sound_Stop first so the
            // previous pair is disposed.
            outputDevice = new WaveOutEvent();
            audioFile = new AudioFileReader(fileName);
            outputDevice.Init(audioFile);
            outputDevice.Play();
        }

        public void sound_Stop()
        {
            // Errors during stop or dispose are ignored. Each field is nulled right after its
            // dispose, so a throw part way leaves the remaining field set.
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

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Lets the operator toggle the mask at run time; pictureBox5 in front covers the
            // preview.
            if (checkBox1.Checked)
                pictureBox5.BringToFront();
            else
                pictureBox5.SendToBack();
        }

        private void enter_blink_off()
        {
            // Stops timer1 and returns the call button to its normal colour.
            blin = 0;
            timer1.Enabled = false;
            Button1001.BackColor = Color.AliceBlue;
        }

        private void enter_blink_on()
        {
            // blin 1 makes the first tick paint AliceBlue and the next one HotPink.
            blin = 1;
            timer1.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            Button1001.BackColor = (blin == 0) ? Color.HotPink : Color.AliceBlue;
            blin = 1 - blin;
        }

        /// <summary>
        /// Blink driver: an odd BLKcounter darkens the changed numbers, an even one restores the
        /// colours; the timer stops on the tick that sees 0.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Example: NumBlink 3 gives BLKcounter 6. The ticks see 6 restore, 5 dark, 4 restore,
            // 3 dark, 2 restore, 1 dark, then 0 restore and stop, so there are three dark phases
            // and the normal colours remain.
            if (BLKcounter % 2 != 0)
            {
                FlashPlace();
            }
            else
            {
                d_ControlName[0].ForeColor = Color.Yellow;
                for (int i = 1; i <= 3; i++)
                    d_ControlName[i].ForeColor = Color.White;
            }
            if (BLKcounter == 0)
                timer2.Enabled = false;
            else
                BLKcounter--;
        }

        /// <summary>
        /// Darkens slot 0 if it changed, and each waiting slot whose number was not among the
        /// waiting numbers before, so a number that only moved does not blink.
        /// </summary>
        private void FlashPlace()
        {
            // An unchanged slot 0 keeps the Yellow set on the previous restore tick.
            if (d_Display_c[0] != d_BF_Display_c[0])
                d_ControlName[0].ForeColor = Color.Black;
            for (int i = 1; i <= 3; i++)
            {
                d_ControlName[i].ForeColor = Color.Black;
                for (int j = 1; j <= 3; j++)
                {
                    // An empty slot that was also empty before matches and stays White, so empty
                    // slots do not blink.
                    if (d_Display_c[i] == d_BF_Display_c[j])
                        d_ControlName[i].ForeColor = Color.White;
                }
            }
        }

        // One capture per Start(), after the display has had ss_timing to repaint.
        private void timer3_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each Start give exactly one capture.
            timer3.Stop();
            CaptureSelect();
        }

        private void koushinTIME()
        {
            if (mot_Comb10 == 1 && mot_Comb28 == 1)
                update_time = " " + DateTime.Now.ToString("HH時mm分") + "に更新";
            else
                update_time = "更新時間";
        }

        private void CaptureSelect()
        {
            // With one screen nothing is captured. The screen index follows the same mot_Comb9
            // rule as the display placement at load.
            if (iCount != 1)
                Num_Capture(Screen.AllScreens[mot_Comb9 == 0 ? 1 : 0]);
        }

        /// <summary>
        /// Saves the display's screen as imgPS.jpg beside the program for the preview and, with
        /// the phone check on, as 番号案内.jpg in up_path.
        /// </summary>
        private void Num_Capture(Screen scr)
        {
            using (Bitmap screenBmp = new Bitmap(scr.Bounds.Width, scr.Bounds.Height))
            {
                using (Graphics g = Graphics.FromImage(screenBmp))
                {
                    // The whole screen area is copied, so anything lying over the display is
                    // captured too.
                    g.CopyFromScreen(scr.Bounds.Location, new Point(0, 0), screenBmp.Size);
                }
                string save1FileName = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "imgPS.jpg");
                screenBmp.Save(save1FileName, ImageFormat.Jpeg);
                // ImageLocation makes pictureBox1 load the saved file as the console preview.
                pictureBox1.ImageLocation = save1FileName;
                if (mot_Comb10 == 1)
                {
                    try
                    {
                        // The same bitmap is saved again, so the shared copy matches the preview.
                        screenBmp.Save(Path.Combine(up_path, "番号案内.jpg"), ImageFormat.Jpeg);
                    }
                    catch (Exception)
                    {
                        Button1001.Focus();
                        KenKenTyuPLUS260G11.CheckMessage cMess = new KenKenTyuPLUS260G11.CheckMessage();
                        cMess.textBox1.Text = "スマホで確認用にキャプチャーした画像を保存できません。" + Environment.NewLine + "設定でOneDrive内のフォルダーを指定してください。" + Environment.NewLine + "または、スマホで確認の設定を「使用しない」にしてください。" + Environment.NewLine + "保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                        cMess.ShowDialog(this);
                        cMess.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Opens memo 1 from mdata[1..10], fSize1 and mText[2..3] if it is not open. After the
        /// first open the stored values fall back to the closed defaults.
        /// </summary>
        private void button1015_Click(object sender, EventArgs e)
        {
            // A memo that is still open is left as it is; only a missing or disposed one is built
            // again.
            if (fm1 == null || fm1.IsDisposed)
            {
                fm1 = new KenKenTyuPLUS260E4.FormMemo1();
                fm1.Left = mdata[1];
                fm1.Top = mdata[2];
                fm1.StartPosition = FormStartPosition.Manual;
                fm1.Width = mdata[3];
                fm1.Height = mdata[4];
                fm1.textBox1.BackColor = Color.FromArgb(mdata[5], mdata[6], mdata[7]);
                fm1.textBox1.ForeColor = Color.FromArgb(mdata[8], mdata[9], mdata[10]);
                fm1.textBox1.Font = new Font(mText[2], fSize1);
                fm1.textBox1.Text = mText[3];
                fm1.Show();
                // The text is cleared after Show only when the memo was saved closed, so a memo
                // reopened at start keeps its saved text.
                if (mText[1] == "closed")
                    fm1.textBox1.Text = "";
                mText[1] = "closed";
                // From here the stored values are the closed defaults, which match the closed line
                // dataSet_and_write writes. Closing and reopening the memo therefore gives the
                // default window, empty.
                mdata[1] = 460; mdata[2] = 0; mdata[3] = 300; mdata[4] = 120;
                mdata[5] = 255; mdata[6] = 255; mdata[7] = 128;
                mdata[8] = 0; mdata[9] = 0; mdata[10] = 0;
                fSize1 = 16;
                mText[2] = "Yu Gothic UI";
            }
        }

        /// <summary>
        /// Same steps as button1015_Click for memo 2, using mdata[11..20], fSize2, mText[4..6] and
        /// its own defaults.
        /// </summary>
        private void button1016_Click(object sender, EventArgs e)
        {
            if (fm2 == null || fm2.IsDisposed)
            {
                fm2 = new KenKenTyuPLUS260E4.FormMemo2();
                fm2.Left = mdata[11];
                fm2.Top = mdata[12];
                fm2.StartPosition = FormStartPosition.Manual;
                fm2.Width = mdata[13];
                fm2.Height = mdata[14];
                fm2.textBox1.BackColor = Color.FromArgb(mdata[15], mdata[16], mdata[17]);
                fm2.textBox1.ForeColor = Color.FromArgb(mdata[18], mdata[19], mdata[20]);
                fm2.textBox1.Font = new Font(mText[5], fSize2);
                fm2.textBox1.Text = mText[6];
                fm2.Show();
                if (mText[4] == "closed")
                    fm2.textBox1.Text = "";
                mText[4] = "closed";
                mdata[11] = 800; mdata[12] = 0; mdata[13] = 300; mdata[14] = 120;
                mdata[15] = 255; mdata[16] = 192; mdata[17] = 255;
                mdata[18] = 0; mdata[19] = 0; mdata[20] = 0;
                fSize2 = 16;
                mText[5] = "Yu Gothic UI";
            }
        }

        private void dataSet_and_write()
        {
            //画面保存
            Screen currentScreen = Screen.FromControl(this);
            int screenRight = currentScreen.Bounds.Right;
            int screenBottom = currentScreen.Bounds.Bottom;

            // Limits use the console's own screen: a memo may start at most 100 pixels left of its
            // right edge and 30 above its bottom.
            int maxPositionX = screenRight - 100;
            int maxPositionY = screenBottom - 30;
            if (fm1 != null && !fm1.IsDisposed)
            {
                string positionX = fm1.Location.X.ToString();
                string positionY = fm1.Location.Y.ToString();
                string width = fm1.Width.ToString();
                string height = fm1.Height.ToString();

                if (int.Parse(positionX) < currentScreen.Bounds.X)
                    positionX = currentScreen.Bounds.X.ToString().PadRight(5, ' ');
                if (int.Parse(positionX) > maxPositionX)
                    positionX = maxPositionX.ToString().PadRight(5, ' ');

                if (int.Parse(positionY) < currentScreen.Bounds.Y)
                    positionY = currentScreen.Bounds.Y.ToString().PadRight(5, ' ');
                if (int.Parse(positionY) > maxPositionY)
                    positionY = maxPositionY.ToString().PadRight(5, ' ');
                // Example on a 1366 by 768 screen at 0,0: a memo at X 1300 moves to 1266, which
                // leaves 100 pixels, so a width of 300 is cut to 100. A memo at Y -20 moves to 0.
                int remainingWidth = screenRight - int.Parse(positionX);
                int remainingHeight = screenBottom - int.Parse(positionY);

                if (remainingWidth < int.Parse(width))
                    width = remainingWidth.ToString().PadRight(5, ' ');

                if (remainingHeight < int.Parse(height))
                    height = remainingHeight.ToString().PadRight(5, ' ');
                Color backColor = fm1.textBox1.BackColor;
                byte backcolorR = backColor.R;
                byte backcolorG = backColor.G;
                byte backcolorB = backColor.B;
                string backR = backcolorR.ToString();
                string backG = backcolorG.ToString();
                string backB = backcolorB.ToString();
                Color forColor = fm1.textBox1.ForeColor;
                byte forcolorR = forColor.R;
                byte forcolorG = forColor.G;
                byte forcolorB = forColor.B;
                string forR = forcolorR.ToString();
                string forG = forcolorG.ToString();
                string forB = forcolorB.ToString();

                float fontsize = fm1.textBox1.Font.Size;
                // F2 gives two decimals, for example "16.00", padded to the 6-character field
                // Memo_set reads at offset 110.
                string fSize = fontsize.ToString("F2");
                string fName = fm1.textBox1.Font.Name;
                string memoText1= fm1.textBox1.Text;
                memoText1 = memoText1.Replace("\r\n", "$|").Replace("\n", "$|"); // 改行を「$|」に置き換えて１行で

                // Field widths must match the offsets Memo_set parses, because a value longer than
                // its padded width would shift every later field.
                main_line[28] = "Memo1_Conf:opened*PosX:" + positionX.PadRight(5, ' ') + "*PosY:" + positionY.PadRight(5, ' ') + "*Widt:" + width.PadRight(5, ' ') + "*Heig:" + height.PadRight(5, ' ') + "*tBcR:" + backR.PadRight(3, ' ') + "*tBcG:" + backG.PadRight(3, ' ') + "*tBcB:" + backB.PadRight(3, ' ') + "*tFcR:" + forR.PadRight(3, ' ') + "*tFcG:" + forG.PadRight(3, ' ') + "*tFcB:" + forB.PadRight(3, ' ') + "*Size:" + fSize.PadRight(6, ' ') + "*Name:" + fName;
                main_line[29] = "Memo1_Text:" + memoText1;
                // After Close and Dispose, fm1.IsDisposed is true, so a later open builds a new
                // memo.
                fm1.Close();
                fm1.Dispose();
            }
            else
            {
                // A closed memo is stored with the same defaults that button1015_Click falls back
                // to.
                main_line[28] = "Memo1_Conf:closed*PosX:460  *PosY:0    *Widt:300  *Heig:120  *tBcR:255*tBcG:255*tBcB:128*tFcR:0  *tFcG:0  *tFcB:0  *Size:16.00 *Name:Yu Gothic UI";
                main_line[29] = "Memo1_Text:";
            }

            if (fm2 != null && !fm2.IsDisposed)
            {
                string positionX = fm2.Location.X.ToString();
                string positionY = fm2.Location.Y.ToString();
                string width = fm2.Width.ToString();
                string height = fm2.Height.ToString();

                if (int.Parse(positionX) < currentScreen.Bounds.X)
                    positionX = currentScreen.Bounds.X.ToString().PadRight(5, ' ');
                if (int.Parse(positionX) > maxPositionX)
                    positionX = maxPositionX.ToString().PadRight(5, ' ');

                if (int.Parse(positionY) < currentScreen.Bounds.Y)
                    positionY = currentScreen.Bounds.Y.ToString().PadRight(5, ' ');
                if (int.Parse(positionY) > maxPositionY)
                    positionY = maxPositionY.ToString().PadRight(5, ' ');
                int remainingWidth = screenRight - int.Parse(positionX);
                int remainingHeight = screenBottom - int.Parse(positionY);

                if (remainingWidth < int.Parse(width))
                    width = remainingWidth.ToString().PadRight(5, ' ');

                if (remainingHeight < int.Parse(height))
                    height = remainingHeight.ToString().PadRight(5, ' ');

                Color backColor = fm2.textBox1.BackColor;
                byte backcolorR = backColor.R;
                byte backcolorG = backColor.G;
                byte backcolorB = backColor.B;
                string backR = backcolorR.ToString();
                string backG = backcolorG.ToString();
                string backB = backcolorB.ToString();
                Color forColor = fm2.textBox1.ForeColor;
                byte forcolorR = forColor.R;
                byte forcolorG = forColor.G;
                byte forcolorB = forColor.B;
                string forR = forcolorR.ToString();
                string forG = forcolorG.ToString();
                string forB = forcolorB.ToString();

                float fontsize = fm2.textBox1.Font.Size;
                string fSize = fontsize.ToString("F2");
                string fName = fm2.textBox1.Font.Name;
                string memoText2 = fm2.textBox1.Text;
                memoText2 = memoText2.Replace("\r\n", "$|").Replace("\n", "$|"); // 改行を「$|」に置き換えて１行で
                main_line[30] = "Memo2_Conf:opened*PosX:" + positionX.PadRight(5, ' ') + "*PosY:" + positionY.PadRight(5, ' ') + "*Widt:" + width.PadRight(5, ' ') + "*Heig:" + height.PadRight(5, ' ') + "*tBcR:" + backR.PadRight(3, ' ') + "*tBcG:" + backG.PadRight(3, ' ') + "*tBcB:" + backB.PadRight(3, ' ') + "*tFcR:" + forR.PadRight(3, ' ') + "*tFcG:" + forG.PadRight(3, ' ') + "*tFcB:" + forB.PadRight(3, ' ') + "*Size:" + fSize.PadRight(6, ' ') + "*Name:" + fName;
                main_line[31] = "Memo2_Text:" + memoText2;
                fm2.Close();
                fm2.Dispose();
            }
            else
            {
                main_line[30] = "Memo2_Conf:closed*PosX:800  *PosY:0    *Widt:300  *Heig:120  *tBcR:255*tBcG:192*tBcB:255*tFcR:0  *tFcG:0  *tFcB:0  *Size:16.00 *Name:Yu Gothic UI";
                main_line[31] = "Memo2_Text:";
            }

            // DLLフォルダ
            string dllFolder = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string ran_path = Path.Combine(dllFolder, @"configPLUS260S.ini");

            string[] viewoneline03 = {
            main_line[1],main_line[2],main_line[3],main_line[4],main_line[5],main_line[6],main_line[7],main_line[8],main_line[9],main_line[10],
            main_line[11],main_line[12],main_line[13],main_line[14],main_line[15],main_line[16],main_line[17],main_line[18],main_line[19],main_line[20],
            main_line[21],main_line[22],main_line[23],main_line[24],main_line[25],main_line[26],main_line[27],main_line[28],main_line[29],main_line[30],
            main_line[31],main_line[32],main_line[33],main_line[34],main_line[35],main_line[36],main_line[37],main_line[38]
            };
            File.WriteAllLines(ran_path, viewoneline03, System.Text.Encoding.UTF8);

        }

        private void label10_TextChanged(object sender, EventArgs e)
        {
            // The number set from mot_Comb10 is replaced by the readable state.
            if (mot_Comb10 == 0)
                label10.Text = "スマホで確認： 無効";
            else
                label10.Text = "スマホで確認： 有効";
        }

        private void yomiageTEXT()
        {
            //一番目の処理

            string resMstopW = d_Display_c[0] + "番";
            string res0 = bouYoTXT1.Replace("&A", resMstopW);
            if (d_Display_c[0] == "")
                res0 = " ";
        
            //二番目以降の処理
            string itiirestring = "";

            for (int i = 1; i <= 3; i++)
            {
                if (d_Display_c[i] != "")
                    itiirestring = itiirestring + d_Display_c[i] +"番、";
            }

            //読み上げ文字の構成
            string ans1;
            // Example: called 57 and waiting 50 and 52 give the &A values "57番" and "50番、52番、".
            // With no waiting number or no called number, the second part is a single space.
            if (itiirestring == "" || d_Display_c[0] == "")
                ans1 = " ";
            else
                ans1 = bouYoTXT2.Replace("&A", itiirestring);

            yomi01 = res0 + ans1;
            if (yomi01 == "")
                yomi01 = " ";
            // yomi02 differs from yomi01 only by a trailing space.
            yomi02 = yomi01 + " ";
        }

        private void button1017_Click(object sender, EventArgs e)
        {
            yomiageTEXT();
            // Clipboard.SetText rejects an empty string; the fallback in yomiageTEXT keeps yomi01
            // at least one character long.
            Clipboard.SetText(yomi01); // クリップボードにコピー
            // Bringing button1018 to the front makes the next press copy yomi02, and
            // button1018_Click swaps back, so consecutive copies alternate between the two texts.
            button1018.BringToFront();

        }

        private void button1018_Click(object sender, EventArgs e)
        {
            yomiageTEXT();
            Clipboard.SetText(yomi02); // クリップボードにコピー
            button1017.BringToFront();
        }
        private void Button1001_Click(object sender, EventArgs e)
        {
            // The sums give a cheap change test: if the confirmed sum equals G_Plus_S from the
            // last press and nothing is picked, no call is made. Example: picking 5 and unpicking
            // it sets diff 1 through Buttons_Click, but both sums match, so diff drops to 0.
            int confirmedSum = 0; int pickedSum = 0;
            for (int i = 1; i <= 1000; i++)
            {
                if (bTN[i] == 1)
                { confirmedSum += i; }
                else
                if (bTN[i] == 2)
                { pickedSum += i; }
            }
            if (confirmedSum == G_Plus_S && pickedSum == 0)
            {
                diff = 0;
            }
            // decision_btn_Flag below confirms the picked numbers, so this total is the confirmed
            // sum the next press compares against.
            G_Plus_S = confirmedSum + pickedSum;
  
            decision_btn_Flag();  // 決定ボタンからの信号をOに　H=0 H1=0
            enter_blink_off();    // 決定ボタン点滅off
            // koushinTIME runs before d_set_wait so that the new time reaches the display together
            // with the numbers.
            koushinTIME();
            d_set_max();   //d表示をここに移動
            d_set_wait();
            wait_No9();   //待ち人数と番号対応　配列No8 1000まで
            if (diff == 1)  //diff==1は新たな呼び出し
            {
                // On a call, timer3 captures after ss_timing, the chime plays, and timer2 blinks
                // the changed slots NumBlink times.
                timer3.Start();
                PlaySound();
                timer2.Enabled = true;
                BLKcounter =  NumBlink *2;
            }
            operat_moji();  //操作説明欄文字
            // diff stays 0 until the next number press.
            diff = 0;
        }

        private void button1003_Click(object sender, EventArgs e)
        {
            // strParam carries the current text into the waiting-time dialog and the edited text
            // back. The result goes to the console button and to textBox19 of the display form in
            // use.
            TalnoNia.WaitingTimeBoard waitT = new TalnoNia.WaitingTimeBoard();
            waitT.strParam = button1003.Text;//書き込み
            waitT.ShowDialog(this);
            button1003.Text = waitT.strParam;//読み込み
            if (resolution == 0)
                formDSP.textBox19.Text = waitT.strParam;
            else
                formDSP1280.textBox19.Text = waitT.strParam;
            waitT.Dispose(); 
            // The two buttons overlap; which one is sent back depends on whether the text is still
            // the default 待ち時間.
            if (button1003.Text == "待ち時間")
                button1003.SendToBack();
            else
                button1023.SendToBack();
            // Recaptures so the preview and the phone copy show the new text.
            timer3.Start();

        }

        private void button1023_Click(object sender, EventArgs e)
        {
            // Same steps as button1003_Click, started from the other of the two overlapping
            // buttons.
            TalnoNia.WaitingTimeBoard waitT = new TalnoNia.WaitingTimeBoard();
            waitT.strParam = button1003.Text;//書き込み
            waitT.ShowDialog(this);
            button1003.Text = waitT.strParam;//読み込み
            button1023.SendToBack();
            if (resolution == 0)
                formDSP.textBox19.Text = waitT.strParam;
            else
                formDSP1280.textBox19.Text = waitT.strParam;
            waitT.Dispose(); 
            if (button1003.Text == "待ち時間")
                button1003.SendToBack();
            else
                button1023.SendToBack();
            timer3.Start();
        }

        private void button1004_Click(object sender, EventArgs e)
        {
            // Plays the chosen chime on demand, with the same error message as a call.
            PlaySound();
        }


        private void button1005_Click(object sender, EventArgs e)
        {
            TalnoNia.ConfigBoard configBoard = new TalnoNia.ConfigBoard();
            configBoard.ShowDialog(this);
            configBoard.Dispose();
            // After the settings dialog closes, the file is read and parsed again.
            main_textRead(); main_readdataSet();
            // The board is rebuilt only when the count of numbers called at start differs from
            // befor_mot3, the value kept at load.
            if (mot_Comb3 != befor_mot3)
            {
                Batch_finished();
            }
            formDSP.textBox81.Text = Form_Color;
            formDSP1280.textBox81.Text = Form_Color;
            // 起動時基本値と終了時の基本値とを比較
            resultExit = main_subline[1].Substring(0, 2) + "+" 
                + main_subline[15].Substring(0, 1) + "+"
                + main_subline[16].Substring(0, 1) + "+" 
                + main_subline[17].Substring(0, 3) + "+" 
                + main_subline[18].Substring(0, 3) + "+" 
                + main_subline[19].Substring(0, 1) + "+" 
                + main_subline[21].Substring(0, 1) +"+"
                + main_subline[34].Substring(0, 1) ;

            resolution = origi_reso;
            if (iCount == 1)
                mot_Comb10 = 0;  //形式らしさ使用away
            timer3.Interval = ss_timing;

            koushinTIME();
            subDSP_moji();
            operat_moji();
            timer3.Start();
            yomiageTEXT();
            Mask_the_picture();

            label10.Text = mot_Comb10.ToString();
            label11.Text = "点滅回数： " + NumBlink.ToString();
            // A changed snapshot offers to exit now. OK reads the file again, saves the memo lines
            // and exits; Cancel keeps running.
            if (resultExit != reStart_value)
            {
                KenKenTyuPLUS260G.ConfirmExit  rExit = new KenKenTyuPLUS260G.ConfirmExit();
                rExit.button3.BackColor = System.Drawing.Color.LightCoral;  
                rExit.textBox1.BackColor = System.Drawing.Color.MistyRose;  
                rExit.textBox1.TextAlign = HorizontalAlignment.Left;
                rExit.textBox1.Text = "今すぐソフトを終了しますか？　（反映にソフトの終了が必要な項目が含まれています）　　";
                rExit.ShowDialog(this);
                switch (rExit.DialogResult)
                {
                    case DialogResult.OK:
                        rExit.Dispose();
                        main_textRead();
                        dataSet_and_write();
                        Exit_process();
                        break;
                    case DialogResult.Cancel:
                        rExit.Dispose();
                        break;
                }
                Button1001.Focus();
            }
        }

        ///   「一括クリア」ボタン処理           
        private void button1019_Click(object sender, EventArgs e)
        {

            // After confirmation, every number becomes waiting and the display is emptied.
            KenKenTyuPLUS260G.ConfirmExit confirmClear = new KenKenTyuPLUS260G.ConfirmExit();
            confirmClear.button3.BackColor = System.Drawing.Color.DarkSeaGreen;
            confirmClear.textBox1.BackColor = System.Drawing.Color.PaleGoldenrod;
            confirmClear.textBox1.TextAlign = HorizontalAlignment.Left;
            confirmClear.textBox1.Text = "一括クリアし結果は患者用モニターに反映します。よろしいですか？";
            confirmClear.ShowDialog(this);
            switch (confirmClear.DialogResult)
            {
                case DialogResult.OK:
                    confirmClear.Dispose(); 
                    // With diff 0 the call press below refreshes the display without chime or
                    // blink; the capture comes from timer3.Start further down.
                    mot_Comb3 = 0; Batch_finished(); diff = 0;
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
                    subDSP_moji();
                    operat_moji();timer3.Start();
                    yomiageTEXT();
                    break;
                    case DialogResult.Cancel:
                    confirmClear.Dispose();
                    break;
            }
        }


        private void button1006_Click(object sender, EventArgs e)
        {
            // OK reads the file again so that dataSet_and_write saves the current settings
            // together with the memo lines, then exits.
            KenKenTyuPLUS260G.ConfirmExit exitF2 = new KenKenTyuPLUS260G.ConfirmExit();
            exitF2.button3.BackColor = System.Drawing.Color.CadetBlue;
            exitF2.textBox1.BackColor = System.Drawing.Color.LightBlue;
            exitF2.textBox1.TextAlign = HorizontalAlignment.Center;
            exitF2.textBox1.Text = "終了しますか？";
            exitF2.ShowDialog(this);
            switch (exitF2.DialogResult)
            {
                case DialogResult.OK:
                    exitF2.Dispose();
                    main_textRead();
                    dataSet_and_write();
                    Exit_process();

                    break;
                case DialogResult.Cancel:
                    exitF2.Dispose();
                    break;
            }
        }

        //終了前の処理
        private void Exit_process()
        {
            // With the phone copy on and two screens, the shared image is replaced by
            // direction_board.jpg from the program folder, overwriting the last capture. A copy
            // error is reported before the form closes.
            if (mot_Comb10 == 1 && iCount != 1)
            {
                string dllFolder = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

                //  direction_board.jpgの指定
                string sourceImagePath = Path.Combine(dllFolder, @"direction_board.jpg");
                // 保存先のファイルパス
                string up_board = Path.Combine(up_path, @"番号案内.jpg");
                // jpg画像を保存
                try
                {
                    File.Copy(sourceImagePath, up_board, true); // スマホ用画像保存
                }
                catch (Exception)  //まず起こらない
                {
                    Button1001.Focus();
                    KenKenTyuPLUS260G11.CheckMessage cMess = new KenKenTyuPLUS260G11.CheckMessage();
                    cMess.textBox1.Text = "スマホで確認用の画像（番号案内.jpg）を保存できません。" + Environment.NewLine + "設定でOneDrive内のフォルダーを指定しているか確認し、direction_board.jpgがKenKenTyuPLUS260M.exeと同じ場所にあるかも確認してください。" + Environment.NewLine + "また保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                    cMess.ShowDialog(this);
                }
            }
            this.Close();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
