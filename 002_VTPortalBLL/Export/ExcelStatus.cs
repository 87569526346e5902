/*
 * Collects the results of a processing run: general error codes with optional comments, and
 * per-cell errors stored as ErrorList entries. Callers add errors as processing goes on, then read
 * the lists. Success looks only at general errors, so cell errors alone leave it true.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VTPortal.BLL.Export
{
    public class ExcelStatus
    {

        #region General process status

        private readonly List<ErrorCode> _generalError = new List<ErrorCode>();
        /// <summary>
        /// Keys are the 1-based position in _generalError of the error each comment belongs to. For
        /// example, if the second error added has a comment, that comment gets key 2.
        /// </summary>
        private readonly Dictionary<int, string> _generalComment = new Dictionary<int, string>();


        public List<ErrorCode> GeneralError
        {
            get
            {
                return _generalError;
            }
        }


        public Dictionary<int, string> GeneralComment
        {
            get
            {
                return _generalComment;
            }
        }

        /// <summary>
        /// True while no general error has been added; entries in ErrorList never change it.
        /// </summary>
        public bool Success
        {
            get
            {
                if (_generalError.Count == 0)
                {
                    return true;
                }

                return false;
            }
        }

        public void AddError(ErrorCode code, string comment = null)
        {
            _generalError.Add(code);
            if (comment != null)
            {
                // Count() is read after the Add, so it gives the new error's 1-based position.
                _generalComment.Add(_generalError.Count(), comment);
            }

        }

        #endregion


        #region Detailed rows processing



        private readonly List<ErrorList> _errorList = new List<ErrorList>();


        public List<ErrorList> ErrorList
        {
            get
            {
                return _errorList;

            }
        }


        /// <summary>
        /// column is taken as 0-based and stored plus one, so column 0 becomes 1 in the entry; row
        /// is stored unchanged.
        /// </summary>
        public void AddColumnError(int row, int column, ErrorColumnCode error,string wrongData)
        {
            ErrorList lst = new ErrorList(row, column + 1, error,wrongData);
            _errorList.Add(lst);

        }

        #endregion
    }

    /// <summary>
    /// Holds one cell error, set only by the constructor and exposed read-only.
    /// </summary>
    public class ErrorList
    {
        private int m_row;
        private int m_column;
        private ErrorColumnCode m_error;
        public int Row
        {
            get
            {
                return m_row;
            }
        }

        /// <summary>
        /// Giá trị > 0. Vị trí bắt đầu của cột trong Execel File
        /// </summary>
        public int Column
        {
            get
            {
                return m_column;
            }
        }

        /// <summary>
        /// Loại lỗi
        /// </summary>
        public ErrorColumnCode Error
        {
            get
            {
                return m_error;
            }
        }

        /// <summary>
        /// Dữ liệu lỗi trên Excel File
        /// </summary>
        public string WrongData
        {
            get { return wrongData; }
        }
        /// <summary>
        /// The constructor overwrites this default with its argument, which may be null.
        /// </summary>
        private string wrongData = String.Empty;

        #region Constructor

        public ErrorList(int row, int column, ErrorColumnCode error, string wrongData)
        {
            m_row = row;
            m_column = column;
            m_error = error;
            this.wrongData = wrongData ;
        }
        #endregion


    }


  
}
