/*
 * Collects error and message lists for the result builders, creating each list only when its first
 * entry is added, so either list stays null until then.
 */
using System;
using System.Collections.Generic;
using Bralavia.Core.Entity;

namespace Bralavia.Core.Message.Results
{
    public class BaseResultBuilder
    {
        /// <summary>
        /// Null until AddError first runs; derived builders hand it to results as is.
        /// </summary>
        internal List<Error> errors; 
        internal List<string> messages;

        public void AddError(string ErrorCode, string ErrorDescription)
        {
            if (errors == null)
            {
                errors = new List<Error>();
            }

            errors.Add(new Error(ErrorCode, ErrorDescription));
        }

        public void AddMessage(string Message)
        {
            if (messages == null)
            {
                messages = new List<String>();
            }

            messages.Add(Message);
        }
    }
}
