/*
 * Loads a ComboBox's items from a text file, one item per line, and saves them back through the
 * shared file helpers in ldCommon.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DorsaNor.Common;
namespace DorsaNor.Controls
{
    /// <summary>
    /// Summary description for ldReadFromWriteToComboBox.
    /// </summary>
    public class ldReadFromWriteToComboBox
    {
        public static int ReadIt(string Filename, ref ComboBox CB)
        {
            ArrayList AL = ldCommon.ReadStringsFromFile(Filename, false);
            // Lines are appended after any items already in the box; nothing clears it first.
            foreach (String Str in AL)
                CB.Items.Add(Str);
            return AL.Count;
        }
        public static void WriteIt(string Filename, ref ComboBox CB, bool Append)
        {
            ArrayList AL = new ArrayList();
            for (int i = 0; i < CB.Items.Count; ++i)
                AL.Add(CB.Items[i]);
            ldCommon.WriteToFile(Filename, ref AL, Append, true);
        }
    }
}
