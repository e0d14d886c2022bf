/*
 * Drives the ElmeRen WinForms program through its login, binding and change-phone forms. Program
 * starts SubMain.Run once per test run on an STA background thread. Every read or change of a
 * control goes through the splash form's Invoke, because WinForms controls must be used from the
 * thread that made them. Forms are found by Name and controls by their designer names. Clicks are
 * raised through the protected OnClick. Message boxes are found by polling, then read and closed.
 * Each test begins with SignIn, which hides every form but the splash and signs in again, so no
 * test depends on forms another test left open.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zalderex.Application;
using ElmeRen;

namespace BackEnd.Tests
{
    /// <summary>
    /// Runs ElmeRen once for the test run, as SubMain joins its forms, and drives it on its own
    /// thread. A MessageBox blocks until closed: the helpers close it and give its text.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Taken from SubMain's private static field; every Invoke and BeginInvoke below goes
        /// through it.
        /// </summary>
        private static Form s_splash;

        /// <summary>
        /// A static constructor, so it runs once, on first use of Program. The configurator is set
        /// before the program's thread starts.
        /// </summary>
        static Program()
        {
            Configuration.Configurator = new Hashtable();
            Thread thread = new Thread(SubMain.Run);
            // The WinForms UI thread needs STA. IsBackground keeps this thread from holding the
            // test process open after the run.
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            // Invoke runs on the calling thread until the splash's handle knows its thread.
            for (int i = 0; i < 200 && (s_splash == null || !s_splash.IsHandleCreated || !s_splash.InvokeRequired); i++)
            {
                // Polls up to 200 times at 50 ms each (10 s), reading the field again on each
                // pass. If the limit is reached, s_splash may still be null.
                Thread.Sleep(50);
                s_splash = (Form)typeof(SubMain).GetField("s_splash", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            }
        }

        /// <summary>
        /// Blocks until the action has run on the program's thread; an exception thrown there comes
        /// back through Invoke.
        /// </summary>
        internal static void OnUi(Action action)
        {
            s_splash.Invoke(action);
        }

        internal static T OnUi<T>(Func<T> function)
        {
            return (T)s_splash.Invoke(function);
        }

        internal static Form Visible(string name)
        {
            // Gives null when no visible form has that name; tests use that to check that a form
            // is closed.
            return OnUi(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == name && f.Visible));
        }

        internal static T Find<T>(Form form, string name) where T : Control
        {
            // Searches direct children only; indexing [0] throws if no control has that name.
            return OnUi(() => (T)form.Controls.Find(name, false)[0]);
        }

        /// <summary>
        /// Gives the prompt that a composite box shows in its inner TextBox, which can differ from
        /// the box's own Text.
        /// </summary>
        internal static string Shown(Control box)
        {
            return OnUi(() => box.Controls.OfType<TextBox>().First().Text);
        }

        private static void RaiseClick(Control control)
        {
            // OnClick is protected, so reflection is used to raise Click as a user's click would.
            control.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        internal static void Click(Control control)
        {
            OnUi(() => RaiseClick(control));
        }

        /// <summary>
        /// Clicks the control, closes the MessageBox that the click shows and gives its text.
        /// </summary>
        internal static string ClickForMessage(Control control)
        {
            // The click is posted with BeginInvoke: the MessageBox it shows blocks the handler
            // until the box is closed, so Invoke would not return. The polling OnUi calls still
            // run because the modal box pumps messages. The wait is 200 polls at 50 ms each; after
            // closing the box, up to 10 s more for the handler to finish, so the next step sees
            // its effects.
            ManualResetEvent clicked = new ManualResetEvent(false);
            s_splash.BeginInvoke(new Action(() =>
            {
                RaiseClick(control);
                clicked.Set();
            }));
            for (int i = 0; i < 200; i++)
            {
                Thread.Sleep(50);
                Form box = OnUi(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm"));
                if (box != null)
                {
                    // The box's text is read from its private msgbox_text field before the box is
                    // closed.
                    string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    OnUi(() => box.Close());
                    clicked.WaitOne(10000);
                    return text;
                }
            }
            // By this point the posted click may still be waiting on a box that never opened.
            throw new TimeoutException("No message box shows.");
        }

        /// <summary>
        /// Points the program at the tests' stand-in (its Aldelor.config names the usual port),
        /// goes back to the splash, then the login form, and signs in as the seed's account lisi.
        /// </summary>
        internal static Form SignIn()
        {
            OnUi(() =>
            {
                // All of this runs in one UI call. The forms are copied to a list first, so the
                // loop doesn't run over the live collection while forms are hidden.
                ServiceStandIn.Configure();
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    if (form.Name != "splash")
                        SubMain.Hide(form);
            });
            // abButton2 on the splash opens the login form, where abTextBox1 and abTextBox2 take
            // the user name and password. Gives null if sign-in does not reach the binding form.
            Click(Find<Control>(Visible("splash"), "abButton2"));
            Form login = Visible("login");
            OnUi(() => Find<Control>(login, "abTextBox1").Text = "lisi");
            OnUi(() => Find<Control>(login, "abTextBox2").Text = "secret2");
            Click(Find<Control>(login, "abButton2"));
            return Visible("binding");
        }
    }

    public class ElmeRenTests
    {
        [Fact]
        public void LoginShowsErrorsOnEmptyBoxesAndFailureOnWrongPassword()
        {
            // Signs in first, then clears Session.ID, so the later null check shows that the
            // failed attempts set nothing.
            Program.SignIn();
            Session.ID = null;
            Program.OnUi(() => SubMain.Hide(Program.Visible("binding")));
            Program.Click(Program.Find<Control>(Program.Visible("splash"), "abButton2"));
            Form login = Program.Visible("login");
            Control user = Program.Find<Control>(login, "abTextBox1");
            Control password = Program.Find<Control>(login, "abTextBox2");
            Program.OnUi(() => { user.Text = ""; password.Text = ""; });
            Control button = Program.Find<Control>(login, "abButton2");

            // With both boxes empty, the prompt appears inside the user box while its Text stays
            // empty. With a user name filled in, the password prompt appears next.
            Program.Click(button);
            Assert.Equal("请填写用户名", Program.Shown(user));
            Assert.Equal("", Program.OnUi(() => user.Text));
            Program.OnUi(() => user.Text = "lisi");
            Program.Click(button);
            Assert.Equal("请填写密码", Program.Shown(password));
            Assert.Null(Session.ID);

            Program.OnUi(() => password.Text = "wrong");
            // A wrong password gives a message box and stays on the login form.
            Assert.Equal("用户名或密码错误", Program.ClickForMessage(button));
            Assert.NotNull(Program.Visible("login"));
            Assert.Null(Program.Visible("binding"));
        }

        [Fact]
        public void RightPasswordShowsBindingFormWithProfile()
        {
            Form binding = Program.SignIn();
            Assert.NotNull(binding);
            Assert.Null(Program.Visible("login"));
            Assert.Equal("李四,您的手机13900000000", Program.OnUi(() => Program.Find<Label>(binding, "label1").Text));
        }

        [Fact]
        public void BindingSendsCodeAndBindsWithIt()
        {
            Form binding = Program.SignIn();
            Control code = Program.Find<Control>(binding, "abTextBox1");
            Control bind = Program.Find<Control>(binding, "abButton2");
            // With no code entered, the click leaves the binding form open.
            Program.Click(bind);
            Assert.NotNull(Program.Visible("binding"));

            Assert.Equal("验证码已发送到您的手机,请查收.", Program.ClickForMessage(Program.Find<Label>(binding, "label3")));
            Program.OnUi(() => code.Text = "000000");
            Assert.Equal("验证码错误,手机绑定失败.", Program.ClickForMessage(bind));

            // Shown again before a second code is requested. The newest code is the last match in
            // the log, since earlier sends appear in it too.
            Program.OnUi(() => SubMain.frmBinding.Show());
            Program.ClickForMessage(Program.Find<Label>(binding, "label3"));
            MatchCollection sent = Regex.Matches(ServiceStandIn.Log.ToString(), @"Text message to 13900000000: validation code (\d+)");
            Program.OnUi(() => code.Text = sent[sent.Count - 1].Groups[1].Value);
            Assert.Equal("手机绑定成功.", Program.ClickForMessage(bind));
            Assert.Null(Program.Visible("binding"));
        }

        [Fact]
        public void ChangePhoneUpdatesBindingForm()
        {
            Form binding = Program.SignIn();
            // label2 opens the change-phone form; an empty number keeps it open.
            Program.Click(Program.Find<Label>(binding, "label2"));
            Form changephone = Program.Visible("changephone");
            Assert.Equal("李四,输入新号码", Program.OnUi(() => Program.Find<Label>(changephone, "label1").Text));
            Control number = Program.Find<Control>(changephone, "abTextBox1");
            Control change = Program.Find<Control>(changephone, "abButton2");
            Program.Click(change);
            Assert.NotNull(Program.Visible("changephone"));

            Program.OnUi(() => number.Text = "13912345678");
            Assert.Equal("手机号码修改成功.", Program.ClickForMessage(change));
            Assert.Equal("李四,您的手机13912345678", Program.OnUi(() => Program.Find<Label>(binding, "label1").Text));
            Assert.Null(Program.Visible("changephone"));

            // Changes the number back, so tests that run later see 13900000000 on the binding form
            // again.
            Program.OnUi(() => SubMain.ShowChangephone());
            Program.OnUi(() => number.Text = "13900000000");
            Assert.Equal("手机号码修改成功.", Program.ClickForMessage(change));
            Program.OnUi(() => number.Text = "abc");
            Program.OnUi(() => SubMain.ShowChangephone());
            Assert.Equal("手机号码修改失败,请输入正确的号码.", Program.ClickForMessage(change));
        }
    }
}
