using System;
using VTPortal.BLL.Entities;

namespace VTPortal.BLL.Management
{
    public class UserService
    {
        public static void SetBerAzonIndex(string berazon, ref User usr)
        {
            int idx = 0;
            if (Int32.TryParse(berazon, out idx))
            {
                int n = 0;
                foreach (int ba in usr.BerAzonList)
                {
                    if (ba == idx)
                    {
                        usr.BerazonIndex = n;
                        break;
                    }

                    n++;
                }
            }
        }
    }
}
