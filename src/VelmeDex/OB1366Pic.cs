using KenKenTyu200M102B;
using KenKenTyuPLUS260E4;
using KenKenTyuPLUS260G;
using KenKenTyuPLUS260G11;
using NAudio.Wave;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace VelmeDex
{
    public partial class OB1366Pic : Form
    {
        /// <summary>
        /// Index 1-1000 is the queue's number. 0 means waiting, 1 means finished and confirmed,
        /// and 2 means picked but not yet confirmed.
        /// </summary>
        private int[] bTN = new int[1001];
        /// <summary>
        /// Slots 1-10 hold the first memo window's left, top, width, height, background RGB and
        /// text RGB; slots 11-20 hold the same for the second memo. Slot 0 is unused.
        /// </summary>
        private int[] mdata = new int[21];
        /// <summary>
        /// Slots 1 and 4 hold each memo's "opened"/"closed" state, slots 2 and 5 the font names,
        /// and slots 3 and 6 the memo texts; slot 0 is unused.
        /// </summary>
        private string[] mText = new string[7];
        /// <summary>
        /// Slot 0 is the highest confirmed number as display text and slots 1-8 are waiting numbers
        /// in ascending order; an empty string blanks the box. Slot 9 is never written.
        /// </summary>
        private string[] d_Display_c = new string[10];
        /// <summary>
        /// Snapshot of d_Display_c taken just before each recompute, so FlashPlace can tell which
        /// shown values are new.
        /// </summary>
        private string[] d_BF_Display_c = new string[10];
        /// <summary>
        /// The display text boxes matching d_Display_c slots 0-8, taken from whichever display form
        /// resolution selects.
        /// </summary>
        private Control[] d_ControlName = new Control[10];
        private string[] ST_number = new string[5];
        /// <summary>
        /// Slot N holds line N of the settings file, so the file may have at most 39 lines.
        /// main_subline holds each line from character 11 on, past its fixed-width label such as
        /// "Memo1_Conf:".
        /// </summary>
        private string[] main_line = new string[40];
        private string[] main_subline = new string[40];

        /// <summary>
        /// Read once when the form is constructed, so monitors added or removed later are not seen.
        /// </summary>
        int iCount = Screen.AllScreens.Length;

        DSPboardPic formDSP = new DSPboardPic();
        DSPboardPic formDSP1280 = new DSPboardPic();
        /// <summary>
        /// Memo windows are created on demand by button1015 and button1016; null or disposed means
        /// not open.
        /// </summary>
        public FormMemo1 fm1 = null;
        public FormMemo2 fm2 = null;
        /// <summary>
        /// NAudio playback pair; each chime replaces them, so sound_Stop must dispose the previous
        /// pair first.
        /// </summary>
        private WaveOutEvent outputDevice;
        private AudioFileReader audioFile;

        /// <summary>
        /// diff is 2 only from set_initial until the first Batch_finished, 1 when a change awaits
        /// the next call, and 0 after a call. BLKcounter counts the remaining flash half-steps,
        /// G_Plus_S holds the index sum seen at the last call, and comb1 holds the thousands digit.
        /// </summary>
        private int diff, blin, BLKcounter, NumBlink, Mask, G_Plus_S, MAX_num, overNUM, comb1;
        private int mot_Comb3, mot_Comb7, mot_Comb8, mot_Comb9, mot_Comb10, mot_Comb28;
        /// <summary>
        /// origi_reso and befor_mot3 keep load-time copies so later settings reads can be compared
        /// or undone; ss_timing is timer4's capture delay in ms.
        /// </summary>
        private int resolution, origi_reso, befor_mot3, ss_timing;
        /// <summary>
        /// reStart_value and resultExit are built from the same eight settings fields; a difference
        /// after a settings change means a restart is needed.
        /// </summary>
        private string reStart_value, resultExit, Form_Color, bouYoTXT1, bouYoTXT2, yomi01, yomi02;
        private string sound_source, up_path, update_time, add_credit;
        private float fSize1, fSize2;

        /// <summary>
        /// Slide show: picName names the picture set, playSEC is the time per picture in ms,
        /// picFiles holds the set's pictures and picNo the one on the display. DSPpicName and
        /// DSPpicSEC are what the console shows of it.
        /// </summary>
        private int playSEC, picNo;
        /// <summary>
        /// picSEC is the seconds-per-picture label text derived from playSEC.
        /// </summary>
        private string picSEC, picName = "infopic00", DSPpicName, DSPpicSEC;
        private List<string> picFiles = new List<string>();

        public OB1366Pic()
        {
            InitializeComponent();
        }

        private void OB1366Pic_Load(object sender, EventArgs e)
        {
            // Must run first: main_readdataSet, set_initial and Memo_set all index main_subline,
            // which stays null until the file is read.
            main_textRead();
            main_readdataSet();
            // Copies resolution into origi_reso and builds reStart_value, so it must follow
            // main_readdataSet.
            set_initial();
            // With one screen the display keeps its default position. mot_Comb9 == 0 puts it on
            // the second monitor, any other value on the first.
            if (iCount != 1)
            {
                // Each display form is placed at the chosen screen's top-left corner with manual
                // positioning, so the form opens there rather than where Windows would put it.
                Screen scr = (mot_Comb9 == 0) ? Screen.AllScreens[1] : Screen.AllScreens[0];
                formDSP.StartPosition = FormStartPosition.Manual;
                formDSP.Location = scr.Bounds.Location;
                formDSP1280.StartPosition = FormStartPosition.Manual;
                formDSP1280.Location = scr.Bounds.Location;
            }
            // Needs resolution known and must run before timer2 ever ticks, since FlashPlace and
            // timer2_Tick write through d_ControlName.
            d_ControlNameSet();
            // set_initial blanked slots 0-8, so this clears the number boxes and shows the chosen
            // display form.
            subDSP_suji();
            subDSP_moji();
            formDSP.textBox81.Text = Form_Color;
            formDSP1280.textBox81.Text = Form_Color;
            textBox15.Visible = false;
            // Sets blin to 0 and stops timer1 so the call button starts AliceBlue; Batch_finished
            // may restart the blink at once.
            enter_blink_off();
            // Marks 1..mot_Comb3 as confirmed and the rest as waiting. Because diff is still 2
            // here, a count of 0 leaves the call button still.
            Batch_finished();
            // The slide show starts from the settings the same way button1005_Click restarts it.
            playSEC = (mot_Comb7 * 4 + 4) * 1000;
            // For example, mot_Comb7 = 1 gives (1*4+4)*1000 = 8000 ms and the label "8 秒/枚"; a
            // digit from 0 to 9 gives 4 to 40 seconds.
            picSEC = playSEC / 1000 + " 秒/枚";
            // A value outside 0-4 leaves picName at its field default "infopic00".
            switch (mot_Comb8)
            {
                case 0: picName = "infopic00"; break;
                case 1: picName = "infopic10"; break;
                case 2: picName = "infopic20"; break;
                case 3: picName = "infopic30"; break;
                case 4: picName = "imgFolder"; break;
            }
            // playSEC must already be set, because PicSet gives it to timer3 as the interval.
            PicSet();
            DSPpicName = (picName == "imgFolder") ? "imgFolder内画像" : picName;
            DSPpicSEC = picSEC;
            // At this point d_Display_c is all empty and overNUM is 0, so the console buttons are
            // blank and textBox15 stays hidden.
            operat_moji();
            if (ST_number[3] == "9")
            {
                // Hiding the button leaves index 1000 unpickable, so with prefix 9 the highest
                // possible display text is 9999 (9*1000 + 999).
                TabControl1.TabPages[9].Controls["button1000"].Visible = false;
            }
            // With one screen the phone check is forced off.
            if (iCount == 1)
            {
                mot_Comb10 = 0;
            }
            // Only the form chosen by resolution is shown; the other stays hidden for the session.
            if (resolution == 0)
            {
                formDSP.Show();
            }
            else
            {
                formDSP1280.Show();
            }
            // Checked only when upload is on. A missing folder gives a dialog, and the folder is
            // then replaced by the program folder.
            if (!Directory.Exists(up_path) && mot_Comb10 == 1)
            {
                // Focus goes to the call button before the modal dialog, so it is the active
                // control afterward.
                this.ActiveControl = Button1001;
                CheckMessage checkMessage = new CheckMessage();
                checkMessage.textBox1.Text = "スマホで確認用の画像保存フォルダが存在しません。" + Environment.NewLine + "設定でOneDrive内のフォルダーを指定してください。" + Environment.NewLine + "または、スマホで確認の設定を「使用しない」にしてください。" + Environment.NewLine + "保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                checkMessage.ShowDialog(this);
                // Without the folder the capture is still saved in the program folder.
                up_path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            }
            // Makes checkBox1 and pictureBox5's z-order follow the Mask setting.
            Mask_the_picture();
            // The first capture happens ss_timing ms later, after the display forms have painted.
            timer4.Start();
            // Runs last because it may reopen memo windows through PerformClick, which opens them
            // at the settings' stored positions.
            Memo_set();
        }

        private void set_initial()
        {
            // This placeholder means "no time shown"; koushinTIME replaces it only when both time
            // settings are on.
            update_time = "更新時間";
            origi_reso = resolution;
            // diff 2 marks startup, so Batch_finished can leave the call button still when nothing
            // starts finished.
            diff = 2;
            G_Plus_S = 0;
            timer4.Interval = ss_timing;
            befor_mot3 = mot_Comb3;
            label12.Text = mot_Comb10.ToString();
            label13.Text = "点滅回数： " + NumBlink;
            reStart_value = main_subline[1].Substring(0, 2) + "+" + main_subline[15].Substring(0, 1) +
                            "+" + main_subline[16].Substring(0, 1) + "+" + main_subline[17].Substring(0, 3) +
                            "+" + main_subline[18].Substring(0, 3) + "+" + main_subline[19].Substring(0, 1) +
                            "+" + main_subline[21].Substring(0, 1) + "+" + main_subline[34].Substring(0, 1);
            // Slots 0-8 become empty strings so the first subDSP_suji writes blanks instead of
            // nulls.
            for (int i = 0; i <= 8; i++)
            {
                d_Display_c[i] = "";
            }
        }

        private void Mask_the_picture()
        {
            // Mask 0 puts pictureBox5 behind the other controls and any other value puts it in
            // front; checkBox1 is set to match, and its handler applies the same z-order.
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

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // A manual toggle changes only the z-order for this session; the Mask setting is not
            // changed.
            if (checkBox1.Checked)
            {
                pictureBox5.BringToFront();
            }
            else
            {
                pictureBox5.SendToBack();
            }
        }

        private void d_ControlNameSet()
        {
            // Must select the same form that subDSP_suji and PicShow write to, or the flash would
            // colour the hidden form's boxes.
            DSPboardPic dsp = (resolution == 0) ? formDSP : formDSP1280;
            d_ControlName[0] = dsp.Controls["textBox0"];
            for (int i = 1; i <= 8; i++)
            {
                // i = 1..8 gives the names textBox11..textBox18. Controls[name] searches only
                // direct children and returns null if no such control exists.
                d_ControlName[i] = dsp.Controls["textBox1" + i];
            }
        }

        private void main_textRead()
        {
            // Reads configPLUS260S.ini from the program folder; the StreamReader detects UTF-8 by
            // default, which matches the UTF-8 that dataSet_and_write writes.
            string appStartupPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string readfile = Path.Combine(appStartupPath, "configPLUS260S.ini");
            int idx = 1;
            using (StreamReader sr = new StreamReader(readfile))
            {
                // Line N of the file lands in slot N; slot 0 stays null.
                while ((main_line[idx] = sr.ReadLine()) != null)
                {
                    // Drops the 11-character label; a line shorter than 11 characters throws. On
                    // re-reads, every slot up to the file's length is overwritten.
                    main_subline[idx] = main_line[idx].Substring(11);
                    idx += 1;
                }
            }
        }

        private void main_readdataSet()
        {
            string appStartupPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            // The thousands digit is kept as text; d_set_max parses it on each call.
            ST_number[3] = main_subline[15].Substring(0, 1);
            // Three characters such as "037" parse to 37, the count of numbers marked finished at
            // start.
            mot_Comb3 = Int32.Parse(main_subline[17].Substring(0, 3));
            mot_Comb7 = Int32.Parse(main_subline[5].Substring(0, 1));
            mot_Comb8 = Int32.Parse(main_subline[6].Substring(0, 1));
            mot_Comb9 = Int32.Parse(main_subline[21].Substring(0, 1));
            mot_Comb10 = Int32.Parse(main_subline[24].Substring(0, 1));
            mot_Comb28 = Int32.Parse(main_subline[35].Substring(0, 1));
            resolution = Int32.Parse(main_subline[19].Substring(0, 1));
            // Substring(0) takes the whole rest of the line, so the credit text keeps any trailing
            // spaces.
            add_credit = main_subline[37].Substring(0);
            NumBlink = Int32.Parse(main_subline[14].Substring(0, 1));
            Mask = int.Parse(main_subline[27].Substring(0, 1));
            // Four characters in milliseconds; Int32.Parse accepts trailing spaces by default, so
            // "500 " gives 500.
            ss_timing = int.Parse(main_subline[36].Substring(0, 4));
            Form_Color = main_subline[7].Substring(0, 1);
            bouYoTXT1 = main_subline[32].Substring(0);
            bouYoTXT2 = main_subline[33].Substring(0);
            // Exactly 11 characters, matched against the padded names in PlaySound.
            sound_source = main_subline[4].Substring(0, 11);
            up_path = main_subline[25].Substring(0);
            // The root of drive C means "not set"; the program folder is used.
            if (up_path == @"c:\" || up_path == @"C:\")
            {
                up_path = appStartupPath;
            }
        }

        /// <summary>
        /// Parses the fixed layout that dataSet_and_write writes. "opened*PosX:" is 12 characters
        /// and each "*Tag:" is 6, so the values start at 12, 23, 34 and 45 (5 wide), then 56
        /// through 101 (3 wide), with Size at 110 (6 wide) and Name at 122.
        /// </summary>
        private void Memo_set()
        {
            // Padded values such as "460  " parse because trailing whitespace is allowed.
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
            fSize1 = Single.Parse(main_subline[28].Substring(110, 6));
            // The first six characters are the state word, "opened" or "closed".
            mText[1] = main_subline[28].Substring(0, 6);
            mText[2] = main_subline[28].Substring(122);
            // "$|" stands for a line break in the stored text, the reverse of the encoding in
            // dataSet_and_write.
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
            // Any toggle starts the call-button blink and sets diff to 1, so the next call
            // flashes, chimes and captures.
            enter_blink_on();
            diff = 1;
        }

        /// <summary>
        /// Commits picks: Gold buttons become Cyan and every state-2 index becomes 1. This runs
        /// before d_set_max, so new picks count as confirmed.
        /// </summary>
        private void decision_btn_Flag()
        {
            foreach (TabPage tabPage in TabControl1.TabPages)
            {
                foreach (Control c in tabPage.Controls)
                {
                    // Color.Gold is a known colour whose Name is "Gold", so this matches buttons
                    // painted by Buttons_Click and Batch_finished.
                    if (c is Button && c.BackColor.Name == "Gold")
                    {
                        c.BackColor = Color.Cyan;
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

        private void d_set_max()
        {
            // Saves the previous highest number before it is replaced, for FlashPlace's
            // comparison.
            d_BF_Display_c[0] = d_Display_c[0];
            // The highest confirmed number; 0 when none is confirmed.
            MAX_num = 0;
            for (int i = 1; i <= 1000; i++)
            {
                if (bTN[i] == 1)
                {
                    MAX_num = i;
                }
            }
            // The first digit of line 15 sets the thousands: 2 and 37 give "2037".
            comb1 = Int32.Parse(ST_number[3]);
            // Also sets comb1, which d_set_wait and wait_No9 then use, so this method must run
            // before them.
            d_Display_c[0] = (MAX_num + comb1 * 1000).ToString().Trim();
            // True only for MAX_num 0, so with nothing confirmed the box is blank instead of
            // showing, for example, 2000.
            if (MAX_num % 1000 == 0 && MAX_num / 1000 < 1)
                d_Display_c[0] = "";
        }

        /// <summary>
        /// Scans down from MAX_num for state-0 indices and sorts them into slots 1-8. Example:
        /// MAX_num 10 with 4 and 7 waiting gives nArr {0,7,4,10000,...}, which sorts to
        /// {0,4,7,10000,...}; with comb1 2, slots 1-2 become "2004" and "2007" and the rest are
        /// empty.
        /// </summary>
        private void d_set_wait()
        {
            int cnt, i;
            int[] nArr = new int[9];
            for (int j = 1; j <= 8; j++)
            {
                // 10000 marks an empty slot and sorts after any real number.
                nArr[j] = 10000;
                d_BF_Display_c[j] = d_Display_c[j];
            }
            // Slot 0 stays 0 and sorts first, so the sort never moves a real number into slot 0.
            nArr[0] = 0;
            // Numbers above MAX_num are never shown as waiting, because the scan starts at the
            // highest confirmed index.
            cnt = MAX_num;
            i = 1;
            // At most eight waiting numbers below the highest confirmed one, shown ascending.
            while (cnt > 0 && i < 9)
            {
                if (bTN[cnt] == 0)
                {
                    nArr[i] = cnt;
                    i += 1;
                }
                cnt -= 1;
            }
            Array.Sort(nArr);
            for (int j = 8; j >= 1; j--)
            {
                d_Display_c[j] = (nArr[j] + comb1 * 1000).ToString().Trim();
                if (nArr[j] == 10000)
                {
                    d_Display_c[j] = "";
                }
            }
            // Pushes all nine slots to the display form, including slot 0 from d_set_max.
            subDSP_suji();
        }

        private void wait_No9()
        {
            // Repeats d_set_wait's downward scan but keeps going to a ninth waiting index.
            // Example: MAX_num 10 with 1-9 waiting shows 2-9 and gives overNUM 1 + comb1*1000.
            int cnt = MAX_num;
            int i = 1;
            overNUM = 0;
            // The ninth waiting number below the highest is the first one not shown.
            while (cnt > 0 && i < 10)
            {
                if (bTN[cnt] == 0 && i == 9)
                {
                    overNUM = cnt;
                }
                if (bTN[cnt] == 0)
                {
                    i += 1;
                }
                cnt -= 1;
            }
            // 0 means no hidden waiting number; only a real index gets the thousands prefix.
            if (overNUM != 0)
            {
                overNUM += comb1 * 1000;
            }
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

        private void subDSP_suji()
        {
            // Each box receives exactly its d_Display_c slot; FlashPlace later colours these same
            // boxes through d_ControlName.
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

        private void operat_moji()
        {
            // Mirrors the display slots onto the console buttons in the same order: 1002 for the
            // highest, then 1007-1014.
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
            if (overNUM == 0)
            {
                textBox15.Visible = false;
            }
            else
            {
                // overNUM already includes the thousands prefix, so the message shows the same
                // form of number as the display.
                textBox15.Text = overNUM + "以下の待ち番号は表示されません";
                textBox15.Visible = true;
            }
        }

        private void Batch_finished()
        {
            // Numbers up to line 17's count start as finished, the rest as waiting.
            foreach (TabPage tabPage in TabControl1.TabPages)
            {
                foreach (Control c in tabPage.Controls)
                {
                    // Parsed for every control on every tab page before the type check, so each
                    // control there must have a name of six characters followed by digits, such as
                    // button37.
                    int ciNum = Int32.Parse(c.Name.Substring(6));
                    if (c is Button)
                    {
                        // Pre-finished numbers are painted Gold like fresh picks; the next call's
                        // decision_btn_Flag turns them Cyan.
                        c.BackColor = (ciNum <= mot_Comb3) ? Color.Gold : Color.AliceBlue;
                    }
                }
            }
            for (int i = 1; i <= 1000; i++)
            {
                // States are reset for all 1000 indices, discarding any picks and confirmations.
                bTN[i] = (i <= mot_Comb3) ? 1 : 0;
            }
            for (int i = 0; i <= 8; i++)
            {
                // Empty slots make the next call treat every shown number as new.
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
                // diff never returns to 2 after this method, so later calls (settings change,
                // clear) always take this branch.
                enter_blink_on();
                diff = 1;
            }
        }

        private void PlaySound()
        {
            try
            {
                // Unknown values play nothing. The file names are relative, so they are resolved
                // against the process's current directory.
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

        public void sound_Play(string fileName)
        {
            // A fresh device per chime; the caller must stop the previous one first, as each case
            // in PlaySound does.
            outputDevice = new WaveOutEvent();
            audioFile = new AudioFileReader(fileName);
            outputDevice.Init(audioFile);
            // Play returns at once and WaveOutEvent plays in the background, so the UI keeps
            // running during the chime.
            outputDevice.Play();
        }

        public void sound_Stop()
        {
            if (outputDevice != null)
            {
                try
                {
                    outputDevice.Stop();
                    outputDevice.Dispose();
                    outputDevice = null;
                    // The reader is disposed after the device that pulls samples from it has
                    // stopped.
                    audioFile.Dispose();
                    audioFile = null;
                }
                catch (Exception)
                {
                }
            }
        }

        private void enter_blink_off()
        {
            // blin 0 with the timer stopped means the next enter_blink_on starts from a known
            // phase.
            blin = 0;
            timer1.Enabled = false;
            Button1001.BackColor = Color.AliceBlue;
        }

        private void enter_blink_on()
        {
            // With blin 1 the first tick paints AliceBlue and the second HotPink.
            blin = 1;
            timer1.Enabled = true;
        }

        /// <summary>
        /// Flashes the call button until a call stops it.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            Button1001.BackColor = (blin == 0) ? Color.HotPink : Color.AliceBlue;
            // Toggles the phase between 0 and 1 for the next tick.
            blin = 1 - blin;
        }

        /// <summary>
        /// Blink driver: odd counts darken the changed numbers, even counts restore the colours;
        /// it stops on 0, so the last tick leaves the normal colours.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Example: NumBlink 3 gives BLKcounter 6, so ticks see 6,5,4,3,2,1,0. The odd values
            // 5, 3 and 1 darken three times, and the final 0 restores the colours before stopping.
            if (BLKcounter % 2 != 0)
            {
                FlashPlace();
            }
            else
            {
                // Yellow for the highest number and White for the waiting numbers are the resting
                // colours.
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
            if (d_Display_c[0] != d_BF_Display_c[0])
            {
                d_ControlName[0].ForeColor = Color.Black;
            }
            for (int i = 1; i <= 8; i++)
            {
                // Each box starts black and goes back to white if its text matches any previous
                // slot 1-8. Example: previous 2004, 2007 and new 2007, 2009 darken only 2009.
                // Empty boxes match previous empty slots, so they stay white.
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
                // The time uses the HH and mm format, so 14:05 gives " 14時05分に更新".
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

        private void Secondary_Num_Capture()
        {
            // Captures the full bounds of AllScreens[1], which may have a negative X, into a
            // bitmap starting at 0,0.
            Screen myScreen = Screen.AllScreens[1];
            using (Bitmap screenImage = new Bitmap(myScreen.Bounds.Width, myScreen.Bounds.Height))
            {
                using (Graphics g = Graphics.FromImage(screenImage))
                {
                    g.CopyFromScreen(new Point(myScreen.Bounds.X, myScreen.Bounds.Y), new Point(0, 0), screenImage.Size);
                    string appDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    string previewPath = Path.Combine(appDir, "imgPS.jpg");
                    string upperPath = Path.Combine(up_path, "番号案内.jpg");
                    // The preview in the program folder is overwritten on each capture and shown
                    // on the console in pictureBox1.
                    screenImage.Save(previewPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                    pictureBox1.ImageLocation = previewPath;
                    if (mot_Comb10 == 1)
                    {
                        try
                        {
                            // With upload on, the same image overwrites the file in up_path; a
                            // failure only shows the dialog.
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
            string appDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            // timer3 stops before picFiles is rebuilt so no tick reads the list while it changes.
            timer3.Stop();
            picFiles.Clear();
            if (picName == "imgFolder")
            {
                // The imgFolder subfolder must exist, or Directory.GetFiles throws. Ordinal
                // sorting puts "a10.jpg" before "a2.jpg".
                string[] files = Directory.GetFiles(Path.Combine(appDir, "imgFolder"), "*.jpg");
                Array.Sort(files, StringComparer.Ordinal);
                picFiles.AddRange(files);
            }
            else
            {
                // Numbering must be continuous: with _1, _2 and _4 present, the loop stops after
                // _2.
                for (int i = 1; File.Exists(Path.Combine(appDir, picName + "_" + i + ".jpg")); i++)
                {
                    picFiles.Add(Path.Combine(appDir, picName + "_" + i + ".jpg"));
                }
            }
            picNo = 0;
            PicShow();
            // Zero or one picture runs no timer, so timer3_Tick never takes a modulus by 0 and a
            // single picture simply stays.
            if (picFiles.Count > 1)
            {
                timer3.Interval = playSEC;
                timer3.Start();
            }
        }

        private void timer3_Tick(object sender, EventArgs e)
        {
            // Wraps around; with three pictures the order is 0, 1, 2, 0, ...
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
            // The old image is detached before it is disposed, so the box never paints a disposed
            // image.
            Image old = area.Image;
            area.Image = null;
            if (picFiles.Count > 0)
            {
                using (Image img = Image.FromFile(picFiles[picNo]))
                {
                    // Copying into a new Bitmap lets the using close the file while the copy stays
                    // on screen.
                    area.Image = new Bitmap(img);
                }
            }
            if (old != null)
            {
                old.Dispose();
            }
        }

        /// <summary>
        /// Captures the primary screen at its full bounds. The bitmap matches that screen's
        /// size, so other monitors are never included.
        /// </summary>
        private void Primary_Num_Capture()
        {
            //主ディスプレイの取得
            Screen myScreen = Screen.PrimaryScreen;
            int x = myScreen.Bounds.X;
            int y = myScreen.Bounds.Y;
            int width = myScreen.Bounds.Width;
            int height = myScreen.Bounds.Height;

            using (System.Drawing.Bitmap screenImage
                = new System.Drawing.Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(screenImage))
                {
                    //画面全体をコピー
                    g.CopyFromScreen(new Point(x, y), new Point(0, 0),
                                     screenImage.Size);
                    string appDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    string previewPath = Path.Combine(appDir, "imgPS.jpg");
                    string upperPath = Path.Combine(up_path, "番号案内.jpg");
                    // Same outputs as Secondary_Num_Capture: the console preview, then the upload
                    // copy when it is enabled.
                    screenImage.Save(previewPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                    pictureBox1.ImageLocation = previewPath;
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

        private void button1015_Click(object sender, EventArgs e)
        {
            // Creates the window only when none is alive, so repeated clicks do not open
            // duplicates.
            if (fm1 == null || fm1.IsDisposed)
            {
                fm1 = new FormMemo1();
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
                // "closed" means the memo was not open at the last exit, so its saved text is
                // dropped.
                if (mText[1] == "closed")
                {
                    fm1.textBox1.Text = "";
                }
                // After the first open, the stored layout is reset to defaults. A memo closed and
                // reopened later in the session opens empty at 460,0, 300x110, on RGB 255,255,128
                // in a 16-point default font.
                mText[1] = "closed";
                mdata[1] = 460;
                mdata[2] = 0;
                mdata[3] = 300;
                mdata[4] = 110;
                mdata[5] = 255;
                mdata[6] = 255;
                mdata[7] = 128;
                mdata[8] = 0;
                mdata[9] = 0;
                mdata[10] = 0;
                fSize1 = 16;
                mText[2] = "Yu Gothic UI";
            }
        }

        private void button1016_Click(object sender, EventArgs e)
        {
            // Same as button1015_Click, but for the second memo and slots 11-20.
            if (fm2 == null || fm2.IsDisposed)
            {
                fm2 = new FormMemo2();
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
                {
                    fm2.textBox1.Text = "";
                }
                // Resets to the second memo's defaults, 800,0 and RGB 255,192,255, and blanks the
                // text on any later reopen.
                mText[4] = "closed";
                mdata[11] = 800;
                mdata[12] = 0;
                mdata[13] = 300;
                mdata[14] = 110;
                mdata[15] = 255;
                mdata[16] = 192;
                mdata[17] = 255;
                mdata[18] = 0;
                mdata[19] = 0;
                mdata[20] = 0;
                fSize2 = 16;
                mText[5] = "Yu Gothic UI";
            }
        }

        private void dataSet_and_write()
        {
            //設定項目の保存の操作
            Screen myScreen = Screen.FromControl(this);
            int right = myScreen.Bounds.Right;
            int bottom = myScreen.Bounds.Bottom;
            // Keeps at least 100 px by 30 px of the memo's corner on screen. Example: on a screen
            // spanning 0-1920, a memo at X 1900 is saved at 1820.
            int maxX = right - 100;
            int maxY = bottom - 30;

            if (fm1 != null && !fm1.IsDisposed)
            {
                string x = fm1.Location.X.ToString();
                string y = fm1.Location.Y.ToString();
                string ww = fm1.Width.ToString();
                string hh = fm1.Height.ToString();
                if (Int32.Parse(x) < myScreen.Bounds.X)
                {
                    x = myScreen.Bounds.X.ToString().PadRight(5, ' ');
                }
                if (Int32.Parse(x) > maxX)
                {
                    x = maxX.ToString().PadRight(5, ' ');
                }
                if (Int32.Parse(y) < myScreen.Bounds.Y)
                {
                    y = myScreen.Bounds.Y.ToString().PadRight(5, ' ');
                }
                if (Int32.Parse(y) > maxY)
                {
                    y = maxY.ToString().PadRight(5, ' ');
                }
                // Width and height are cut to what remains of the screen; in the example, 1920 -
                // 1820 = 100, so a 300-wide memo is saved 100 wide.
                int widthLeft = right - Int32.Parse(x);
                int heightLeft = bottom - Int32.Parse(y);
                if (widthLeft < Int32.Parse(ww))
                {
                    ww = widthLeft.ToString().PadRight(5, ' ');
                }
                if (heightLeft < Int32.Parse(hh))
                {
                    hh = heightLeft.ToString().PadRight(5, ' ');
                }
                Color color1 = fm1.textBox1.BackColor;
                byte red = color1.R;
                byte green = color1.G;
                byte blue = color1.B;
                string re = red.ToString();
                string gn = green.ToString();
                string bl = blue.ToString();
                Color color2 = fm1.textBox1.ForeColor;
                byte red1 = color2.R;
                byte green1 = color2.G;
                byte blue1 = color2.B;
                string re1 = red1.ToString();
                string gn1 = green1.ToString();
                string bl1 = blue1.ToString();
                float f = fm1.textBox1.Font.Size;
                // Two decimals fit Memo_set's 6-character Size field; 16 is saved as "16.00".
                string size = f.ToString("F2");
                string name = fm1.textBox1.Font.Name;
                string text = fm1.textBox1.Text;
                // Line breaks become "$|" so the memo text stays on one settings line; Memo_set
                // turns them back into line breaks.
                text = text.Replace("\r\n", "$|").Replace("\n", "$|");
                // Padding to 5 and 3 characters keeps each value at the fixed offsets Memo_set
                // reads. Name comes last, so names of any length fit.
                main_line[28] = "Memo1_Conf:opened*PosX:" + x.PadRight(5, ' ') + "*PosY:" + y.PadRight(5, ' ') +
                               "*Widt:" + ww.PadRight(5, ' ') + "*Heig:" + hh.PadRight(5, ' ') +
                               "*tBcR:" + re.PadRight(3, ' ') + "*tBcG:" + gn.PadRight(3, ' ') + "*tBcB:" + bl.PadRight(3, ' ') +
                               "*tFcR:" + re1.PadRight(3, ' ') + "*tFcG:" + gn1.PadRight(3, ' ') + "*tFcB:" + bl1.PadRight(3, ' ') +
                               "*Size:" + size.PadRight(6, ' ') + "*Name:" + name;
                main_line[29] = "Memo1_Text:" + text;
                // Closing here leaves fm1 disposed, so the state was captured before this point.
                fm1.Close();
                fm1.Dispose();
            }
            else
            {
                // A memo that is not open is saved in the default layout with the state "closed".
                main_line[28] = "Memo1_Conf:closed*PosX:460  *PosY:0    *Widt:300  *Heig:110  " +
                               "*tBcR:255*tBcG:255*tBcB:128*tFcR:0  *tFcG:0  *tFcB:0  *Size:16.00 *Name:Yu Gothic UI";
                main_line[29] = "Memo1_Text:";
            }
            if (fm2 != null && !fm2.IsDisposed)
            {
                string x1 = fm2.Location.X.ToString();
                string y1 = fm2.Location.Y.ToString();
                string ww1 = fm2.Width.ToString();
                string hh1 = fm2.Height.ToString();
                if (Int32.Parse(x1) < myScreen.Bounds.X)
                {
                    x1 = myScreen.Bounds.X.ToString().PadRight(5, ' ');
                }
                if (Int32.Parse(x1) > maxX)
                {
                    x1 = maxX.ToString().PadRight(5, ' ');
                }
                if (Int32.Parse(y1) < myScreen.Bounds.Y)
                {
                    y1 = myScreen.Bounds.Y.ToString().PadRight(5, ' ');
                }
                if (Int32.Parse(y1) > maxY)
                {
                    y1 = maxY.ToString().PadRight(5, ' ');
                }
                int widthLeft = right - Int32.Parse(x1);
                int heightLeft = bottom - Int32.Parse(y1);
                if (widthLeft < Int32.Parse(ww1))
                {
                    ww1 = widthLeft.ToString().PadRight(5, ' ');
                }
                if (heightLeft < Int32.Parse(hh1))
                {
                    hh1 = heightLeft.ToString().PadRight(5, ' ');
                }
                Color col2 = fm2.textBox1.BackColor;
                byte red2 = col2.R;
                byte green2 = col2.G;
                byte blue2 = col2.B;
                string re2 = red2.ToString();
                string gn2 = green2.ToString();
                string bl2 = blue2.ToString();
                Color col3 = fm2.textBox1.ForeColor;
                byte red3 = col3.R;
                byte green3 = col3.G;
                byte blue3 = col3.B;
                string re3 = red3.ToString();
                string gn3 = green3.ToString();
                string bl3 = blue3.ToString();
                float f1 = fm2.textBox1.Font.Size;
                string size1 = f1.ToString("F2");
                string name1 = fm2.textBox1.Font.Name;
                string text1 = fm2.textBox1.Text;
                text1 = text1.Replace("\r\n", "$|").Replace("\n", "$|");
                main_line[30] = "Memo2_Conf:opened*PosX:" + x1.PadRight(5, ' ') + "*PosY:" + y1.PadRight(5, ' ') +
                               "*Widt:" + ww1.PadRight(5, ' ') + "*Heig:" + hh1.PadRight(5, ' ') +
                               "*tBcR:" + re2.PadRight(3, ' ') + "*tBcG:" + gn2.PadRight(3, ' ') + "*tBcB:" + bl2.PadRight(3, ' ') +
                               "*tFcR:" + re3.PadRight(3, ' ') + "*tFcG:" + gn3.PadRight(3, ' ') + "*tFcB:" + bl3.PadRight(3, ' ') +
                               "*Size:" + size1.PadRight(6, ' ') + "*Name:" + name1;
                main_line[31] = "Memo2_Text:" + text1;
                fm2.Close();
                fm2.Dispose();
            }
            else
            {
                main_line[30] = "Memo2_Conf:closed*PosX:800  *PosY:0    *Widt:300  *Heig:110  " +
                               "*tBcR:255*tBcG:192*tBcB:255*tFcR:0  *tFcG:0  *tFcB:0  *Size:16.00 *Name:Yu Gothic UI";
                main_line[31] = "Memo2_Text:";
            }
            string appDir1 = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string configPath = Path.Combine(appDir1, "configPLUS260S.ini");
            string[] main_edit = { main_line[1], main_line[2], main_line[3], main_line[4], main_line[5],
                                  main_line[6], main_line[7], main_line[8], main_line[9], main_line[10],
                                  main_line[11], main_line[12], main_line[13], main_line[14], main_line[15],
                                  main_line[16], main_line[17], main_line[18], main_line[19], main_line[20],
                                  main_line[21], main_line[22], main_line[23], main_line[24], main_line[25],
                                  main_line[26], main_line[27], main_line[28], main_line[29], main_line[30],
                                  main_line[31], main_line[32], main_line[33], main_line[34], main_line[35],
                                  main_line[36], main_line[37], main_line[38] };
            // Rewrites the whole file; Encoding.UTF8 adds a byte-order mark, which the
            // StreamReader in main_textRead recognises.
            File.WriteAllLines(configPath, main_edit, System.Text.Encoding.UTF8);
        }

        private void yomiageTEXT()
        {
            string s;
            string tmp;
            tmp = d_Display_c[0] + "番";
            s = bouYoTXT1.Replace("&A", tmp);
            if (d_Display_c[0] == "")
            {
                s = " ";
            }
            tmp = string.Empty;
            for (int i = 1; i <= 8; i++)
            {
                if (d_Display_c[i] != "")
                {
                    tmp = tmp + d_Display_c[i] + "番、";
                }
            }
            // With no highest number or no waiting numbers, the waiting part is skipped and a
            // space is added instead.
            if (tmp == string.Empty || d_Display_c[0] == "")
            {
                s = string.Concat(s, " ");
            }
            else
            {
                s += bouYoTXT2.Replace("&A", tmp);
            }
            yomi01 = s;
            if (yomi01 == "")
            {
                yomi01 = " ";
            }
            // yomi02 differs from yomi01 only by a trailing space; button1017 and button1018 copy
            // one each.
            yomi02 = yomi01 + " ";
        }

        private void label12_TextChanged(object sender, EventArgs e)
        {
            // label12 is assigned the raw mot_Comb10 digit, and this handler replaces it with the
            // on/off status text.
            if (mot_Comb10 == 0)
            {
                label12.Text = "スマホで確認： 無効";
            }
            else
            {
                label12.Text = "スマホで確認： 有効";
            }
        }

        private void button1017_Click(object sender, EventArgs e)
        {
            yomiageTEXT();
            // Copies the text and brings the other button forward, so successive clicks alternate
            // between yomi01 and yomi02.
            Clipboard.SetText(yomi01);
            button1018.BringToFront();
        }

        private void button1018_Click(object sender, EventArgs e)
        {
            yomiageTEXT();
            Clipboard.SetText(yomi02);
            button1017.BringToFront();
        }

        /// <summary>
        /// Sums the indices 1 to 1000 whose bTN state is 1 and, separately, those whose state is 2.
        /// For example, bTN[3]=1 and bTN[7]=2 give confirmedSum=3, pickedSum=7 and G_Plus_S=10.
        /// </summary>
        private void button1001_Click(object sender, EventArgs e)
        {
            int confirmedSum = 0;
            int pickedSum = 0;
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
            // An unchanged sum with nothing newly picked means no change since the last call, so
            // diff is cleared and the chime, flash and capture are skipped.
            if (confirmedSum == G_Plus_S && pickedSum == 0)
            {
                diff = 0;
            }
            G_Plus_S = confirmedSum + pickedSum;
            // Commits the picks before the recompute, so d_set_max sees them as confirmed.
            decision_btn_Flag();
            enter_blink_off();
            koushinTIME();
            // Order matters: d_set_max sets MAX_num and comb1, which d_set_wait and wait_No9 then
            // read.
            d_set_max();
            d_set_wait();
            wait_No9();

            if (diff == 1)
            {
                // The capture is delayed by timer4's interval so it catches the updated display.
                timer4.Start();
                PlaySound();
                timer2.Enabled = true;
                // The timer ticks only after this handler returns on the UI thread, so the counter
                // is set before the first tick reads it.
                BLKcounter = NumBlink * 2;
            }
            operat_moji();
            // Reset so a further call without changes neither chimes nor flashes.
            diff = 0;
        }

        private void button1003_Click(object sender, EventArgs e)
        {
            TalnoNia.WaitingTimeBoard WTB = new TalnoNia.WaitingTimeBoard();
            // The dialog edits button1003's text; the result goes to both the console and the
            // display's textBox9.
            WTB.strParam = button1003.Text;
            WTB.ShowDialog(this);
            button1003.Text = WTB.strParam;
            if (resolution == 0)
            {
                formDSP.textBox9.Text = WTB.strParam;
            }
            else
            {
                formDSP1280.textBox9.Text = WTB.strParam;
            }
            WTB.Dispose();
            // The two buttons overlap: the default text keeps button1023 in front, and any other
            // text keeps button1003 in front.
            if (button1003.Text == "待ち時間")
            {
                button1003.SendToBack();
            }
            else
            {
                button1023.SendToBack();
            }
            // Captures the display again after the waiting-time text changed.
            timer4.Start();
        }

        private void button1023_Click(object sender, EventArgs e)
        {
            TalnoNia.WaitingTimeBoard WTB = new TalnoNia.WaitingTimeBoard();
            // Starts from button1003's text, so both buttons edit the same value.
            WTB.strParam = button1003.Text;
            WTB.ShowDialog(this);
            button1003.Text = WTB.strParam;
            button1023.SendToBack();
            if (resolution == 0)
            {
                formDSP.textBox9.Text = WTB.strParam;
            }
            else
            {
                formDSP1280.textBox9.Text = WTB.strParam;
            }
            WTB.Dispose();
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

        private void button1004_Click(object sender, EventArgs e)
        {
            // Plays the configured chime without changing any numbers.
            PlaySound();
        }

        private void button1005_Click(object sender, EventArgs e)
        {
            TalnoNia.ConfigBoard SettingValueConf = new TalnoNia.ConfigBoard();
            SettingValueConf.ShowDialog(this);
            SettingValueConf.Dispose();

            // After the settings dialog closes, the file is read again and all parsed fields are
            // refreshed.
            main_textRead();
            main_readdataSet();



            // befor_mot3 keeps the load-time count, so only a count differing from it
            // re-initialises the states.
            if (mot_Comb3 != befor_mot3)
            {
                Batch_finished();
            }
            // Same formula as on load, for example 8000 ms for mot_Comb7 = 1.
            playSEC = (mot_Comb7 * 4 + 4) * 1000;
            picSEC = playSEC / 1000 + " 秒/枚";
            picName = picName.Replace(".jpg", "");
            PicSet();
            if (mot_Comb8 == 0)
            {
                picName = "infopic00";
            }
            else if (mot_Comb8 == 1)
            {
                picName = "infopic10";
            }
            else if (mot_Comb8 == 2)
            {
                picName = "infopic20";
            }
            else if (mot_Comb8 == 3)
            {
                picName = "infopic30";
            }
            else if (mot_Comb8 == 4)
            {
                picName = "imgFolder";
            }
            // The second PicSet uses the new picName, restarting the slide show from the first
            // picture of the chosen set.
            PicSet();

            formDSP.textBox81.Text = Form_Color;
            formDSP1280.textBox81.Text = Form_Color;

            resultExit = main_subline[1].Substring(0, 2) + "+" + main_subline[15].Substring(0, 1) +
                                   "+" + main_subline[16].Substring(0, 1) + "+" + main_subline[17].Substring(0, 3) +
                                   "+" + main_subline[18].Substring(0, 3) + "+" + main_subline[19].Substring(0, 1) +
                                   "+" + main_subline[21].Substring(0, 1) + "+" + main_subline[34].Substring(0, 1);

            // The display form chosen at load stays in use; a new resolution setting takes effect
            // only after a restart.
            resolution = origi_reso;
            //キャプチャーの不具合対策
            if (iCount == 1)
            {

                // With one screen, upload stays off regardless of the setting, as on load.
                mot_Comb10 = 0;

            }

            DSPpicName = picName;
            if (DSPpicName == "infopic00.jpg" || DSPpicName == "なし.jpg")
            {
                DSPpicName = "なし";
            }
            // Turns the folder set's name into the console label text.
            if (DSPpicName == "imgFolder" || DSPpicName == "フォルダ内画像")
            {
                DSPpicName = "imgFolder内画像";
            }
            DSPpicSEC = picSEC;
            // A changed capture delay applies from the timer4.Start below onward.
            timer4.Interval = ss_timing;
            koushinTIME();
            subDSP_moji();
            operat_moji();
            timer4.Start();
            yomiageTEXT();
            Mask_the_picture();
            label12.Text = mot_Comb10.ToString();
            label13.Text = "点滅回数： " + NumBlink.ToString();
            // Some changed fields take effect only after a restart; the dialog offers to save and
            // exit now.
            if (resultExit != reStart_value)
            {
                ConfirmExit Cfm = new ConfirmExit();
                Cfm.button3.BackColor = Color.LightCoral;
                Cfm.textBox1.BackColor = Color.MistyRose;
                Cfm.textBox1.TextAlign = HorizontalAlignment.Left;
                Cfm.textBox1.Text = "今すぐソフトを終了しますか？　" + "（反映にソフトの終了が必要な項目が含まれています）　　";
                Cfm.ShowDialog(this);
                switch (Cfm.DialogResult)
                {
                    case DialogResult.OK:
                        Cfm.Dispose();
                        // Re-reads the file so the save writes the latest settings lines plus the
                        // current memo lines.
                        main_textRead();
                        dataSet_and_write();
                        Exit_process();
                        break;
                    case DialogResult.Cancel:
                        Cfm.Dispose();
                        break;
                }
                Button1001.Focus();
            }
        }

        private void button1019_Click(object sender, EventArgs e)
        {
            ConfirmExit Cfm = new ConfirmExit();
            Cfm.button3.BackColor = Color.DarkSeaGreen;
            Cfm.textBox1.BackColor = Color.PaleGoldenrod;
            Cfm.textBox1.TextAlign = HorizontalAlignment.Left;
            Cfm.textBox1.Text = "一括クリアし結果は患者用モニターに反映します。よろしいですか？";
            Cfm.ShowDialog(this);
            switch (Cfm.DialogResult)
            {
                case DialogResult.OK:
                    Cfm.Dispose();
                    // The zero count is kept only in memory; Batch_finished then marks every
                    // number as waiting and clears the display slots.
                    mot_Comb3 = 0;
                    Batch_finished();
                    // With diff 0, the call below can only keep it at 0, so clearing updates the
                    // display without chime, flash or capture.
                    diff = 0;
                    // Runs the full call path, so the display and console buttons show the cleared
                    // state.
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
                    operat_moji();
                    timer4.Start();
                    yomiageTEXT();
                    break;
                case DialogResult.Cancel:
                    Cfm.Dispose();
                    break;
            }
        }

        private void button1006_Click(object sender, EventArgs e)
        {
            ConfirmExit Cfm = new ConfirmExit();
            Cfm.button3.BackColor = Color.CadetBlue;
            Cfm.textBox1.BackColor = Color.LightBlue;
            Cfm.textBox1.TextAlign = HorizontalAlignment.Center;
            Cfm.textBox1.Text = "終了しますか？";
            Cfm.ShowDialog(this);
            switch (Cfm.DialogResult)
            {
                case DialogResult.OK:
                    Cfm.Dispose();
                    // Same save sequence as a restart exit: re-read, add the memo layout, write,
                    // then exit.
                    main_textRead();
                    dataSet_and_write();
                    Exit_process();
                    break;
                case DialogResult.Cancel:
                    Cfm.Dispose();
                    break;
            }
        }

        private void Exit_process()
        {
            //移送
            if (mot_Comb10 == 1 && !(iCount == 1))
            {
                string appDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                string directionPath = Path.Combine(appDir, "direction_board.jpg");
                string upperPath = Path.Combine(up_path, "番号案内.jpg");
                try
                {
                    File.Copy(directionPath, upperPath, true);
                }
                catch (Exception)
                {
                    Button1001.Focus();
                    CheckMessage ds = new CheckMessage();
                    ds.textBox1.Text = "スマホで確認用の画像（番号案内.jpg）を保存できません。" + Environment.NewLine +
                                       "設定でOneDrive内のフォルダーを指定しているか確認し、direction_board.jpgがKenKenTyuPLUS260M.exeと同じ場所にあるかも確認してください。" + Environment.NewLine +
                                       "また保存先への書き込み権限の可能性もあります。あわせて確認ください。";
                    ds.ShowDialog(this);
                }
            }
            // Closing the main form ends the session; the display and memo forms are not closed
            // here one by one.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's components container, which holds the timers, before the
            // base form disposes its controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
