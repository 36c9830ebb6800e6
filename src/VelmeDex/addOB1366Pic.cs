using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using TalnoNia;
using KenKenTyuPLUS260E4;
using KenKenTyu200M102B;
using KenKenTyuPLUS260G;
using KenKenTyuPLUS260G11;
using System.Drawing.Imaging;
using System.Collections.Generic;
using NAudio.Wave;

namespace VelmeDex
{
    public partial class addOB1366Pic : Form
    {
        /// <summary>
        /// Index 1-1000 is the queue's number. 0 means waiting, 1 means finished and confirmed,
        /// and 2 means picked but not yet confirmed.
        /// </summary>
        private int[] bTN = new int[1001];
        /// <summary>
        /// Memo window settings parsed by Memo_set: slots 1 to 10 are memo1's X, Y, width, height,
        /// background R, G, B and text R, G, B, and slots 11 to 20 hold the same for memo2; slot 0
        /// is not used.
        /// </summary>
        private int[] mdata = new int[21];
        /// <summary>
        /// Slots 1 and 4 hold each memo's "opened" or "closed" flag, 2 and 5 its font name, and 3
        /// and 6 its text with line breaks restored; slot 0 is not used.
        /// </summary>
        private string[] mText = new string[7];
        /// <summary>
        /// Display texts: slot 0 is the number through which all are finished and slots 1 to 8 are
        /// the later confirmed numbers. An empty string shows a blank box. Only slots 0 to 8 are
        /// used.
        /// </summary>
        private string[] d_Display_c = new string[10];
        /// <summary>
        /// The d_Display_c values from before the last recompute, kept so FlashPlace can tell which
        /// numbers are new.
        /// </summary>
        private string[] d_BF_Display_c = new string[10];
        /// <summary>
        /// The display's text boxes for the nine slots, filled by d_ControlNameSet and recoloured
        /// by the blink timer.
        /// </summary>
        private Control[] d_ControlName = new Control[10];
        private string[] ST_number = new string[5];
        /// <summary>
        /// Raw settings lines, indexed by their line number in the file; dataSet_and_write writes
        /// slots 1 to 38 back.
        /// </summary>
        private string[] main_line = new string[40];
        private string[] main_subline = new string[40];

        /// <summary>
        /// Monitor count when the form is created. A value of 1 skips monitor placement and capture
        /// and forces the phone copy off.
        /// </summary>
        int iCount = Screen.AllScreens.Length;

        DSPboardPic formDSP = new DSPboardPic();
        DSPboardPic formDSP1280 = new DSPboardPic();
        /// <summary>
        /// Memo windows; null or disposed counts as closed, which is what the memo buttons and
        /// dataSet_and_write test.
        /// </summary>
        public FormMemo1 fm1 = null;
        public FormMemo2 fm2 = null;
        /// <summary>
        /// NAudio objects of the chime that is playing; sound_Stop disposes both before a new chime
        /// starts.
        /// </summary>
        private WaveOutEvent outputDevice;
        private AudioFileReader audioFile;

        private int diff, blin, BLKcounter, NumBlink, Mask, G_Plus_S, Break_num, overNum, comb1;
        private string str_overNum;
        private int mot_Comb3, mot_Comb7, mot_Comb8, mot_Comb9, mot_Comb10, mot_Comb28;
        private int resolution, origi_reso, befor_mot3, ss_timing;
        private string reStart_value, resultExit, Form_Color, bouYoTXT1, bouYoTXT2, yomi01, yomi02;
        private string sound_source, up_path, update_time, add_credit;
        /// <summary>
        /// Font sizes of memo1 and memo2, parsed from the six-character Size field.
        /// </summary>
        private float fSize1, fSize2;

        /// <summary>
        /// Slide show: picName names the picture set, playSEC is the time per picture in ms,
        /// picFiles holds the set's pictures and picNo the one on the display. DSPpicName and
        /// DSPpicSEC are what the console shows of it.
        /// </summary>
        private int playSEC, picNo;
        private string picSEC, picName = "infopic00", DSPpicName, DSPpicSEC;
        private List<string> picFiles = new List<string>();

        /// <summary>
        /// InitializeComponent builds the designer controls; all settings work waits for
        /// addOB1366Pic_Load.
        /// </summary>
        public addOB1366Pic()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Start-up. Settings must be parsed before set_initial and before d_ControlNameSet picks
        /// the display form by resolution, and Batch_finished must follow set_initial so that it
        /// sees diff 2.
        /// </summary>
        private void addOB1366Pic_Load(object sender, EventArgs e)
        {
            main_textRead();
            main_readdataSet();
            set_initial();
            // With one screen the display keeps its default position. mot_Comb9 == 0 puts it on
            // the second monitor, any other value on the first.
            if (iCount != 1)
            {
                Screen scr = (mot_Comb9 == 0) ? Screen.AllScreens[1] : Screen.AllScreens[0];
                formDSP.StartPosition = FormStartPosition.Manual;
                formDSP.Location = scr.Bounds.Location;
                formDSP1280.StartPosition = FormStartPosition.Manual;
                formDSP1280.Location = scr.Bounds.Location;
            }
            d_ControlNameSet();
            // Both pushes run while d_Display_c is still blank from set_initial, so the display
            // starts with empty number boxes.
            subDSP_suji();
            subDSP_moji();
            formDSP.textBox81.Text = Form_Color;
            formDSP1280.textBox81.Text = Form_Color;
            textBox15.Visible = false;
            // The flash is switched off first; Batch_finished turns it back on unless nothing is
            // finished at start.
            enter_blink_off();
            Batch_finished();
            // The slide show starts from the settings the same way button1005_Click restarts it.
            playSEC = (mot_Comb7 * 4 + 4) * 1000;
            // playSEC / 1000 is integer division: mot_Comb7 2 gives (2 × 4 + 4) × 1000 = 12000 ms
            // and the text "12 秒/枚".
            picSEC = playSEC / 1000 + " 秒/枚";
            // A mot_Comb8 outside 0 to 4 keeps picName's current value, which is infopic00 at
            // start.
            switch (mot_Comb8)
            {
                case 0: picName = "infopic00"; break;
                case 1: picName = "infopic10"; break;
                case 2: picName = "infopic20"; break;
                case 3: picName = "infopic30"; break;
                case 4: picName = "imgFolder"; break;
            }
            PicSet();
            // The operator label shows imgFolder as "imgFolder内画像" and any other set by its name.
            DSPpicName = (picName == "imgFolder") ? "imgFolder内画像" : picName;
            DSPpicSEC = picSEC;
            operat_moji();
            // A thousands digit of 9 hides button1000 on the tenth tab.
            if (ST_number[3] == "9")
            {
                TabControl1.TabPages[9].Controls["button1000"].Visible = false;
            }
            // With one screen the phone check is forced off.
            if (iCount == 1)
            {
                mot_Comb10 = 0;
            }
            // Only the display form chosen by resolution is shown.
            if (resolution == 0)
            {
                formDSP.Show();
            }
            else
            {
                formDSP1280.Show();
            }
            // The missing-folder message appears only when the phone copy is on; afterwards
            // captures go to the program folder.
            if (!Directory.Exists(up_path) && mot_Comb10 == 1)
            {
                this.ActiveControl = Button1001;
                CheckMessage checkMessage = new CheckMessage();
                checkMessage.textBox1.Text = "スマホで確認用の画像保存フォルダが存在しません。" + Environment.NewLine + "設定でOneDrive内のフォルダーを指定してください。" + Environment.NewLine + "または、スマホで確認の設定を「使用しない」にしてください。" + Environment.NewLine + "保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                checkMessage.ShowDialog(this);
                // Without the folder the capture is still saved in the program folder.
                up_path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            }
            Mask_the_picture();
            // First capture after start-up, ss_timing ms from now.
            timer4.Start();
            // Memo_set runs last, so any memo reopened from the saved state appears after the
            // display and any message box.
            Memo_set();
        }

