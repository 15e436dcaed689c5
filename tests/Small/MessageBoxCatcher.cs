using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace HouseClient.Tests.Small
{
    /// <summary>
    /// Runs an action that may show message boxes; answers each with OK and returns their texts.
    /// </summary>
    public static class MessageBoxCatcher
    {
        public static string Run(Action action)
        {
            string shown = string.Empty;
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (text != null && form.Visible)
                        {
                            shown += text.GetValue(form) + "\n";
                            form.DialogResult = DialogResult.OK;
                        }
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        /// <summary>
        /// Lets the window's thread run until an open form of type T matches (at most 20 s); null if none.
        /// </summary>
        public static T WaitForm<T>(Func<T, bool> match) where T : Form
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < 20)
            {
                Application.DoEvents();
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && match(f));
                if (form != null)
                {
                    return form;
                }
                System.Threading.Thread.Sleep(50);
            }
            return null;
        }

        public static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            MethodInfo info = type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            while (info == null)
            {
                type = type.BaseType;
                info = type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance);
            }
            return info.Invoke(target is Type ? null : target, args);
        }

        public static T Field<T>(object target, string name)
        {
            Type type = target.GetType();
            while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null)
            {
                type = type.BaseType;
            }
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }
    }
}
