/*
 * Picks files or directories by last write time. GetLatestDirFiles scans one directory's files or
 * subdirectories for the newest one, skipping exclusions. FileDiffByTime returns whichever of two
 * files was written earlier.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;

namespace DorsaNor.Time
{
    /// <summary>
    /// Summary description for LatestDirFile.
    /// </summary>
    public class ldLatestDirFile
    {
        public string GetLatestDirFiles(String Dir, bool GetLatestFile, ArrayList pExclusions)
        {
            string LatestFile = null;
            string[] Files = null;
            try
            {
                if (GetLatestFile)
                    Files = System.IO.Directory.GetFiles(Dir);
                else
                    Files = System.IO.Directory.GetDirectories(Dir);

                DateTime LatestTime = DateTime.MinValue;
                bool NoFile;
                foreach (string File1 in Files)
                {
                    NoFile = false;
                    if (pExclusions != null)
                    {
                        // Exclusions are compared with full paths, ignoring case and surrounding
                        // spaces, so an entry must include the directory.
                        foreach (string Excl in pExclusions)
                            if (File1.ToUpper().Trim() == Excl.ToUpper().Trim())
                            {
                                NoFile = true;
                                break;
                            }
                        // If found in exclusion list; not newest
                        if (NoFile)
                            continue;
                    }

                    System.DateTime pLastWriteTime = System.IO.File.GetLastWriteTime(File1);
                    // Only a strictly later time replaces the current pick, so on equal times the
                    // first entry listed wins; an empty directory gives null.
                    if (pLastWriteTime.CompareTo(LatestTime) == 1)
                    {
                        LatestFile = File1;
                        LatestTime = System.IO.File.GetLastWriteTime(LatestFile);
                    }
                }
            }
            catch (DirectoryNotFoundException pEx)
            {
                // Only a missing directory is caught and shown, after which null is returned.
                MessageBox.Show(pEx.Message);
            }
            return LatestFile;
        }
        public string FileDiffByTime(string File1, string File2)
        {
            string File = File1;
            DateTime File1Time = System.IO.File.GetLastWriteTime(File1);
            DateTime File2Time = System.IO.File.GetLastWriteTime(File2);
            // For example, if File1 was written at 10:00 and File2 at 09:00, File2 is returned; on
            // equal times File1 is returned.
            if (File1Time.CompareTo(File2Time) == 1)
            {
                File = File2;
            }

            return File;
        }
    }
}