        /// <summary>
        /// Sets run-time state from the parsed settings, so main_readdataSet must come first. The
        /// diff of 2 set here is what Batch_finished reads as "just started".
        /// </summary>
        private void set_initial()
        {
            update_time = "更新時間";
            origi_reso = resolution;
            diff = 2;
            G_Plus_S = 0;
            // timer4 is one-shot, so this interval is the delay between each change and its
            // capture.
            timer4.Interval = ss_timing;
            // mot_Comb3 at load, kept for button1005_Click's comparison.
            befor_mot3 = mot_Comb3;
            // Setting label12's text raises label12_TextChanged, which turns the digit into the
            // status text.
            label12.Text = mot_Comb10.ToString();
            label13.Text = "点滅回数： " + NumBlink;
            reStart_value = main_subline[1].Substring(0, 2) + "+" + main_subline[15].Substring(0, 1) +
                            "+" + main_subline[16].Substring(0, 1) + "+" + main_subline[17].Substring(0, 3) +
                            "+" + main_subline[18].Substring(0, 3) + "+" + main_subline[19].Substring(0, 1) +
                            "+" + main_subline[21].Substring(0, 1) + "+" + main_subline[34].Substring(0, 1);
            // Blank slots: nothing has been called yet.
            for (int i = 0; i <= 8; i++)
            {
                d_Display_c[i] = "";
            }
        }

        /// <summary>
        /// Mask 0 puts pictureBox5 behind the other controls and any other value puts it in front;
        /// checkBox1 is set to match, and its CheckedChanged repeats the same z-order change.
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

        /// <summary>
        /// Lets the operator move pictureBox5 in front or behind at run time, independent of the
        /// saved setting.
        /// </summary>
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
        /// Maps slot 0 to textBox0 and slot i to textBox1i (textBox11 to textBox18) of the chosen
        /// display, the same boxes subDSP_suji fills. The string indexer looks only at direct
        /// children, so these boxes must sit directly on the display form.
        /// </summary>
        private void d_ControlNameSet()
        {
            DSPboardPic dsp = (resolution == 0) ? formDSP : formDSP1280;
            d_ControlName[0] = dsp.Controls["textBox0"];
            for (int i = 1; i <= 8; i++)
            {
                d_ControlName[i] = dsp.Controls["textBox1" + i];
            }
        }

        /// <summary>
        /// Reads configPLUS260S.ini from the program folder. Slot N receives line N of a 40-slot
        /// array, so the file may have at most 38 lines: with 39, the final null would be stored
        /// into slot 40 and throw.
        /// </summary>
        private void main_textRead()
        {
            string appStartupPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string readfile = Path.Combine(appStartupPath, "configPLUS260S.ini");
            int idx = 1;
            using (StreamReader sr = new StreamReader(readfile))
            {
                // Line N of the file lands in slot N; slot 0 stays null.
                while ((main_line[idx] = sr.ReadLine()) != null)
                {
                    // Every line needs at least 11 characters, or Substring(11) throws; a line of
                    // exactly 11 gives an empty value.
                    main_subline[idx] = main_line[idx].Substring(11);
                    idx += 1;
                }
            }
        }

