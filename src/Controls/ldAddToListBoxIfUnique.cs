using System.Windows.Forms;
using System.Data.OleDb;

namespace DorsaNor.Controls
{
    /// <summary>
    /// Summary description for ldAddToListBoxIfUnique.
    /// </summary>
    public class ldAddToListBoxIfUnique
    {
        /// <summary>
        /// FindStringExact ignores case, so "abc" is not added when "ABC" is already in the list.
        /// </summary>
        public ldAddToListBoxIfUnique()
        {
        }

        // Adds a unique string to a listbox
        public void AddIfUnique(ref ListBox LB, string AddStr)
        {
            if(LB.FindStringExact(AddStr) == -1)
            {
                LB.Items.Add(AddStr);
            }
        }



    }
}
