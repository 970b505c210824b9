/*
 * Drives the main window and the version dialog through their private controls, found by field
 * name, and checks what each user action leaves in the window, the clipboard and the registry.
 * Enter, Click and Show work on a window shown without a message loop, so each step finishes
 * before the next line runs. WhenShown instead hooks Application.Idle before a message loop
 * starts, either Module1.Main or the loop that shows a dialog, and acts from inside that loop.
 * Deleting the registry key around each test makes every test begin without a serial number,
 * expiry date or licence key.
 */
namespace CalcRALVEREL.Tests
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using Xunit;

    /// <summary>
    /// One test a job of the program, driven through its windows as a user drives them. Each test
    /// starts from an empty registry key of its own.
    /// </summary>
    public class JobTests : IDisposable
    {
        /// <summary>
        /// Deleted in both the constructor and Dispose of both test classes; the false argument
        /// means a missing key is not an error.
        /// </summary>
        internal const string KeyName = "SOFTWARE\\RALVEREL\\CalcRALVEREL";

        // What Application.ProductVersion gives inside the program, whose assembly is not this one.
        private static readonly string Version = typeof(FormMain).Assembly.GetName().Version.ToString();

        /// <summary>
        /// Set only by Show, so that Dispose can free it; tests that start the program through
        /// Module1.Main leave it null.
        /// </summary>
        private FormMain form;

        public JobTests()
        {
            Registry.CurrentUser.DeleteSubKeyTree(KeyName, false);
        }

        public void Dispose()
        {
            if (this.form != null)
            {
                this.form.Dispose();
            }
            Registry.CurrentUser.DeleteSubKeyTree(KeyName, false);
        }

        /// <summary>
        /// Reads a private instance field by name through reflection, which lets tests reach
        /// designer controls that the forms do not expose.
        /// </summary>
        internal static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs the action once on the first open form of type T, from the message loop that shows
        /// it; the action only reads and clicks, so the loop goes on.
        /// </summary>
        internal static void WhenShown<T>(Action<T> action) where T : Form
        {
            // Declared before it is assigned so that the delegate can unsubscribe itself.
            EventHandler idle = null;
            idle = delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open is T && open.Visible)
                    {
                        // Removed before the action runs, so the action runs only once even though
                        // later idle events keep coming while the loop goes on.
                        Application.Idle -= idle;
                        action((T)open);
                        return;
                    }
                }
            };
            Application.Idle += idle;
        }

        internal FormMain Show()
        {
            this.form = new FormMain();
            this.form.Show();
            return this.form;
        }

        internal static void Enter(FormMain main, string text)
        {
            ComboBox combo = Get<ComboBox>(main, "comboBoxEXP");
            combo.Text = text;
            // Calls the protected OnKeyDown with Return, which raises KeyDown as a real key press
            // would, without the combo box needing focus or a running message loop.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(combo, new object[] { new KeyEventArgs(Keys.Return) });
        }

        internal static string History(FormMain main)
        {
            // Line breaks are reduced to \n so that the expected history can be written with plain
            // \n separators.
            return Get<RichTextBox>(main, "richTextBoxRESULT").Text.Replace("\r\n", "\n");
        }

        private static void Click(object owner, string name)
        {
            Get<ToolStripItem>(owner, name).PerformClick();
        }

        [Fact]
        public void Start_OpensTitledWindowInDecimalAndStartsTrial()
        {
            string title = null;
            bool radio = false;
            bool menu = false;
            WhenShown<FormMain>(delegate(FormMain main)
            {
                title = main.Text;
                radio = Get<RadioButton>(main, "radioButton10").Checked && !Get<RadioButton>(main, "radioButton16").Checked;
                menu = Get<ToolStripMenuItem>(main, "DecStripMenuItem").Checked && !Get<ToolStripMenuItem>(main, "HexStripMenuItem").Checked && !Get<ToolStripMenuItem>(main, "BinStripMenuItem").Checked;
                main.Close();
            });
            // Blocks in Application.Run until the idle action closes the window, so every value
            // the asserts read was captured while the window was open.
            Module1.Main();
            Assert.Equal("CalcRALVEREL Version:[" + Version + "]", title);
            Assert.True(radio);
            Assert.True(menu);
            // The key was deleted in the constructor, so a seven-character serial and today's
            // expiry date can only have been written by this start.
            RegistryClass registry = new RegistryClass();
            Assert.Equal(7, registry.Reg_Get("SerialNumber").Length);
            Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), registry.Reg_Get("ExpirationDate"));
        }

        [Fact]
        public void Calculate_AppendsExpressionAndResultAndKeepsTypedEntries()
        {
            FormMain main = this.Show();
            Enter(main, "1+2*3");
            Enter(main, "(2-5)*4");
            // An empty entry adds nothing to the history and nothing to the drop-down; the
            // expected text has no line for it.
            Enter(main, "");
            Enter(main, "1/0");
            Assert.Equal("1+2*3\n7\n(2-5)*4\n-12\n1/0\nエラー\n", History(main));
            ComboBox combo = Get<ComboBox>(main, "comboBoxEXP");
            // Newest first: each computed entry goes to the top of the drop-down, and the text box
            // is cleared afterwards.
            Assert.Equal(new object[] { "1/0", "(2-5)*4", "1+2*3" }, combo.Items.Cast<object>().ToArray());
            Assert.Equal("", combo.Text);
        }

        [Fact]
        public void NumberBase_RadioButtonsAndMenuMatchAndSetTheResultBase()
        {
            FormMain main = this.Show();
            // Clicking the radio button moves the check mark in the menu; the menu clicks further
            // down move the radio buttons the same way.
            Get<RadioButton>(main, "radioButton16").PerformClick();
            Assert.True(Get<ToolStripMenuItem>(main, "HexStripMenuItem").Checked);
            Assert.False(Get<ToolStripMenuItem>(main, "DecStripMenuItem").Checked);
            Enter(main, "255");
            Click(main, "BinStripMenuItem");
            Assert.True(Get<RadioButton>(main, "radioButton2").Checked);
            Assert.False(Get<RadioButton>(main, "radioButton16").Checked);
            Assert.False(Get<ToolStripMenuItem>(main, "HexStripMenuItem").Checked);
            Enter(main, "5");
            Click(main, "DecStripMenuItem");
            Assert.True(Get<RadioButton>(main, "radioButton10").Checked);
            Assert.False(Get<RadioButton>(main, "radioButton2").Checked);
            Enter(main, "-7");
            // The expression is logged as typed and only the result follows the chosen base: 255
            // in hex gives FF, 5 in binary gives 101.
            Assert.Equal("255\nFF\n5\n101\n-7\n-7\n", History(main));
        }

        [Fact]
        public void Copy_PutsTheSelectionOnTheClipboardAndNothingWithoutOne()
        {
            FormMain main = this.Show();
            RichTextBox history = Get<RichTextBox>(main, "richTextBoxRESULT");
            Enter(main, "6*7");
            // Seeding the clipboard shows whether a copy wrote anything: with no selection it must
            // still hold this text.
            Clipboard.SetText("before");
            history.DeselectAll();
            Click(main, "選択範囲コピーToolStripMenuItem");
            Assert.Equal("before", Clipboard.GetText());
            history.Select(0, history.TextLength);
            Click(main, "選択範囲コピーToolStripMenuItem");
            Assert.Equal("6*7\n42\n", Clipboard.GetText().Replace("\r\n", "\n"));
            Clipboard.SetText("before");
            // The whole history is still selected here, so this item is shown to give the same
            // text as the selection copy.
            Click(main, "コピーToolStripMenuItem");
            Assert.Equal("6*7\n42\n", Clipboard.GetText().Replace("\r\n", "\n"));
        }

        [Fact]
        public void Clear_EmptiesTheScrolledHistoryWithTextSelected()
        {
            FormMain main = this.Show();
            RichTextBox history = Get<RichTextBox>(main, "richTextBoxRESULT");
            // Seven entries give fourteen lines, and the whole text is then selected before each
            // clear item is tried.
            for (int i = 1; i <= 7; i++)
            {
                Enter(main, i + "+1");
            }
            history.Select(0, history.TextLength);
            Click(main, "計算結果クリアStripMenuItem");
            Assert.Equal("", history.Text);
            Enter(main, "2+2");
            history.Select(0, history.TextLength);
            Click(main, "クリアToolStripMenuItem");
            Assert.Equal("", history.Text);
        }

        [Fact]
        public void Exit_ClosesTheWindowAndEndsTheProgram()
        {
            FormMain shown = null;
            WhenShown<FormMain>(delegate(FormMain main)
            {
                shown = main;
                Get<ToolStripMenuItem>(main, "終了ToolStripMenuItem").PerformClick();
            });
            Module1.Main();
            // Module1.Main only returns once the window has closed, and closing it through the
            // exit item disposes it.
            Assert.True(shown.IsDisposed);
        }

        [Fact]
        public void VersionDialog_ShowsProductAndSerialAndCloses()
        {
            FormMain main = this.Show();
            string text = null;
            bool licenceBox = false;
            WhenShown<FormVersion>(delegate(FormVersion version)
            {
                // The labels are joined with | so that one assert compares them all and a failure
                // shows every value at once.
                text = string.Join("|", version.LabelCompanyName.Text, version.LabelProductName.Text, version.LabelProductVersion.Text, version.LabelSerialNumber.Text, version.LabelURL.Text, version.LabelCopyright.Text, version.LabelMsg3.Text);
                licenceBox = version.GroupBox2.Visible;
                Get<Button>(version, "buttonCLOSE").PerformClick();
            });
            Click(main, "バージョン情報ToolStripMenuItem");
            string serial = new RegistryClass().Reg_Get("SerialNumber");
            Assert.Equal("CompanyName ： RALVEREL|ProductName ： CalcRALVEREL|ProductVersion ： " + Version + "|SerialNumber : " + serial + "|URL : http://calc.example/|Copyright (C) 2011 RALVEREL All rights Reserved.|試用期間中です。", text);
            Assert.True(licenceBox);
            // Closing the dialog leaves the main window open.
            Assert.False(main.IsDisposed);
        }

        [Fact]
        public void TrialExpiry_OpensDialogFirstAndTheContinuationKeyLetsTheProgramGoOn()
        {
            RegistryClass registry = new RegistryClass();
            registry.Reg_Put("SerialNumber", "0000000");
            // Forty days back is past the thirty-day trial, so showing the main window opens the
            // dialog first.
            registry.Reg_Put("ExpirationDate", DateTime.Now.AddDays(-40).ToString("yyyyMMdd"));
            string expired = null;
            bool boxBefore = false;
            string afterWrongKey = null;
            bool boxAfter = true;
            string msgAfter = null;
            // Registered before Show, because the dialog's own loop is what raises the idle event.
            WhenShown<FormVersion>(delegate(FormVersion version)
            {
                expired = version.LabelMsg.Text;
                boxBefore = version.GroupBox2.Visible;
                // The key that the dialog put in the box is kept and taken to be the right one,
                // and a wrong key is tried first.
                string key = version.TextBoxKey.Text;
                version.TextBoxKey.Text = "1111111";
                version.buttonCONT.PerformClick();
                // A wrong key changes neither the message nor the group box, and no LicenseKey is
                // stored; the empty last field shows this.
                afterWrongKey = version.LabelMsg.Text + "|" + version.GroupBox2.Visible + "|" + registry.Reg_Get("LicenseKey");
                version.TextBoxKey.Text = key;
                version.buttonCONT.PerformClick();
                boxAfter = version.GroupBox2.Visible;
                msgAfter = version.LabelMsg.Text;
                Get<Button>(version, "buttonCLOSE").PerformClick();
            });
            FormMain main = this.Show();
            Assert.StartsWith("試用期間切れです。", expired);
            Assert.True(boxBefore);
            Assert.Equal(expired + "|True|", afterWrongKey);
            Assert.False(boxAfter);
            Assert.Equal("", msgAfter);
            // The right key hides the box, clears the message and moves the expiry date to today,
            // and then the main window gets its title.
            Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), registry.Reg_Get("ExpirationDate"));
            Assert.StartsWith("CalcRALVEREL Version:[", main.Text);
        }
    }
}
