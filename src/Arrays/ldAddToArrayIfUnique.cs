/*
 * Adds a string to the caller's ArrayList only if no equal element is already there.
 */
using System;
using System.Collections;
namespace DorsaNor.Arrays
{
	public class ldAddToArrayIfUnique
	{
		public ldAddToArrayIfUnique()
		{
		}
        public void AddIfUnique(ref ArrayList AL, string AddStr)
        {
            if (!AL.Contains(AddStr))
                AL.Add(AddStr);
        }
	}
}
