using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// Answers the message boxes that the code under test shows: the tests run under xvfb, with
/// nobody at the screen. The text goes to standard output as "message: ..." and the box is
/// closed. The timer ticks inside the message box's own modal loop; Mono keeps the text of its
/// message box form in the field msgbox_text.
/// </summary>
public static class Dialogs
{
    public static IDisposable AnswerMessageBoxes()
    {
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    Console.WriteLine("message: " + text.GetValue(form));
                    form.Close();
                }
            }
        };
        timer.Start();
        return timer;
    }
}
