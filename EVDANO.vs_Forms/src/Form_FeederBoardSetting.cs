/*
 * A modal dialog for editing the feeder board settings kept in USR.mSlotBoard. The constructor
 * copies that object's per-side arrays into numeric boxes and combo boxes. The OK handler writes
 * the edited values back and closes with DialogResult.OK, while Cancel closes without writing.
 * Index 1 of each array feeds the controls named with "b" and index 0 feeds those named with "f".
 * Each combo box picks which of three stacked preview panels is shown for its side.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVDANO.vs_Forms
{
    /// <summary>
    /// Edits the caller's USR_DATA in place, so a caller that gets DialogResult.OK sees the new
    /// values in the same object it passed in.
    /// </summary>
    public class Form_FeederBoardSetting : Form
    {
        /// <summary>
        /// The three preview panels for the "b" side, ordered to match comboBox1's items "2:3",
        /// "1:1", "1:2", so a SelectedIndex can index the array directly.
        /// </summary>
        private Panel[] panel_b;
        /// <summary>
        /// The same three-panel lookup for the "f" side, indexed by comboBox2.SelectedIndex.
        /// </summary>
        private Panel[] panel_f;
        /// <summary>
        /// A shared reference, not a copy: only button_ok_Click writes to it, and Cancel leaves it
        /// as it was.
        /// </summary>
        private USR_DATA USR;

        private IContainer components;
        private Label label1;
        private Panel panel1;
        private Label label2;
        private NumericUpDown numericUpDown_b_slt_l;
        private Panel panel2;
        private NumericUpDown numericUpDown_b_slt_r;
        private Label label3;
        private Panel panel3;
        private NumericUpDown numericUpDown_b_emt_m;
        private Label label4;
        private Panel panel4;
        private NumericUpDown numericUpDown_f_slt_l;
        private Label label5;
        private Panel panel5;
        private NumericUpDown numericUpDown_f_slt_r;
        private Label label6;
        private Panel panel6;
        private NumericUpDown numericUpDown_f_emt_m;
        private Label label7;
        private ComboBox comboBox1;
        private Label label9;
        private Panel panel_b23;
        private PictureBox pictureBox8;
        private Panel panel9;
        private Panel panel8;
        private PictureBox pictureBox10;
        private PictureBox pictureBox9;
        private PictureBox pictureBox1;
        private PictureBox pictureBox7;
        private PictureBox pictureBox4;
        private PictureBox pictureBox3;
        private Panel panel_f11;
        private Panel panel11;
        private Panel panel12;
        private PictureBox pictureBox6;
        private PictureBox pictureBox12;
        private PictureBox pictureBox14;
        private PictureBox pictureBox2;
        private Panel panel_b12;
        private Panel panel14;
        private Panel panel15;
        private PictureBox pictureBox11;
        private PictureBox pictureBox13;
        private PictureBox pictureBox15;
        private PictureBox pictureBox16;
        private PictureBox pictureBox5;
        private Button button_ok;
        private Button button_cancel;
        private Panel panel16;
        private Panel panel_f23;
        private Panel panel18;
        private Panel panel19;
        private PictureBox pictureBox17;
        private PictureBox pictureBox18;
        private PictureBox pictureBox19;
        private PictureBox pictureBox20;
        private PictureBox pictureBox21;
        private PictureBox pictureBox22;
        private PictureBox pictureBox23;
        private Panel panel_b11;
        private Panel panel21;
        private Panel panel22;
        private PictureBox pictureBox24;
        private PictureBox pictureBox25;
        private PictureBox pictureBox26;
        private PictureBox pictureBox27;
        private Panel panel_f12;
        private Label label8;
        private ComboBox comboBox2;
        private Panel panel27;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label10;
        private Label label11;
        private Label label12;
        private Panel panel7;
        private Panel panel13;
        private PictureBox pictureBox28;
        private Panel panel10;
        private PictureBox pictureBox29;
        private PictureBox pictureBox32;
        private PictureBox pictureBox30;
        private PictureBox pictureBox31;
        private Label label_f_l;
        private Label label_b_l;
        private Label label_f_r;
        private Label label_b_r;
        private NumericUpDown numericUpDown_bempl;
        private NumericUpDown numericUpDown_bempr;
        private NumericUpDown numericUpDown_fempr;
        private NumericUpDown numericUpDown_fempl;

        public Form_FeederBoardSetting(USR_DATA usr)
        {
            InitializeComponent();
            USR = usr;
            // None of the numeric boxes sets Minimum or Maximum, so each keeps the default range 0
            // to 100. A stored value outside that range throws ArgumentOutOfRangeException here,
            // and a stored 150 stops the dialog from opening.
            numericUpDown_b_slt_l.Value = (decimal)USR.mSlotBoard.mSltL[1];
            numericUpDown_b_emt_m.Value = (decimal)USR.mSlotBoard.mEmpM[1];
            numericUpDown_b_slt_r.Value = (decimal)USR.mSlotBoard.mSltR[1];
            numericUpDown_f_slt_l.Value = (decimal)USR.mSlotBoard.mSltL[0];
            numericUpDown_f_emt_m.Value = (decimal)USR.mSlotBoard.mEmpM[0];
            numericUpDown_f_slt_r.Value = (decimal)USR.mSlotBoard.mSltR[0];

            numericUpDown_bempl.Value = (decimal)USR.mSlotBoard.mEmpL[1];
            numericUpDown_bempr.Value = (decimal)USR.mSlotBoard.mEmpR[1];
            numericUpDown_fempl.Value = (decimal)USR.mSlotBoard.mEmpL[0];
            numericUpDown_fempr.Value = (decimal)USR.mSlotBoard.mEmpR[0];

            // The arrays must exist before SelectedIndex is set below. Setting it raises the
            // SelectedIndexChanged handlers, which are already wired in InitializeComponent and
            // index these arrays.
            panel_b = new[] { panel_b23, panel_b11, panel_b12 };
            panel_f = new[] { panel_f23, panel_f11, panel_f12 };
            // Stacks all three panels of a side at the spot of its "2:3" panel, so switching
            // ratios swaps the picture in place.
            panel_b[1].Location = panel_b[2].Location = panel_b[0].Location;
            panel_f[1].Location = panel_f[2].Location = panel_f[0].Location;
            panel_b[1].Visible = panel_b[2].Visible = panel_b[0].Visible = false;
            panel_f[1].Visible = panel_f[2].Visible = panel_f[0].Visible = false;

            // The enum value becomes a list index, for example 2 selects "1:2" and shows
            // panel_b12. A value other than -1, 0, 1 or 2 makes the setter throw.
            comboBox1.SelectedIndex = (int) USR.mSlotBoard.mAntT[1];
            comboBox2.SelectedIndex = (int) USR.mSlotBoard.mAntT[0];

            panel_b[comboBox1.SelectedIndex].Visible = true;
            panel_f[comboBox2.SelectedIndex].Visible = true;
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            // The cast to int drops any fraction. With no decimal places set, the boxes hold whole
            // numbers in any case.
            USR.mSlotBoard.mSltL[1] = (int)numericUpDown_b_slt_l.Value;
            USR.mSlotBoard.mEmpM[1] = (int)numericUpDown_b_emt_m.Value;
            USR.mSlotBoard.mSltR[1] = (int)numericUpDown_b_slt_r.Value;
            USR.mSlotBoard.mSltL[0] = (int)numericUpDown_f_slt_l.Value;
            USR.mSlotBoard.mEmpM[0] = (int)numericUpDown_f_emt_m.Value;
            USR.mSlotBoard.mSltR[0] = (int)numericUpDown_f_slt_r.Value;

            // This reverses the cast in the constructor, so item order in the combo boxes must
            // stay in step with AntType's values.
            USR.mSlotBoard.mAntT[1] = (AntType)comboBox1.SelectedIndex;
            USR.mSlotBoard.mAntT[0] = (AntType)comboBox2.SelectedIndex;

            USR.mSlotBoard.mEmpL[1] = (int)numericUpDown_bempl.Value;
            USR.mSlotBoard.mEmpR[1] = (int)numericUpDown_bempr.Value;
            USR.mSlotBoard.mEmpL[0] = (int)numericUpDown_fempl.Value;
            USR.mSlotBoard.mEmpR[0] = (int)numericUpDown_fempr.Value;

            // Setting DialogResult on a form shown with ShowDialog closes it and returns this
            // value to the caller.
            DialogResult = DialogResult.OK;
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }


        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The handler hides all three panels, then shows one, so exactly one "b" preview stays
            // visible after any change.
            panel_b[1].Visible = panel_b[2].Visible = panel_b[0].Visible = false;
            panel_b[comboBox1.SelectedIndex].Visible = true;
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            panel_f[1].Visible = panel_f[2].Visible = panel_f[0].Visible = false;
            panel_f[comboBox2.SelectedIndex].Visible = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout, including the preview panels of nozzle and slot images. It
        /// wires the button and combo handlers, so it must run before the constructor sets any
        /// SelectedIndex.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.numericUpDown_b_slt_l = new NumericUpDown();
            this.label2 = new Label();
            this.panel2 = new Panel();
            this.numericUpDown_b_slt_r = new NumericUpDown();
            this.label3 = new Label();
            this.panel3 = new Panel();
            this.numericUpDown_b_emt_m = new NumericUpDown();
            this.label4 = new Label();
            this.panel4 = new Panel();
            this.numericUpDown_f_slt_l = new NumericUpDown();
            this.label5 = new Label();
            this.panel5 = new Panel();
            this.numericUpDown_f_slt_r = new NumericUpDown();
            this.label6 = new Label();
            this.panel6 = new Panel();
            this.numericUpDown_f_emt_m = new NumericUpDown();
            this.label7 = new Label();
            this.comboBox1 = new ComboBox();
            this.label9 = new Label();
            this.panel_b23 = new Panel();
            this.panel9 = new Panel();
            this.panel8 = new Panel();
            this.pictureBox10 = new PictureBox();
            this.pictureBox9 = new PictureBox();
            this.pictureBox1 = new PictureBox();
            this.pictureBox7 = new PictureBox();
            this.pictureBox4 = new PictureBox();
            this.pictureBox3 = new PictureBox();
            this.pictureBox8 = new PictureBox();
            this.panel_f11 = new Panel();
            this.panel11 = new Panel();
            this.panel12 = new Panel();
            this.pictureBox2 = new PictureBox();
            this.pictureBox6 = new PictureBox();
            this.pictureBox12 = new PictureBox();
            this.pictureBox14 = new PictureBox();
            this.panel_b12 = new Panel();
            this.panel14 = new Panel();
            this.panel15 = new Panel();
            this.pictureBox16 = new PictureBox();
            this.pictureBox5 = new PictureBox();
            this.pictureBox11 = new PictureBox();
            this.pictureBox13 = new PictureBox();
            this.pictureBox15 = new PictureBox();
            this.button_ok = new Button();
            this.button_cancel = new Button();
            this.panel16 = new Panel();
            this.label_f_l = new Label();
            this.label_f_r = new Label();
            this.label_b_r = new Label();
            this.label_b_l = new Label();
            this.panel27 = new Panel();
            this.label13 = new Label();
            this.label14 = new Label();
            this.label15 = new Label();
            this.panel_f12 = new Panel();
            this.panel13 = new Panel();
            this.pictureBox28 = new PictureBox();
            this.panel10 = new Panel();
            this.pictureBox29 = new PictureBox();
            this.pictureBox32 = new PictureBox();
            this.pictureBox30 = new PictureBox();
            this.pictureBox31 = new PictureBox();
            this.panel_f23 = new Panel();
            this.panel18 = new Panel();
            this.panel19 = new Panel();
            this.pictureBox17 = new PictureBox();
            this.pictureBox18 = new PictureBox();
            this.pictureBox19 = new PictureBox();
            this.pictureBox20 = new PictureBox();
            this.pictureBox21 = new PictureBox();
            this.pictureBox22 = new PictureBox();
            this.pictureBox23 = new PictureBox();
            this.panel_b11 = new Panel();
            this.panel21 = new Panel();
            this.panel22 = new Panel();
            this.pictureBox24 = new PictureBox();
            this.pictureBox25 = new PictureBox();
            this.pictureBox26 = new PictureBox();
            this.pictureBox27 = new PictureBox();
            this.comboBox2 = new ComboBox();
            this.label8 = new Label();
            this.label10 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.panel7 = new Panel();
            this.numericUpDown_bempl = new NumericUpDown();
            this.numericUpDown_bempr = new NumericUpDown();
            this.numericUpDown_fempl = new NumericUpDown();
            this.numericUpDown_fempr = new NumericUpDown();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDown_b_slt_l)).BeginInit();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDown_b_slt_r)).BeginInit();
            this.panel3.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDown_b_emt_m)).BeginInit();
            this.panel4.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDown_f_slt_l)).BeginInit();
            this.panel5.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDown_f_slt_r)).BeginInit();
            this.panel6.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDown_f_emt_m)).BeginInit();
            this.panel_b23.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((ISupportInitialize)(this.pictureBox8)).BeginInit();
            this.panel_f11.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((ISupportInitialize)(this.pictureBox12)).BeginInit();
            ((ISupportInitialize)(this.pictureBox14)).BeginInit();
            this.panel_b12.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox16)).BeginInit();
            ((ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((ISupportInitialize)(this.pictureBox11)).BeginInit();
            ((ISupportInitialize)(this.pictureBox13)).BeginInit();
            ((ISupportInitialize)(this.pictureBox15)).BeginInit();
            this.panel16.SuspendLayout();
            this.panel27.SuspendLayout();
            this.panel_f12.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox28)).BeginInit();
            ((ISupportInitialize)(this.pictureBox29)).BeginInit();
            ((ISupportInitialize)(this.pictureBox32)).BeginInit();
            ((ISupportInitialize)(this.pictureBox30)).BeginInit();
            ((ISupportInitialize)(this.pictureBox31)).BeginInit();
            this.panel_f23.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox17)).BeginInit();
            ((ISupportInitialize)(this.pictureBox18)).BeginInit();
            ((ISupportInitialize)(this.pictureBox19)).BeginInit();
            ((ISupportInitialize)(this.pictureBox20)).BeginInit();
            ((ISupportInitialize)(this.pictureBox21)).BeginInit();
            ((ISupportInitialize)(this.pictureBox22)).BeginInit();
            ((ISupportInitialize)(this.pictureBox23)).BeginInit();
            this.panel_b11.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox24)).BeginInit();
            ((ISupportInitialize)(this.pictureBox25)).BeginInit();
            ((ISupportInitialize)(this.pictureBox26)).BeginInit();
            ((ISupportInitialize)(this.pictureBox27)).BeginInit();
            this.panel7.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDown_bempl)).BeginInit();
            ((ISupportInitialize)(this.numericUpDown_bempr)).BeginInit();
            ((ISupportInitialize)(this.numericUpDown_fempl)).BeginInit();
            ((ISupportInitialize)(this.numericUpDown_fempr)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("楷体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new Point(336, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(163, 29);
            this.label1.TabIndex = 0;
            this.label1.Text = "飞达板设置";
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.LightSeaGreen;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.numericUpDown_b_slt_l);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new Point(79, 7);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(221, 39);
            this.panel1.TabIndex = 1;
            // 
            // numericUpDown_b_slt_l
            // 
            this.numericUpDown_b_slt_l.Font = new Font("楷体", 11.5F);
            this.numericUpDown_b_slt_l.Location = new Point(107, 6);
            this.numericUpDown_b_slt_l.Name = "numericUpDown_b_slt_l";
            this.numericUpDown_b_slt_l.Size = new Size(73, 25);
            this.numericUpDown_b_slt_l.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("楷体", 11.5F);
            this.label2.Location = new Point(26, 10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(40, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "后左";
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.LightSeaGreen;
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.numericUpDown_b_slt_r);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Location = new Point(479, 7);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(221, 39);
            this.panel2.TabIndex = 1;
            // 
            // numericUpDown_b_slt_r
            // 
            this.numericUpDown_b_slt_r.Font = new Font("楷体", 11.5F);
            this.numericUpDown_b_slt_r.Location = new Point(72, 6);
            this.numericUpDown_b_slt_r.Name = "numericUpDown_b_slt_r";
            this.numericUpDown_b_slt_r.Size = new Size(73, 25);
            this.numericUpDown_b_slt_r.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("楷体", 11.5F);
            this.label3.Location = new Point(26, 10);
            this.label3.Name = "label3";
            this.label3.Size = new Size(40, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "后右";
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.LightBlue;
            this.panel3.BorderStyle = BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.numericUpDown_b_emt_m);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Location = new Point(296, 7);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(186, 39);
            this.panel3.TabIndex = 1;
            // 
            // numericUpDown_b_emt_m
            // 
            this.numericUpDown_b_emt_m.Font = new Font("楷体", 11.5F);
            this.numericUpDown_b_emt_m.Location = new Point(61, 6);
            this.numericUpDown_b_emt_m.Name = "numericUpDown_b_emt_m";
            this.numericUpDown_b_emt_m.Size = new Size(73, 25);
            this.numericUpDown_b_emt_m.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("楷体", 11.5F);
            this.label4.Location = new Point(22, 10);
            this.label4.Name = "label4";
            this.label4.Size = new Size(24, 16);
            this.label4.TabIndex = 0;
            this.label4.Text = "空";
            // 
            // panel4
            // 
            this.panel4.BackColor = Color.LightSeaGreen;
            this.panel4.BorderStyle = BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.numericUpDown_f_slt_l);
            this.panel4.Controls.Add(this.label5);
            this.panel4.Location = new Point(79, 398);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(221, 39);
            this.panel4.TabIndex = 1;
            // 
            // numericUpDown_f_slt_l
            // 
            this.numericUpDown_f_slt_l.Font = new Font("楷体", 11.5F);
            this.numericUpDown_f_slt_l.Location = new Point(72, 6);
            this.numericUpDown_f_slt_l.Name = "numericUpDown_f_slt_l";
            this.numericUpDown_f_slt_l.Size = new Size(73, 25);
            this.numericUpDown_f_slt_l.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("楷体", 11.5F);
            this.label5.Location = new Point(26, 10);
            this.label5.Name = "label5";
            this.label5.Size = new Size(40, 16);
            this.label5.TabIndex = 0;
            this.label5.Text = "前左";
            // 
            // panel5
            // 
            this.panel5.BackColor = Color.LightSeaGreen;
            this.panel5.BorderStyle = BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.numericUpDown_f_slt_r);
            this.panel5.Controls.Add(this.label6);
            this.panel5.Location = new Point(479, 398);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(221, 39);
            this.panel5.TabIndex = 1;
            // 
            // numericUpDown_f_slt_r
            // 
            this.numericUpDown_f_slt_r.Font = new Font("楷体", 11.5F);
            this.numericUpDown_f_slt_r.Location = new Point(72, 6);
            this.numericUpDown_f_slt_r.Name = "numericUpDown_f_slt_r";
            this.numericUpDown_f_slt_r.Size = new Size(73, 25);
            this.numericUpDown_f_slt_r.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("楷体", 11.5F);
            this.label6.Location = new Point(26, 10);
            this.label6.Name = "label6";
            this.label6.Size = new Size(40, 16);
            this.label6.TabIndex = 0;
            this.label6.Text = "前右";
            // 
            // panel6
            // 
            this.panel6.BackColor = Color.LightBlue;
            this.panel6.BorderStyle = BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.numericUpDown_f_emt_m);
            this.panel6.Controls.Add(this.label7);
            this.panel6.Location = new Point(296, 398);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(186, 39);
            this.panel6.TabIndex = 1;
            // 
            // numericUpDown_f_emt_m
            // 
            this.numericUpDown_f_emt_m.Font = new Font("楷体", 11.5F);
            this.numericUpDown_f_emt_m.Location = new Point(61, 6);
            this.numericUpDown_f_emt_m.Name = "numericUpDown_f_emt_m";
            this.numericUpDown_f_emt_m.Size = new Size(73, 25);
            this.numericUpDown_f_emt_m.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("楷体", 11.5F);
            this.label7.Location = new Point(22, 10);
            this.label7.Name = "label7";
            this.label7.Size = new Size(24, 16);
            this.label7.TabIndex = 0;
            this.label7.Text = "空";
            // 
            // comboBox1
            // 
            this.comboBox1.Font = new Font("楷体", 12.5F);
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "2:3",
            "1:1",
            "1:2"});
            this.comboBox1.Location = new Point(109, 74);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(78, 25);
            this.comboBox1.TabIndex = 2;
            this.comboBox1.Text = "2:3";
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("楷体", 12.5F);
            this.label9.Location = new Point(73, 54);
            this.label9.Name = "label9";
            this.label9.Size = new Size(152, 17);
            this.label9.TabIndex = 0;
            this.label9.Text = "后料槽贴头间距比";
            // 
            // panel_b23
            // 
            this.panel_b23.BackColor = Color.DarkSeaGreen;
            this.panel_b23.BorderStyle = BorderStyle.FixedSingle;
            this.panel_b23.Controls.Add(this.panel9);
            this.panel_b23.Controls.Add(this.panel8);
            this.panel_b23.Controls.Add(this.pictureBox10);
            this.panel_b23.Controls.Add(this.pictureBox9);
            this.panel_b23.Controls.Add(this.pictureBox1);
            this.panel_b23.Controls.Add(this.pictureBox7);
            this.panel_b23.Controls.Add(this.pictureBox4);
            this.panel_b23.Controls.Add(this.pictureBox3);
            this.panel_b23.Controls.Add(this.pictureBox8);
            this.panel_b23.Location = new Point(245, 52);
            this.panel_b23.Name = "panel_b23";
            this.panel_b23.Size = new Size(160, 160);
            this.panel_b23.TabIndex = 3;
            // 
            // panel9
            // 
            this.panel9.BackColor = Color.Crimson;
            this.panel9.Location = new Point(125, 75);
            this.panel9.Name = "panel9";
            this.panel9.Size = new Size(3, 100);
            this.panel9.TabIndex = 5;
            // 
            // panel8
            // 
            this.panel8.BackColor = Color.Crimson;
            this.panel8.Location = new Point(32, 75);
            this.panel8.Name = "panel8";
            this.panel8.Size = new Size(3, 100);
            this.panel8.TabIndex = 5;
            // 
            // pictureBox10
            // 
            this.pictureBox10.Image = Properties.Resources.SLOT;
            this.pictureBox10.Location = new Point(81, 89);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new Size(29, 71);
            this.pictureBox10.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox10.TabIndex = 4;
            this.pictureBox10.TabStop = false;
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = Properties.Resources.SLOT;
            this.pictureBox9.Location = new Point(50, 89);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new Size(29, 71);
            this.pictureBox9.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox9.TabIndex = 4;
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Properties.Resources.SLOT;
            this.pictureBox1.Location = new Point(19, 89);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(29, 71);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = Properties.Resources.SLOT;
            this.pictureBox7.Location = new Point(112, 89);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new Size(29, 71);
            this.pictureBox7.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox7.TabIndex = 4;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = Properties.Resources.NOZZLE;
            this.pictureBox4.Location = new Point(103, 3);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(47, 80);
            this.pictureBox4.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox4.TabIndex = 3;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = Properties.Resources.NOZZLE;
            this.pictureBox3.Location = new Point(57, 3);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(47, 80);
            this.pictureBox3.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 3;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = Properties.Resources.NOZZLE;
            this.pictureBox8.Location = new Point(10, 3);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new Size(47, 80);
            this.pictureBox8.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox8.TabIndex = 3;
            this.pictureBox8.TabStop = false;
            // 
            // panel_f11
            // 
            this.panel_f11.BackColor = Color.DarkSeaGreen;
            this.panel_f11.BorderStyle = BorderStyle.FixedSingle;
            this.panel_f11.Controls.Add(this.panel11);
            this.panel_f11.Controls.Add(this.panel12);
            this.panel_f11.Controls.Add(this.pictureBox2);
            this.panel_f11.Controls.Add(this.pictureBox6);
            this.panel_f11.Controls.Add(this.pictureBox12);
            this.panel_f11.Controls.Add(this.pictureBox14);
            this.panel_f11.Location = new Point(409, 234);
            this.panel_f11.Name = "panel_f11";
            this.panel_f11.Size = new Size(160, 160);
            this.panel_f11.TabIndex = 3;
            this.panel_f11.Visible = false;
            // 
            // panel11
            // 
            this.panel11.BackColor = Color.Crimson;
            this.panel11.Location = new Point(100, 76);
            this.panel11.Name = "panel11";
            this.panel11.Size = new Size(3, 110);
            this.panel11.TabIndex = 5;
            // 
            // panel12
            // 
            this.panel12.BackColor = Color.Crimson;
            this.panel12.Location = new Point(55, 76);
            this.panel12.Name = "panel12";
            this.panel12.Size = new Size(3, 110);
            this.panel12.TabIndex = 5;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Properties.Resources.SLOT;
            this.pictureBox2.Location = new Point(82, 90);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(38, 86);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 4;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = Properties.Resources.SLOT;
            this.pictureBox6.Location = new Point(37, 90);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new Size(38, 86);
            this.pictureBox6.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox6.TabIndex = 4;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox12
            // 
            this.pictureBox12.Image = Properties.Resources.NOZZLE;
            this.pictureBox12.Location = new Point(78, 3);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new Size(47, 80);
            this.pictureBox12.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox12.TabIndex = 3;
            this.pictureBox12.TabStop = false;
            // 
            // pictureBox14
            // 
            this.pictureBox14.Image = Properties.Resources.NOZZLE;
            this.pictureBox14.Location = new Point(33, 3);
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.Size = new Size(47, 80);
            this.pictureBox14.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox14.TabIndex = 3;
            this.pictureBox14.TabStop = false;
            // 
            // panel_b12
            // 
            this.panel_b12.BackColor = Color.DarkSeaGreen;
            this.panel_b12.BorderStyle = BorderStyle.FixedSingle;
            this.panel_b12.Controls.Add(this.panel14);
            this.panel_b12.Controls.Add(this.panel15);
            this.panel_b12.Controls.Add(this.pictureBox16);
            this.panel_b12.Controls.Add(this.pictureBox5);
            this.panel_b12.Controls.Add(this.pictureBox11);
            this.panel_b12.Controls.Add(this.pictureBox13);
            this.panel_b12.Controls.Add(this.pictureBox15);
            this.panel_b12.Location = new Point(574, 52);
            this.panel_b12.Name = "panel_b12";
            this.panel_b12.Size = new Size(160, 160);
            this.panel_b12.TabIndex = 3;
            this.panel_b12.Visible = false;
            // 
            // panel14
            // 
            this.panel14.BackColor = Color.Crimson;
            this.panel14.Location = new Point(100, 75);
            this.panel14.Name = "panel14";
            this.panel14.Size = new Size(3, 100);
            this.panel14.TabIndex = 5;
            // 
            // panel15
            // 
            this.panel15.BackColor = Color.Crimson;
            this.panel15.Location = new Point(54, 75);
            this.panel15.Name = "panel15";
            this.panel15.Size = new Size(3, 100);
            this.panel15.TabIndex = 5;
            // 
            // pictureBox16
            // 
            this.pictureBox16.Image = Properties.Resources.SLOT;
            this.pictureBox16.Location = new Point(88, 89);
            this.pictureBox16.Name = "pictureBox16";
            this.pictureBox16.Size = new Size(26, 60);
            this.pictureBox16.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox16.TabIndex = 4;
            this.pictureBox16.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = Properties.Resources.SLOT;
            this.pictureBox5.Location = new Point(65, 89);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new Size(26, 60);
            this.pictureBox5.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox5.TabIndex = 4;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox11
            // 
            this.pictureBox11.Image = Properties.Resources.SLOT;
            this.pictureBox11.Location = new Point(42, 89);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new Size(26, 60);
            this.pictureBox11.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox11.TabIndex = 4;
            this.pictureBox11.TabStop = false;
            // 
            // pictureBox13
            // 
            this.pictureBox13.Image = Properties.Resources.NOZZLE;
            this.pictureBox13.Location = new Point(78, 3);
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.Size = new Size(47, 80);
            this.pictureBox13.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox13.TabIndex = 3;
            this.pictureBox13.TabStop = false;
            // 
            // pictureBox15
            // 
            this.pictureBox15.Image = Properties.Resources.NOZZLE;
            this.pictureBox15.Location = new Point(32, 3);
            this.pictureBox15.Name = "pictureBox15";
            this.pictureBox15.Size = new Size(47, 80);
            this.pictureBox15.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox15.TabIndex = 3;
            this.pictureBox15.TabStop = false;
            // 
            // button_ok
            // 
            this.button_ok.Font = new Font("楷体", 14.25F);
            this.button_ok.Location = new Point(260, 556);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new Size(146, 44);
            this.button_ok.TabIndex = 4;
            this.button_ok.Text = "确定";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Font = new Font("楷体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.button_cancel.Location = new Point(431, 556);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new Size(146, 44);
            this.button_cancel.TabIndex = 4;
            this.button_cancel.Text = "取消";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
            // 
            // panel16
            // 
            this.panel16.BackColor = Color.LightSteelBlue;
            this.panel16.BorderStyle = BorderStyle.FixedSingle;
            this.panel16.Controls.Add(this.numericUpDown_fempr);
            this.panel16.Controls.Add(this.numericUpDown_bempr);
            this.panel16.Controls.Add(this.numericUpDown_fempl);
            this.panel16.Controls.Add(this.numericUpDown_bempl);
            this.panel16.Controls.Add(this.label_f_l);
            this.panel16.Controls.Add(this.label_f_r);
            this.panel16.Controls.Add(this.label_b_r);
            this.panel16.Controls.Add(this.label_b_l);
            this.panel16.Controls.Add(this.panel27);
            this.panel16.Controls.Add(this.panel6);
            this.panel16.Controls.Add(this.panel3);
            this.panel16.Controls.Add(this.panel5);
            this.panel16.Controls.Add(this.panel_b23);
            this.panel16.Controls.Add(this.panel_b12);
            this.panel16.Controls.Add(this.panel_f12);
            this.panel16.Controls.Add(this.panel_f23);
            this.panel16.Controls.Add(this.panel_f11);
            this.panel16.Controls.Add(this.panel2);
            this.panel16.Controls.Add(this.panel4);
            this.panel16.Controls.Add(this.panel_b11);
            this.panel16.Controls.Add(this.panel1);
            this.panel16.Controls.Add(this.label9);
            this.panel16.Controls.Add(this.comboBox1);
            this.panel16.Controls.Add(this.comboBox2);
            this.panel16.Controls.Add(this.label8);
            this.panel16.Font = new Font("黑体", 24F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.panel16.Location = new Point(89, 45);
            this.panel16.Name = "panel16";
            this.panel16.Size = new Size(782, 450);
            this.panel16.TabIndex = 5;
            // 
            // label_f_l
            // 
            this.label_f_l.BackColor = Color.AliceBlue;
            this.label_f_l.BorderStyle = BorderStyle.FixedSingle;
            this.label_f_l.FlatStyle = FlatStyle.Flat;
            this.label_f_l.Font = new Font("黑体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label_f_l.Location = new Point(16, 398);
            this.label_f_l.Name = "label_f_l";
            this.label_f_l.Size = new Size(57, 39);
            this.label_f_l.TabIndex = 8;
            // 
            // label_f_r
            // 
            this.label_f_r.BackColor = Color.AliceBlue;
            this.label_f_r.BorderStyle = BorderStyle.FixedSingle;
            this.label_f_r.FlatStyle = FlatStyle.Flat;
            this.label_f_r.Font = new Font("黑体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label_f_r.Location = new Point(706, 397);
            this.label_f_r.Name = "label_f_r";
            this.label_f_r.Size = new Size(57, 40);
            this.label_f_r.TabIndex = 8;
            // 
            // label_b_r
            // 
            this.label_b_r.BackColor = Color.AliceBlue;
            this.label_b_r.BorderStyle = BorderStyle.FixedSingle;
            this.label_b_r.FlatStyle = FlatStyle.Flat;
            this.label_b_r.Font = new Font("黑体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label_b_r.Location = new Point(706, 7);
            this.label_b_r.Name = "label_b_r";
            this.label_b_r.Size = new Size(57, 39);
            this.label_b_r.TabIndex = 8;
            // 
            // label_b_l
            // 
            this.label_b_l.BackColor = Color.AliceBlue;
            this.label_b_l.BorderStyle = BorderStyle.FixedSingle;
            this.label_b_l.FlatStyle = FlatStyle.Flat;
            this.label_b_l.Font = new Font("黑体", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label_b_l.Location = new Point(9, 7);
            this.label_b_l.Name = "label_b_l";
            this.label_b_l.Size = new Size(57, 39);
            this.label_b_l.TabIndex = 8;
            // 
            // panel27
            // 
            this.panel27.Controls.Add(this.label13);
            this.panel27.Controls.Add(this.label14);
            this.panel27.Controls.Add(this.label15);
            this.panel27.Location = new Point(16, 142);
            this.panel27.Name = "panel27";
            this.panel27.Size = new Size(50, 137);
            this.panel27.TabIndex = 7;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new Font("楷体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new Point(1, 2);
            this.label13.Name = "label13";
            this.label13.Size = new Size(43, 29);
            this.label13.TabIndex = 6;
            this.label13.Text = "后";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("楷体", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label14.Location = new Point(2, 101);
            this.label14.Name = "label14";
            this.label14.Size = new Size(43, 29);
            this.label14.TabIndex = 6;
            this.label14.Text = "前";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new Font("楷体", 36F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label15.Location = new Point(3, 42);
            this.label15.Name = "label15";
            this.label15.Size = new Size(41, 48);
            this.label15.TabIndex = 6;
            this.label15.Text = "⇓";
            // 
            // panel_f12
            // 
            this.panel_f12.BackColor = Color.DarkSeaGreen;
            this.panel_f12.BorderStyle = BorderStyle.FixedSingle;
            this.panel_f12.Controls.Add(this.panel13);
            this.panel_f12.Controls.Add(this.pictureBox28);
            this.panel_f12.Controls.Add(this.panel10);
            this.panel_f12.Controls.Add(this.pictureBox29);
            this.panel_f12.Controls.Add(this.pictureBox32);
            this.panel_f12.Controls.Add(this.pictureBox30);
            this.panel_f12.Controls.Add(this.pictureBox31);
            this.panel_f12.Location = new Point(574, 234);
            this.panel_f12.Name = "panel_f12";
            this.panel_f12.Size = new Size(160, 160);
            this.panel_f12.TabIndex = 3;
            this.panel_f12.Visible = false;
            // 
            // panel13
            // 
            this.panel13.BackColor = Color.Crimson;
            this.panel13.Location = new Point(100, 75);
            this.panel13.Name = "panel13";
            this.panel13.Size = new Size(3, 100);
            this.panel13.TabIndex = 5;
            // 
            // pictureBox28
            // 
            this.pictureBox28.Image = Properties.Resources.NOZZLE;
            this.pictureBox28.Location = new Point(32, 3);
            this.pictureBox28.Name = "pictureBox28";
            this.pictureBox28.Size = new Size(47, 80);
            this.pictureBox28.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox28.TabIndex = 3;
            this.pictureBox28.TabStop = false;
            // 
            // panel10
            // 
            this.panel10.BackColor = Color.Crimson;
            this.panel10.Location = new Point(54, 75);
            this.panel10.Name = "panel10";
            this.panel10.Size = new Size(3, 100);
            this.panel10.TabIndex = 5;
            // 
            // pictureBox29
            // 
            this.pictureBox29.Image = Properties.Resources.NOZZLE;
            this.pictureBox29.Location = new Point(78, 3);
            this.pictureBox29.Name = "pictureBox29";
            this.pictureBox29.Size = new Size(47, 80);
            this.pictureBox29.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox29.TabIndex = 3;
            this.pictureBox29.TabStop = false;
            // 
            // pictureBox32
            // 
            this.pictureBox32.Image = Properties.Resources.SLOT;
            this.pictureBox32.Location = new Point(88, 89);
            this.pictureBox32.Name = "pictureBox32";
            this.pictureBox32.Size = new Size(26, 60);
            this.pictureBox32.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox32.TabIndex = 4;
            this.pictureBox32.TabStop = false;
            // 
            // pictureBox30
            // 
            this.pictureBox30.Image = Properties.Resources.SLOT;
            this.pictureBox30.Location = new Point(42, 89);
            this.pictureBox30.Name = "pictureBox30";
            this.pictureBox30.Size = new Size(26, 60);
            this.pictureBox30.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox30.TabIndex = 4;
            this.pictureBox30.TabStop = false;
            // 
            // pictureBox31
            // 
            this.pictureBox31.Image = Properties.Resources.SLOT;
            this.pictureBox31.Location = new Point(65, 89);
            this.pictureBox31.Name = "pictureBox31";
            this.pictureBox31.Size = new Size(26, 60);
            this.pictureBox31.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox31.TabIndex = 4;
            this.pictureBox31.TabStop = false;
            // 
            // panel_f23
            // 
            this.panel_f23.BackColor = Color.DarkSeaGreen;
            this.panel_f23.BorderStyle = BorderStyle.FixedSingle;
            this.panel_f23.Controls.Add(this.panel18);
            this.panel_f23.Controls.Add(this.panel19);
            this.panel_f23.Controls.Add(this.pictureBox17);
            this.panel_f23.Controls.Add(this.pictureBox18);
            this.panel_f23.Controls.Add(this.pictureBox19);
            this.panel_f23.Controls.Add(this.pictureBox20);
            this.panel_f23.Controls.Add(this.pictureBox21);
            this.panel_f23.Controls.Add(this.pictureBox22);
            this.panel_f23.Controls.Add(this.pictureBox23);
            this.panel_f23.Location = new Point(245, 234);
            this.panel_f23.Name = "panel_f23";
            this.panel_f23.Size = new Size(160, 160);
            this.panel_f23.TabIndex = 3;
            // 
            // panel18
            // 
            this.panel18.BackColor = Color.Crimson;
            this.panel18.Location = new Point(124, 76);
            this.panel18.Name = "panel18";
            this.panel18.Size = new Size(3, 100);
            this.panel18.TabIndex = 5;
            // 
            // panel19
            // 
            this.panel19.BackColor = Color.Crimson;
            this.panel19.Location = new Point(31, 76);
            this.panel19.Name = "panel19";
            this.panel19.Size = new Size(3, 100);
            this.panel19.TabIndex = 5;
            // 
            // pictureBox17
            // 
            this.pictureBox17.Image = Properties.Resources.SLOT;
            this.pictureBox17.Location = new Point(80, 90);
            this.pictureBox17.Name = "pictureBox17";
            this.pictureBox17.Size = new Size(29, 71);
            this.pictureBox17.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox17.TabIndex = 4;
            this.pictureBox17.TabStop = false;
            // 
            // pictureBox18
            // 
            this.pictureBox18.Image = Properties.Resources.SLOT;
            this.pictureBox18.Location = new Point(49, 90);
            this.pictureBox18.Name = "pictureBox18";
            this.pictureBox18.Size = new Size(29, 71);
            this.pictureBox18.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox18.TabIndex = 4;
            this.pictureBox18.TabStop = false;
            // 
            // pictureBox19
            // 
            this.pictureBox19.Image = Properties.Resources.SLOT;
            this.pictureBox19.Location = new Point(18, 90);
            this.pictureBox19.Name = "pictureBox19";
            this.pictureBox19.Size = new Size(29, 71);
            this.pictureBox19.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox19.TabIndex = 4;
            this.pictureBox19.TabStop = false;
            // 
            // pictureBox20
            // 
            this.pictureBox20.Image = Properties.Resources.SLOT;
            this.pictureBox20.Location = new Point(111, 90);
            this.pictureBox20.Name = "pictureBox20";
            this.pictureBox20.Size = new Size(29, 71);
            this.pictureBox20.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox20.TabIndex = 4;
            this.pictureBox20.TabStop = false;
            // 
            // pictureBox21
            // 
            this.pictureBox21.Image = Properties.Resources.NOZZLE;
            this.pictureBox21.Location = new Point(102, 3);
            this.pictureBox21.Name = "pictureBox21";
            this.pictureBox21.Size = new Size(47, 80);
            this.pictureBox21.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox21.TabIndex = 3;
            this.pictureBox21.TabStop = false;
            // 
            // pictureBox22
            // 
            this.pictureBox22.Image = Properties.Resources.NOZZLE;
            this.pictureBox22.Location = new Point(56, 3);
            this.pictureBox22.Name = "pictureBox22";
            this.pictureBox22.Size = new Size(47, 80);
            this.pictureBox22.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox22.TabIndex = 3;
            this.pictureBox22.TabStop = false;
            // 
            // pictureBox23
            // 
            this.pictureBox23.Image = Properties.Resources.NOZZLE;
            this.pictureBox23.Location = new Point(9, 3);
            this.pictureBox23.Name = "pictureBox23";
            this.pictureBox23.Size = new Size(47, 80);
            this.pictureBox23.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox23.TabIndex = 3;
            this.pictureBox23.TabStop = false;
            // 
            // panel_b11
            // 
            this.panel_b11.BackColor = Color.DarkSeaGreen;
            this.panel_b11.BorderStyle = BorderStyle.FixedSingle;
            this.panel_b11.Controls.Add(this.panel21);
            this.panel_b11.Controls.Add(this.panel22);
            this.panel_b11.Controls.Add(this.pictureBox24);
            this.panel_b11.Controls.Add(this.pictureBox25);
            this.panel_b11.Controls.Add(this.pictureBox26);
            this.panel_b11.Controls.Add(this.pictureBox27);
            this.panel_b11.Location = new Point(410, 52);
            this.panel_b11.Name = "panel_b11";
            this.panel_b11.Size = new Size(160, 160);
            this.panel_b11.TabIndex = 3;
            this.panel_b11.Visible = false;
            // 
            // panel21
            // 
            this.panel21.BackColor = Color.Crimson;
            this.panel21.Location = new Point(100, 76);
            this.panel21.Name = "panel21";
            this.panel21.Size = new Size(3, 110);
            this.panel21.TabIndex = 5;
            // 
            // panel22
            // 
            this.panel22.BackColor = Color.Crimson;
            this.panel22.Location = new Point(55, 76);
            this.panel22.Name = "panel22";
            this.panel22.Size = new Size(3, 110);
            this.panel22.TabIndex = 5;
            // 
            // pictureBox24
            // 
            this.pictureBox24.Image = Properties.Resources.SLOT;
            this.pictureBox24.Location = new Point(82, 90);
            this.pictureBox24.Name = "pictureBox24";
            this.pictureBox24.Size = new Size(38, 86);
            this.pictureBox24.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox24.TabIndex = 4;
            this.pictureBox24.TabStop = false;
            // 
            // pictureBox25
            // 
            this.pictureBox25.Image = Properties.Resources.SLOT;
            this.pictureBox25.Location = new Point(37, 90);
            this.pictureBox25.Name = "pictureBox25";
            this.pictureBox25.Size = new Size(38, 86);
            this.pictureBox25.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox25.TabIndex = 4;
            this.pictureBox25.TabStop = false;
            // 
            // pictureBox26
            // 
            this.pictureBox26.Image = Properties.Resources.NOZZLE;
            this.pictureBox26.Location = new Point(78, 3);
            this.pictureBox26.Name = "pictureBox26";
            this.pictureBox26.Size = new Size(47, 80);
            this.pictureBox26.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox26.TabIndex = 3;
            this.pictureBox26.TabStop = false;
            // 
            // pictureBox27
            // 
            this.pictureBox27.Image = Properties.Resources.NOZZLE;
            this.pictureBox27.Location = new Point(33, 3);
            this.pictureBox27.Name = "pictureBox27";
            this.pictureBox27.Size = new Size(47, 80);
            this.pictureBox27.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox27.TabIndex = 3;
            this.pictureBox27.TabStop = false;
            // 
            // comboBox2
            // 
            this.comboBox2.Font = new Font("楷体", 12.5F);
            this.comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            "2:3",
            "1:1",
            "1:2"});
            this.comboBox2.Location = new Point(109, 254);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new Size(78, 25);
            this.comboBox2.TabIndex = 2;
            this.comboBox2.Text = "2:3";
            this.comboBox2.SelectedIndexChanged += new EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("楷体", 12.5F);
            this.label8.Location = new Point(73, 234);
            this.label8.Name = "label8";
            this.label8.Size = new Size(152, 17);
            this.label8.TabIndex = 0;
            this.label8.Text = "前料槽贴头间距比";
            // 
            // label10
            // 
            this.label10.BackColor = Color.Black;
            this.label10.Location = new Point(76, 33);
            this.label10.Name = "label10";
            this.label10.Size = new Size(795, 5);
            this.label10.TabIndex = 6;
            // 
            // label11
            // 
            this.label11.BackColor = Color.Black;
            this.label11.Location = new Point(76, 35);
            this.label11.Name = "label11";
            this.label11.Size = new Size(5, 460);
            this.label11.TabIndex = 6;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("黑体", 12.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label12.Location = new Point(32, 8);
            this.label12.Name = "label12";
            this.label12.Size = new Size(80, 17);
            this.label12.TabIndex = 0;
            this.label12.Text = "复位原点";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.label11);
            this.panel7.Controls.Add(this.label10);
            this.panel7.Controls.Add(this.panel16);
            this.panel7.Controls.Add(this.label12);
            this.panel7.Location = new Point(0, 41);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(911, 506);
            this.panel7.TabIndex = 7;
            // 
            // numericUpDown_bempl
            // 
            this.numericUpDown_bempl.Font = new Font("楷体", 11.5F);
            this.numericUpDown_bempl.Location = new Point(16, 13);
            this.numericUpDown_bempl.Name = "numericUpDown_bempl";
            this.numericUpDown_bempl.Size = new Size(44, 25);
            this.numericUpDown_bempl.TabIndex = 1;
            // 
            // numericUpDown_bempr
            // 
            this.numericUpDown_bempr.Font = new Font("楷体", 11.5F);
            this.numericUpDown_bempr.Location = new Point(714, 14);
            this.numericUpDown_bempr.Name = "numericUpDown_bempr";
            this.numericUpDown_bempr.Size = new Size(44, 25);
            this.numericUpDown_bempr.TabIndex = 1;
            // 
            // numericUpDown_fempl
            // 
            this.numericUpDown_fempl.Font = new Font("楷体", 11.5F);
            this.numericUpDown_fempl.Location = new Point(22, 405);
            this.numericUpDown_fempl.Name = "numericUpDown_fempl";
            this.numericUpDown_fempl.Size = new Size(44, 25);
            this.numericUpDown_fempl.TabIndex = 1;
            // 
            // numericUpDown_fempr
            // 
            this.numericUpDown_fempr.Font = new Font("楷体", 11.5F);
            this.numericUpDown_fempr.Location = new Point(714, 406);
            this.numericUpDown_fempr.Name = "numericUpDown_fempr";
            this.numericUpDown_fempr.Size = new Size(44, 25);
            this.numericUpDown_fempr.TabIndex = 1;
            // 
            // Form_FeederBoardSetting
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.ClientSize = new Size(954, 612);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.label1);
            this.Font = new Font("楷体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "Form_FeederBoardSetting";
            this.StartPosition = FormStartPosition.CenterParent;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.numericUpDown_b_slt_l)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)(this.numericUpDown_b_slt_r)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((ISupportInitialize)(this.numericUpDown_b_emt_m)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((ISupportInitialize)(this.numericUpDown_f_slt_l)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((ISupportInitialize)(this.numericUpDown_f_slt_r)).EndInit();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((ISupportInitialize)(this.numericUpDown_f_emt_m)).EndInit();
            this.panel_b23.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox10)).EndInit();
            ((ISupportInitialize)(this.pictureBox9)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.pictureBox7)).EndInit();
            ((ISupportInitialize)(this.pictureBox4)).EndInit();
            ((ISupportInitialize)(this.pictureBox3)).EndInit();
            ((ISupportInitialize)(this.pictureBox8)).EndInit();
            this.panel_f11.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            ((ISupportInitialize)(this.pictureBox6)).EndInit();
            ((ISupportInitialize)(this.pictureBox12)).EndInit();
            ((ISupportInitialize)(this.pictureBox14)).EndInit();
            this.panel_b12.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox16)).EndInit();
            ((ISupportInitialize)(this.pictureBox5)).EndInit();
            ((ISupportInitialize)(this.pictureBox11)).EndInit();
            ((ISupportInitialize)(this.pictureBox13)).EndInit();
            ((ISupportInitialize)(this.pictureBox15)).EndInit();
            this.panel16.ResumeLayout(false);
            this.panel16.PerformLayout();
            this.panel27.ResumeLayout(false);
            this.panel27.PerformLayout();
            this.panel_f12.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox28)).EndInit();
            ((ISupportInitialize)(this.pictureBox29)).EndInit();
            ((ISupportInitialize)(this.pictureBox32)).EndInit();
            ((ISupportInitialize)(this.pictureBox30)).EndInit();
            ((ISupportInitialize)(this.pictureBox31)).EndInit();
            this.panel_f23.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox17)).EndInit();
            ((ISupportInitialize)(this.pictureBox18)).EndInit();
            ((ISupportInitialize)(this.pictureBox19)).EndInit();
            ((ISupportInitialize)(this.pictureBox20)).EndInit();
            ((ISupportInitialize)(this.pictureBox21)).EndInit();
            ((ISupportInitialize)(this.pictureBox22)).EndInit();
            ((ISupportInitialize)(this.pictureBox23)).EndInit();
            this.panel_b11.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox24)).EndInit();
            ((ISupportInitialize)(this.pictureBox25)).EndInit();
            ((ISupportInitialize)(this.pictureBox26)).EndInit();
            ((ISupportInitialize)(this.pictureBox27)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            ((ISupportInitialize)(this.numericUpDown_bempl)).EndInit();
            ((ISupportInitialize)(this.numericUpDown_bempr)).EndInit();
            ((ISupportInitialize)(this.numericUpDown_fempl)).EndInit();
            ((ISupportInitialize)(this.numericUpDown_fempr)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
