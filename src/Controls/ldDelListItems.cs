using System.Windows.Forms;

namespace DorsaNor.Controls
{
	/// <summary>
	/// Summary description for ldDelListItems.
	/// </summary>
	public class ldDelListItems
	{
		//Deletes selected items in any listbox
		public void DeleteSelectedItems(int KeyVal, ListBox LB)
		{
			// if key value is delete
			if (KeyVal == (int)Keys.Delete)
			{
				// delete from listbox
				for (int i = LB.Items.Count - 1; i >= 0 ; --i)
				{
					// Scans from the last item down so removals do not shift items still to be
					// checked.
					if (LB.GetSelected(i))
					{
						LB.Items.RemoveAt(i);
					}
				}
			}
		}
	}
}
