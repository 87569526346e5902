/*
 * Sets the user's BerazonIndex to the position of the first BerAzonList entry that equals berazon
 * parsed as an integer; when parsing fails or no entry matches, BerazonIndex is left unchanged.
 */
using System;
using VTPortal.BLL.Entities;

namespace VTPortal.BLL.Management
{
    public class UserService
    {
        public static void SetBerAzonIndex(string berazon, ref User usr)
        {
            int parsedBerAzon = 0;
            if (Int32.TryParse(berazon, out parsedBerAzon))
            {
                int index = 0;
                foreach (int ba in usr.BerAzonList)
                {
                    if (ba == parsedBerAzon)
                    {
                        usr.BerazonIndex = index;
                        break;
                    }

                    index++;
                }
            }
        }
    }
}
