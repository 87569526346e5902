/*
 * Plain data holder that pairs a UserId with an UzemKod and a JogKezd/JogVege string pair. All
 * properties are virtual auto-properties, filled after the empty constructor.
 */
namespace VTP.DAL.DataAccessEntities.VtpRights.UserRight
{
    public class DAEVtpJogUzem
    {
        public DAEVtpJogUzem()
        {
            
        }


        public virtual int JogUzemId { get; set; }
        public virtual string UzemKod { get; set; }
        public virtual int UserId { get; set; }
        public virtual string JogKezd { get; set; }
        public virtual string JogVege { get; set; }


    }
}