        /// <summary>
        /// Parses fixed-width fields at the start of each value. Int32.Parse accepts the space
        /// padding but throws on a non-numeric or too short field. The method only stores values;
        /// applying them is left to the callers, which is why button1005_Click re-applies them step
        /// by step.
        /// </summary>
        private void main_readdataSet()
        {
            string appStartupPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            ST_number[3] = main_subline[15].Substring(0, 1);
            // Three characters, so "5  " and "005" both give 5 numbers finished at start.
            mot_Comb3 = Int32.Parse(main_subline[17].Substring(0, 3));
            mot_Comb7 = Int32.Parse(main_subline[5].Substring(0, 1));
            mot_Comb8 = Int32.Parse(main_subline[6].Substring(0, 1));
            mot_Comb9 = Int32.Parse(main_subline[21].Substring(0, 1));
            mot_Comb10 = Int32.Parse(main_subline[24].Substring(0, 1));
            mot_Comb28 = Int32.Parse(main_subline[35].Substring(0, 1));
            resolution = Int32.Parse(main_subline[19].Substring(0, 1));
            add_credit = main_subline[37].Substring(0);
            NumBlink = Int32.Parse(main_subline[14].Substring(0, 1));
            Mask = int.Parse(main_subline[27].Substring(0, 1));
            // Four characters, e.g. "1500" for a 1.5 s capture delay.
            ss_timing = int.Parse(main_subline[36].Substring(0, 4));
            Form_Color = main_subline[7].Substring(0, 1);
            bouYoTXT1 = main_subline[32].Substring(0);
            bouYoTXT2 = main_subline[33].Substring(0);
            sound_source = main_subline[4].Substring(0, 11);
            up_path = main_subline[25].Substring(0);
            // The root of drive C means "not set"; the program folder is used.
            if (up_path == @"c:\" || up_path == @"C:\")
            {
                up_path = appStartupPath;
            }
        }

        private void Memo_set()
        {
            mdata[1] = Int32.Parse(main_subline[28].Substring(12, 5));
            mdata[2] = Int32.Parse(main_subline[28].Substring(23, 5));
            mdata[3] = Int32.Parse(main_subline[28].Substring(34, 5));
            mdata[4] = Int32.Parse(main_subline[28].Substring(45, 5));
            mdata[5] = Int32.Parse(main_subline[28].Substring(56, 3));
            mdata[6] = Int32.Parse(main_subline[28].Substring(65, 3));
            mdata[7] = Int32.Parse(main_subline[28].Substring(74, 3));
            mdata[8] = Int32.Parse(main_subline[28].Substring(83, 3));
            mdata[9] = Int32.Parse(main_subline[28].Substring(92, 3));
            mdata[10] = Int32.Parse(main_subline[28].Substring(101, 3));
            // Six characters such as "16.00 "; the trailing space is accepted by Single.Parse.
            fSize1 = Single.Parse(main_subline[28].Substring(110, 6));
            // "opened" reopens the memo below, and "closed" makes the memo button open it blank.
            mText[1] = main_subline[28].Substring(0, 6);
            mText[2] = main_subline[28].Substring(122);
            // Turns the "$|" markers written at save back into Windows line breaks.
            mText[3] = main_subline[29].Substring(0).Replace("$|", "\r\n");
            mdata[11] = Int32.Parse(main_subline[30].Substring(12, 5));
            mdata[12] = Int32.Parse(main_subline[30].Substring(23, 5));
            mdata[13] = Int32.Parse(main_subline[30].Substring(34, 5));
            mdata[14] = Int32.Parse(main_subline[30].Substring(45, 5));
            mdata[15] = Int32.Parse(main_subline[30].Substring(56, 3));
            mdata[16] = Int32.Parse(main_subline[30].Substring(65, 3));
            mdata[17] = Int32.Parse(main_subline[30].Substring(74, 3));
            mdata[18] = Int32.Parse(main_subline[30].Substring(83, 3));
            mdata[19] = Int32.Parse(main_subline[30].Substring(92, 3));
            mdata[20] = Int32.Parse(main_subline[30].Substring(101, 3));
            fSize2 = Single.Parse(main_subline[30].Substring(110, 6));
            mText[4] = main_subline[30].Substring(0, 6);
            mText[5] = main_subline[30].Substring(122);
            mText[6] = main_subline[31].Substring(0).Replace("$|", "\r\n");
            // A memo that was open at the last exit is opened again.
            if (mText[1] == "opened")
                button1015.PerformClick();
            if (mText[4] == "opened")
                button1016.PerformClick();
        }

        private void Buttons_Click(object sender, EventArgs e)
        {
            // "button37" gives the bTN index 37.
            int num = Int32.Parse(((Button)sender).Name.Substring(6));
            // A press makes a waiting number picked (Gold); a press on a picked or confirmed
            // number returns it to waiting (AliceBlue).
            switch (bTN[num])
            {
                // Waiting to picked: the button stays Gold until the next call turns it
                // SpringGreen.
                case 0:
                    ((Control)sender).BackColor = Color.Gold;
                    bTN[num] = 2;
                    break;
                case 1:
                case 2:
                    ((Control)sender).BackColor = Color.AliceBlue;
                    bTN[num] = 0;
                    break;
            }
            // Any press arms the next call: the call button flashes, and diff 1 lets
            // Button1001_Click chime, blink and capture unless it finds nothing changed.
            enter_blink_on();
            diff = 1;
        }

        /// <summary>
        /// Confirms the pending picks: every Gold button on every tab turns SpringGreen and every
        /// state 2 becomes 1. Buttons go by colour and states by bTN, so the Gold that
        /// Batch_finished paints on numbers finished at start also turns green at the first call.
        /// </summary>
        private void decision_btn_Flag()
        {
            foreach (TabPage tabPage in TabControl1.TabPages)
            {
                foreach (Control c in tabPage.Controls)
                {
                    if (c is Button && c.BackColor.Name == "Gold")
                    {
                        c.BackColor = Color.SpringGreen;
                    }
                }
            }
            // Index 0 is skipped; states live at 1 to 1000.
            for (int i = 1; i <= 1000; i++)
            {
                if (bTN[i] == 2)
                {
                    bTN[i] = 1;
                }
            }
        }

        /// <summary>
        /// Sets slot 0, Break_num and comb1, which d_set_wait needs, so it must run first; slot 0's
        /// old text is saved for FlashPlace.
        /// </summary>
        private void d_set_max()
        {
            d_BF_Display_c[0] = d_Display_c[0];
            // The scan runs down, so Break_num ends one below the lowest unfinished number: with
            // 1 to 5 finished and 6 free it is 5.
            Break_num = 0;
            for (int i = 1000; i >= 1; i--)
            {
                if (bTN[i] == 0)
                {
                    Break_num = i - 1;
                }
            }
            // The first digit of line 15 sets the thousands: 2 and 5 give "2005".
            comb1 = int.Parse(ST_number[3]);
            d_Display_c[0] = Convert.ToString(Break_num + comb1 * 1000).Trim();
            // Break_num is at most 999 here, so the test holds only for 0: either number 1 is
            // still waiting, or nothing is waiting at all. In both cases slot 0 is blank; in the
            // second case d_set_wait then shows the next block.
            if (Break_num % 1000 == 0 && Break_num / 1000 < 1)
            {
                d_Display_c[0] = "";
            }
        }

        /// <summary>
        /// Fills slots 1 to 8 with the confirmed numbers above Break_num, warns when there are more
        /// than eight, and pushes every slot to the display. Worked: comb1 1, Break_num 5, numbers
        /// 7 and 9 confirmed: w1 ends as 0, 7, 9 and seven 10001s, and the slots read "1007",
        /// "1009" and six blanks.
        /// </summary>
        private void d_set_wait()
        {
            int i1, i2;
            // Slots 1-8 start at the 10001 sentinel (shown blank); slot 9 catches a ninth
            // confirmed number, which does not fit.
            int[] w1 = new int[10];
            for (int i8 = 1; i8 <= 8; i8++)
            {
                w1[i8] = 10001;
                d_BF_Display_c[i8] = d_Display_c[i8];
            }
            w1[0] = 0;
            // The scan starts at the first waiting number, which is state 0 and so is passed over.
            i1 = Break_num + 1;
            i2 = 1;
            // Up to nine confirmed numbers after the break point, ascending.
            while (i1 <= 1000 && i2 < 10)
            {
                if (bTN[i1] == 1)
                {
                    w1[i2] = i1;
                    i2++;
                }
                i1++;
            }
            // Computed before any reset or sort. w1[9] is non-zero only when a ninth number was
            // found, and that number is the first one that cannot be shown.
            overNum = w1[9] + (comb1 * 1000);
            str_overNum = Convert.ToString(overNum);
            // With Break_num 0 and 1 and 1000 finished the whole block is done: the next block's
            // base is shown and the list, slot 9 included, is cleared.
            if (Break_num == 0 && bTN[1] != 0 && bTN[1000] == 1)
            {
                for (int i8 = 1; i8 <= 9; i8++)
                {
                    w1[i8] = 10001;
                }
                d_Display_c[0] = Convert.ToString((comb1 + 1) * 1000).Trim();
            }
            // No ninth number: the 0 becomes the sentinel. Without this, the sort would move it to
            // index 1, and slot 1 would show the bare thousands, e.g. "1000".
            if (w1[9] == 0)
            {
                w1[9] = 10001;
            }
            // w1[0] is 0 and stays first, so indexes 1 to 8 hold the eight smallest numbers and
            // index 9 the largest.
            Array.Sort(w1);
            if (w1[9] != 10001)
            {
                textBox15.Text = str_overNum + " 番から表示されません";
                textBox15.Visible = true;
            }
            else
            {
                textBox15.Visible = false;
            }
            // Only slots 1 to 8 reach the display; the sentinel shows as blank.
            for (int i8 = 1; i8 < 9; i8++)
            {
                d_Display_c[i8] = Convert.ToString(w1[i8] + comb1 * 1000).Trim();
                if (w1[i8] == 10001)
                {
                    d_Display_c[i8] = "";
                }
            }
            // Pushes the new slots together with update_time, which is why Button1001_Click calls
            // koushinTIME earlier.
            subDSP_suji();
        }

        private void subDSP_moji()
        {
            DSPboardPic dsp = (resolution == 0) ? formDSP : formDSP1280;
            dsp.textBox2.Text = main_subline[8];
            dsp.textBox3.Text = main_subline[9];
            dsp.textBox4.Text = main_subline[11];
            dsp.textBox5.Text = main_subline[12];
            dsp.textBox69.Text = add_credit;
            dsp.textBox77.Text = update_time;
            dsp.Show();
        }

        /// <summary>
        /// Writes slots 0 to 8 into textBox0 and textBox11 to textBox18 of the chosen display, plus
        /// the update time.
        /// </summary>
        private void subDSP_suji()
        {
            DSPboardPic dsp = (resolution == 0) ? formDSP : formDSP1280;
            dsp.textBox0.Text = d_Display_c[0];
            dsp.textBox11.Text = d_Display_c[1];
            dsp.textBox12.Text = d_Display_c[2];
            dsp.textBox13.Text = d_Display_c[3];
            dsp.textBox14.Text = d_Display_c[4];
            dsp.textBox15.Text = d_Display_c[5];
            dsp.textBox16.Text = d_Display_c[6];
            dsp.textBox17.Text = d_Display_c[7];
            dsp.textBox18.Text = d_Display_c[8];
            dsp.textBox77.Text = update_time;
            dsp.Show();
        }

        /// <summary>
        /// Mirrors the nine slots on the operator's buttons 1002 and 1007 to 1014, and the picture
        /// set and seconds per picture on labels 14 and 15.
        /// </summary>
        private void operat_moji()
        {
            button1002.Text = d_Display_c[0];
            button1007.Text = d_Display_c[1];
            button1008.Text = d_Display_c[2];
            button1009.Text = d_Display_c[3];
            button1010.Text = d_Display_c[4];
            button1011.Text = d_Display_c[5];
            button1012.Text = d_Display_c[6];
            button1013.Text = d_Display_c[7];
            button1014.Text = d_Display_c[8];
            label14.Text = "画像： " + DSPpicName;
            label15.Text = DSPpicSEC;
        }

        /// <summary>
        /// Resets the whole board to the start state given by mot_Comb3 and clears the slots in
        /// memory; the display keeps its old text until the next push.
        /// </summary>
        private void Batch_finished()
        {
            // Numbers up to line 17's count start as finished, the rest as waiting.
            foreach (TabPage tabPage in TabControl1.TabPages)
            {
                foreach (Control c in tabPage.Controls)
                {
                    // The parse runs before the Button test, so every control on a tab page needs
                    // a name whose part from the seventh character is an integer, e.g. "button37".
                    int ciNum = Int32.Parse(c.Name.Substring(6));
                    if (c is Button)
                    {
                        // Worked: mot_Comb3 5 paints buttons 1 to 5 Gold and, below, sets their
                        // states to 1.
                        c.BackColor = (ciNum <= mot_Comb3) ? Color.Gold : Color.AliceBlue;
                    }
                }
            }
            for (int i = 1; i <= 1000; i++)
            {
                bTN[i] = (i <= mot_Comb3) ? 1 : 0;
            }
            for (int i = 0; i <= 8; i++)
            {
                d_Display_c[i] = "";
            }
            // The call button stays still only at the start with nothing finished (diff 2).
            if (mot_Comb3 == 0 && diff == 2)
            {
                enter_blink_off();
                diff = 0;
            }
            else
            {
                // Otherwise the call button flashes so that the next call announces the new state.
                enter_blink_on();
                diff = 1;
            }
        }

        /// <summary>
        /// Stops any chime still playing and starts the file named by sound_source. A value
        /// matching none of the five cases plays nothing. A failure while opening or starting the
        /// file is reported in a message box.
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
                    // The settings value is padded to 11 characters; the file name is not.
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
                Button1001.Focus();
                CheckMessage checkMessage = new CheckMessage();
                checkMessage.textBox1.Text = "チャイムを再生できません。" + Environment.NewLine + Environment.NewLine + "このチャイムの音源ファイルが壊れているか、ファイルが無い可能性があります。" + Environment.NewLine + "設定で別なチャイム音を指定するか、正常な音源ファイルをセットしてください。";
                checkMessage.ShowDialog(this);
            }
        }

