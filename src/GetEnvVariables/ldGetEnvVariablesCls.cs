/*
 * Takes a snapshot of a few environment variables when constructed and exposes them through
 * read-only properties. The constructor first scans for OS. Only when OS equals Windows_NT does it
 * copy SystemDrive, COMPUTERNAME, USERNAME and USERPROFILE; on any other OS those stay null. Later
 * changes to the environment are not seen.
 */
using System;
using System.Collections;
namespace DorsaNor.GetEnvVariables
{
    // Had to make the variables member variables to allow access to each property.
	public class ldGetEnvVariablesCls
	{
        private string os;
        private string systemDrive;
        private string computerName;
        private string userName;
        private string userProfile;


        public ldGetEnvVariablesCls()
        {
            IDictionary envVariables = System.Environment.GetEnvironmentVariables();
            // Check to see if Windows OS.
            IDictionaryEnumerator envEnumerator = envVariables.GetEnumerator();
            while (envEnumerator.MoveNext())
            {
                // Key matching is exact and case-sensitive, so a key spelled in a different case
                // is not picked up.
                if (envEnumerator.Key.ToString() == "OS")
                {
                    os = envEnumerator.Value.ToString();
                    break;
                }
            }
            // Proceed only if Windows NT
            foreach (DictionaryEntry de in envVariables)
            {
                // The OS test sits inside the loop, so for another OS every entry is still visited
                // but none is copied.
                if (os == "Windows_NT")
                {
                    if (de.Key.ToString() == "SystemDrive")
                        this.systemDrive = de.Value.ToString();
                    else if (de.Key.ToString() == "COMPUTERNAME")
                        this.computerName = de.Value.ToString();
                    else if (de.Key.ToString() == "USERNAME")
                        this.userName = de.Value.ToString();
                    else if (de.Key.ToString() == "USERPROFILE")
                        this.userProfile = de.Value.ToString();
                }
            }
        }
        /// <summary>
        /// Null if no OS variable exists.
        /// </summary>
        public string OS
        {
            get
            {
                return os;
            }
        }
        public string SYSTEMDRIVE
        {
            get
            {
                return systemDrive;
            }
        }
        public string COMPUTERNAME
        {
            get
            {
                return computerName;
            }
        }
        public string USERNAME
        {
            get
            {
                return userName;
            }
        }
        public string USERPROFILE
        {
            get
            {
                return userProfile;
            }
        }
	}
}
