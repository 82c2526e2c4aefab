using System;

namespace Bralavia.Core.Entity
{
    /// <summary>
    /// One error recorded on a result: the code and description given to AddError.
    /// </summary>
    [Serializable]
    public class Error
    {
        public string ErrorCode { get; }
        public string ErrorDescription { get; }

        public Error(string ErrorCode, string ErrorDescription)
        {
            this.ErrorCode = ErrorCode;
            this.ErrorDescription = ErrorDescription;
        }
    }
}
