/*
 * Drives the FTP login dialog with the FtpSettings and ProxySettings objects that publishing
 * reads. On OK, the dialog copies its fields into those objects. One test shows that a blank
 * address is refused with a single message and nothing is written back. The other test fills every
 * field and checks that the trimmed address, the credentials, the directory and the proxy values
 * arrive in the objects passed to Init.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using QuizFaber.Common.FTP;
using QuizFaber.Common.Net;
using QuizFaber.GUI.MakeQuiz;
using Xunit;
using static QuizFaber.Tests.Dialogs.DialogDriver;

namespace QuizFaber.Tests.Dialogs
{
    // Quiz > Publish: the login dialog as GUI_PublishQuiz calls it, Init(settings.FtpSettings, settings.ProxySettings)
    [Collection("QuizFiles")]
    public class PublishDialogsTests
    {
        [Fact]
        public void FtpLoginRefusesAnEmptyServerAddress()
        {
            FtpSettings ftp = new FtpSettings();
            using FtpLoginDlg dlg = new FtpLoginDlg();
            dlg.Init(ftp, new ProxySettings());
            dlg.Show();     // a button clicks only on a shown form
            // An address of only spaces counts as empty.
            Find<TextBox>(dlg, "tbAddress").Text = "  ";
            Find<TextBox>(dlg, "tbUsername").Text = "jean";

            List<string> messages = WithMessageBoxes(() => Find<Button>(dlg, "btnOK").PerformClick());

            Assert.Single(messages);
            Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
            // Because OK was refused, the username typed in the box never reaches the settings,
            // which keep their empty value.
            Assert.Equal("", ftp.Username);
        }

        [Fact]
        public void FtpLoginFillsTheSettingsAndTheProxyThatPublishingUses()
        {
            FtpSettings ftp = new FtpSettings();
            ProxySettings proxy = new ProxySettings();
            using FtpLoginDlg dlg = new FtpLoginDlg();
            dlg.Init(ftp, proxy);
            dlg.Show();
            // The surrounding spaces are trimmed, and the port stays part of the address string.
            Find<TextBox>(dlg, "tbAddress").Text = " 127.0.0.1:2121 ";
            Find<TextBox>(dlg, "tbUsername").Text = "jean";
            Find<TextBox>(dlg, "tbPassword").Text = "secret";
            Find<TextBox>(dlg, "tbDirectory").Text = "quiz/capitales";
            // The enum value is used as the combo index, so the proxy choices must follow the
            // enum's order.
            Find<ComboBox>(dlg, "cbNeedProxy").SelectedIndex = (int)HttpClientUseProxy.ALWAYS;
            Find<CheckBox>(dlg, "chkAutoDetect").Checked = false;
            Find<TextBox>(dlg, "tbProxyUrl").Text = "proxy.local";
            Find<NumericUpDown>(dlg, "numProxyPort").Value = 3128;

            Find<Button>(dlg, "btnOK").PerformClick();

            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.Equal("127.0.0.1:2121", ftp.Address);
            Assert.Equal("jean", ftp.Username);
            Assert.Equal("secret", ftp.Password);
            Assert.Equal("quiz/capitales", ftp.Directory);
            // The dialog writes into the proxy object it was given and hands back that same
            // instance, not a copy.
            Assert.Same(proxy, dlg.Proxy);
            Assert.Equal(HttpClientUseProxy.ALWAYS, proxy.NeedProxy);
            Assert.False(proxy.AutoDetectSettings);
            Assert.Equal("proxy.local", proxy.Url);
            Assert.Equal(3128, proxy.Port);
        }
    }
}
