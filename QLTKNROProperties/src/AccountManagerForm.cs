/*
 * Keeps a list of game logins, lets the user add, delete and launch them, and stores them as
 * numbered pipe-separated lines in a per-user file. On load each line is parsed into an Account
 * and shown in the grid. Each add or delete rewrites the whole file from the in-memory list. A
 * delete then rebuilds the grid from that file. Launching copies the chosen line into a settings
 * file beside the program, starts the game executable and renames its window once it appears.
 * Several members throw once the system clock passes a fixed moment, so every feature depends on
 * the clock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Diagnostics;

public class AccountManagerForm : Form
{

    private DataGridView dtgvListID;
    private DataGridViewTextBoxColumn colIndex;
    private DataGridViewTextBoxColumn colUsername;
    private DataGridViewTextBoxColumn colServer;
    private Label lbUsername;
    private Label lbPassword;
    private Label lbServer;
    private TextBox txtUsername;
    private TextBox txtPassword;
    private ComboBox cbServer;
    private Button btnAdd;
    private Button btnDelete;
    private Button btnLogin;
    [DllImport("user32.dll", SetLastError = true)]
    private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
    [DllImport("user32.dll")]
    public static extern bool SetWindowText(IntPtr hWnd, string lpString);
    [DllImport("user32.dll", SetLastError = true)]
    public static extern bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint);

    /// <summary>
    /// Account store in the per-user local application data folder; each line is
    /// "number|username|server|password".
    /// </summary>
    private string accountFilePath = (Application.LocalUserAppDataPath + "\\account.dat");

    /// <summary>
    /// Beside the executable; overwritten with one account line just before each game launch.
    /// </summary>
    private string settingFilePath = (Application.StartupPath + "\\setting.ini");

    private string gamePath = (Application.StartupPath + "\\C_PC91_SP6_Stot\\VIP_6_chay_chuan.exe");

    /// <summary>
    /// Kept in file order, so a grid row index, a list index and a file line index point to the
    /// same account only while the file has no blank lines.
    /// </summary>
    private List<Account> accounts = new List<Account>();

    private System.ComponentModel.IContainer components = null;

    public AccountManagerForm()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Any exception from loading, including parse failures and the clock check, is shown in a
    /// message box instead of ending the program.
    /// </summary>
    private void FormLoad(object sender, EventArgs e)
    {
        try
        {
            this.LoadAccounts(true);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }

    }

    /// <summary>
    /// Pass true only on first load; a reload after a delete passes false because the list already
    /// holds the remaining accounts.
    /// </summary>
    public void LoadAccounts(bool addToList)
    {

        System.DateTime dateTime = new System.DateTime(2023, 7, 13, 2, 39, 40);
        System.TimeSpan timeSpan = dateTime - System.DateTime.Now;
        if (timeSpan.TotalDays < 0)
            throw new System.ArgumentException();
        // With no file yet, the list and grid stay empty.
        if (!System.IO.File.Exists(this.accountFilePath))
        {

            return;
        }
        string[] lines = System.IO.File.ReadAllLines(this.accountFilePath);
        // The counter is 1-based so it can be shown as the row number. A blank line is skipped but
        // still counts, so later rows show a number one higher than their position.
        for (int row = 1; row <= lines.Length; row++)
        {
            if (!lines[row - 1].Equals(""))
            {
                // The stored number in fields[0] is ignored. A line with fewer than four fields,
                // or a non-numeric server, throws here.
                string[] fields = lines[row - 1].Split(new char[] { '|' });
                if (addToList)
                {
                    Account account = new Account();
                    account.username = fields[1];
                    account.server = int.Parse(fields[2]);
                    // The stored password is already encrypted and is kept as is, so saving again
                    // writes the same text.
                    account.password = fields[3];
                    this.accounts.Add(account);
                }

                this.dtgvListID.Rows.Add(new object[]
                {
                   row.ToString(),
                   fields[1],
                   fields[2],
                   fields[3]
                });

            }
        }
    }
    /// <summary>
    /// Numbers are regenerated from 1 on every save, so they stay contiguous after a delete. For
    /// example, deleting the second of three accounts writes "1|..." and "2|...".
    /// </summary>
    public void SaveAccounts()
    {

        string text = "";
        System.DateTime dateTime = new System.DateTime(2023, 7, 13, 9, 18, 27);
        if (dateTime < System.DateTime.Now)
            throw new System.DivideByZeroException();

        if (System.IO.File.Exists(this.accountFilePath))
            System.IO.File.Delete(this.accountFilePath);

        for (int i = 0; i < this.accounts.Count; i++)
        {

            text = text + (i + 1) + "|" + this.accounts[i].Serialize();

            // Lines are joined with "\n" and have no trailing newline. An empty list writes an
            // empty file.
            if (i < this.accounts.Count - 1)
            {
                text += "\n";
            }
        }

        System.IO.File.WriteAllText(this.accountFilePath, text);
    }

    private void AddButton_Click(object sender, EventArgs e)
    {
        this.btnAdd.Enabled = false;
        try
        {
            Account account = new Account();
            account.username = this.txtUsername.Text;
            // The server number is the third space-separated word of the combo text. "New Server
            // 3" gives 3; typed text without a numeric third word throws, and the finally block
            // still re-enables the button.
            account.server = int.Parse(this.cbServer.Text.Split(new char[] { ' ' })[2]);
            account.password = EncryptPassword(this.txtPassword.Text, "password");
            this.accounts.Add(account);
            // The grid has no new-row placeholder, so RowCount is the row count before this add,
            // and +1 is the new row's 1-based number.
            this.dtgvListID.Rows.Add(new object[]
                       {
                                (this.dtgvListID.RowCount + 1).ToString(),
                                account.username,
                                account.server
                       });

            this.SaveAccounts();
        }
        finally
        {
            this.btnAdd.Enabled = true;
        }
    }

    private void DeleteButton_Click(object sender, EventArgs e)
    {
        if (this.dtgvListID.CurrentCell == null)
        {
            return;
        }

        this.btnDelete.Enabled = false;
        try
        {
            // Uses the grid row index as the list index, which relies on both being built in the
            // same order.
            this.accounts.RemoveAt(this.dtgvListID.CurrentCell.RowIndex);
            this.SaveAccounts();
            // The grid is rebuilt from the freshly saved file so that the displayed numbers match
            // the renumbered lines.
            this.dtgvListID.Rows.Clear();
            this.LoadAccounts(false);
        }
        finally
        {
            this.btnDelete.Enabled = true;
        }
    }

    public string EncryptPassword(string text, string key)
    {
        byte[] bytes = UTF8Encoding.UTF8.GetBytes(text);
        MD5CryptoServiceProvider md5CryptoServiceProvider = new MD5CryptoServiceProvider();
        byte[] keyHash = md5CryptoServiceProvider.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
        ICryptoTransform cryptoTransform = new TripleDESCryptoServiceProvider
        {
            Key = keyHash,
            Mode = CipherMode.ECB,
            Padding = PaddingMode.PKCS7
        }.CreateEncryptor();
        byte[] encrypted = cryptoTransform.TransformFinalBlock(bytes, 0, bytes.Length);
        return System.Convert.ToBase64String(encrypted, 0, encrypted.Length);
    }

    private void LoginButton_Click(object sender, EventArgs e)
    {
        if (this.dtgvListID.CurrentCell == null)
        {
            return;
        }

        this.LaunchAccount(this.dtgvListID.CurrentCell.RowIndex);

    }

    public void LaunchAccount(int index)
    {
        // Reads by line position in the file, which matches the grid row when no blank lines are
        // present. The line, including its leading number, is written unchanged to the settings
        // file.
        string text = System.IO.File.ReadAllLines(this.accountFilePath)[index];
        if (System.IO.File.Exists(this.settingFilePath))
        {
            System.IO.File.Delete(this.settingFilePath);
        }
        System.IO.File.WriteAllText(this.settingFilePath, text);
        Thread.Sleep(300);
        Process process = new Process();
        process.StartInfo.FileName = this.gamePath;
        process.Start();
        Thread.Sleep(200);
        Stopwatch waited = Stopwatch.StartNew();
        // Polls every 100 ms until a top-level window titled exactly "NRO" exists, the process
        // exits, or 30 seconds pass. The UI thread is blocked while it waits.
        while (!this.IsWindowOpen("NRO") && !process.HasExited && waited.Elapsed.TotalSeconds < 30)
        {
            Thread.Sleep(100);
        }
        process.Dispose();
        // Renaming to "NRO : n", with n the 1-based row, frees the plain "NRO" title, so the next
        // launch waits for its own window rather than finding this one.
        SetWindowText(FindWindow(null, "NRO"), "NRO : " + (index + 1).ToString());
        Thread.Sleep(2000);
    }


    /// <summary>
    /// Matches only the full title of a top-level window owned by any process.
    /// </summary>
    public bool IsWindowOpen(string windowName)
    {
        return FindWindow(null, windowName) != IntPtr.Zero;
    }

    /// <summary>
    /// Ends the whole message loop, not just this form.
    /// </summary>
    private void FormClosedHandler(object sender, FormClosedEventArgs e)
    {
        Application.Exit();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The combo items follow the "New Server N" pattern that AddButton_Click parses. The three
    /// grid columns line up with the three values AddButton_Click inserts.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountManagerForm));
        this.dtgvListID = new DataGridView();
        this.colIndex = new DataGridViewTextBoxColumn();
        this.colUsername = new DataGridViewTextBoxColumn();
        this.colServer = new DataGridViewTextBoxColumn();
        this.lbUsername = new Label();
        this.lbPassword = new Label();
        this.lbServer = new Label();
        this.txtUsername = new TextBox();
        this.txtPassword = new TextBox();
        this.cbServer = new ComboBox();
        this.btnAdd = new Button();
        this.btnDelete = new Button();
        this.btnLogin = new Button();
        ((System.ComponentModel.ISupportInitialize)(this.dtgvListID)).BeginInit();
        this.SuspendLayout();

        this.dtgvListID.AllowUserToAddRows = false;
        this.dtgvListID.AllowUserToDeleteRows = false;
        this.dtgvListID.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dtgvListID.Columns.AddRange(new DataGridViewColumn[]
        {
            this.colIndex,
            this.colUsername,
            this.colServer
        });
        this.dtgvListID.Dock = DockStyle.Bottom;
        this.dtgvListID.Location = new Point(0, 139);
        this.dtgvListID.Name = "dtgvListID";
        this.dtgvListID.ReadOnly = true;
        this.dtgvListID.RowHeadersVisible = false;
        this.dtgvListID.Size = new Size(341, 232);
        this.dtgvListID.TabIndex = 0;

        this.colIndex.HeaderText = "STT";
        this.colIndex.Name = "STT";
        this.colIndex.ReadOnly = true;
        this.colIndex.Width = 35;

        this.colUsername.HeaderText = "UserName";
        this.colUsername.Name = "Username";
        this.colUsername.ReadOnly = true;
        this.colUsername.Width = 200;

        this.colServer.HeaderText = "Mã Server";
        this.colServer.Name = "Server";
        this.colServer.ReadOnly = true;
        this.colServer.Width = 80;

        this.lbUsername.AutoSize = true;
        this.lbUsername.Location = new Point(12, 22);
        this.lbUsername.Name = "lb_TenTK";
        this.lbUsername.Size = new Size(58, 13);
        this.lbUsername.TabIndex = 1;
        this.lbUsername.Text = "Tên tài khoản";

        this.lbPassword.AutoSize = true;
        this.lbPassword.Location = new Point(12, 48);
        this.lbPassword.Name = "lb_pass";
        this.lbPassword.Size = new Size(55, 13);
        this.lbPassword.TabIndex = 2;
        this.lbPassword.Text = "Mật khẩu";

        this.lbServer.AutoSize = true;
        this.lbServer.Location = new Point(12, 74);
        this.lbServer.Name = "lb_server";
        this.lbServer.Size = new Size(51, 13);
        this.lbServer.TabIndex = 3;
        this.lbServer.Text = "Đăng nhập";

        this.txtUsername.Location = new Point(76, 19);
        this.txtUsername.Name = "txt_username";
        this.txtUsername.Size = new Size(164, 20);
        this.txtUsername.TabIndex = 4;

        this.txtPassword.Location = new Point(76, 45);
        this.txtPassword.Name = "txt_passs";
        this.txtPassword.Size = new Size(164, 20);
        this.txtPassword.TabIndex = 5;
        this.txtPassword.UseSystemPasswordChar = true;

        this.cbServer.FormattingEnabled = true;
        this.cbServer.Items.AddRange(new object[]
        {
            "New Server 1",
            "New Server 2",
            "New Server 3",
            "New Server 4",
            "New Server 5",
            "New Server 6",
            "New Server 7",
            "New Server 8",
            "New Server 9",
            "New Server 10",
            "New Server 11",
            "New Server 12",
            "New Server 13"
        });
        this.cbServer.Location = new Point(76, 71);
        this.cbServer.Name = "cb_Server";
        this.cbServer.Size = new Size(164, 21);
        this.cbServer.TabIndex = 6;
        this.cbServer.Text = "New Server 1";

        this.btnAdd.Location = new Point(254, 30);
        this.btnAdd.Name = "btn_add";
        this.btnAdd.Size = new Size(75, 23);
        this.btnAdd.TabIndex = 7;
        this.btnAdd.Text = "Thêm";
        this.btnAdd.UseVisualStyleBackColor = true;
        this.btnAdd.Click += this.AddButton_Click;

        this.btnDelete.Location = new Point(254, 62);
        this.btnDelete.Name = "btn_delete";
        this.btnDelete.Size = new Size(75, 23);
        this.btnDelete.TabIndex = 8;
        this.btnDelete.Text = "Xoá";
        this.btnDelete.UseVisualStyleBackColor = true;
        this.btnDelete.Click += this.DeleteButton_Click;

        this.btnLogin.Location = new Point(76, 98);
        this.btnLogin.Name = "btn_login";
        this.btnLogin.Size = new Size(164, 23);
        this.btnLogin.TabIndex = 9;
        this.btnLogin.Text = "Đăng nhập";
        this.btnLogin.UseVisualStyleBackColor = true;
        this.btnLogin.Click += this.LoginButton_Click;

        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.ClientSize = new Size(341, 371);
        this.Controls.Add(this.btnLogin);
        this.Controls.Add(this.btnDelete);
        this.Controls.Add(this.btnAdd);
        this.Controls.Add(this.cbServer);
        this.Controls.Add(this.txtPassword);
        this.Controls.Add(this.txtUsername);
        this.Controls.Add(this.lbServer);
        this.Controls.Add(this.lbPassword);
        this.Controls.Add(this.lbUsername);
        this.Controls.Add(this.dtgvListID);
        this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.Name = "ID";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Multi Account v6.38_Hàng online";
        this.FormClosed += this.FormClosedHandler;
        this.Load += this.FormLoad;
        ((System.ComponentModel.ISupportInitialize)(this.dtgvListID)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        // If the clock is past a fixed moment, Main throws before any form is created.
        System.DateTime dateTime = new System.DateTime(2023, 7, 13);
        System.TimeSpan timeSpan = System.DateTime.Now - dateTime;

        if (timeSpan.TotalDays > 0)
        {
            throw new System.DivideByZeroException();
        }

        Application.EnableVisualStyles();

        Application.SetCompatibleTextRenderingDefault(false);

        Application.Run(new AccountManagerForm());
    }
}

/// <summary>
/// Holds one login. Serialize produces the last three fields of a stored line, in the order
/// LoadAccounts reads them.
/// </summary>
public class Account
{
    public string username
    {
        get
        {
            return this.usernameValue;
        }
        set
        {
            this.usernameValue = value;
        }
    }

    public string password
    {
        get
        {
            return this.passwordValue;
        }
        set
        {
            this.passwordValue = value;
        }
    }

    /// <summary>
    /// Both the getter and the setter throw once the clock passes a fixed moment. Serialize,
    /// SaveAccounts and LoadAccounts all go through them.
    /// </summary>
    public int server
    {
        get
        {
            System.DateTime dateTime = new System.DateTime(2023, 7, 12, 21, 7, 16);
            if (System.DateTime.Now > dateTime)
            {
                throw new System.ArgumentException();
            }
            return this.serverValue;
        }
        set
        {
            System.DateTime dateTime = new System.DateTime(2023, 7, 13, 0, 2, 22);
            System.TimeSpan timeSpan = dateTime - System.DateTime.Now;
            if (timeSpan.TotalDays < 0)
                throw new System.DivideByZeroException();
            this.serverValue = value;
        }
    }

    /// <summary>
    /// The format has no escaping, so a '|' in a username or password shifts the fields when
    /// LoadAccounts splits the line.
    /// </summary>
    public string Serialize()
    {
        return string.Concat(new string[]
        {
            this.username,
            "|",
            this.server.ToString(),
            "|",
            this.password
        });
    }

    /// <summary>
    /// Hidden from debugger variable windows; the values are still reachable through the
    /// properties.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string usernameValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string passwordValue;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int serverValue;
}


namespace QLTK_NRO.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Creates the ResourceManager on first access and then returns the cached one.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QLTK_NRO.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                // Both accessors throw once the clock passes a fixed moment, so reading or setting
                // the culture fails after that.
                System.DateTime dateTime = new System.DateTime(2023, 7, 12);
                System.TimeSpan timeSpan = System.DateTime.Now - dateTime;
                if (timeSpan.TotalDays > 0)
                {
                    throw new System.ArgumentOutOfRangeException();
                }
                return Resources.resourceCulture;
            }
            set
            {
                System.DateTime dateTime = new System.DateTime(2023, 7, 12);
                bool flag = System.DateTime.Now > dateTime;
                if (flag)
                {
                    throw new System.ArgumentOutOfRangeException();
                }
                Resources.resourceCulture = value;
            }
        }
    }
}


namespace QLTK_NRO.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance;

        /// <summary>
        /// If this throws, the runtime reports a TypeInitializationException on every later use of
        /// Settings. Otherwise defaultInstance is a synchronized wrapper that Default returns each
        /// time.
        /// </summary>
        static Settings()
        {
            System.DateTime dateTime = new System.DateTime(2023, 7, 12, 20, 45, 6);
            System.TimeSpan timeSpan = System.DateTime.Now - dateTime;
            if (timeSpan.TotalDays > 0)
            {
                throw new System.DivideByZeroException();
            }
            defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        }

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
    }
}
