/*
 * An about and license dialog that shows product details from Application and uses RegistryClass
 * to read and change the stored trial and license state. On load it shows the license entry group
 * unless a license key is stored, and shows it again with an expiry message when the trial check
 * fails. The continue button does one of two things with the text box. If the text equals the
 * continuation key, it restarts the trial. Otherwise it passes the text to Check_LicenseKey, which
 * stores the key if it is accepted. Closing the form ends the whole process while the expiry
 * message is still shown, so an expired, unlicensed user cannot go on.
 */
using System;
using System.Windows.Forms;


namespace CalcRALVEREL
{
	public class FormVersion : System.Windows.Forms.Form
	{
        //レジストリ処理
		RegistryClass Registry;

        internal System.Windows.Forms.GroupBox GroupBox1;
        internal System.Windows.Forms.Label LabelCopyright;
        internal System.Windows.Forms.Label LabelCompanyName;
        internal System.Windows.Forms.Label LabelURL;
        internal System.Windows.Forms.Label LabelSerialNumber;
        internal System.Windows.Forms.Label LabelProductVersion;
        internal System.Windows.Forms.Label LabelMsg3;
        internal System.Windows.Forms.Label LabelProductName;

        internal System.Windows.Forms.GroupBox GroupBox2;

        internal System.Windows.Forms.Label LabelMsg;
        internal System.Windows.Forms.Label LabelMsg2;

        internal System.Windows.Forms.Button buttonCONT;
        internal System.Windows.Forms.TextBox TextBoxKey;

        private System.Windows.Forms.Button buttonCLOSE;


		//Required designer variable.
		private System.ComponentModel.Container components = null;

        public FormVersion()
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }	
		
