using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TEST_DALI.Tests
{
    /// <summary>
    /// Starts the gateway stand-in and the console as the program does, and reaches the
    /// console's private members by name.
    /// </summary>
    static class Dali
    {
        public static string Dir { get { return AppDomain.CurrentDomain.BaseDirectory; } }

        public static Process Gateway(params string[] extra)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "GatewayStandIn.exe --population population.txt " + string.Join(" ", extra));
            psi.WorkingDirectory = Dir;
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            Process p = Process.Start(psi);
            p.StandardOutput.ReadLine();
            return p;
        }

        public static void Stop(Process gateway)
        {
            if (!gateway.HasExited)
                gateway.Kill();
            gateway.WaitForExit();
        }

        /// <summary>
        /// A console whose DALI.CNY points at the stand-in; Load runs on Show.
        /// </summary>
        public static global::TEST_DALI.TEST_DALI Console(string settings = "127.0.0.2\n10001\n10000\n")
        {
            Environment.CurrentDirectory = Dir;
            File.WriteAllText("DALI.CNY", settings);
            global::TEST_DALI.TEST_DALI f = new global::TEST_DALI.TEST_DALI();
            f.Show();
            Application.DoEvents();
            return f;
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == name && x.GetParameters().Length == args.Length);
            try
            {
                return m.Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static void Click(object o, string handler)
        {
            Call(o, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Runs action and, whenever it opens a modal dialog, clicks the dialog's button named button,
        /// after typing fileName, when given, into a file dialog's name box.
        /// </summary>
        public static void Answer(string button, Action action, string fileName = null)
        {
            System.Windows.Forms.Timer clicker = new System.Windows.Forms.Timer();
            clicker.Interval = 200;
            clicker.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    foreach (Button b in open.Controls.OfType<Button>())
                        if (open.Modal && b.Text.Replace("&", "") == button)
                        {
                            if (fileName != null)
                                open.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                            b.PerformClick();
                            return;
                        }
            };
            clicker.Start();
            try
            {
                action();
            }
            finally
            {
                clicker.Dispose();
            }
        }

        /// <summary>
        /// The gateway's status text, read by the console as HELP does.
        /// </summary>
        public static string Status(object f)
        {
            Call(f, "read_status");
            return Feedback(f);
        }

        public static string Feedback(object f)
        {
            return Get<TextBox>(f, "testo_da_mostrare").Text;
        }
    }

    /// <summary>
    /// A test with the gateway stand-in running and the console started against it.
    /// </summary>
    public abstract class WithConsole : IDisposable
    {
        protected readonly Process gateway = Dali.Gateway();
        protected readonly global::TEST_DALI.TEST_DALI f = Dali.Console();

        public virtual void Dispose()
        {
            f.Close();
            Dali.Stop(gateway);
        }

        /// <summary>
        /// The answer to a DALI-1 query sent to the selection, -1 when none came.
        /// </summary>
        protected int Query(byte command)
        {
            Dali.Call(f, "write_command", command);
            return Dali.Get<bool>(f, "trovato_") ? Dali.Get<byte>(f, "risultato") : -1;
        }
    }
}
