using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace DorsaNor.Common
{
    /// <summary>
    /// Summary description for ldCommon.
    /// </summary>
    /// <remarks>
    /// Provides common methods that are used by more than one project.
    /// Use DLL Import to allow invocation of windows API.
    /// </remarks>
    public class ldCommon
    {
        [DllImport("user32.dll")]
        public static extern int FlashWindow(IntPtr hwnd, int state);
        [DllImport("user32.dll")]
        public static extern int FindWindow(string strclassName, string strWindowName);
        [DllImport("user32.dll")]
        public static extern int GetWindowRect(int hwnd, ref RECT rc);
        /// <summary>
        /// Field order must stay left, top, right, bottom to match the Win32 layout that
        /// GetWindowRect fills by position.
        /// </summary>
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }
        /// <summary>
        /// Never returns null. On any failure the list holds the lines read before it, usually
        /// none, so callers cannot tell a missing file from an empty one. With DisplayErr false,
        /// failures are silent.
        /// </summary>
        public static ArrayList ReadStringsFromFile(String FileName, bool DisplayErr)
        {
            // Create a new Array to place the Strings into.
            ArrayList AList = new ArrayList();
            try
            {
                // Declare a variable that will store each read line in the file.
                string pLine;
                // Open a stream to a text file.
                StreamReader sr = System.IO.File.OpenText(FileName);
                // Read and add lines until end of file.
                while ((pLine = sr.ReadLine()) != null)
                {
                    // ReadLine strips the line terminator, so stored lines carry no newline
                    // characters.
                    AList.Add(pLine);
                }
                // Close the stream.
                sr.Close();
            }
            catch (FileNotFoundException)
            {
                if (DisplayErr)
                    MessageBox.Show("Error: Could not find the file: " + FileName);
            }
            catch (ArgumentException)
            {
                if (DisplayErr)
                    MessageBox.Show("Error: No filename or incorrect filename.");
            }
            catch (Exception ex)
            {
                if (DisplayErr)
                    MessageBox.Show(ex.ToString());
            }
            return AList;
        }
        /// <summary>
        /// Returns only the first line, or null when the file is missing, unreadable or empty.
        /// </summary>
        public static string ReadStringFromFile(String FileName)
        {
            ArrayList AL = ReadStringsFromFile(FileName, false);
            string Str = null;
            if (AL.Count > 0)
                Str = AL[0].ToString();
            return Str;
        }
        /// <summary>
        /// Items are appended and existing combo entries are kept, so calling twice lists every
        /// line twice.
        /// </summary>
        public static void ReadSettings(String FileName, ToolStripComboBox CBItems)
        {
            ArrayList AL = ReadSettings(FileName);
            foreach (string Str in AL)
                CBItems.Items.Add(Str);
        }
        public static ArrayList ReadSettings(string FileName)
        {
            return ReadStringsFromFile(FileName, false);
        }
        public static string ReadSetting(string FileName)
        {
            return ReadStringFromFile(FileName);
        }
        /// <summary>
        /// Each line is added to the label's current text followed by '\n'. An empty or unreadable
        /// file leaves the label as it was.
        /// </summary>
        public static void ReadToLabelFromFile(String FileName, ref Label LBL, bool DisplayErr)
        {
            // Create a new Array to place the Strings into.
            ArrayList AL = ReadStringsFromFile(FileName, DisplayErr);
            if (AL.Count == 0)
            {
                return;
            }
            // Place strings in Label.
            foreach (string Str in AL)
                LBL.Text += Str + '\n';
        }
        /// <summary>
        /// Each byte becomes a char with the same numeric value (0 to 255), with no text decoding.
        /// AList is appended to, not cleared.
        /// </summary>
        public static bool ReadBytesFromFile(String FileName, ref ArrayList AList, bool DisplayErr)
        {
            bool Success = false;
            try
            {
                FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);
                BinaryReader br = new BinaryReader(fs);

                try
                {
                    // The loop ends only when ReadByte throws, normally EndOfStreamException at
                    // end of file. A read error ends it the same way, and the bytes read so far
                    // stay in the list.
                    while (true)
                    {
                        AList.Add((char)br.ReadByte());
                    }
                }
                catch (Exception)
                {
                    // Do nothing; just exit the while loop.
                }

                br.Close();
                Success = true;
            }
            catch (FileNotFoundException)
            {
                // A missing file or bad name returns true when DisplayErr is false, so the caller
                // sees true with nothing added. False comes back only after the error was shown,
                // or for any other exception.
                if (DisplayErr)
                    MessageBox.Show("Error: Could not find the file: " + FileName);
                else
                    Success = true;
            }
            catch (ArgumentException)
            {
                if (DisplayErr)
                    MessageBox.Show("Error: No filename or incorrect filename.");
                else
                    Success = true;
            }
            catch (Exception ex)
            {
                if (DisplayErr)
                    MessageBox.Show(ex.ToString());
            }
            return Success;
        }
        /// <summary>
        /// Sets the cursor to a waiting cursor.
        /// </summary>
        public static void CursorWait()
        {
            Cursor.Current = Cursors.WaitCursor;
        }
        /// <summary>
        /// Sets the cursor to the default cursor.
        /// </summary>
        public static void CursorDefault()
        {
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Displays a message dialog box.
        /// </summary>
        /// <remarks>
        /// <para />
        /// Motivation: This is a widely used function that improves readability of error messages.
        /// </remarks>
        /// <param name="Msg"></param>
        /// <param name="Caption"></param>
        public static void Error(string Msg, string Caption)
        {
            MessageBox.Show(Msg, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Returns True if an instance of this program is already running.  Output is the coordinates of other instances.
        /// </summary>
        /// <remarks>
        /// Continues until all instances are found.
        /// </remarks>
        /// <param name="Al">
        /// Output
        /// Top, left, right and bottom of each instance window that is running.
        /// </param>
        /// <returns>
        /// Returns True if an instance of this program is running
        /// </returns>
        public static bool GetInstancesRunning(ref ArrayList Al)
        {
            // Al is appended to with four ints per other instance that has a main window, in the
            // order top, left, right, bottom, which differs from the RECT field order. An instance
            // without a main window still makes the result true but adds nothing.
            bool IsRunning = false;
            System.Diagnostics.Process thisProc = System.Diagnostics.Process.GetCurrentProcess();
            System.Diagnostics.Process[] procs =
                System.Diagnostics.Process.GetProcessesByName(thisProc.ProcessName);
            // Get all processes that are running using this name.
            for (int i = 0; i < procs.Length; i++)
            {
                // This instance itself is not another instance.
                if (procs[i].Id == thisProc.Id)
                    continue;
                // If at least one, it is considered running.
                if (!IsRunning)
                    IsRunning = true;
                // Get the main window handle of the process
                int iHandle = procs[i].MainWindowHandle.ToInt32();
                RECT rc;
                if (iHandle != 0)
                {
                    rc = new RECT();
                    GetWindowRect(iHandle, ref rc);
                    Al.Add(rc.top);
                    Al.Add(rc.left);
                    Al.Add(rc.right);
                    Al.Add(rc.bottom);
                }
            }
            return IsRunning;
        }
        /// <summary>
        /// Returns True if an instance of this program is already running.
        /// </summary>
        /// <remarks>
        /// Returns as soon as at least one instance is found.
        /// </remarks>
        /// <returns>
        /// At least one instance of this program is running
        /// </returns>
        public static bool IsInstanceRunning()
        {
            bool IsRunning = false;
            System.Diagnostics.Process thisProc = System.Diagnostics.Process.GetCurrentProcess();
            // Get all processes that are running using this process name.
            System.Diagnostics.Process[] procs =
                System.Diagnostics.Process.GetProcessesByName(thisProc.ProcessName);
            // The list includes this process, so more than one entry means another copy is
            // running.
            if (procs.Length > 1)
            {
                if (!IsRunning)
                    IsRunning = true;
            }
            return IsRunning;
        }
        /// <summary>
        /// Gets the address of a program to allow manipulation of a window.
        /// Example GetHandleToWindow("Project - Microsoft Visual Studio");
        /// Windows API needs handle information to manipulate outside applications.
        /// </summary>
        /// <remarks>
        /// Only check for exact title.
        /// </remarks>
        /// <param name="WindowTitle">
        /// Window title to find.
        /// </param>
        /// <returns>
        /// Address to window
        /// </returns>
        public static int GetHandleToWindow(string WindowTitle)
        {
            // A null class name makes FindWindow match on the title alone. The result is 0 when no
            // window has that exact title.
            return FindWindow(null, WindowTitle);
        }
        /// <summary>
        /// Flashes a window a single time and restores it after a delay.  This is to get the user's attention.
        /// This function does not return until the FlashWindow is completed.
        /// </summary>
        /// <remarks>
        /// This is a great function to improve user interface.
        /// </remarks>
        /// <param name="hWnd">
        /// Address to window to flash
        /// </param>
        public static void FlashThisWindow(IntPtr hWnd)
        {
            // Passing 1 flashes the caption to its other state and 0 restores it. Wait spins the
            // calling thread, so on the UI thread no messages are handled during the 500 ms.
            FlashWindow(hWnd, 1);
            Wait(500);
            FlashWindow(hWnd, 0);
        }
        public static void WriteSettings(string FileName, ToolStripComboBox CBItems)
        {
            // The file is deleted first because each item is then appended with its own open and
            // close. With no items the file is left absent. Every item must be a string or the
            // foreach cast throws.
            if (System.IO.File.Exists(FileName))
                System.IO.File.Delete(FileName);
            foreach (string Str in CBItems.Items)
                WriteToFile(FileName, Str, true, false);
        }
        /// <summary>
        /// Same rules as the combo box overload; AList is only read.
        /// </summary>
        public static void WriteSettings(String FileName, ref ArrayList AList)
        {
            if (System.IO.File.Exists(FileName))
                System.IO.File.Delete(FileName);
            foreach (string Str in AList)
                WriteToFile(FileName, Str, true, false);
        }
        /// <summary>
        /// Replaces the whole file with TextStr and one line terminator; errors are not shown.
        /// </summary>
        public static void WriteSetting(String FileName, string TextStr)
        {
            WriteToFile(FileName, TextStr, false, false);
        }
        // This is just in case they sent one string.
        public static bool WriteToFile(String FileName, string TextStr, bool Append, bool DisplayErr)
        {
            ArrayList AList = new ArrayList();
            AList.Add(TextStr);
            return WriteToFile(FileName, ref AList, Append, DisplayErr);
        }
        /// <summary>
        /// Append false creates or truncates the file. Each element goes on its own line and must
        /// be a string; a non-string element ends the write with false. Returns false on any
        /// failure, and the message box appears only when DisplayErr is true.
        /// </summary>
        public static bool WriteToFile(String FileName, ref ArrayList AList, bool Append, bool DisplayErr)
        {
            bool Success = false;
            try
            {
                StreamWriter sw;

                if (Append)
                    sw = System.IO.File.AppendText(FileName);
                else
                    sw = new StreamWriter(FileName);

                foreach (string str in AList)
                    sw.WriteLine(str);
                sw.Close();

                Success = true;
            }
            catch (DirectoryNotFoundException)
            {
                if (DisplayErr)
                    MessageBox.Show("Error: Could not find the directory: " + FileName);
            }
            catch (Exception ex)
            {
                if (DisplayErr)
                    MessageBox.Show(ex.ToString());
            }
            return Success;
        }
        /// <summary>
        /// Array form of the overload above, with the same rules. A null array ends with false
        /// through the general catch.
        /// </summary>
        public static bool WriteToFile(string FileName, ref string[] AList, bool Append, bool DisplayErr)
        {
            bool Success = false;
            try
            {
                StreamWriter sw;

                if (Append)
                    sw = System.IO.File.AppendText(FileName);
                else
                    sw = new StreamWriter(FileName);

                foreach (string str in AList)
                    sw.WriteLine(str);
                sw.Close();

                Success = true;
            }
            catch (DirectoryNotFoundException)
            {
                if (DisplayErr)
                    MessageBox.Show("Error: Could not find the directory: " + FileName);
            }
            catch (Exception ex)
            {
                if (DisplayErr)
                    MessageBox.Show(ex.ToString());
            }
            return Success;
        }
        /// <summary>
        /// OpenFile creates or truncates the chosen file, and closing it at once lets WriteToFile
        /// open the same path for overwriting. Cancelling writes nothing, and write errors are not
        /// shown.
        /// </summary>
        public static void SaveFile(string DefaultExt, string Filter, string TextStr)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.DefaultExt = DefaultExt;
            saveFileDialog1.Filter = Filter;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Stream myStream;
                if ((myStream = saveFileDialog1.OpenFile()) != null)
                {
                    myStream.Close();
                    WriteToFile(saveFileDialog1.FileName, TextStr, false, false);
                }
            }
        }
        /// <summary>
        /// Writes two string to the file.
        /// </summary>
        /// <remarks>
        /// This function is a shortcut function.  It prevents you from having to declare two lines each time.
        /// <para />
        /// Note that RptWrite is a function used in reports.
        /// </remarks>
        /// <param name="Tw">
        /// TextWriter that writes to the file.
        /// </param>
        /// <param name="Txt1">
        /// String to write.
        /// </param>
        /// <param name="Txt2">
        /// String to write.
        /// </param>
        public static void RptWrite(TextWriter Tw, string Txt1, string Txt2)
        {
            Tw.WriteLine(Txt1);
            Tw.WriteLine(Txt2);
        }
        /// <summary>
        /// Writes four string to the file.
        /// </summary>
        /// <remarks>
        /// This function is a shortcut function.  It prevents you from having to declare four lines each time.
        /// <para />
        /// Note that RptWrite is a function used in reports.
        /// </remarks>
        /// <param name="Tw">
        /// TextWriter that writes to the file.
        /// </param>
        /// <param name="Txt1">
        /// String to write.
        /// </param>
        /// <param name="Txt2">
        /// String to write.
        /// </param>
        /// <param name="Txt3">
        /// String to write.
        /// </param>
        /// <param name="Txt4">
        /// String to write.
        /// </param>
        public static void RptWrite(TextWriter Tw, string Txt1, string Txt2, string Txt3, string Txt4)
        {
            Tw.WriteLine(Txt1);
            Tw.WriteLine(Txt2);
            Tw.WriteLine(Txt3);
            Tw.WriteLine(Txt4);
        }
        /// <summary>
        /// Returns true if the string is not blank and not a null string.
        /// </summary>
        /// <param name="Str">
        /// String to check.
        /// </param>
        /// <returns>
        /// True if not blank and not an empty string.
        /// </returns>
        public static bool NotBlankNotNull(string Str)
        {
            // Whitespace counts as content: " " returns true.
            if (Str != null && Str != "")
                return true;
            return false;
        }
        /// <summary>
        /// Returns true if the string is blank or a null string.
        /// </summary>
        /// <param name="Str">
        /// String to check.
        /// </param>
        /// <returns>
        /// True if blank or an empty string.
        /// </returns>
        public static bool IsBlankOrNull(string Str)
        {
            // Whitespace is not blank here: " " returns false.
            if (Str == null || Str == "")
                return true;
            return false;
        }
        /// <summary>
        /// Adds commas to an string unsigned number.
        /// Makes it readable.
        /// </summary>
        /// <param name="Num">
        /// String number to format.
        /// </param>
        /// <returns>
        /// Modified String Number
        /// </returns> 
        public static string AddCommasToStrNumber(string Num)
        {
            // Walks from the last character and puts a comma before every third one, then drops a
            // comma left at the front. Example: "1234567" gives "1,234,567", and "123" gives "123"
            // once its leading comma is removed. An empty string returns null; null throws.
            string FinalString = null;
            string TempString = null;
            int i, j;
            i = Num.Length - 1;
            j = 1;
            while (i >= 0)
            {
                FinalString = Num[i] + FinalString;
                if (j == 3)
                {
                    FinalString = "," + FinalString;
                    j = 0;
                }
                --i;
                ++j;

                if (i == -1)
                {
                    if (FinalString[0] == ',')
                        TempString = FinalString.Remove(0, 1);
                    else
                        TempString = FinalString;
                }
            }
            return TempString;
        }
        /// <summary>
        /// Only the part before the first '.' is grouped; the point and what follows are kept as
        /// they are. Example: "1234.5" gives "1,234.5" and "1234" gives "1,234.00". With nothing
        /// before the point, only the decimal part is returned.
        /// </summary>
        public static string AddCommasToStrDecimal(string Num)
        {
            string FinalString = null;
            string TempString = null;
            string DecString = null;
            int Dec;
            Dec = Num.IndexOf(".");
            // If no decimal place; add one.
            if (Dec == -1)
            {
                Num += ".00";
                Dec = Num.IndexOf(".");
            }
            // Get decimal part to save for later.
            DecString = Num.Substring(Dec, Num.Length - Dec);

            int i, j;
            i = Dec - 1;
            j = 1;
            while (i >= 0)
            {
                FinalString = Num[i] + FinalString;
                if (j == 3)
                {
                    FinalString = "," + FinalString;
                    j = 0;
                }
                --i;
                ++j;

                if (i == -1)
                {
                    if (FinalString[0] == ',')
                        TempString = FinalString.Remove(0, 1);
                    else
                        TempString = FinalString;
                }
            }
            return TempString + DecString;

        }
        /// <summary>
        /// Converts a decimal to a currency string.
        /// </summary>
        /// <remarks>
        /// <para />
        /// Motivation: This function will not add comma, but pads to at least two decimal
        /// places and returns a string in currency format.
        /// 
        /// Example: Input: num = 9.5, output: "$9.50"
        /// </remarks>
        /// <param name="num">
        /// Decimal variable
        /// </param>
        /// <returns>
        /// Returns a string that is in currency format.
        /// </returns>
        public static string DecimalToCurrencyStr(decimal num)
        {
            // Invariant culture makes the separator always '.', which the search below relies on.
            string sNum = num.ToString(System.Globalization.CultureInfo.InvariantCulture);
            sNum.Trim();
            int iPos = sNum.IndexOf(".", 0, sNum.Length);
            int iDiff = sNum.Length - iPos;
            if (iPos == -1)
                sNum = sNum + ".00";
            else
                switch (iDiff)
                {
                    case 1:
                        sNum = sNum + "00";
                        break;
                    case 2:
                        sNum = sNum + "0";
                        break;
                }
            return "$" + sNum;
        }
        /// <summary>
        /// Converts a currency string to a decimal.
        /// </summary>
        /// <remarks>
        /// Returns 0 if the string holds no "$".
        /// Example: Input: num = "$10.00", output: decimal 10.00
        /// </remarks>
        /// <param name="num">
        /// String variable
        /// </param>
        /// <returns>
        /// Returns the decimal value of the currency string.
        /// </returns>
        public static decimal CurrencyStrToDecimal(string num)
        {
            decimal decNum = 0;
            // The first character is removed whatever it is, so the '$' must lead the string. The
            // rest is parsed with '.' as separator; text that is not a number throws
            // FormatException, which is not caught here. An empty string returns 0.
            int iPos = num.IndexOf("$", 0, num.Length);
            if (iPos != -1)
            {
                string sNum = num.Remove(0, 1);
                decNum = Convert.ToDecimal(sNum, System.Globalization.CultureInfo.InvariantCulture);
            }
            return decNum;
        }
        /// <summary>
        /// Provides a delay before continuing.
        /// </summary>
        /// <remarks>
        /// Use only to pause for MINOR delays of less than 1 second at the most.
        /// As with most other DoEvent type routines, this subroutine can cause
        /// erroneous results with objects.
        /// </remarks>
        /// <param name="milliSeconds"></param>
        public static void Wait(int milliSeconds)
        {
            // Busy-waits without yielding or handling messages. Subtracting the start tick keeps
            // the test correct across the TickCount wrap under the default unchecked arithmetic.
            int startTime = System.Environment.TickCount;
            do { } while (System.Environment.TickCount - startTime < milliSeconds);// Wait
        }

        public static string BrowseForTextFile()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "(*.txt|*.txt";
            ofd.ShowDialog();
            // FileName stays empty when the dialog is cancelled.
            return ofd.FileName;
        }
        public static string BrowseForFile()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.ShowDialog();
            // Empty when cancelled, as above.
            return ofd.FileName;
        }
        // Get directory and file name from path.
        public static void GetFileNameDir(String pPath, out String pFileName, out String pDir)
        {
            // With no backslash, pos is -1, so the whole path is the file name and the directory
            // is empty. Example: "C:\a\b.txt" gives "b.txt" and "C:\a\", keeping the trailing
            // backslash. Forward slashes are not treated as separators.
            int pos = pPath.LastIndexOf("\\");
            pFileName = pPath.Substring(pos + 1, pPath.Length - (pos + 1));
            pDir = pPath.Substring(0, pos + 1);
        }
        /// <summary>
        /// An empty path becomes "\".
        /// </summary>
        public static string CorrectFolderPath(String Path)
        {
            // Add a \ to the end of the string if not there.
            if (!Path.EndsWith(@"\"))
                Path += @"\";
            return Path;
        }
        public static bool CheckOSVersion()
        {
            bool Success = true;
            // Accepts 5.1 and above and any major version from 6 on; 5.0 and lower fail and show
            // the error box.
            if (Environment.OSVersion.Version.Major < 5)
                Success = false;
            else if (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor < 1)
                Success = false;
            if (!Success)
                Error("This program will not run in this operating system.\n\nYou must have WindowsXP or Vista.", "Incorrect Operating System");
            return Success;
        }
        // Returns YYYY.MM.DD-HH.MM.SS  as a string.
        public static string FileTimeStamp()
        {
            // Every part but the year is zero-padded to two digits, and Hour runs 0 to 23, so
            // stamps with four-digit years sort in time order as text.
            string Month, Day, Year;
            string Hour, Min, Sec;
            Month = DateTime.Now.Month.ToString();
            if (Month.Length == 1)
                Month = "0" + Month;
            Day = DateTime.Now.Day.ToString();
            if (Day.Length == 1)
                Day = "0" + Day;
            Year = DateTime.Now.Year.ToString();
            Hour = DateTime.Now.Hour.ToString();
            if (Hour.Length == 1)
                Hour = "0" + Hour;
            Min = DateTime.Now.Minute.ToString();
            if (Min.Length == 1)
                Min = "0" + Min;
            Sec = DateTime.Now.Second.ToString();
            if (Sec.Length == 1)
                Sec = "0" + Sec;
            return Year + '.' + Month + '.' + Day + '-' + Hour + '.' + Min + '.' + Sec;
        }

    }
}
