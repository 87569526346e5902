using VTPortal.DAL.Entities;

namespace VTPortal.BLL.Entities.Parameters
{
    /// <summary>
    /// Cafeteria juttatás tiltott munkakódok osztály
    /// </summary>
    public class CPAllowanceDeniedJobCodes
    {
        #region Private fields

        /// <summary>
        /// Munkakód
        /// </summary>
        private string _jobCode;

        #endregion Private fields
        
        #region Constructors

        /// <summary>
        /// Cafeteria juttatás tiltott munkakódok konstruktor
        /// </summary>
        /// <param name="item">Cafeteria juttatás tiltott munkakód kódtár elemei</param>
        public CPAllowanceDeniedJobCodes(OpusKodoloJ item)
        {
            // The job code is copied from Csoport2 as it is, without trimming; a null item throws
            // NullReferenceException here.
            _jobCode = item.Csoport2;
        }

        #endregion Constructors

        #region Public properties

        /// <summary>
        /// Munkakód
        /// </summary>
        public string JobCode
        {
            get { return _jobCode; }
            set { _jobCode = value; }
        }

        #endregion Public properties
    }
}
