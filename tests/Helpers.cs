using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

// What the tests use to drive controls as a user would, and to answer the dialogs they open
static class UI
{
    static readonly MethodInfo m_WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

    static void Send(Control c, int msg, int wParam)
    {
        object[] args = { Message.Create(c.Handle, msg, (IntPtr)wParam, IntPtr.Zero) };
        m_WndProc.Invoke(c, args);
    }

    // Types each character through the control's own key handling (WM_CHAR)
    public static void Type(Control c, string keys)
    {
        foreach (char k in keys)
            Send(c, 0x0102, k);
    }

    // Presses a key (WM_KEYDOWN)
    public static void Press(Control c, Keys key)
    {
        Send(c, 0x0100, (int)key);
    }

    // Runs the control's Validating and says whether it let the value stand
    public static bool Validates(Control c)
    {
        CancelEventArgs e = new CancelEventArgs();
        c.GetType().GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
        return !e.Cancel;
    }

    // Names each event of the control's that reaches its subscribers, once, in the order first heard
    public static ArrayList Heard(Control c)
    {
        ArrayList heard = new ArrayList();
        Action<string> note = name => { if (!heard.Contains(name)) heard.Add(name); };
        c.KeyDown += delegate { note("KeyDown"); };
        c.KeyPress += delegate { note("KeyPress"); };
        c.TextChanged += delegate { note("TextChanged"); };
        c.Validating += delegate { note("Validating"); };
        return heard;
    }

    // A shown form holding the controls; throws what their creation threw
    public static Form Show(params Control[] controls)
    {
        Exception thrown = null;
        System.Threading.ThreadExceptionEventHandler caught = (s, e) => thrown = e.Exception;
        Application.ThreadException += caught;
        Form f = new Form();
        f.Controls.AddRange(controls);
        f.Show();
        Application.DoEvents();
        Application.ThreadException -= caught;
        if (thrown != null)
            throw thrown;
        return f;
    }

    // The file that a control named Name keeps its value in
    public static string Kept(string Name)
    {
        return Application.StartupPath + "\\" + Name + ".txt";
    }

    // Deletes the files that controls named so keep their values in
    public static void Forget(params string[] Names)
    {
        foreach (string Name in Names)
            File.Delete(Kept(Name));
    }

    // A new empty folder
    public static string TempDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(dir);
        return dir;
    }

    // Answers each dialog that the call opens: types FileName where it takes one and accepts, or,
    // with a null FileName or where that did not close it, closes it. Gives the dialogs' captions
    // and messages.
    public static ArrayList Answer(Action call, string FileName = null)
    {
        ArrayList seen = new ArrayList();
        ArrayList tried = new ArrayList();
        Timer t = new Timer();
        t.Interval = 100;
        t.Tick += delegate
        {
            foreach (Form f in new ArrayList(Application.OpenForms))
            {
                if (!f.Modal)
                    continue;
                bool again = tried.Contains(f);
                if (!again)
                {
                    tried.Add(f);
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    seen.Add(f.Text + ": " + (text == null ? "" : text.GetValue(f)));
                }
                if (FileName == null || again)
                {
                    f.Close();
                    continue;
                }
                foreach (Control c in f.Controls)
                    if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
                        c.Text = FileName;
                foreach (Control c in f.Controls)
                    if (c is Button && Array.IndexOf(new[] { "Save", "Open", "OK" }, c.Text.Replace("&", "")) != -1)
                        ((Button)c).PerformClick();
            }
        };
        t.Start();
        try
        {
            call();
        }
        finally
        {
            t.Dispose();
        }
        return seen;
    }
}
