using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// What the UI tests share: a free loopback port, the forms' private fields and handlers, message
    /// boxes closed by a timer, and a thread of the UI's own.
    /// </summary>
    internal static class UiTest
    {
        internal static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        internal static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        internal static void Call(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Runs action while a timer closes the message boxes it opens; returns how many it closed.
        /// </summary>
        internal static int Closing(Action action)
        {
            int closed = 0;
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f) && f.Modal).ToList())
                    {
                        closed++;
                        f.Close();
                    }
                };
                timer.Start();
                action();
            }
            return closed;
        }

        internal static T Closing<T>(Func<T> make)
        {
            T result = default(T);
            Closing(() => { result = make(); });
            return result;
        }

        /// <summary>
        /// Runs body on its own STA thread (as WinForms wants), waiting at most 60 seconds.
        /// </summary>
        internal static void OnUiThread(Action body)
        {
            Exception error = null;
            Thread t = new Thread(() =>
            {
                try
                {
                    body();
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            Assert.True(t.Join(TimeSpan.FromSeconds(60)), "the UI thread did not finish");
            if (error != null)
            {
                throw new Exception("UI thread failed", error);
            }
        }
    }
}
