/*
 * Tests act as a user would through these helpers. Get and Type reach private controls by
 * reflection. Click invokes a private click handler. Answer runs the action while a UI timer
 * closes each message box that appears. The texts of the closed boxes are returned, so tests can
 * assert exactly which messages a handler showed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace BuildLandOffer.Tests
{
    /// <summary>Drives the forms as a user does: fills their controls, clicks their handlers, answers their message boxes.</summary>
    static class Ui
    {
        /// <summary>
        /// Designer controls and event handlers are private instance members, hence NonPublic.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Get<T>(object form, string field)
        {
            // The loop walks up the base types until one declares the field. If none does, t
            // becomes null and the next lookup throws NullReferenceException.
            for (Type t = form.GetType(); ; t = t.BaseType)
                if (t.GetField(field, Any) != null)
                    return (T)t.GetField(field, Any).GetValue(form);
        }

        public static void Type(object form, string field, string text)
        {
            Get<Control>(form, field).Text = text;
        }

        /// <summary>Runs the form's click handler, answering its message boxes; returns their texts.</summary>
        public static List<string> Click(object form, string handler, DialogResult answer = DialogResult.OK)
        {
            Type t = form.GetType();
            while (t.GetMethod(handler, Any) == null)
                t = t.BaseType;
            // Handlers are invoked with a null sender and EventArgs.Empty.
            return Answer(() => t.GetMethod(handler, Any).Invoke(form, new object[] { null, EventArgs.Empty }), answer);
        }

        /// <summary>Runs act, answering each message box it shows with answer; returns their texts.</summary>
        public static List<string> Answer(Action act, DialogResult answer = DialogResult.OK)
        {
            List<string> texts = new List<string>();
            // A WinForms Timer ticks through the message loop, and a modal box runs its own loop,
            // so ticks still arrive while act is blocked inside ShowDialog.
            Timer timer = new Timer { Interval = 20 };
            timer.Tick += delegate
            {
                // The list is copied first because closing a form changes OpenForms during the
                // enumeration.
                foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                {
                    // Message-box forms are recognised by a msgbox_text field; hidden forms and
                    // any others are skipped.
                    FieldInfo text = f.GetType().GetField("msgbox_text", Any);
                    if (text == null || !f.Visible)
                        continue;
                    texts.Add((string)text.GetValue(f));
                    // Setting DialogResult closes the modal box, and the code that showed it
                    // receives answer.
                    f.DialogResult = answer;
                }
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                // The timer is stopped even if act throws, so it cannot answer boxes for later
                // tests.
                timer.Stop();
            }
            return texts;
        }

        /// <summary>
        /// Adapts the non-generic FormCollection to IEnumerable&lt;Form&gt; for the List
        /// constructor.
        /// </summary>
        static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form f in forms)
                yield return f;
        }
    }
}
