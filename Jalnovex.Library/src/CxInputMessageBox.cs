/*
 * A modal input dialog with one text box and OK and Cancel buttons. Cancel closes the dialog
 * through its preset DialogResult, without any checks. OK runs btOk_Click, which rejects empty
 * text unless null is allowed and, when a type was given, tests whether Convert.ChangeType accepts
 * the text. Only then does it set DialogResult to OK. Callers read the raw text through Data or
 * convert it with TryGetValue.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Jalnovex.Library
{
    /// <summary>
    /// A less intrusive alternative to the present MessageBox.
    /// </summary>
    public class CxInputMessageBox : Form
    {
        private System.Windows.Forms.TextBox textBoxData;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        /// <summary>
        /// Can be changed after construction through CanBeNull; btOk_Click reads it on every click.
        /// </summary>
        private bool _canBeNull;
        /// <summary>
        /// When null, btOk_Click skips the conversion check and accepts any text that passes the
        /// empty check.
        /// </summary>
        private readonly Type _type;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of CxInputMessageBox
        /// </summary>
        /// <param name="caption">Title of the dialog</param>
        /// <param name="type">Type of variable to be entered</param>
        /// <param name="canBeNull">True if an empty entry is accepted</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CxInputMessageBox(string caption, Type type, bool canBeNull)
        {
            InitializeComponent();
            // This must follow InitializeComponent, which sets Text to a fixed default that would
            // otherwise replace the caption.
            Text = caption;
            _type = type;
            _canBeNull = canBeNull;
        }

        public bool CanBeNull
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _canBeNull; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _canBeNull = value; }
        }

        /// <summary>
        /// Provides access to entered data.
        /// </summary>
        public string Data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return textBoxData.Text; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { textBoxData.Text = value; }
        }

        /// <summary>
        /// Callback for the dialog's OK button.
        /// </summary>
        /// <param name="sender">Ignored</param>
        /// <param name="e">Ignored</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void btOk_Click(object sender, EventArgs e)
        {
            // The empty check runs first; an empty entry allowed by canBeNull skips the type
            // conversion below.
            if (!_canBeNull && String.IsNullOrEmpty(textBoxData.Text))
            {
                MessageBox.Show("Please enter a value.");
                return;
            }
            if (_type != null && !String.IsNullOrEmpty(textBoxData.Text))
            {
                try
                {
                    // The converted value is thrown away; the call only proves the text converts.
                    // For example, "12" with an int type passes, while "12a" throws and is
                    // reported.
                    Convert.ChangeType(textBoxData.Text, _type);
                }
                catch
                {
                    MessageBox.Show("Entered data should be of type " + _type.ToString());
                    return;
                }
            }
            // Setting DialogResult ends ShowDialog; the early returns above leave the dialog open
            // so the user can correct the entry.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Attempts to convert the data entered to the specified type, returning
        /// a bool indicating whether conversion succeeded or not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryGetValue<T>(ref T value)
        {
            try
            {
                // Conversion here ignores _type and _canBeNull, and value is assigned only on
                // success, so a failed call leaves the caller's value unchanged.
                value = (T)Convert.ChangeType(textBoxData.Text, typeof(T));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout setup: OK is wired to btOk_Click, and Cancel gets DialogResult.Cancel so it
        /// closes with no validation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void InitializeComponent()
        {
            this.textBoxData = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxData
            // 
            this.textBoxData.Location = new System.Drawing.Point(13, 15);
            this.textBoxData.Name = "textBoxData";
            this.textBoxData.Size = new System.Drawing.Size(433, 20);
            this.textBoxData.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(138, 51);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.btOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(241, 51);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // CxInputMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(458, 85);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxData);
            this.Name = "CxUserInput";
            this.Text = "CxUserInput";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
