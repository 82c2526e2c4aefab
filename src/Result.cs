/*
 * Holds an outcome status with errors and messages, and reports Failure whenever any error is
 * present, otherwise the status stored through SetStatus. Builders assign its internal lists
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bralavia.Core.Entity;

namespace Bralavia.Core.Message.Results
{
    [Serializable]
    public class Result
    {
        private StatusResult _status;
        internal List<Error> errors { get; set; }
        internal List<string> messages { get; set; }
        internal StatusResult status
        {
            get
            {
                // Any error overrides the stored value: one error with a stored Success still
                // reads Failure, while no errors and an unset status reads Success, the enum's
                // first member.
                return (errors == null || errors.Count <= 0) ? _status : StatusResult.Failure;

            }
            set
            {
                _status = value;
            }
        }
        public StatusResult Status { get { return status; } }

        public enum StatusResult
        {
            Success,
            Unhandled,
            Failure
        }

        public Result()
        {
            errors = new List<Error>();
            messages= new List<string>();
        }

        public IEnumerable<Error> GetError()
        {
            // Builders may replace the list with null, so a null list yields an empty sequence.
            if (this.errors == null)
            {
                yield break;
            }

            foreach(var x in this.errors)
            {
                yield return x;
            }
        }

        public IEnumerable<string> GetMessage()
        {
            if (this.messages == null)
            {
                yield break;
            }

            foreach (var x in this.messages)
            {
                yield return x;
            }
        }

        public void SetStatus(StatusResult status)
        {
            this._status = status;
        }

    }
}
