using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MeterStandIn;
using MPman;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MPman.Tests
{
    /// <summary>
    /// The program as a user runs it: Form1 on a UI thread of its own, the meter stand-in on a free
    /// port and BLUETOOTH_STANDIN pointed at it. Actions are raised on the real controls.
    /// </summary>
    sealed class App : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public readonly Meter Meter;
        public Form1 Form { get; private set; }
        readonly Thread ui;

        public App(string[] args, string culture = null)
        {
            Meter = new Meter(0);
            Environment.SetEnvironmentVariable("BLUETOOTH_STANDIN", "12345=127.0.0.1:" + Meter.Port);
            ManualResetEventSlim loaded = new ManualResetEventSlim();
            ui = new Thread(() =>
            {
                if (culture != null)
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
                Form = new Form1(args);
                Form.Load += (s, e) => loaded.Set();
                Form.Shown += (s, e) => shown = true;
                Application.Run(Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(loaded.Wait(30000), "Form1 did not load");
            Wait(() => shown || Application.OpenForms.Cast<Form>().Any(f => f is Login_Dialog_Form1), "Form1 to be shown");
        }

        /// <summary>
        /// Set once Form_Shown has run (after the login dialog, when there is one).
        /// </summary>
        volatile bool shown;

        public T Get<T>(string field)
        {
            return (T)typeof(Form1).GetField(field, Any).GetValue(Form);
        }

        public void Ui(Action action)
        {
            Form.Invoke(action);
        }

        public T Ui<T>(Func<T> func)
        {
            return (T)Form.Invoke(func);
        }

        /// <summary>
        /// Clicks the control on its page, as a user does, without waiting for the handler (it may
        /// open a modal dialog).
        /// </summary>
        public void Click(string control)
        {
            WaitIdle();
            ClickNow(control);
        }

        /// <summary>
        /// Clicks at once, even while an exchange with the meter is running.
        /// </summary>
        public void ClickNow(string control)
        {
            Control c = Get<Control>(control);
            TabControl tabs = Get<TabControl>("tabControl");
            Form.BeginInvoke((Action)(() =>
            {
                TabPage page = Page(c);
                if (page != null && tabs.TabPages.Contains(page))
                    tabs.SelectedTab = page;
                if (c is Button)
                    ((Button)c).PerformClick();
                else
                    Raise(c, "OnClick", EventArgs.Empty);
            }));
        }

        static TabPage Page(Control c)
        {
            while (c != null && !(c is TabPage))
                c = c.Parent;
            return (TabPage)c;
        }

        public static void Raise(Control c, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, Any).Invoke(c, new object[] { e });
        }

        /// <summary>
        /// Types one character: true when the box's key filter lets it through.
        /// </summary>
        public bool Type(string textBox, char key)
        {
            TextBox tb = Get<TextBox>(textBox);
            return Ui(() =>
            {
                KeyPressEventArgs e = new KeyPressEventArgs(key);
                Raise(tb, "OnKeyPress", e);
                if (!e.Handled)
                    tb.SelectedText = key.ToString();
                return !e.Handled;
            });
        }

        public void Check(string checkBox, bool value)
        {
            WaitIdle();
            CheckBox c = Get<CheckBox>(checkBox);
            Ui(() => c.Checked = value);
        }

        public void SetText(string control, string text)
        {
            WaitIdle();
            Control c = Get<Control>(control);
            Ui(() => c.Text = text);
        }

        public string Text(string control)
        {
            Control c = Get<Control>(control);
            return Ui(() => c.Text);
        }

        public string Diary
        {
            get { return Text("tbDiary"); }
        }

        public void Wait(Func<bool> condition, string what, int seconds = 30)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!Ui(condition))
            {
                if (DateTime.Now > until)
                {
                    string diary = Diary;
                    Assert.Fail("timed out waiting for " + what + "; the diary ends:\n" + diary.Substring(Math.Max(0, diary.Length - 3000)));
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Waits until no exchange with the meter runs: the pages are enabled, the answer timer
        /// stopped and the diary quiet.
        /// </summary>
        public void WaitIdle()
        {
            System.Timers.Timer answer = Get<System.Timers.Timer>("tmrAnsw");
            TabControl tabs = Get<TabControl>("tabControl");
            TextBox diary = Get<TextBox>("tbDiary");
            int length = -1, quiet = 0;
            Wait(() =>
            {
                bool idle = tabs.Enabled && !answer.Enabled && diary.TextLength == length;
                length = diary.TextLength;
                quiet = idle ? quiet + 1 : 0;
                return quiet >= 4;
            }, "the program to be idle");
        }

        /// <summary>
        /// Finds the meter, clicks it and waits for the connect chain to fill the last field.
        /// </summary>
        public void Connect(bool async = true)
        {
            CheckBox cbAsync = Get<CheckBox>("cbAsync");
            CheckBox discover = Get<CheckBox>("cbDiscoverDevices");
            ListBox devices = Get<ListBox>("lbDevices");
            Wait(() => shown, "Form1 to be shown");
            Ui(() => cbAsync.Checked = async);
            Ui(() => discover.Checked = true);
            Wait(() => devices.Items.Count > 0, "the meter list");
            Ui(() => devices.SelectedIndex = 0);
            Click("lbDevices");
            Wait(() => Get<TextBox>("tbCsq").Text != "", "the connect chain");
        }

        /// <summary>
        /// Waits for a message box and answers it; returns its text.
        /// </summary>
        public string Answer(DialogResult answer = DialogResult.OK)
        {
            Form box = OpenForm("MessageBoxForm");
            string text = (string)box.GetType().GetField("msgbox_text", Any).GetValue(box);
            Button[] buttons = (Button[])box.GetType().GetField("buttons", Any).GetValue(box);
            Ui(() => buttons.First(b => b != null && b.Text.Replace("&", "") == answer.ToString()).PerformClick());
            return text;
        }

        /// <summary>
        /// Waits for a file dialog and picks the path, as typing it and pressing the button does.
        /// </summary>
        public void PickFile(string path)
        {
            Form form = OpenForm("DialogForm");
            FileDialog dialog = (FileDialog)form.GetType().GetField("owner", Any).GetValue(form);
            ComboBox name = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog);
            Button ok = (Button)typeof(FileDialog).GetField("openSaveButton", Any).GetValue(dialog);
            Ui(() =>
            {
                name.Text = path;
                ok.PerformClick();
            });
        }

        public Form OpenForm(string typeName)
        {
            Form found = null;
            Wait(() => (found = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName && f.Visible)) != null, typeName);
            return found;
        }

        public void Dispose()
        {
            try
            {
                WaitIdle();
                Get<System.Timers.Timer>("tmrAnsw").Stop();
                Form.BeginInvoke((Action)(() =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList())
                        open.Close();
                    Application.ExitThread();
                }));
                ui.Join(10000);
            }
            catch (Exception)
            {
            }
            Meter.Dispose();
        }
    }
}
