/*
 * Static controller for the client's splash, login, binding and changephone forms and for their
 * service calls. Run calls Administrator.Setup, creates the four forms and executes the splash.
 * ShowLogin, ShowChangephone and Hide switch between the forms. Login stores the session ID in
 * Administrator.AldelorSession and loads the account and profile into static fields. GetAccount,
 * GetProfile and the phone calls read those fields, so they belong after a successful Login. Every
 * service call catches ExoserviceException and shows its message over the calling form.
 */
using System.Diagnostics;
using System.Windows.Forms;

using Zalderex.Application;
using Zalderex.Product.Aldelor.Data;
using Zalderex.Product.Aldelor.Exoservice;

using ElmeRen.Forms;

namespace ElmeRen
{
    /// <summary>
    /// The program's controller: it creates the four forms, moves between them and makes the
    /// service calls that they ask for.
    /// </summary>
    static class SubMain
    {
        private static splash s_splash;
        private static login s_login;
        private static changephone s_changephone;
        /// <summary>
        /// Set only by a successful Login; null before that.
        /// </summary>
        private static IAccount s_account;
        private static IProfile s_profile;

        /// <summary>The binding form.</summary>
        public static binding frmBinding;

        /// <summary>The bound phone number once it was changed; null until then.</summary>
        public static string ChangedPhone;

        public static void Run()
        {
            Administrator.Setup();
            s_splash = new splash();
            s_login = new login();
            frmBinding = new binding();
            s_changephone = new changephone();
            Executor.Execute(s_splash);
        }

        public static void Exit()
        {
            Administrator.Close();
            Executor.Exit();
        }

        public static void ShowLogin()
        {
            s_splash.Hide();
            s_login.Show();
        }

        /// <summary>
        /// Hides the form; when none of the four forms is visible any more, the splash shows again.
        /// </summary>
        public static void Hide(Form form)
        {
            form.Hide();
            // All four forms are checked, so hiding one while another is up does not bring the
            // splash back.
            if (!s_splash.Visible && !s_login.Visible && !frmBinding.Visible && !s_changephone.Visible)
            {
                s_splash.Show();
            }
        }

        public static void Login(Form form, string user, string password)
        {
            try
            {
                Account account = new Account();
                account.Username = user;
                account.Password = password;
                // The session ID is stored first, and the account and profile loads follow in the
                // same try. If any step throws, the binding form does not open and the login form
                // stays visible.
                Administrator.AldelorSession.ID = new LoginService().Login(account);
                s_account = new AccountService().LoadAccount();
                // The profile is looked up by the loaded account's OwnerHID.
                s_profile = new ProfilingService().LoadProfile(s_account.OwnerHID);
                frmBinding.Show();
                // form.Hide is used rather than SubMain.Hide, and the binding form is already
                // visible, so the splash does not reappear.
                form.Hide();
            }
            catch (ExoserviceException exception)
            {
                MessageBox.Show(form, exception.Message);
            }
        }

        public static void ShowRegister()
        {
            Process.Start("IEXPLORE.EXE", "http://www.portal.example");
        }

        public static IProfile GetProfile()
        {
            return s_profile;
        }

        public static Account GetAccount()
        {
            // Before Login this gives null. A loaded IAccount that is not an Account makes the
            // cast throw.
            return (Account)s_account;
        }

        public static void ShowChangephone()
        {
            s_changephone.Show();
        }

        public static void SendValidationCode(Form form)
        {
            try
            {
                if (new BindingService().SendValidationCode(CurrentPhone()))
                    MessageBox.Show(form, "验证码已发送到您的手机,请查收.");
                else
                    MessageBox.Show(form, "验证码发送失败,请稍后再试.");
            }
            catch (ExoserviceException exception)
            {
                MessageBox.Show(form, exception.Message);
            }
        }

        public static void BindPhone(Form form, string code)
        {
            try
            {
                if (new BindingService().BindPhone(CurrentPhone(), code))
                    MessageBox.Show(form, "手机绑定成功.");
                else
                    MessageBox.Show(form, "验证码错误,手机绑定失败.");
            }
            catch (ExoserviceException exception)
            {
                MessageBox.Show(form, exception.Message);
            }
        }

        public static void ChangePhone(Form form, string number)
        {
            try
            {
                if (new BindingService().ChangePhone(CurrentPhone(), new Phone(number)))
                {
                    // CurrentPhone prefers this value over the profile's phone, which is not
                    // reloaded. Later sends and binds therefore use the new number.
                    ChangedPhone = number;
                    // This runs after ChangedPhone is set, so anything the binding form reads
                    // through it is already the new number.
                    frmBinding.refreshAccountMessage();
                    MessageBox.Show(form, "手机号码修改成功.");
                }
                else
                    MessageBox.Show(form, "手机号码修改失败,请输入正确的号码.");
            }
            catch (ExoserviceException exception)
            {
                MessageBox.Show(form, exception.Message);
            }
        }

        /// <summary>
        /// The current number: ChangedPhone once changed, else the profile's phone.
        /// </summary>
        private static Phone CurrentPhone()
        {
            // Unless a number has been changed, this needs Login to have loaded the profile.
            return new Phone(ChangedPhone ?? ((Profile)s_profile).Phone);
        }
    }
}
