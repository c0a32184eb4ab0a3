/*
 * Drives AccountManagerForm through a form built directly, reaching its private controls and lists
 * by reflection and showing it so that message boxes raised while it loads are counted and closed.
 * Program's Main is expected to throw. A form built by its constructor must load with an empty
 * list, refuse adds and list loads, and leave the list unchanged on delete. It must also encrypt
 * passwords so that TripleDES with an MD5-hashed key decrypts them, and find open windows by
 * title.
 */
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Xunit;

// The manager's expiry checks have passed, so its jobs are tried behind them, on a form made directly.
public class AccountManagerTests
{
    internal static T Field<T>(object owner, string name)
    {
        // GetField returns null for a name that matches no field, and the call then fails with
        // NullReferenceException rather than a clear message.
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }

    // Shows the form and closes each message it shows meanwhile; returns how many there were.
    internal static int Show(Form form)
    {
        // Show runs Load synchronously, so a message box shown there runs its own loop, in which
        // this timer ticks and closes it; the count is read once Show returns.
        int messages = 0;
        using (Timer timer = new Timer { Interval = 50 })
        {
            timer.Tick += (sender, e) =>
            {
                // The open forms are copied first, because Close removes a form from
                // Application.OpenForms while it is being enumerated.
                foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
                    if (open.Modal) { open.Close(); messages++; }
            };
            timer.Start();
            form.Show();
        }
        return messages;
    }

    [Fact]
    public void StartRefusesButTheFormOpensWithItsIcon()
    {
        MethodInfo main = typeof(AccountManagerForm).Assembly.GetType("Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
        // Invoke wraps whatever Main throws in TargetInvocationException, so the refusal is
        // checked on InnerException.
        var refused = Assert.Throws<TargetInvocationException>(() => main.Invoke(null, null));
        Assert.IsType<DivideByZeroException>(refused.InnerException);

        using (var form = new AccountManagerForm())
        {
            Show(form);
            Application.DoEvents();
            Assert.True(form.Visible);
            Assert.Equal(16, form.Icon.Width);
            Assert.Empty(Field<DataGridView>(form, "dtgvListID").Rows);
        }
    }

    [Fact]
    public void LoadingTheListRefusesAndFormLoadSaysSo()
    {
        using (var form = new AccountManagerForm())
        {
            // Called directly, LoadAccounts throws ArgumentException. During Load the form shows
            // exactly one message instead, so Show returns 1.
            Assert.Throws<ArgumentException>(() => form.LoadAccounts(true));
            Assert.Equal(1, Show(form));
            Application.DoEvents();
            Assert.Empty(Field<DataGridView>(form, "dtgvListID").Rows);
        }
    }

    [Fact]
    public void AddRefusesAtTheServerNumber()
    {
        using (var form = new AccountManagerForm())
        {
            Show(form);
            Field<TextBox>(form, "txtUsername").Text = "player";
            Field<TextBox>(form, "txtPassword").Text = "secret";
            Field<ComboBox>(form, "cbServer").Text = "New Server 3";
            // The exception leaves the click handler through PerformClick; the empty accounts list
            // shows nothing was stored before the refusal.
            Assert.Throws<DivideByZeroException>(() => Field<Button>(form, "btnAdd").PerformClick());
            Assert.Empty(Field<System.Collections.Generic.List<Account>>(form, "accounts"));
        }
    }

    [Fact]
    public void DeleteWithNoRowSelectedChangesNothing()
    {
        using (var form = new AccountManagerForm())
        {
            Show(form);
            Field<Button>(form, "btnDelete").PerformClick();
            Assert.True(Field<Button>(form, "btnDelete").Enabled);
            Assert.Empty(Field<DataGridView>(form, "dtgvListID").Rows);
        }
    }

    [Theory]
    [InlineData("secret")]
    [InlineData("Mật khẩu dài hơn tám byte")]
    public void EncryptedPasswordDecryptsBack(string text)
    {
        using (var form = new AccountManagerForm())
        {
            // The test decrypts independently: the key is the 16-byte MD5 of the key string, with
            // ECB and PKCS7. The second input spans several 8-byte blocks and has multibyte UTF-8
            // characters, so padding and encoding are both checked.
            byte[] sealedText = Convert.FromBase64String(form.EncryptPassword(text, "password"));
            var des = new TripleDESCryptoServiceProvider
            {
                Key = new MD5CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes("password")),
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };
            byte[] plain = des.CreateDecryptor().TransformFinalBlock(sealedText, 0, sealedText.Length);
            Assert.Equal(text, Encoding.UTF8.GetString(plain));
        }
    }

    [Fact]
    public void IsWindowOpenFindsAShownWindowByTitle()
    {
        using (var manager = new AccountManagerForm())
        using (var other = new Form { Text = "window under test " + Guid.NewGuid() })
        {
            other.Show();
            // DoEvents lets the new window be created before the title search; the random Guid
            // titles keep other windows from matching.
            Application.DoEvents();
            Assert.True(manager.IsWindowOpen(other.Text));
            Assert.False(manager.IsWindowOpen("no window has this title " + Guid.NewGuid()));
        }
    }
}
