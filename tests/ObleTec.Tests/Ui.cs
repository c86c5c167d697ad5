using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ErthaBase.data;
using ObleTec;

/// <summary>
/// Drives the program's forms as a person would: builds the main form as Main does, answers
/// the modal dialogs and message boxes it opens, and reaches its private parts by name.
/// </summary>
static class Ui
{
    const BindingFlags Tutto = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>Texts of the message boxes answered so far.</summary>
    public static List<string> Messages = new List<string>();

    /// <summary>Exceptions that escaped an event handler.</summary>
    public static List<Exception> Errors = new List<Exception>();

    static Ui()
    {
        Application.ThreadException += (s, e) => Errors.Add(e.Exception);
        // The test host runs from the SDK's folder, which is the program's startup folder here:
        // the options file and web.zip that ship beside the exe go there too.
        foreach (string f in new[] { "ertha_config.xml", "web.zip" })
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), Path.Combine(Application.StartupPath, f), true);
    }

    public static MainFormUI Main()
    {
        foreach (Timer t in timers) t.Stop();
        timers.Clear();
        typeof(LayerManager).GetField("onDataChanged", Tutto).SetValue(LayerManager.Istance, null);
        LayerManager.Istance.store.Clear();
        MainFormUI.fromOB = false;
        GestioneShapeFileUI.cnStringfromOB = false;
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        Messages.Clear();
        if (Errors.Count > 0) throw new Exception("Errore in un gestore di eventi", Errors[0]);
        MainFormUI main = new MainFormUI();
        main.Show();
        Application.DoEvents();
        return main;
    }

    /// <summary>The main form with the three squares of Dati.Quadrati as a red layer.</summary>
    public static MainFormUI ConQuadrati(string nome = "QUADRATI")
    {
        MainFormUI main = Main();
        main.gestioneShapeFile.inserisciShape(nome, Dati.Quadrati(Dati.Cartella()), System.Drawing.Color.Red, 255, 1);
        return main;
    }

    /// <summary>Processes events until fatto holds, for at most 10 seconds.</summary>
    public static void Attendi(Func<bool> fatto)
    {
        Stopwatch tempo = Stopwatch.StartNew();
        while (!fatto() && tempo.Elapsed.TotalSeconds < 10) Application.DoEvents();
    }

    public static T Get<T>(object o, string name)
    {
        for (Type t = o.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, Tutto);
            if (f != null) return (T)f.GetValue(o);
        }
        throw new MissingFieldException(name);
    }

    public static object Call(object o, string name, params object[] args)
    {
        try
        {
            return o.GetType().GetMethod(name, Tutto).Invoke(o, args);
        }
        catch (TargetInvocationException e)
        {
            throw e.InnerException;
        }
    }

    public static void Toolbar(MainFormUI main, string button)
    {
        Call(main, "toolBar1_ButtonClick", null, new ToolBarButtonClickEventArgs(Get<ToolBarButton>(main, button)));
    }

    /// <summary>Clicks the outlook bar button at index.</summary>
    public static void Outlook(MainFormUI main, int index)
    {
        Call(Get<OutlookBar>(main, "outlookBar1"), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 20, index * 30 + 15, 0));
    }

    public static T Find<T>(Control c, string name) where T : Control
    {
        return (T)c.Controls.Find(name, true)[0];
    }

    /// <summary>
    /// Handles the modal forms that the next action opens: each step in turn gets the topmost
    /// modal form and returns true once it has dealt with it.
    /// </summary>
    public static void Dialogs(params Func<Form, bool>[] steps)
    {
        Queue<Func<Form, bool>> coda = new Queue<Func<Form, bool>>(steps);
        Timer t = new Timer { Interval = 50 };
        Stopwatch tempo = Stopwatch.StartNew();
        t.Tick += delegate
        {
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && Get<bool>(f, "shown_raised"));
            if (tempo.Elapsed.TotalSeconds > 20)
            {
                t.Stop();
                return;
            }
            if (top == null) return;
            if (coda.Count > 0)
            {
                if (coda.Peek()(top)) coda.Dequeue();
            }
            else if (tempo.Elapsed.TotalSeconds > 5)
            {
                // A dialog that no step expected: note it and close it, so the test goes on.
                Messages.Add("inatteso: " + (top.GetType().Name == "MessageBoxForm" ? Get<string>(top, "msgbox_text") : top.Text));
                top.Close();
            }
        };
        timers.Add(t);
        t.Start();
    }

    static List<Timer> timers = new List<Timer>();

    public static Func<Form, bool> On<T>(Action<T> act) where T : Form
    {
        return f =>
        {
            if (!(f is T)) return false;
            act((T)f);
            return true;
        };
    }

    /// <summary>Answers a message box, keeping its text.</summary>
    public static Func<Form, bool> Reply(DialogResult r)
    {
        return f =>
        {
            if (f.GetType().Name != "MessageBoxForm") return false;
            Messages.Add(Get<string>(f, "msgbox_text"));
            f.DialogResult = r;
            return true;
        };
    }

    /// <summary>Answers every message box with r until the result is disposed.</summary>
    public static IDisposable ReplyAll(DialogResult r)
    {
        Timer t = new Timer { Interval = 50 };
        Func<Form, bool> reply = Reply(r);
        t.Tick += delegate { ReplyOpen(reply); };
        t.Start();
        return t;
    }

    /// <summary>Gives every shown modal form to reply.</summary>
    public static void ReplyOpen(Func<Form, bool> reply)
    {
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            if (f.Modal && f.Visible) reply(f);
    }

    /// <summary>Picks a colour in a colour dialog.</summary>
    public static Func<Form, bool> PickColor(Func<ColorDialog> dialog, System.Drawing.Color c)
    {
        return f =>
        {
            if (f.GetType().Name != "DialogForm") return false;
            dialog().Color = c;
            f.DialogResult = DialogResult.OK;
            return true;
        };
    }

    /// <summary>Clicks a button of a dialog once the current step has returned.</summary>
    public static void Click(Form f, string button)
    {
        Click(Find<Button>(f, button));
    }

    public static void Click(Button b)
    {
        b.BeginInvoke((Action)(() => b.PerformClick()));
    }

    /// <summary>Types a file name in a file dialog and presses its Open or Save button.</summary>
    public static Func<Form, bool> PickFile(string file)
    {
        return f =>
        {
            if (f.GetType().Name != "DialogForm" || f.Controls.OfType<ComboBox>().Count() < 2) return false;
            f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            Button ok = f.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save");
            f.BeginInvoke((Action)(() => ok.PerformClick()));
            return true;
        };
    }
}
