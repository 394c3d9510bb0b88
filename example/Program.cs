/*
 * Builds a small form with a text box, a date box and a three-item list box, and runs it. Each
 * control has its own Name and has SaveFilesFlag set, so each one keeps its own value between
 * runs.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DorsaNor.Controls;

namespace DorsaNorExample
{
    // A form whose entries are kept beside the program: what is typed in one run is there at the next
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for things like common
        /// dialogs and the clipboard.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Form form = new Form();
            form.Text = "DorsaNor example";
            form.ClientSize = new Size(260, 170);

            ldTextBox name = new ldTextBox();
            // The Name picks the file that the value is kept in (Application.StartupPath +
            // "\exampleName.txt", as UI.Kept in the tests works it out). Two kept controls sharing
            // a Name would overwrite each other's file.
            name.Name = "exampleName";
            name.SaveFilesFlag = true;
            name.SetBounds(10, 10, 240, 20);

            ldDateTextBox date = new ldDateTextBox();
            date.Name = "exampleDate";
            date.SaveFilesFlag = true;
            date.SetBounds(10, 40, 240, 20);

            ldListBox list = new ldListBox();
            list.Name = "exampleList";
            list.SaveFilesFlag = true;
            // Fill takes an ArrayList, and the list box is filled before it is added to the form.
            list.Fill(new ArrayList { "Red", "Green", "Blue" });
            list.SetBounds(10, 70, 240, 90);

            form.Controls.AddRange(new Control[] { name, date, list });
            Application.Run(form);
        }
    }
}