		//Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
            }
            base.Dispose( disposing );
        }
		
		#region Windows Form Designer generated code
		//Required method for Designer support - do not modify
		//the contents of this method with the code editor.
		private void InitializeComponent() {
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.LabelCopyright = new System.Windows.Forms.Label();
            this.LabelCompanyName = new System.Windows.Forms.Label();
            this.LabelURL = new System.Windows.Forms.Label();
            this.LabelSerialNumber = new System.Windows.Forms.Label();
            this.LabelProductVersion = new System.Windows.Forms.Label();
            this.LabelMsg3 = new System.Windows.Forms.Label();
            this.LabelProductName = new System.Windows.Forms.Label();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.LabelMsg = new System.Windows.Forms.Label();
            this.LabelMsg2 = new System.Windows.Forms.Label();
            this.buttonCONT = new System.Windows.Forms.Button();
            this.TextBoxKey = new System.Windows.Forms.TextBox();
            this.buttonCLOSE = new System.Windows.Forms.Button();
            this.GroupBox1.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.LabelCopyright);
            this.GroupBox1.Controls.Add(this.LabelCompanyName);
            this.GroupBox1.Controls.Add(this.LabelURL);
            this.GroupBox1.Controls.Add(this.LabelSerialNumber);
            this.GroupBox1.Controls.Add(this.LabelProductVersion);
            this.GroupBox1.Controls.Add(this.LabelMsg3);
            this.GroupBox1.Controls.Add(this.LabelProductName);
            this.GroupBox1.Location = new System.Drawing.Point(12, 12);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(536, 187);
            this.GroupBox1.TabIndex = 8;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Information";
            // 
            // LabelCopyright
            // 
            this.LabelCopyright.Location = new System.Drawing.Point(9, 159);
            this.LabelCopyright.Name = "LabelCopyright";
            this.LabelCopyright.Size = new System.Drawing.Size(361, 13);
            this.LabelCopyright.TabIndex = 6;
            this.LabelCopyright.Text = "Copyright";
            // 
            // LabelCompanyName
            // 
            this.LabelCompanyName.Location = new System.Drawing.Point(9, 21);
            this.LabelCompanyName.Name = "LabelCompanyName";
            this.LabelCompanyName.Size = new System.Drawing.Size(236, 13);
            this.LabelCompanyName.TabIndex = 0;
            this.LabelCompanyName.Text = "CompanyName";
            // 
            // LabelURL
            // 
            this.LabelURL.Location = new System.Drawing.Point(9, 136);
            this.LabelURL.Name = "LabelURL";
            this.LabelURL.Size = new System.Drawing.Size(236, 13);
            this.LabelURL.TabIndex = 5;
            this.LabelURL.Text = "http://www";
            // 
            // LabelSerialNumber
            // 
            this.LabelSerialNumber.Location = new System.Drawing.Point(9, 113);
            this.LabelSerialNumber.Name = "LabelSerialNumber";
            this.LabelSerialNumber.Size = new System.Drawing.Size(150, 13);
            this.LabelSerialNumber.TabIndex = 4;
            this.LabelSerialNumber.Text = "SerialNumber：1234567";
            // 
            // LabelProductVersion
            // 
            this.LabelProductVersion.Location = new System.Drawing.Point(9, 67);
            this.LabelProductVersion.Name = "LabelProductVersion";
            this.LabelProductVersion.Size = new System.Drawing.Size(236, 13);
            this.LabelProductVersion.TabIndex = 2;
            this.LabelProductVersion.Text = "ProductVersion";
            // 
            // LabelMsg3
            // 
            this.LabelMsg3.ForeColor = System.Drawing.Color.Blue;
            this.LabelMsg3.Location = new System.Drawing.Point(9, 90);
            this.LabelMsg3.Name = "LabelMsg3";
            this.LabelMsg3.Size = new System.Drawing.Size(510, 13);
            this.LabelMsg3.TabIndex = 3;
            this.LabelMsg3.Text = "ライセンスキー取得申し込み時には下記シリアルナンバーをご連絡ください。";
            // 
            // LabelProductName
            // 
            this.LabelProductName.Location = new System.Drawing.Point(9, 44);
            this.LabelProductName.Name = "LabelProductName";
            this.LabelProductName.Size = new System.Drawing.Size(236, 13);
            this.LabelProductName.TabIndex = 1;
            this.LabelProductName.Text = "ProductName";
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.LabelMsg);
            this.GroupBox2.Controls.Add(this.LabelMsg2);
            this.GroupBox2.Controls.Add(this.buttonCONT);
            this.GroupBox2.Controls.Add(this.TextBoxKey);
            this.GroupBox2.Location = new System.Drawing.Point(12, 205);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(536, 142);
            this.GroupBox2.TabIndex = 9;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "ライセンス";
            // 
            // LabelMsg
            // 
            this.LabelMsg.Location = new System.Drawing.Point(16, 24);
            this.LabelMsg.Name = "LabelMsg";
            this.LabelMsg.Size = new System.Drawing.Size(503, 13);
            this.LabelMsg.TabIndex = 0;
            this.LabelMsg.Text = "メッセージ";
            // 
            // LabelMsg2
            // 
            this.LabelMsg2.AutoSize = true;
            this.LabelMsg2.Location = new System.Drawing.Point(16, 49);
            this.LabelMsg2.Name = "LabelMsg2";
            this.LabelMsg2.Size = new System.Drawing.Size(236, 12);
            this.LabelMsg2.TabIndex = 1;
            this.LabelMsg2.Text = "ライセンスキーを取得し、下記に入力してください。";
            // 
            // buttonCONT
            // 
            this.buttonCONT.Location = new System.Drawing.Point(18, 106);
            this.buttonCONT.Name = "buttonCONT";
            this.buttonCONT.Size = new System.Drawing.Size(234, 23);
            this.buttonCONT.TabIndex = 3;
            this.buttonCONT.Text = "継続使用";
            this.buttonCONT.UseVisualStyleBackColor = true;
            this.buttonCONT.Click += new System.EventHandler(this.buttonCONT_Click);
            // 
            // TextBoxKey
            // 
            this.TextBoxKey.Location = new System.Drawing.Point(18, 74);
            this.TextBoxKey.Name = "TextBoxKey";
            this.TextBoxKey.Size = new System.Drawing.Size(234, 19);
            this.TextBoxKey.TabIndex = 2;
            // 
            // buttonCLOSE
            // 
            this.buttonCLOSE.Location = new System.Drawing.Point(473, 353);
            this.buttonCLOSE.Name = "buttonCLOSE";
            this.buttonCLOSE.Size = new System.Drawing.Size(75, 23);
            this.buttonCLOSE.TabIndex = 10;
            this.buttonCLOSE.Text = "閉じる";
            this.buttonCLOSE.UseVisualStyleBackColor = true;
            this.buttonCLOSE.Click += new System.EventHandler(this.buttonCLOSE_Click);
            // 
            // FormVersion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 383);
            this.Controls.Add(this.buttonCLOSE);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.GroupBox1);
            this.Name = "FormVersion";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "バージョン情報";
            this.Load += new System.EventHandler(this.FormVersion_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormVersion_FormClosing);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        //フォーム起動時
		private void FormVersion_Load(object sender, System.EventArgs e)
		{
            //レジストリ作成
            Registry = new RegistryClass();

            // The box starts out holding the continuation key, so pressing the continue button
            // without editing the box restarts the trial.
            TextBoxKey.Text = Registry.Get_contKey();

            LabelCompanyName.Text = "CompanyName ： " + Application.CompanyName;
            LabelProductName.Text = "ProductName ： " + Application.ProductName;
            LabelProductVersion.Text = "ProductVersion ： " + Application.ProductVersion;

            // Shown by default and hidden once a license key is stored; the expiry check below can
            // show it again.
            GroupBox2.Visible = true;
            if (Registry.Get_LicenseKey() == null)
            {
                //試用期間中
                LabelMsg3.Text = "試用期間中です。";
            }
            else
            {
                //ライセンスキー取得済
                LabelMsg3.Text = "ライセンスキー取得済です。";
                //ライセンス入力フィールドを非表示にする
                GroupBox2.Visible = false;
            }
            // Check_SerialNumber creates and saves a serial number on first use, so the serial
            // shown here is the one Check_LicenseKey later reads.
            LabelSerialNumber.Text = "SerialNumber : " + Registry.Check_SerialNumber();
            LabelURL.Text = "URL : http://calc.example/";
            LabelCopyright.Text = "Copyright (C) 2011 RALVEREL All rights Reserved.";

            // LabelMsg serves as a flag: FormVersion_FormClosing exits the application whenever it
            // is not empty.
            LabelMsg.Text = "";

            //試用期間によるチェック
            if  (Registry.Check_ExpirationDate() == false)
            {
                GroupBox2.Visible = true;
                LabelMsg.Text = "試用期間切れです。継続使用される場合は、ライセンスキーを取得してして下さい。";
            }
        }

        //継続使用ボタンが押された時の処理
        private void buttonCONT_Click(object sender, System.EventArgs e)
        {
            // The continuation key restarts the trial instead of licensing the product.
            if (TextBoxKey.Text == Registry.Get_contKey())
            {
                //試用期間リセット
                Registry.Reset_ExpirationDate();

                //Groupbox2非表示
                GroupBox2.Visible = false;
                // Clearing the message lets the dialog close without ending the application.
                LabelMsg.Text = "";
            }
            else
            {
                // Check_LicenseKey returns non-null only when it accepted the key and wrote it to
                // the registry.
                if (Registry.Check_LicenseKey(TextBoxKey.Text) != null)
                {
                    GroupBox2.Visible = false;

                    LabelMsg.Text = "";
                    LabelMsg3.Text = "ライセンスキー取得済です。";
                }
            }
        }

        //クローズボタンが押された時の処理
        private void buttonCLOSE_Click(object sender, EventArgs e)
        {
            this.Close();
        }

		//フォームクローズ中の処理
		private void FormVersion_FormClosing(object sender, FormClosingEventArgs e)
		{
            // A remaining expiry message means neither button unlocked use, so the whole process
            // ends with exit code 0.
            if (LabelMsg.Text != "")
            {
                Environment.Exit(0);
            }
		}
    }
}