        /// <summary>
        /// Creates a new output device and reader for each chime and keeps them in the fields until
        /// sound_Stop disposes them, so PlaySound stops the previous pair first.
        /// </summary>
        public void sound_Play(string fileName)
        {
            outputDevice = new WaveOutEvent();
            audioFile = new AudioFileReader(fileName);
            outputDevice.Init(audioFile);
            outputDevice.Play();
        }

        /// <summary>
        /// Stops and disposes the current pair if there is one; any exception during this is
        /// swallowed.
        /// </summary>
        public void sound_Stop()
        {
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

        /// <summary>
        /// Stops the call button's flash and leaves the button AliceBlue.
        /// </summary>
        private void enter_blink_off()
        {
            blin = 0;
            timer1.Enabled = false;
            Button1001.BackColor = Color.AliceBlue;
        }

        /// <summary>
        /// Starts the flash; with blin 1 the first tick paints AliceBlue and the next one HotPink.
        /// </summary>
        private void enter_blink_on()
        {
            blin = 1;
            timer1.Enabled = true;
        }

        /// <summary>
        /// Flashes the call button until a call stops it.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            Button1001.BackColor = (blin == 0) ? Color.HotPink : Color.AliceBlue;
            blin = 1 - blin;
        }

        /// <summary>
        /// Blink driver: odd counts darken the changed numbers, even counts restore the colours;
        /// it stops on 0, so the last tick leaves the normal colours.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Worked: NumBlink 3 sets BLKcounter to 6. Ticks at 6, 4, 2 and 0 restore the colours
            // and ticks at 5, 3 and 1 darken, so the new numbers go dark three times over seven
            // ticks.
            if (BLKcounter % 2 != 0)
            {
                FlashPlace();
            }
            else
            {
                // Normal colours: yellow for slot 0, white for the list.
                d_ControlName[0].ForeColor = Color.Yellow;
                for (int i = 1; i <= 8; i++)
                {
                    d_ControlName[i].ForeColor = Color.White;
                }
            }
            if (BLKcounter == 0)
            {
                timer2.Enabled = false;
            }
            else
            {
                BLKcounter--;
            }
        }

        /// <summary>
        /// Darkens the numbers new since the last call: slot 0 if it changed, slots 1-8 whose value
        /// was nowhere in the previous list.
        /// </summary>
        private void FlashPlace()
        {
            // Slot 0 is compared only with its own previous text.
            if (d_Display_c[0] != d_BF_Display_c[0])
            {
                d_ControlName[0].ForeColor = Color.Black;
            }
            for (int i = 1; i <= 8; i++)
            {
                // A number that only moved to another slot stays white; blank slots match old
                // blanks and stay white too.
                d_ControlName[i].ForeColor = Color.Black;
                for (int j = 1; j <= 8; j++)
                {
                    if (d_Display_c[i] == d_BF_Display_c[j])
                    {
                        d_ControlName[i].ForeColor = Color.White;
                    }
                }
            }
        }

        /// <summary>
        /// One-shot: one capture per Start(), after the display has repainted.
        /// </summary>
        private void timer4_Tick(object sender, EventArgs e)
        {
            timer4.Stop();
            CaptureSelect();
        }

        private void koushinTIME()
        {
            // The time is shown only with phone check on and line 35 at 1; "更新時間" hides it.
            if (mot_Comb10 == 1 && mot_Comb28 == 1)
            {
                // e.g. " 14時05分に更新" at 14:05.
                update_time = " " + DateTime.Now.ToString("HH時mm分") + "に更新";
            }
            else
            {
                update_time = "更新時間";
            }
        }

        /// <summary>
        /// No capture with one screen; mot_Comb9 == 0 captures the second monitor, any other value
        /// the first.
        /// </summary>
        private void CaptureSelect()
        {
            if (iCount != 1)
            {
                if (mot_Comb9 == 0)
                {
                    Secondary_Num_Capture();
                }
                else
                {
                    Primary_Num_Capture();
                }
            }
        }

        /// <summary>
        /// Copies the second monitor into a bitmap the size of its bounds. The bitmap is saved as
        /// imgPS.jpg in the program folder for the operator's preview, and, with the phone copy on,
        /// also as 番号案内.jpg in up_path.
        /// </summary>
        private void Secondary_Num_Capture()
        {
            Screen myScreen = Screen.AllScreens[1];
            using (Bitmap screenImage = new Bitmap(myScreen.Bounds.Width, myScreen.Bounds.Height))
            {
                using (Graphics g = Graphics.FromImage(screenImage))
                {
                    // The source is the monitor's top-left in desktop coordinates; the destination
                    // is the bitmap's origin.
                    g.CopyFromScreen(new Point(myScreen.Bounds.X, myScreen.Bounds.Y), new Point(0, 0), screenImage.Size);
                    string appDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    string previewPath = Path.Combine(appDir, "imgPS.jpg");
                    string upperPath = Path.Combine(up_path, "番号案内.jpg");
                    screenImage.Save(previewPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                    // ImageLocation loads the preview from the file just written.
                    pictureBox1.ImageLocation = previewPath;
                    // A failed phone save is reported in a message box; the preview is already
                    // saved.
                    if (mot_Comb10 == 1)
                    {
                        try
                        {
                            screenImage.Save(upperPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                        }
                        catch (Exception)
                        {
                            Button1001.Focus();
                            CheckMessage ds = new CheckMessage();
                            ds.textBox1.Text = "スマホで確認用にキャプチャーした画像を保存できません。" + Environment.NewLine +
                                               "設定でOneDrive内のフォルダーを指定してください。" + Environment.NewLine +
                                               "または、スマホで確認の設定を「使用しない」にしてください。" + Environment.NewLine +
                                               "保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                            ds.ShowDialog(this);
                            ds.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects the pictures of the set named by picName and shows the first on the patient
        /// display; timer3 turns to the next one every playSEC ms. The sets 10, 20 and 30 are
        /// picName_1.jpg, picName_2.jpg ... beside the program, "imgFolder" is every .jpg in that
        /// folder by name, and "infopic00" has none, so the picture area stays empty.
        /// </summary>
        private void PicSet()
        {
            // Stops the slide timer before the list changes, so timer3_Tick does not index a list
            // being rebuilt.
            string appDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            timer3.Stop();
            picFiles.Clear();
            if (picName == "imgFolder")
            {
                string[] files = Directory.GetFiles(Path.Combine(appDir, "imgFolder"), "*.jpg");
                // Ordinal order compares character codes, so "b10.jpg" comes before "b2.jpg".
                Array.Sort(files, StringComparer.Ordinal);
                picFiles.AddRange(files);
            }
            else
            {
                // Stops at the first gap: with _1, _2 and _4 present, only two pictures are used.
                for (int i = 1; File.Exists(Path.Combine(appDir, picName + "_" + i + ".jpg")); i++)
                {
                    picFiles.Add(Path.Combine(appDir, picName + "_" + i + ".jpg"));
                }
            }
            // Every PicSet starts its set from the first picture.
            picNo = 0;
            PicShow();
            // With one picture or none the timer stays stopped, so a single picture stays up.
            if (picFiles.Count > 1)
            {
                timer3.Interval = playSEC;
                timer3.Start();
            }
        }

        private void timer3_Tick(object sender, EventArgs e)
        {
            // Wraps around: with three pictures, picNo goes 0, 1, 2, 0.
            picNo = (picNo + 1) % picFiles.Count;
            PicShow();
        }

        /// <summary>
        /// Puts a copy of picture picNo (none when the set is empty) into the display's picture
        /// area, so the file itself is not kept open.
        /// </summary>
        private void PicShow()
        {
            PictureBox area = (resolution == 0) ? formDSP.pictureBox1 : formDSP1280.pictureBox1;
            Image old = area.Image;
            // The box is emptied before the old image is disposed, so it never holds a disposed
            // image.
            area.Image = null;
            if (picFiles.Count > 0)
            {
                using (Image img = Image.FromFile(picFiles[picNo]))
                {
                    area.Image = new Bitmap(img);
                }
            }
            if (old != null)
            {
                old.Dispose();
            }
        }

        private void Primary_Num_Capture()
        {
            // Always captures the primary screen, whatever screen this form is on. Its Bounds can
            // start at a negative X or Y on multi-monitor layouts, so the copy origin is taken from
            // Bounds rather than assumed to be 0,0.
            Screen vScreen = Screen.PrimaryScreen;

            int vX = vScreen.Bounds.X;
            int vY = vScreen.Bounds.Y;
            int vWidth = vScreen.Bounds.Width;
            int vHeight = vScreen.Bounds.Height;

            using (Bitmap vBmp = new Bitmap(vWidth, vHeight))
            {

                using (Graphics vGraphics = Graphics.FromImage(vBmp))
                {

                    vGraphics.CopyFromScreen(new Point(vX, vY), new Point(0, 0), vBmp.Size);
                    string vExePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    string vPSPath = Path.Combine(vExePath, "imgPS.jpg");
                    string CapPath = Path.Combine(up_path, "番号案内.jpg");

                    // The same two saves as Secondary_Num_Capture: the preview in the program
                    // folder, and the phone copy in up_path when mot_Comb10 is 1.
                    vBmp.Save(vPSPath, ImageFormat.Jpeg);
                    pictureBox1.ImageLocation = vPSPath;

                    if (mot_Comb10 == 1)
                    {
                        try
                        {
                            vBmp.Save(CapPath, ImageFormat.Jpeg);
                        }
                        catch (Exception)
                        {
                            Button1001.Focus();
                            CheckMessage Dlg = new CheckMessage();
                            Dlg.textBox1.Text = "スマホで確認用にキャプチャーした画像を保存できません。" + Environment.NewLine +
                                                "設定でOneDrive内のフォルダーを指定してください。" + Environment.NewLine +
                                                "または、スマホで確認の設定を「使用しない」にしてください。" + Environment.NewLine +
                                                "保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                            Dlg.ShowDialog(this);
                            Dlg.Dispose();
                        }
                    }


                }
            }
        }

        //memo1
        private void button1015_Click(object sender, EventArgs e)
        {
            // Opens memo1 from mdata and mText; while memo1 is open, a press does nothing.
            if (fm1 == null || fm1.IsDisposed)
            {
                fm1 = new FormMemo1();
                fm1.Left = mdata[1];
                fm1.Top = mdata[2];
                fm1.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                fm1.Width = mdata[3];
                fm1.Height = mdata[4];
                fm1.textBox1.BackColor = Color.FromArgb(mdata[5], mdata[6], mdata[7]);
                fm1.textBox1.ForeColor = Color.FromArgb(mdata[8], mdata[9], mdata[10]);
                fm1.textBox1.Font = new Font(mText[2], fSize1);
                fm1.textBox1.Text = mText[3];
                fm1.Show();

                // A memo saved as closed opens blank, even if text is stored.
                if (mText[1] == "closed")
                {
                    fm1.textBox1.Text = "";
                }
                // After opening, the stored state becomes "closed" with defaults. If memo1 is
                // closed and reopened in this run, it comes back at 460, 0, sized 300 × 110, with
                // the default colours and an empty text box.
                mText[1] = "closed"; // memo1 opened or closed
                mdata[1] = 460;  //memo1 position.X
                mdata[2] = 0;    // memo1 position.Y
                mdata[3] = 300;  // memo1 width
                mdata[4] = 110;  // memo1 height
                mdata[5] = 255; // memo1 BackColor R
                mdata[6] = 255; // memo1 BackColor G
                mdata[7] = 128; // memo1 BackColor B
                mdata[8] = 0;   // memo1 ForeColor R
                mdata[9] = 0;   // memo1 ForeColor G
                mdata[10] = 0;    // memo1 ForeColor B
                fSize1 = 16; // memo1 font size
                mText[2] = "Yu Gothic UI"; //memo1 font name
            }
        }
        //memo2
        private void button1016_Click(object sender, EventArgs e)
        {
            // Same as button1015_Click for memo2, with mdata 11 to 20 and mText 4 to 6.
            if (fm2 == null || fm2.IsDisposed)
            {
                fm2 = new FormMemo2();
                fm2.Left = mdata[11];
                fm2.Top = mdata[12];
                fm2.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                fm2.Width = mdata[13];
                fm2.Height = mdata[14];
                fm2.textBox1.BackColor = Color.FromArgb(mdata[15], mdata[16], mdata[17]);
                fm2.textBox1.ForeColor = Color.FromArgb(mdata[18], mdata[19], mdata[20]);
                fm2.textBox1.Font = new Font(mText[5], fSize2);
                fm2.textBox1.Text = mText[6];
                fm2.Show();

                if (mText[4] == "closed")
                {
                    fm2.textBox1.Text = "";
                }
                // Defaults to write if memo2 is closed before the next save; they match the
                // closed-branch literals in dataSet_and_write.
                mText[4] = "closed"; // memo2 opened or closed
                mdata[11] = 800;  //memo2 position.X
                mdata[12] = 0;    // memo2 position.Y
                mdata[13] = 300;  // memo2 width
                mdata[14] = 110;  // memo2 height
                mdata[15] = 255; // memo2 BackColor R
                mdata[16] = 192; // memo2 BackColor G
                mdata[17] = 255; // memo2 BackColor B
                mdata[18] = 0;   // memo2 ForeColor R
                mdata[19] = 0;   // memo2 ForeColor G
                mdata[20] = 0;    // memo2 ForeColor B
                fSize2 = 16; // memo2 font size
                mText[5] = "Yu Gothic UI"; //memo2 font name
            }
        }

        private void dataSet_and_write()
        {
            // Limits come from the monitor this form is on: X from Bounds.X to Right − 100, and Y
            // from Bounds.Y to Bottom − 30.
            Screen scrScreen = Screen.FromControl(this);
            int vRight = scrScreen.Bounds.Right;
            int vBottom = scrScreen.Bounds.Bottom;
            int Xmax = vRight - 100;
            int Ymax = vBottom - 30;
            if (fm1 != null && !fm1.IsDisposed)
            {
                string StringX = fm1.Location.X.ToString();
                string StringY = fm1.Location.Y.ToString();
                string StringWidth = fm1.Width.ToString();
                string StringHeight = fm1.Height.ToString();


                if (int.Parse(StringX) < scrScreen.Bounds.X)
                {
                    // PadRight keeps the field five wide, and the int.Parse calls that follow
                    // accept the trailing spaces.
                    StringX = scrScreen.Bounds.X.ToString().PadRight(5, ' ');
                }

                if (int.Parse(StringX) > Xmax)
                {
                    StringX = Xmax.ToString().PadRight(5, ' ');
                }

                if (int.Parse(StringY) < scrScreen.Bounds.Y)
                {
                    StringY = scrScreen.Bounds.Y.ToString().PadRight(5, ' ');
                }

                if (int.Parse(StringY) > Ymax)
                {
                    StringY = Ymax.ToString().PadRight(5, ' ');
                }

                // The size is then cut to what fits right of and below the clamped point. Worked
                // on a 1366-wide screen starting at X 0: a memo at X 1300 and 300 wide gets X 1266
                // and width 100.
                int widthLeft = vRight - int.Parse(StringX);
                int heightLeft = vBottom - int.Parse(StringY);
                if (widthLeft < int.Parse(StringWidth))
                {
                    StringWidth = widthLeft.ToString().PadRight(5, ' ');
                }

                if (heightLeft < int.Parse(StringHeight))
                {
                    StringHeight = heightLeft.ToString().PadRight(5, ' ');
                }

                Color bColor = fm1.textBox1.BackColor;
                byte bR = bColor.R;
                byte bG = bColor.G;
                byte bB = bColor.B;
                string StringBghR = bR.ToString();
                string StringBghG = bG.ToString();
                string StringBghB = bB.ToString();

                Color fColor = fm1.textBox1.ForeColor;
                byte fR = fColor.R;
                byte fG = fColor.G;
                byte fB = fColor.B;
                string StringFghR = fR.ToString();
                string StringFghG = fG.ToString();
                string StringFghB = fB.ToString();

                float fontSize = fm1.textBox1.Font.Size;
                // Two decimals, e.g. "16.00", padded below to the six characters Memo_set reads.
                string StringFontSize = fontSize.ToString("F2");
                string StringFontName = fm1.textBox1.Font.Name;
                string StringText = fm1.textBox1.Text;
                // Line breaks become "$|" so the text stays on one line of the file; Memo_set
                // reverses this.
                StringText = StringText.Replace("\r\n", "$|").Replace("\n", "$|");

                main_line[28] = "Memo1_Conf:" + "opened" + "*" +
                    "PosX:" + StringX.PadRight(5, ' ') + "*" +
                    "PosY:" + StringY.PadRight(5, ' ') + "*" +
                    "Widt:" + StringWidth.PadRight(5, ' ') + "*" +
                    "Heig:" + StringHeight.PadRight(5, ' ') + "*" +
                    "tBcR:" + StringBghR.PadRight(3, ' ') + "*" +
                    "tBcG:" + StringBghG.PadRight(3, ' ') + "*" +
                    "tBcB:" + StringBghB.PadRight(3, ' ') + "*" +
                    "tFcR:" + StringFghR.PadRight(3, ' ') + "*" +
                    "tFcG:" + StringFghG.PadRight(3, ' ') + "*" +
                    "tFcB:" + StringFghB.PadRight(3, ' ') + "*" +
                    "Size:" + StringFontSize.PadRight(6, ' ') + "*" +
                    "Name:" + StringFontName;
                main_line[29] = "Memo1_Text:" + StringText; //opened の次の行（29行目）に、テキストを登録する。

                fm1.Close();
                fm1.Dispose();
            }
            else
            {
                // Closed: fixed defaults in the same layout, and any text is dropped.
                main_line[28] = "Memo1_Conf:" + "closed" + "*" +
                    "PosX:" + "460  " + "*" +
                    "PosY:" + "0    " + "*" +
                    "Widt:" + "300  " + "*" +
                    "Heig:" + "110  " + "*" +
                    "tBcR:" + "255" + "*" +
                    "tBcG:" + "255" + "*" +
                    "tBcB:" + "128" + "*" +
                    "tFcR:" + "0  " + "*" +
                    "tFcG:" + "0  " + "*" +
                    "tFcB:" + "0  " + "*" +
                    "Size:" + "16.00 " + "*" +
                    "Name:" + "Yu Gothic UI";
                main_line[29] = "Memo1_Text:";
            }

            if (fm2 != null && !fm2.IsDisposed)
            {
                string StringX = fm2.Location.X.ToString();
                string StringY = fm2.Location.Y.ToString();
                string StringWidth = fm2.Width.ToString();
                string StringHeight = fm2.Height.ToString();
                if (int.Parse(StringX) < scrScreen.Bounds.X)
                {
                    StringX = scrScreen.Bounds.X.ToString().PadRight(5, ' ');
                }

                if (int.Parse(StringX) > Xmax)
                {
                    StringX = Xmax.ToString().PadRight(5, ' ');
                }

                if (int.Parse(StringY) < scrScreen.Bounds.Y)
                {
                    StringY = scrScreen.Bounds.Y.ToString().PadRight(5, ' ');
                }

                if (int.Parse(StringY) > Ymax)
                {
                    StringY = Ymax.ToString().PadRight(5, ' ');
                }

                int widthLeft = vRight - int.Parse(StringX);
                int heightLeft = vBottom - int.Parse(StringY);
                if (widthLeft < int.Parse(StringWidth))
                {
                    StringWidth = widthLeft.ToString().PadRight(5, ' ');
                }

                if (heightLeft < int.Parse(StringHeight))
                {
                    StringHeight = heightLeft.ToString().PadRight(5, ' ');
                }

                Color bColor = fm2.textBox1.BackColor;
                byte bR = bColor.R;
                byte bG = bColor.G;
                byte bB = bColor.B;
                string StringBghR = bR.ToString();
                string StringBghG = bG.ToString();
                string StringBghB = bB.ToString();

                Color fColor = fm2.textBox1.ForeColor;
                byte fR = fColor.R;
                byte fG = fColor.G;
                byte fB = fColor.B;
                string StringFghR = fR.ToString();
                string StringFghG = fG.ToString();
                string StringFghB = fB.ToString();

                float fontSize = fm2.textBox1.Font.Size;
                string StringFontSize = fontSize.ToString("F2");
                string StringFontName = fm2.textBox1.Font.Name;
                string StringText = fm2.textBox1.Text;
                StringText = StringText.Replace("\r\n", "$|").Replace("\n", "$|");

                main_line[30] = "Memo2_Conf:" + "opened" + "*" +
                    "PosX:" + StringX.PadRight(5, ' ') + "*" +
                    "PosY:" + StringY.PadRight(5, ' ') + "*" +
                    "Widt:" + StringWidth.PadRight(5, ' ') + "*" +
                    "Heig:" + StringHeight.PadRight(5, ' ') + "*" +
                    "tBcR:" + StringBghR.PadRight(3, ' ') + "*" +
                    "tBcG:" + StringBghG.PadRight(3, ' ') + "*" +
                    "tBcB:" + StringBghB.PadRight(3, ' ') + "*" +
                    "tFcR:" + StringFghR.PadRight(3, ' ') + "*" +
                    "tFcG:" + StringFghG.PadRight(3, ' ') + "*" +
                    "tFcB:" + StringFghB.PadRight(3, ' ') + "*" +
                    "Size:" + StringFontSize.PadRight(6, ' ') + "*" +
                    "Name:" + StringFontName;
                main_line[31] = "Memo2_Text:" + StringText; //opened の次の行（３１行目）にテキストを登録する。

                fm2.Close();
                fm2.Dispose();
            }
            else
            {
                main_line[30] = "Memo2_Conf:" + "closed" + "*" +
                    "PosX:" + "800  " + "*" +
                    "PosY:" + "0    " + "*" +
                    "Widt:" + "300  " + "*" +
                    "Heig:" + "110  " + "*" +
                    "tBcR:" + "255" + "*" +
                    "tBcG:" + "192" + "*" +
                    "tBcB:" + "255" + "*" +
                    "tFcR:" + "0  " + "*" +
                    "tFcG:" + "0  " + "*" +
                    "tFcB:" + "0  " + "*" +
                    "Size:" + "16.00 " + "*" +
                    "Name:" + "Yu Gothic UI";
                main_line[31] = "Memo2_Text:";
            }

            string vExePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string vconfigpath = Path.Combine(vExePath, "configPLUS260S.ini");
            // Exactly 38 lines are written; every setting other than the memo lines is written
            // back as it was last read.
            string[] vArray = new string[] {
                main_line[1], main_line[2], main_line[3], main_line[4], main_line[5],  main_line[6], main_line[7], main_line[8], main_line[9], main_line[10],
                main_line[11], main_line[12], main_line[13], main_line[14], main_line[15],  main_line[16], main_line[17], main_line[18], main_line[19], main_line[20],
                main_line[21], main_line[22], main_line[23], main_line[24], main_line[25],  main_line[26], main_line[27], main_line[28], main_line[29], main_line[30],
                main_line[31], main_line[32], main_line[33], main_line[34], main_line[35],  main_line[36], main_line[37], main_line[38] };
            // The default StreamReader in main_textRead reads this UTF-8 back, Japanese text
            // included.
            System.IO.File.WriteAllLines(vconfigpath, vArray, System.Text.Encoding.UTF8);

        }

        private void yomiageTEXT()
        {
            //＆A番＆B番＆C番＆D番＆E番＆F番＆G番＆H番
            string val00 = d_Display_c[0] + "番";

            string str01 = bouYoTXT1;
            string str02 = str01.Replace("&A", val00);
            // A blank slot 0 drops the first template and leaves a single space.
            if (d_Display_c[0] == "")
            {
                str02 = " ";
            }

            string val01;
            string val02 = "";

            for (int i = 1; i <= 8; i++)
            {
                if (d_Display_c[i] != "")
                {
                    val01 = d_Display_c[i] + "番、";
                    val02 = val02 + val01;
                }
            }

            // With no list numbers the second template is dropped too, leaving a space.
            if (val02 == "")
            {
                val01 = " ";
            }
            else
            {
                val01 = bouYoTXT2;
                val01 = val01.Replace("&A", val02);
            }

            yomi01 = str02 + val01;
            if (yomi01 == "")
            {
                yomi01 = " ";
            }
            // yomi02 differs from yomi01 only by one trailing space.
            yomi02 = yomi01 + " ";
        }

        /// <summary>
        /// Whatever is set, replaces it with the phone-copy status: 無効 for mot_Comb10 0 and 有効 for
        /// any other value.
        /// </summary>
        private void label12_TextChanged(object sender, EventArgs e)
        {
            if (mot_Comb10 == 0)
            {
                label12.Text = "スマホで確認： 無効";
            }
            else
            {
                label12.Text = "スマホで確認： 有効";
            }
        }

        /// <summary>
        /// The two copy buttons swap z-order on each press, so presses alternate between yomi01 and
        /// yomi02 and the clipboard text changes even when the numbers do not.
        /// </summary>
        private void button1017_Click(object sender, EventArgs e)
        {
            yomiageTEXT();
            Clipboard.SetText(yomi01);
            button1018.BringToFront();
        }

        private void button1018_Click(object sender, EventArgs e)
        {
            yomiageTEXT();
            Clipboard.SetText(yomi02);
            button1017.BringToFront();
        }

        // button1001  「一連クリア」
        private void Button1001_Click(object sender, EventArgs e)
        {
            // The call: confirms picks, recomputes and pushes the display, then announces only
            // when something changed.
            int confirmedSum = 0;
            int pickedSum = 0;
            // Both sums are over button indexes 1 to 1000, so bTN needs at least 1001 entries. A
            // pressed index in state 1 adds to confirmedSum, one in state 2 adds to pickedSum.
            for (int i = 1; i <= 1000; i++)
            {
                if (bTN[i] == 1)
                {
                    confirmedSum = confirmedSum + i;
                }
                else if (bTN[i] == 2)
                {
                    pickedSum = pickedSum + i;
                }

            }

            // No change in the confirmed sum and nothing picked gives diff 0: no chime, blink or
            // capture. Worked: confirmed 1, 2 and 3 sum to 6; if G_Plus_S is 6 and nothing is
            // picked, the call is silent, while picking 4 makes pickedSum 4 and the call
            // announces.
            if (confirmedSum == G_Plus_S && pickedSum == 0)
            {
                diff = 0;
            }

            // decision_btn_Flag turns all picks into confirmed numbers next, so this sum is the
            // confirmed sum the next call compares with.
            G_Plus_S = confirmedSum + pickedSum;

            // Picks must be confirmed before d_set_max and d_set_wait scan the states, and
            // koushinTIME must set the time before d_set_wait pushes it.
            decision_btn_Flag();
            enter_blink_off();

            koushinTIME();

            d_set_max();
            d_set_wait();

            if (diff == 1)
            {
                // Capture, chime and blink happen only for diff 1; the display was updated above
                // in every case.
                timer4.Start();
                PlaySound();
                timer2.Enabled = true;
                // Two ticks per flash, one dark and one normal; timer2_Tick adds a final restoring
                // tick at 0.
                BLKcounter = NumBlink * 2;
            }
            operat_moji();





            // diff stays 0 until a button press or Batch_finished sets it again.
            diff = 0;
        }

        //待ち時間更新
        private void button1003_Click(object sender, EventArgs e)
        {
            // Asks for the waiting-time text and shows it on button1003 and on the chosen
            // display's textBox9. When the text is still "待ち時間", button1003 is sent behind;
            // otherwise button1023 is.
            WaitingTimeBoard dB = new WaitingTimeBoard();
            dB.strParam = this.button1003.Text;
            dB.ShowDialog(this);
            this.button1003.Text = dB.strParam;
            if (resolution == 0)
            {
                this.formDSP.textBox9.Text = dB.strParam;
            }
            else
            {
                this.formDSP1280.textBox9.Text = dB.strParam;
            }
            dB.Dispose();
            if (button1003.Text == "待ち時間")
            {
                button1003.SendToBack();
            }
            else
            {
                button1023.SendToBack();
            }

            // Captures again so the phone copy shows the new waiting time.
            timer4.Start();

        }

        private void button1023_Click(object sender, EventArgs e)
        {
            // Same dialog opened from button1023, also starting from button1003's text.
            WaitingTimeBoard dB = new WaitingTimeBoard();
            dB.strParam = this.button1003.Text;
            dB.ShowDialog(this);
            this.button1003.Text = dB.strParam;
            button1023.SendToBack();
            if (resolution == 0)
            {
                this.formDSP.textBox9.Text = dB.strParam;
            }
            else
            {
                this.formDSP1280.textBox9.Text = dB.strParam;
            }
            dB.Dispose();
            if (button1003.Text == "待ち時間")
            {
                button1003.SendToBack();
            }
            else
            {
                button1023.SendToBack();
            }

            timer4.Start();

        }

        //音だけ を再生する
        private void button1004_Click(object sender, EventArgs e)
        {
            // Plays the chime alone, without confirming anything or updating the display.
            PlaySound();
        }

        //初期設定
        private void button1005_Click(object sender, EventArgs e)
        {
            // Shows ConfigBoard, re-reads the settings file and applies what can change while
            // running. Settings that need a restart are detected by comparing resultExit with
            // reStart_value.
            ConfigBoard bD = new ConfigBoard();
            bD.ShowDialog(this);
            bD.Dispose();

            //config を設定後に、連動表示で反映する。情報掲示機のみの機能はリロードする。

            main_textRead();
            main_readdataSet();
            // Compared with the load value, not with the previous settings run: once the count
            // differs from the load value, every later settings run resets the board again.
            if (mot_Comb3 != befor_mot3)
            {
                Batch_finished();
            }
            // Worked: mot_Comb7 0 gives 4000 ms and 4 gives 20000 ms.
            playSEC = ((mot_Comb7 * 4) + 4) * 1000;
            picSEC = (playSEC / 1000).ToString() + " 秒/枚";  //これがデジタルサイネージに送出する。
            picName = picName.Replace(".jpg", "");
            // This call restarts the current set; the set chosen by mot_Comb8 is loaded by the
            // second call below.
            PicSet();

            switch (mot_Comb8)
            {
                case 0:
                    picName = "infopic00"; break;
                case 1:
                    picName = "infopic10"; break;
                case 2:
                    picName = "infopic20"; break;
                case 3:
                    picName = "infopic30"; break;
                case 4:
                    picName = "imgFolder"; break;

            }

            PicSet();
            formDSP.textBox81.Text = Form_Color;
            formDSP1280.textBox81.Text = Form_Color;
            resultExit = main_subline[1].Substring(0, 2) + "+" + main_subline[15].Substring(0, 1) + "+" + main_subline[16].Substring(0, 1) + "+" +
                 main_subline[17].Substring(0, 3) + "+" + main_subline[18].Substring(0, 3) + "+" + main_subline[19].Substring(0, 1) + "+" +
                 main_subline[21].Substring(0, 1) + "+" + main_subline[34].Substring(0, 1);

            resolution = origi_reso;

            if (iCount == 1)
            {
                mot_Comb10 = 0;
            }

            // imgFolder is shown as "imgFolder内画像"; other set names are shown as they are.
            DSPpicName = picName;
            if (DSPpicName == "infopic00.jpg" || DSPpicName == "なし.jpg")
            {
                DSPpicName = "なし";
            }
            if (DSPpicName == "imgFolder" || DSPpicName == "フォルダ内画像")
            {
                DSPpicName = "imgFolder内画像";
            }
            DSPpicSEC = picSEC;

            // A new capture delay takes effect from this Start.
            timer4.Interval = ss_timing; // ConfigBoard で変更
            koushinTIME();
            subDSP_moji();
            operat_moji();
            timer4.Start();
            yomiageTEXT();

            Mask_the_picture();
            label12.Text = mot_Comb10.ToString();
            label13.Text = "点滅回数： " + NumBlink.ToString();
            // A change in any restart field offers to exit now. OK saves the memos and exits, as
            // the exit button does; Cancel keeps running.
            if (resultExit != reStart_value)
            {
                ConfirmExit d = new ConfirmExit();
                d.button3.BackColor = Color.LightCoral;
                d.textBox1.BackColor = Color.MistyRose;
                d.textBox1.TextAlign = HorizontalAlignment.Left;
                d.textBox1.Text = "今すぐソフトを終了しますか？　（反映にソフトの終了が必要な項目が含まれています）　　";
                d.ShowDialog(this);

                switch (d.DialogResult)
                {
                    case DialogResult.OK:
                        d.Dispose();
                        main_textRead();
                        dataSet_and_write();
                        Exit_process();
                        break;
                    case DialogResult.Cancel:
                        d.Dispose();
                        break;
                }
                Button1001.Focus();
            }


        }
        //一括クリア
        private void button1019_Click(object sender, EventArgs e)
        {

            // After confirmation, sets every number back to waiting and runs a silent call. diff
            // is forced to 0 after Batch_finished, so Button1001_Click updates the states and the
            // display without chime, blink or capture; timer4 then captures once.
            ConfirmExit d = new ConfirmExit();
            d.button3.BackColor = Color.DarkSeaGreen;
            d.textBox1.BackColor = Color.PaleGoldenrod;
            d.textBox1.TextAlign = HorizontalAlignment.Left;
            d.textBox1.Text = "一括クリアし結果は患者用モニターに反映します。よろしいですか？";
            d.ShowDialog(this);

            switch (d.DialogResult)
            {
                case DialogResult.OK:
                    d.Dispose();
                    // mot_Comb3 0 makes Batch_finished mark nothing finished; the settings file
                    // itself is not changed here.
                    mot_Comb3 = 0;
                    Batch_finished();
                    diff = 0;
                    // With every state 0, d_set_max finds Break_num 0 and d_set_wait finds
                    // nothing, so all slots go blank and G_Plus_S becomes 0.
                    Button1001.PerformClick(); //enter表示を消す。確定する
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
                    operat_moji();
                    timer4.Start();
                    yomiageTEXT();

                    break;
                case DialogResult.Cancel:
                    d.Dispose(); break;

            }
        }
        //終了
        private void button1006_Click(object sender, EventArgs e)
        {
            // Asks before exiting; Cancel only closes the dialog.
            ConfirmExit d = new ConfirmExit();
            d.button3.BackColor = Color.CadetBlue;
            d.textBox1.BackColor = Color.LightBlue;
            d.textBox1.TextAlign = HorizontalAlignment.Center;
            d.textBox1.Text = "終了しますか？";
            d.ShowDialog(this);

            switch (d.DialogResult)
            {
                case DialogResult.OK:
                    d.Dispose();
                    main_textRead();
                    dataSet_and_write();
                    Exit_process();
                    break;
                case DialogResult.Cancel:
                    d.Dispose();
                    break;
            }

        }


        /// <summary>
        /// With the phone copy on and more than one monitor, overwrites 番号案内.jpg in up_path with
        /// direction_board.jpg from the program folder.
        /// </summary>
        private void Exit_process()
        {
            if (mot_Comb10 == 1)
            {
                if (iCount != 1)
                {
                    string vExePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    string SourcePath = Path.Combine(vExePath, "direction_board.jpg");
                    string DestnPath = Path.Combine(up_path, "番号案内.jpg");
                    try
                    {
                        System.IO.File.Copy(SourcePath, DestnPath, true);
                    }
                    catch (Exception)
                    {
                        Button1001.Focus();
                        CheckMessage Dlg = new CheckMessage();
                        Dlg.textBox1.Text = "スマホで確認用の画像（番号案内.jpg）を保存できません。" + Environment.NewLine +
                                            "設定でOneDrive内のフォルダーを指定しているか確認し、direction_board.jpgがKenKenTyuPLUS260M.exeと同じ場所にあるかも確認してください。" + Environment.NewLine +
                                            "また保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                        Dlg.ShowDialog(this);
                    }
                }
            }

            // Reached whether or not the copy succeeded, so a failed copy is reported and the form
            // still closes.
            Close();
        }

        /// <summary>
        /// Disposes the designer's components container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
