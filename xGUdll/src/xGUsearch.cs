/*
 * A modal search dialog: every edit of the text box runs xGUf.xGU_Search and lists each hit as
 * postal code plus place. A double click, the take button or Enter stores the chosen postal code
 * in selectedValue, which the caller reads through getSelectedValue after ShowDialog returns. The
 * last result is kept in a field so that a row index can be mapped back to its postal code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace xGUdll
{
    internal class xGUsearch : Form
    {
        #region  variablen

        /// <summary>
        /// Last search result; its plz and orte lists are read in parallel by index, and list box
        /// rows follow plz order.
        /// </summary>
        private SucheResultat sucheResultat;
        private TextBox txt_searchBox;
        private ListBox lsb_result;
        private Button btn_take;
        private Button btn_cancel;
        private Button btn_help;
        private xGUf xGUf = new xGUf();
        /// <summary>
        /// Stays empty when the dialog is cancelled or closed without a pick.
        /// </summary>
        private string selectedValue = string.Empty;
        private IContainer components = null;
        #endregion

        public xGUsearch()
        {
            Application.EnableVisualStyles();
            this.InitializeComponent();
        }

        /// <summary>
        /// Überwachung Eingabe und Abfrage in Textbox
        /// </summary>
        private void txt_searchBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.lsb_result.Items.Clear();
                // Each keystroke runs a fresh search and rebuilds the whole list rather than
                // filtering the old hits.
                this.sucheResultat = this.xGUf.xGU_Search((sender as TextBox).Text);

                for (int i = 0; i < this.sucheResultat.plz.Count; i++)
                    this.lsb_result.Items.Add(this.sucheResultat.plz[i] +" "+ this.sucheResultat.orte[i]);

                // With no row selected, btn_take_Click falls back to the first hit.
                this.lsb_result.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                this.sucheResultat = default;
                this.lsb_result.Items.Clear();
                // The exception text becomes the only row, so the user sees why no hits appear.
                this.lsb_result.Items.Add(ex.Message);
                this.lsb_result.SelectedIndex = -1;
            }
        }

        public string getSelectedValue()
        {
            return this.selectedValue;
        }

        private void lsb_result_DoubleClick(object sender, EventArgs e)
        {
            if (this.lsb_result.SelectedItem != null)
            {
                if (this.lsb_result.Items.Count != 0)
                {
                    // The selected row index is used directly as the index into plz, which holds
                    // because rows were added in plz order.
                    if (this.sucheResultat.plz != null) this.selectedValue = this.sucheResultat.plz[this.lsb_result.SelectedIndex].ToString();
                    this.Close();
                }
            }
        }

        private void btn_take_Click(object sender, EventArgs e)
        {
            if (this.lsb_result.SelectedItem != null)
            {
                if (this.sucheResultat.plz != null) this.selectedValue = this.sucheResultat.plz[this.lsb_result.SelectedIndex].ToString();
            }
            else
            {
                // With nothing selected, the first hit, if any, is taken. Because this is the
                // AcceptButton, Enter in the text box does the same.
                if (this.sucheResultat.plz != null && this.sucheResultat.plz.Count != 0) this.selectedValue = this.sucheResultat.plz[0].ToString();
            }
            this.Close();
        }

        private void txt_searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            // The Down arrow moves focus into the list and selects its first row, so the hits can
            // be reached from the keyboard.
            if (e.KeyCode == Keys.Down)
            {
                if (!(this.lsb_result.Items.Count <= 0))
                {
                    this.lsb_result.Focus();
                    this.lsb_result.SelectedIndex = 0;
                }
            }
        }

        private void btn_help_Click(object sender, EventArgs e)
        {
            // Plain concatenation, so the registry install path must already end with a path
            // separator.
            Help.ShowHelp(null,xGUs.getXGUInstallationPath() + @"xgu_help.chm", @"PLZOrt-Suche.html");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txt_searchBox = new TextBox();
            this.lsb_result = new ListBox();
            this.btn_take = new Button();
            this.btn_cancel = new Button();
            this.btn_help = new Button();
            this.SuspendLayout();
            // 
            // txt_searchBox
            // 
            this.txt_searchBox.Location = new Point(7, 7);
            this.txt_searchBox.Name = "txt_searchBox";
            this.txt_searchBox.Size = new Size(254, 20);
            this.txt_searchBox.TabIndex = 0;
            this.txt_searchBox.TextChanged += new EventHandler(this.txt_searchBox_TextChanged);
            this.txt_searchBox.KeyDown += new KeyEventHandler(this.txt_searchBox_KeyDown);
            // 
            // lsb_result
            // 
            this.lsb_result.FormattingEnabled = true;
            this.lsb_result.Location = new Point(7, 33);
            this.lsb_result.Name = "lsb_result";
            this.lsb_result.Size = new Size(254, 303);
            this.lsb_result.TabIndex = 1;
            this.lsb_result.DoubleClick += new EventHandler(this.lsb_result_DoubleClick);
            // 
            // btn_take
            // 
            this.btn_take.Location = new Point(173, 342);
            this.btn_take.Name = "btn_take";
            this.btn_take.Size = new Size(89, 23);
            this.btn_take.TabIndex = 2;
            this.btn_take.Text = "übernehmen";
            this.btn_take.UseVisualStyleBackColor = true;
            this.btn_take.Click += new EventHandler(this.btn_take_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.DialogResult = DialogResult.Cancel;
            this.btn_cancel.Location = new Point(78, 342);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new Size(89, 23);
            this.btn_cancel.TabIndex = 3;
            this.btn_cancel.Text = "abbrechen";
            this.btn_cancel.UseVisualStyleBackColor = true;
            // 
            // btn_help
            // 
            this.btn_help.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btn_help.BackgroundImageLayout = ImageLayout.Center;
            this.btn_help.FlatAppearance.BorderSize = 0;
            this.btn_help.FlatAppearance.MouseDownBackColor = SystemColors.AppWorkspace;
            this.btn_help.FlatAppearance.MouseOverBackColor = SystemColors.ControlLightLight;
            this.btn_help.FlatStyle = FlatStyle.Flat;
            this.btn_help.Image = Properties.Resources.help_24x24;
            this.btn_help.Location = new Point(12, 340);
            this.btn_help.Name = "btn_help";
            this.btn_help.Size = new Size(26, 26);
            this.btn_help.TabIndex = 25;
            this.btn_help.UseVisualStyleBackColor = true;
            this.btn_help.Click += new EventHandler(this.btn_help_Click);
            // 
            // xGUsearch
            // 
            this.AcceptButton = this.btn_take;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new Size(268, 371);
            this.Controls.Add(this.btn_help);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_take);
            this.Controls.Add(this.lsb_result);
            this.Controls.Add(this.txt_searchBox);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "xGUsearch";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PLZ(Ort)-suchen";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
