/*
 * Runs a desktop calculator window. Pressing Return in the combo box or clicking the calculate
 * button calls calc, which sets Module1.dispType from the checked radix radio button, passes the
 * typed expression to Module1.Calculate, and appends both the expression and the result to the
 * read-only history pane. Typed expressions also go into the combo box's drop-down list. The radix
 * choice is shown twice, as three radio buttons and as three View menu items, and every radix
 * click handler sets all six. On load the form runs the registry checks, may show the version
 * dialog, adds the product version to the title and selects decimal.
 */
namespace CalcRALVEREL
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The window's controls are built only by InitializeComponent, so the constructor must run it
    /// before any handler can fire.
    /// </summary>
    public class FormMain : Form
    {
        private Button buttonCALC;
        private ComboBox comboBoxEXP;
        private ContextMenuStrip contextMenuStrip1;
        private IContainer components;
        /// <summary>
        /// Null until the first calculation, then shared by every later result line.
        /// </summary>
        private Font fontBold;
        private ToolStripMenuItem コピーToolStripMenuItem;
        private ToolStripMenuItem クリアToolStripMenuItem;
        private ToolStripMenuItem 表示VToolStripMenuItem;
        private ToolStripMenuItem ツールTToolStripMenuItem;
        private ToolStripMenuItem ヘルプHToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem BinStripMenuItem;
        private ToolStripMenuItem DecStripMenuItem;
        private ToolStripMenuItem HexStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem オプションOToolStripMenuItem;
        private ToolStripMenuItem バージョン情報ToolStripMenuItem;
        private ToolStripMenuItem 計算結果クリアStripMenuItem;
        private ToolStripMenuItem 編集StripMenuItem;
        private ToolStripMenuItem 選択範囲コピーToolStripMenuItem;
        private MenuStrip menuStrip1;
        private Panel panel1;
        private Panel panel2;
        private RadioButton radioButton10;
        private RadioButton radioButton16;
        private RadioButton radioButton2;
        private RichTextBox richTextBoxRESULT;
        private SplitContainer splitContainer1;
        private TextBox textBoxRESULT;
        private ToolStripMenuItem ファイルFToolStripMenuItem;
        private ToolStripMenuItem 終了ToolStripMenuItem;

        public FormMain()
        {
            // The flag is set only after InitializeComponent returns. If InitializeComponent
            // throws, the finally block disposes the partly built form before the exception
            // propagates, so controls created so far are released.
            bool flag = false;
            try
            {
                this.InitializeComponent();
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Disposes the component container. The context menu was constructed with it, so it is
        /// released here as well, and so is the history pane's bold font.
        /// </summary>
        private void DisposeComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
            // fontBold stays null if no calculation was ever run, so it is disposed only when calc
            // created it.
            if (this.fontBold != null)
            {
                this.fontBold.Dispose();
            }
        }

        private void 終了ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void バージョン情報ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog does not dispose the form when it closes, so it is disposed here once the
            // modal dialog returns.
            FormVersion version = new FormVersion();
            version.ShowDialog();
            version.Dispose();
        }

        /// <summary>
        /// The radix choice is mirrored in the menu and the radio buttons, and calc reads only the
        /// radio buttons. Setting both groups keeps the menu check marks matching what calc will
        /// use.
        /// </summary>
        private void BinStripMenuItem_Click(object sender, EventArgs e)
        {
            this.BinStripMenuItem.Checked = true;
            this.DecStripMenuItem.Checked = false;
            this.HexStripMenuItem.Checked = false;
            this.radioButton2.Checked = true;
            this.radioButton10.Checked = false;
            this.radioButton16.Checked = false;
        }

        private void buttonCALC_Click(object sender, EventArgs e)
        {
            this.calc();
        }

        /// <summary>
        /// An empty expression does nothing. For example, with decimal selected and "1+2" typed,
        /// dispType becomes 2, "1+2" is added left-aligned, then Calculate's text is added bold and
        /// right-aligned on the next line, and the combo box is emptied for the next entry.
        /// </summary>
        private unsafe void calc()
        {
            if (this.comboBoxEXP.Text != "")
            {
                // The checked radio button sets Module1.dispType: 16 gives 3, 10 gives 2, and
                // anything else, including binary, gives 1. It is set before Calculate is called.
                if (this.radioButton16.Checked)
                {
                    Module1.dispType = 3;
                }
                else if (this.radioButton10.Checked)
                {
                    Module1.dispType = 2;
                }
                else
                {
                    Module1.dispType = 1;
                }
                // Selection properties set before SelectedText apply to the inserted text. The
                // expression line is left-aligned, regular and black; the result line is bold,
                // right-aligned and dark blue.
                this.richTextBoxRESULT.SelectionAlignment = HorizontalAlignment.Left;
                this.richTextBoxRESULT.SelectionFont = this.richTextBoxRESULT.Font;
                this.richTextBoxRESULT.SelectionColor = Color.Black;
                this.richTextBoxRESULT.SelectedText = this.comboBoxEXP.Text + "\r\n";
                // The bold font takes its family and size from the current selection font, so it
                // follows the box's own font. It is made once and kept until the form is disposed,
                // since the pane still draws with it.
                if (this.fontBold == null)
                {
                    this.fontBold = new Font(this.richTextBoxRESULT.SelectionFont.FontFamily, this.richTextBoxRESULT.SelectionFont.Size, FontStyle.Bold);
                }
                this.richTextBoxRESULT.SelectionFont = this.fontBold;
                this.richTextBoxRESULT.SelectionColor = Color.DarkBlue;
                this.richTextBoxRESULT.SelectionAlignment = HorizontalAlignment.Right;
                // Calculate's characters are copied into a managed string before being appended.
                string str = new string(Module1.Calculate(this.comboBoxEXP.Text));
                this.richTextBoxRESULT.SelectedText = str + "\r\n";
                // The caret is moved to the end so that ScrollToCaret brings the newest result
                // line into view.
                this.richTextBoxRESULT.SelectionStart = this.richTextBoxRESULT.Text.Length;
                this.richTextBoxRESULT.Focus();
                this.richTextBoxRESULT.ScrollToCaret();
                // SelectedIndex is -1 when no list item is selected, so an entry picked from the
                // history is not added a second time. For example, if Module1.maxHistory were 3
                // and the list held c, b, a, entering d removes a and gives d, c, b.
                if (this.comboBoxEXP.SelectedIndex == -1)
                {
                    // Once the list holds Module1.maxHistory or more entries, the bottom one is removed
                    // before the new entry is inserted at the top.
                    if (this.comboBoxEXP.Items.Count >= Module1.maxHistory)
                    {
                        this.comboBoxEXP.Items.RemoveAt(this.comboBoxEXP.Items.Count - 1);
                    }
                    this.comboBoxEXP.Items.Insert(0, this.comboBoxEXP.Text);
                }
                // The text is cleared and focus returns to the combo box so the next expression
                // can be typed straight away.
                this.comboBoxEXP.Text = "";
                this.comboBoxEXP.Focus();
            }
        }

        private void comboBoxEXP_KeyDown(object sender, KeyEventArgs e)
        {
            // Return takes the same path as the calculate button.
            if (e.KeyCode == Keys.Return)
            {
                this.calc();
            }
        }

        private void コピーToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With nothing selected, Copy is skipped, so the clipboard keeps its previous
            // contents.
            if (this.richTextBoxRESULT.SelectedText != "")
            {
                this.richTextBoxRESULT.Copy();
            }
        }

        private void クリアToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This empties only the history pane; the combo box's list of expressions is kept.
            this.richTextBoxRESULT.DeselectAll();
            this.richTextBoxRESULT.Clear();
        }

        /// <summary>
        /// The finally block makes the base form dispose even if releasing the container or the
        /// font throws. When disposing is false, the managed fields are not touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void DecStripMenuItem_Click(object sender, EventArgs e)
        {
            this.BinStripMenuItem.Checked = false;
            this.DecStripMenuItem.Checked = true;
            this.HexStripMenuItem.Checked = false;
            this.radioButton2.Checked = false;
            this.radioButton10.Checked = true;
            this.radioButton16.Checked = false;
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // When Check_ExpirationDate returns false, the version dialog is shown modally before
            // the main window appears.
            RegistryClass class1 = null;
            FormVersion version = null;
            class1 = new RegistryClass();
            class1.Check_SerialNumber();
            if (!class1.Check_ExpirationDate())
            {
                version = new FormVersion();
                version.ShowDialog();
            }
            // ProductVersion's comma-and-space separators are turned into dots, so a value such as
            // "a, b" appears in the title as "a.b".
            base.Text = base.Text + " Version:[" + System.Windows.Forms.Application.ProductVersion.Replace(", ", ".") + "]";
            // InitializeComponent leaves all three menu items checked. These lines leave only
            // decimal checked, which matches radioButton10, the radio button checked at design
            // time.
            this.BinStripMenuItem.Checked = false;
            this.DecStripMenuItem.Checked = true;
            this.HexStripMenuItem.Checked = false;
            this.radioButton16.Checked = false;
            this.radioButton10.Checked = true;
            this.radioButton2.Checked = false;
        }

        private void HexStripMenuItem_Click(object sender, EventArgs e)
        {
            this.BinStripMenuItem.Checked = false;
            this.DecStripMenuItem.Checked = false;
            this.HexStripMenuItem.Checked = true;
            this.radioButton2.Checked = false;
            this.radioButton10.Checked = false;
            this.radioButton16.Checked = true;
        }

        private void 計算結果クリアStripMenuItem_Click(object sender, EventArgs e)
        {
            // Does the same as the context menu's clear item.
            this.richTextBoxRESULT.DeselectAll();
            this.richTextBoxRESULT.Clear();
        }

        /// <summary>
        /// Layout is suspended while properties are set and resumed at the end. The split
        /// container's upper panel holds the pink history pane, and its lower panel, which keeps
        /// its size on resize, holds the radix buttons, the expression combo box and the calculate
        /// button. The context menu is created with the components container, so DisposeComponents
        /// releases it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FormMain));
            this.buttonCALC = new Button();
            this.textBoxRESULT = new TextBox();
            this.splitContainer1 = new SplitContainer();
            this.richTextBoxRESULT = new RichTextBox();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.コピーToolStripMenuItem = new ToolStripMenuItem();
            this.クリアToolStripMenuItem = new ToolStripMenuItem();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.radioButton16 = new RadioButton();
            this.radioButton10 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.comboBoxEXP = new ComboBox();
            this.menuStrip1 = new MenuStrip();
            this.ファイルFToolStripMenuItem = new ToolStripMenuItem();
            this.終了ToolStripMenuItem = new ToolStripMenuItem();
            this.編集StripMenuItem = new ToolStripMenuItem();
            this.選択範囲コピーToolStripMenuItem = new ToolStripMenuItem();
            this.表示VToolStripMenuItem = new ToolStripMenuItem();
            this.計算結果クリアStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.HexStripMenuItem = new ToolStripMenuItem();
            this.DecStripMenuItem = new ToolStripMenuItem();
            this.BinStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.ツールTToolStripMenuItem = new ToolStripMenuItem();
            this.オプションOToolStripMenuItem = new ToolStripMenuItem();
            this.ヘルプHToolStripMenuItem = new ToolStripMenuItem();
            this.バージョン情報ToolStripMenuItem = new ToolStripMenuItem();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            base.SuspendLayout();
            this.buttonCALC.Location = new Point(0x15a, 2);
            this.buttonCALC.Name = "buttonCALC";
            this.buttonCALC.Size = new Size(0x22, 15);
            this.buttonCALC.TabIndex = 1;
            this.buttonCALC.Text = "計算";
            this.buttonCALC.UseVisualStyleBackColor = true;
            this.buttonCALC.Click += new EventHandler(this.buttonCALC_Click);
            this.textBoxRESULT.BackColor = Color.FromArgb(0xc0, 0xff, 0xc0);
            this.textBoxRESULT.Location = new Point(0, 0);
            this.textBoxRESULT.Multiline = true;
            this.textBoxRESULT.Name = "textBoxRESULT";
            this.textBoxRESULT.ReadOnly = true;
            this.textBoxRESULT.ScrollBars = ScrollBars.Both;
            this.textBoxRESULT.Size = new Size(0x7a, 210);
            this.textBoxRESULT.TabIndex = 2;
            this.textBoxRESULT.TabStop = false;
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel2;
            this.splitContainer1.Location = new Point(0, 0x18);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.richTextBoxRESULT);
            this.splitContainer1.Panel1.Controls.Add(this.textBoxRESULT);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Size = new Size(0x17d, 0x97);
            this.splitContainer1.SplitterDistance = 0x68;
            this.splitContainer1.TabIndex = 3;
            this.splitContainer1.TabStop = false;
            this.richTextBoxRESULT.BackColor = Color.Pink;
            this.richTextBoxRESULT.ContextMenuStrip = this.contextMenuStrip1;
            this.richTextBoxRESULT.Dock = DockStyle.Fill;
            this.richTextBoxRESULT.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.richTextBoxRESULT.Location = new Point(0, 0);
            this.richTextBoxRESULT.Name = "richTextBoxRESULT";
            this.richTextBoxRESULT.ReadOnly = true;
            this.richTextBoxRESULT.Size = new Size(0x17d, 0x68);
            this.richTextBoxRESULT.TabIndex = 3;
            this.richTextBoxRESULT.TabStop = false;
            this.richTextBoxRESULT.Text = "";
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.コピーToolStripMenuItem, this.クリアToolStripMenuItem });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(150, 0x30);
            this.コピーToolStripMenuItem.Name = "コピーToolStripMenuItem";
            this.コピーToolStripMenuItem.Size = new Size(0x95, 0x16);
            this.コピーToolStripMenuItem.Text = "選択範囲コピー";
            this.コピーToolStripMenuItem.Click += new EventHandler(this.コピーToolStripMenuItem_Click);
            this.クリアToolStripMenuItem.Name = "クリアToolStripMenuItem";
            this.クリアToolStripMenuItem.Size = new Size(0x95, 0x16);
            this.クリアToolStripMenuItem.Text = "計算結果クリア";
            this.クリアToolStripMenuItem.Click += new EventHandler(this.クリアToolStripMenuItem_Click);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.comboBoxEXP);
            this.panel1.Controls.Add(this.buttonCALC);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x17d, 0x2b);
            this.panel1.TabIndex = 2;
            this.panel2.Controls.Add(this.radioButton16);
            this.panel2.Controls.Add(this.radioButton10);
            this.panel2.Controls.Add(this.radioButton2);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(0x17d, 20);
            this.panel2.TabIndex = 3;
            this.radioButton16.AutoSize = true;
            this.radioButton16.Location = new Point(11, 3);
            this.radioButton16.Name = "radioButton16";
            this.radioButton16.Size = new Size(0x2f, 0x10);
            this.radioButton16.TabIndex = 4;
            this.radioButton16.Text = "16進";
            this.radioButton16.UseVisualStyleBackColor = true;
            this.radioButton16.Click += new EventHandler(this.radioButton16_Click);
            this.radioButton10.AutoSize = true;
            this.radioButton10.Checked = true;
            this.radioButton10.Location = new Point(0x3e, 3);
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.Size = new Size(0x2f, 0x10);
            this.radioButton10.TabIndex = 3;
            this.radioButton10.TabStop = true;
            this.radioButton10.Text = "10進";
            this.radioButton10.UseVisualStyleBackColor = true;
            this.radioButton10.Click += new EventHandler(this.radioButton10_Click);
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(0x71, 3);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(0x29, 0x10);
            this.radioButton2.TabIndex = 2;
            this.radioButton2.Text = "2進";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.Click += new EventHandler(this.radioButton2_Click);
            this.comboBoxEXP.Dock = DockStyle.Bottom;
            this.comboBoxEXP.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.comboBoxEXP.FormattingEnabled = true;
            this.comboBoxEXP.Location = new Point(0, 0x16);
            this.comboBoxEXP.Name = "comboBoxEXP";
            this.comboBoxEXP.Size = new Size(0x17d, 0x15);
            this.comboBoxEXP.TabIndex = 0;
            this.comboBoxEXP.KeyDown += new KeyEventHandler(this.comboBoxEXP_KeyDown);
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.ファイルFToolStripMenuItem, this.編集StripMenuItem, this.表示VToolStripMenuItem, this.ツールTToolStripMenuItem, this.ヘルプHToolStripMenuItem });
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(0x17d, 0x18);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.終了ToolStripMenuItem });
            this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
            this.ファイルFToolStripMenuItem.Size = new Size(0x43, 20);
            this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
            this.終了ToolStripMenuItem.Name = "終了ToolStripMenuItem";
            this.終了ToolStripMenuItem.Size = new Size(0x70, 0x16);
            this.終了ToolStripMenuItem.Text = "終了(&X)";
            this.終了ToolStripMenuItem.Click += new EventHandler(this.終了ToolStripMenuItem_Click);
            this.編集StripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.選択範囲コピーToolStripMenuItem });
            this.編集StripMenuItem.Name = "編集StripMenuItem";
            this.編集StripMenuItem.Size = new Size(0x39, 20);
            this.編集StripMenuItem.Text = "編集(&E)";
            this.選択範囲コピーToolStripMenuItem.Name = "選択範囲コピーToolStripMenuItem";
            this.選択範囲コピーToolStripMenuItem.Size = new Size(0x95, 0x16);
            this.選択範囲コピーToolStripMenuItem.Text = "選択範囲コピー";
            this.選択範囲コピーToolStripMenuItem.Click += new EventHandler(this.選択範囲コピーToolStripMenuItem_Click);
            this.表示VToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.計算結果クリアStripMenuItem, this.toolStripSeparator1, this.HexStripMenuItem, this.DecStripMenuItem, this.BinStripMenuItem, this.toolStripSeparator2 });
            this.表示VToolStripMenuItem.Name = "表示VToolStripMenuItem";
            this.表示VToolStripMenuItem.Size = new Size(0x39, 20);
            this.表示VToolStripMenuItem.Text = "表示(&V)";
            this.計算結果クリアStripMenuItem.Name = "計算結果クリアStripMenuItem";
            this.計算結果クリアStripMenuItem.Size = new Size(0x98, 0x16);
            this.計算結果クリアStripMenuItem.Text = "計算結果クリア";
            this.計算結果クリアStripMenuItem.Click += new EventHandler(this.計算結果クリアStripMenuItem_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(0x95, 6);
            this.HexStripMenuItem.Checked = true;
            this.HexStripMenuItem.CheckState = CheckState.Checked;
            this.HexStripMenuItem.Name = "HexStripMenuItem";
            this.HexStripMenuItem.Size = new Size(0x98, 0x16);
            this.HexStripMenuItem.Text = "16進";
            this.HexStripMenuItem.Click += new EventHandler(this.HexStripMenuItem_Click);
            this.DecStripMenuItem.Checked = true;
            this.DecStripMenuItem.CheckState = CheckState.Checked;
            this.DecStripMenuItem.Name = "DecStripMenuItem";
            this.DecStripMenuItem.Size = new Size(0x98, 0x16);
            this.DecStripMenuItem.Text = "10進";
            this.DecStripMenuItem.Click += new EventHandler(this.DecStripMenuItem_Click);
            this.BinStripMenuItem.Checked = true;
            this.BinStripMenuItem.CheckState = CheckState.Checked;
            this.BinStripMenuItem.Name = "BinStripMenuItem";
            this.BinStripMenuItem.Size = new Size(0x98, 0x16);
            this.BinStripMenuItem.Text = "2進";
            this.BinStripMenuItem.Click += new EventHandler(this.BinStripMenuItem_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(0x95, 6);
            this.ツールTToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.オプションOToolStripMenuItem });
            this.ツールTToolStripMenuItem.Name = "ツールTToolStripMenuItem";
            this.ツールTToolStripMenuItem.Size = new Size(0x3e, 20);
            this.ツールTToolStripMenuItem.Text = "ツール(&T)";
            this.オプションOToolStripMenuItem.Name = "オプションOToolStripMenuItem";
            this.オプションOToolStripMenuItem.Size = new Size(0x98, 0x16);
            this.オプションOToolStripMenuItem.Text = "オプション(&O)";
            this.ヘルプHToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.バージョン情報ToolStripMenuItem });
            this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
            this.ヘルプHToolStripMenuItem.Size = new Size(0x3f, 20);
            this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)";
            this.バージョン情報ToolStripMenuItem.Name = "バージョン情報ToolStripMenuItem";
            this.バージョン情報ToolStripMenuItem.Size = new Size(0x98, 0x16);
            this.バージョン情報ToolStripMenuItem.Text = "バージョン情報";
            this.バージョン情報ToolStripMenuItem.Click += new EventHandler(this.バージョン情報ToolStripMenuItem_Click);
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x17d, 0xaf);
            base.Controls.Add(this.splitContainer1);
            base.Controls.Add(this.menuStrip1);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MainMenuStrip = this.menuStrip1;
            base.Name = "FormMain";
            this.Opacity = 0.9;
            this.Text = "CalcRALVEREL";
            base.Load += new EventHandler(this.FormMain_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Radio buttons in one panel already uncheck one another. The explicit assignments here
        /// and in the next two handlers are there to keep the View menu items in step.
        /// </summary>
        private void radioButton10_Click(object sender, EventArgs e)
        {
            this.BinStripMenuItem.Checked = false;
            this.DecStripMenuItem.Checked = true;
            this.HexStripMenuItem.Checked = false;
            this.radioButton2.Checked = false;
            this.radioButton10.Checked = true;
            this.radioButton16.Checked = false;
        }

        private void radioButton16_Click(object sender, EventArgs e)
        {
            this.BinStripMenuItem.Checked = false;
            this.DecStripMenuItem.Checked = false;
            this.HexStripMenuItem.Checked = true;
            this.radioButton2.Checked = false;
            this.radioButton10.Checked = false;
            this.radioButton16.Checked = true;
        }

        private void radioButton2_Click(object sender, EventArgs e)
        {
            this.BinStripMenuItem.Checked = true;
            this.DecStripMenuItem.Checked = false;
            this.HexStripMenuItem.Checked = false;
            this.radioButton2.Checked = true;
            this.radioButton10.Checked = false;
            this.radioButton16.Checked = false;
        }

        private void 選択範囲コピーToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Does the same as the context menu's copy item, for the Edit menu.
            if (this.richTextBoxRESULT.SelectedText != "")
            {
                this.richTextBoxRESULT.Copy();
            }
        }
    }
}
